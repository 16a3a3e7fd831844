// ActiveReports 6 stand-in: ActiveReport.LoadLayout(XmlReader) reads a report layout (.rpx) in the
// stand-in's own XML format, described here. Scripts are not run (AddNamedItem/AddScriptReference
// only keep their arguments). Element and attribute names are case-sensitive; numbers use a '.'
// decimal point; geometry is in inches; booleans are true/false.
//
// <ActiveReportLayout Name="ReciboNomina" PrintWidth="8.5" PaperWidth="8.5" PaperHeight="11">
//                                                      (the root element's name is not checked)
//   <StyleSheet>
//     <Rule Name="Normal" Css="font-family: Arial; font-size: 10pt" BasedOn="" />
//   </StyleSheet>                                      ("Normal" is the base style of every control)
//   <Parameters>
//     <Parameter Key="rutaQr" Value="" />              (defaults; a parameter added later by code
//   </Parameters>                                       with the same Key wins)
//   <Fields>
//     <Field Name="Total" Value="" />                  (calculated fields)
//   </Fields>
//   <Sections>                                         (in print order, like Sections.Add)
//     <ReportHeader|PageHeader|GroupHeader|Detail|GroupFooter|PageFooter|ReportFooter
//         Name="" Height="" Visible="" BackColor="#RRGGBB or colour name"
//         DataField="" RepeatStyle="None|OnPageIncludeNoDetail">   (the last two: GroupHeader only)
//       <TextBox Name="" Left="" Top="" Width="" Height="" Visible="" Text="" DataField=""
//                Style="CSS" OutputFormat=".NET format" CanGrow="" CanShrink="" MultiLine=""
//                SummaryType="None|GrandTotal|SubTotal" SummaryFunc="Count" SummaryGroup=""
//                SummaryRunning="None|Group" />
//       <Label Name="" Left="" Top="" Width="" Height="" Visible="" Text="" Style="" />
//       <Line Name="" X1="" Y1="" X2="" Y2="" LineWeight="points" Visible="" />
//       <Picture Name="" Left="" Top="" Width="" Height="" Visible="" DataField="" ImagePath="" />
//       <SubReport Name="" Left="" Top="" Width="" Height="" Visible="" DataField="" ReportName="">
//         <ActiveReportLayout> ... the child report, same format ... </ActiveReportLayout>
//       </SubReport>
//     </...>
//   </Sections>
// </ActiveReportLayout>
//
// DataField values: a calculated field name, a property path of the record ("Empleado.Nombre"),
// "param:Key" for the value of a report parameter, or an "=" expression (see Expression.cs). A
// Picture's DataField value may be a file path, the image bytes or an Image; ImagePath is a fixed
// file, relative to the layout file's folder when not rooted. Line breaks in Text are written &#10;.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DataDynamics.ActiveReports
{
    internal static class LayoutReader
    {
        internal static void Load(ActiveReport report, XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(reader);
            string folder = null;
            Uri uri;
            if (!string.IsNullOrEmpty(reader.BaseURI) && Uri.TryCreate(reader.BaseURI, UriKind.Absolute, out uri) && uri.IsFile)
                folder = Path.GetDirectoryName(uri.LocalPath);
            Read(report, doc.DocumentElement, folder);
        }

        private static void Read(ActiveReport report, XmlElement root, string folder)
        {
            report.Sections.List.Clear();
            if (root.HasAttribute("Name")) report.Name = root.GetAttribute("Name");
            report.PrintWidth = Float(root, "PrintWidth", report.PrintWidth);
            report.PageSettings.PaperWidth = Float(root, "PaperWidth", report.PageSettings.PaperWidth);
            report.PageSettings.PaperHeight = Float(root, "PaperHeight", report.PageSettings.PaperHeight);

            foreach (XmlElement rule in Children(root, "StyleSheet", "Rule"))
                report.StyleSheet.Add(rule.GetAttribute("Css"), rule.GetAttribute("Name"), rule.HasAttribute("BasedOn") ? rule.GetAttribute("BasedOn") : null);
            foreach (XmlElement p in Children(root, "Parameters", "Parameter"))
                report.Parameters.Add(new Parameter { Key = p.GetAttribute("Key"), Value = p.GetAttribute("Value") });
            foreach (XmlElement f in Children(root, "Fields", "Field"))
            {
                report.Fields.Add(f.GetAttribute("Name"));
                if (f.HasAttribute("Value")) report.Fields[f.GetAttribute("Name")].Value = f.GetAttribute("Value");
            }

            XmlElement sections = root["Sections"];
            if (sections == null) return;
            foreach (XmlNode node in sections.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null) continue;
                Section s;
                switch (e.Name)
                {
                    case "ReportHeader": s = new ReportHeader(); break;
                    case "PageHeader": s = new PageHeader(); break;
                    case "GroupHeader":
                        GroupHeader gh = new GroupHeader();
                        gh.DataField = e.GetAttribute("DataField");
                        gh.RepeatStyle = Enum<RepeatStyle>(e, "RepeatStyle", RepeatStyle.None);
                        s = gh;
                        break;
                    case "Detail": s = new Detail(); break;
                    case "GroupFooter": s = new GroupFooter(); break;
                    case "PageFooter": s = new PageFooter(); break;
                    case "ReportFooter": s = new ReportFooter(); break;
                    default: throw new XmlException("Unknown section element <" + e.Name + "> in the report layout.");
                }
                s.Name = e.GetAttribute("Name");
                s.Height = Float(e, "Height", 0f);
                s.Visible = Bool(e, "Visible", true);
                if (e.HasAttribute("BackColor")) s.BackColor = global::DataDynamics.ActiveReports.Document.TextStyle.ParseColor(e.GetAttribute("BackColor"), Color.Transparent);
                foreach (XmlNode cn in e.ChildNodes)
                {
                    XmlElement c = cn as XmlElement;
                    if (c != null) s.Controls.Add(Control(c, folder));
                }
                report.Sections.Add(s);
            }
        }

        private static ARControl Control(XmlElement e, string folder)
        {
            ARControl c;
            switch (e.Name)
            {
                case "TextBox":
                    TextBox t = new TextBox();
                    t.Text = e.GetAttribute("Text");
                    t.Style = e.GetAttribute("Style");
                    t.OutputFormat = e.HasAttribute("OutputFormat") ? e.GetAttribute("OutputFormat") : null;
                    t.CanGrow = Bool(e, "CanGrow", true);
                    t.CanShrink = Bool(e, "CanShrink", false);
                    t.MultiLine = Bool(e, "MultiLine", true);
                    t.SummaryType = Enum<SummaryType>(e, "SummaryType", SummaryType.None);
                    t.SummaryFunc = Enum<SummaryFunc>(e, "SummaryFunc", SummaryFunc.Count);
                    t.SummaryRunning = Enum<SummaryRunning>(e, "SummaryRunning", SummaryRunning.None);
                    t.SummaryGroup = e.GetAttribute("SummaryGroup");
                    c = t;
                    break;
                case "Label":
                    Label l = new Label();
                    l.Text = e.GetAttribute("Text");
                    l.Style = e.GetAttribute("Style");
                    c = l;
                    break;
                case "Line":
                    Line line = new Line();
                    line.X1 = Float(e, "X1", 0f);
                    line.Y1 = Float(e, "Y1", 0f);
                    line.X2 = Float(e, "X2", 0f);
                    line.Y2 = Float(e, "Y2", 0f);
                    line.LineWeight = Float(e, "LineWeight", 1f);
                    line.Left = Math.Min(line.X1, line.X2);
                    line.Top = Math.Min(line.Y1, line.Y2);
                    line.Width = Math.Abs(line.X2 - line.X1);
                    line.Height = Math.Abs(line.Y2 - line.Y1);
                    c = line;
                    break;
                case "Picture":
                    Picture p = new Picture();
                    string path = e.GetAttribute("ImagePath");
                    if (path.Length > 0 && !Path.IsPathRooted(path) && folder != null) path = Path.Combine(folder, path);
                    if (path.Length > 0 && File.Exists(path)) p.Image = Image.FromFile(path);
                    c = p;
                    break;
                case "SubReport":
                    SubReport sub = new SubReport();
                    sub.ReportName = e.GetAttribute("ReportName");
                    foreach (XmlNode n in e.ChildNodes)
                    {
                        XmlElement child = n as XmlElement;
                        if (child == null) continue;
                        sub.Report = new ActiveReport();
                        Read(sub.Report, child, folder);
                    }
                    c = sub;
                    break;
                default:
                    throw new XmlException("Unknown control element <" + e.Name + "> in the report layout.");
            }
            c.Name = e.GetAttribute("Name");
            c.DataField = e.GetAttribute("DataField");
            c.Visible = Bool(e, "Visible", true);
            if (!(c is Line))
            {
                c.Left = Float(e, "Left", 0f);
                c.Top = Float(e, "Top", 0f);
                c.Width = Float(e, "Width", 0f);
                c.Height = Float(e, "Height", 0f);
            }
            return c;
        }

        private static System.Collections.Generic.IEnumerable<XmlElement> Children(XmlElement root, string list, string item)
        {
            XmlElement container = root[list];
            if (container == null) yield break;
            foreach (XmlNode n in container.ChildNodes)
                if (n is XmlElement && n.Name == item) yield return (XmlElement)n;
        }

        private static float Float(XmlElement e, string name, float fallback)
        {
            return e.HasAttribute(name) ? float.Parse(e.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture) : fallback;
        }

        private static bool Bool(XmlElement e, string name, bool fallback)
        {
            return e.HasAttribute(name) ? bool.Parse(e.GetAttribute(name)) : fallback;
        }

        private static T Enum<T>(XmlElement e, string name, T fallback) where T : struct
        {
            return e.HasAttribute(name) ? (T)System.Enum.Parse(typeof(T), e.GetAttribute(name), true) : fallback;
        }
    }
}
