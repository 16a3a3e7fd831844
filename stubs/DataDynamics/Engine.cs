// ActiveReports 6 stand-in: the report engine. Run() comes here: ReportStart, DataInitialize, then
// the record loop (FetchData, data binding, group breaks, summaries, section Format/BeforePrint),
// subreports run inline, and the layout of the sections onto pages of the Document.
//
// Record loop, as the reports' code relies on it:
//  * Before each FetchData, EOF is preset to "no more rows" (true when there is no DataSource, or the
//    cursor has reached its end); the handler may overwrite it and its value wins. EOF=true ends the
//    data and that call's record is not printed. A report with neither DataSource nor FetchData
//    handler prints its detail once.
//  * Calculated Fields (Fields.Add) keep their value between calls. A DataField resolves to a
//    calculated field, else to a (dotted, case-insensitive) property path of the current record
//    (DataRow column, XML node), "param:Key" to a report parameter, "=..." to an expression.
//  * Bound TextBoxes get Convert.ToString(value) before the section's Format event; OutputFormat
//    (a .NET format string) is applied afterwards if Format left the text alone. Unbound controls are
//    never touched, so text set by code stays until code changes it.
//  * Group headers pair with group footers from the outside in (first header with last footer). A
//    header with an empty DataField spans the whole report. After each FetchData the group values are
//    compared with the previous record's; on a change the footers of the old groups print (inner to
//    outer, bound to the previous record), then the new headers (outer to inner), then the detail.
//    At the end all groups close, then the report footer prints.
//  * Summaries (SummaryType not None): Count of the non-null DataField values over the detail records;
//    a SubTotal restarts when its SummaryGroup header opens a new group.
// Layout: inches, no page margins. The report header opens page 1, then the page header; page
// headers and footers come from the top-level report only. A section is never split; one that does
// not fit goes to the next page, where the page header and the open group headers with
// RepeatStyle.OnPageIncludeNoDetail are repeated. A TextBox with CanGrow grows to fit its text and
// the controls that start below it move down with it. A SubReport runs its report in place at the
// control's position and the rest of the section moves down by however much it grew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DataDynamics.ActiveReports.DataSources;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports
{
    internal sealed class ReportEngine
    {
        private readonly global::DataDynamics.ActiveReports.Document.Document document;

        internal ReportEngine(global::DataDynamics.ActiveReports.Document.Document document) { this.document = document; }

        internal void RunTopLevel(ActiveReport report)
        {
            PageLayout layout = new PageLayout(document, report);
            ReportRun run = new ReportRun(layout, report, 0f, true);
            layout.TopRun = run;
            run.Execute();
            layout.Finish();
        }
    }

    /// <summary>A laid-out piece of a section: items relative to its top-left corner, and its height.</summary>
    internal sealed class Block
    {
        internal readonly List<PageItem> Items = new List<PageItem>();
        internal float Height;
    }

    /// <summary>What a section is bound to: the record object and the calculated fields' values.</summary>
    internal sealed class Record
    {
        internal object Data;
        internal Dictionary<string, object> Fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>One execution of one report (the top-level report, or a subreport for one parent record).</summary>
    internal sealed class ReportRun
    {
        private readonly PageLayout layout;
        private readonly ActiveReport report;
        private readonly bool top;
        private readonly List<GroupHeader> headers = new List<GroupHeader>();
        private readonly List<GroupFooter> footers = new List<GroupFooter>();
        private readonly Dictionary<TextBox, int> counts = new Dictionary<TextBox, int>();
        private readonly string baseCss;
        private IList source;
        private object fetched;
        private int cursor;
        private bool unboundSingle;

        internal readonly float X;
        internal Record Current = new Record();
        /// <summary>Per group, the block of its header while the group is open and repeats on new pages.</summary>
        internal Block[] RepeatBlocks = new Block[0];

        internal ReportRun(PageLayout layout, ActiveReport report, float x, bool top)
        {
            this.layout = layout;
            this.report = report;
            X = x;
            this.top = top;
            baseCss = report.StyleSheet.Resolve("Normal");
        }

        internal void Execute()
        {
            report.OnReportStart();
            report.OnDataInitialize();
            source = RecordList(report.DataSource);
            unboundSingle = source == null && !report.HasFetchData;

            Section reportHeader = null, reportFooter = null, detail = null;
            foreach (Section s in report.Sections.List)
            {
                if (s is ReportHeader) reportHeader = s;
                else if (s is ReportFooter) reportFooter = s;
                else if (s is Detail) detail = s;
                else if (s is GroupHeader) headers.Add((GroupHeader)s);
                else if (s is GroupFooter) footers.Add((GroupFooter)s);
                foreach (ARControl c in s.Controls.List)
                {
                    TextBox t = c as TextBox;
                    if (t != null && t.SummaryType != SummaryType.None) counts[t] = 0;
                }
            }
            RepeatBlocks = new Block[headers.Count];
            layout.Active.Add(this);

            bool has = Fetch();
            Record current = Snapshot();
            Current = current;
            if (top) layout.NewPage(false);
            Render(reportHeader, current);
            if (top) layout.PlacePageHeader();

            Record previous = current;
            if (has)
            {
                string[] keys = GroupKeys(current);
                for (int k = 0; k < headers.Count; k++) OpenGroup(k, current);
                while (true)
                {
                    foreach (TextBox t in counts.Keys.ToList())
                        if (Resolve(t.DataField, current) != null) counts[t]++;
                    Render(detail, current);

                    previous = current;
                    string[] previousKeys = keys;
                    if (!Fetch()) break;
                    current = Snapshot();
                    Current = current;
                    keys = GroupKeys(current);
                    int changed = -1;
                    for (int k = 0; k < headers.Count && changed < 0; k++)
                        if (!string.IsNullOrEmpty(headers[k].DataField) && keys[k] != previousKeys[k]) changed = k;
                    if (changed >= 0)
                    {
                        for (int k = headers.Count - 1; k >= changed; k--) CloseGroup(k, previous);
                        for (int k = changed; k < headers.Count; k++) OpenGroup(k, current);
                    }
                }
                Current = previous;
                for (int k = headers.Count - 1; k >= 0; k--) CloseGroup(k, previous);
            }
            Render(reportFooter, previous);
            layout.Active.Remove(this);
        }

        private bool Fetch()
        {
            if (unboundSingle) return cursor++ == 0;
            ActiveReport.FetchEventArgs e = new ActiveReport.FetchEventArgs();
            e.EOF = source == null || cursor >= source.Count;
            fetched = source != null && cursor < source.Count ? source[cursor] : null;
            report.OnFetchData(e);
            if (e.EOF) return false;
            cursor++;
            return true;
        }

        private Record Snapshot()
        {
            Record r = new Record { Data = fetched };
            foreach (Field f in report.Fields.All) r.Fields[f.Name] = f.Value;
            return r;
        }

        private string[] GroupKeys(Record r)
        {
            string[] keys = new string[headers.Count];
            for (int k = 0; k < headers.Count; k++)
                keys[k] = string.IsNullOrEmpty(headers[k].DataField) ? "" : Convert.ToString(Resolve(headers[k].DataField, r), CultureInfo.InvariantCulture);
            return keys;
        }

        private void OpenGroup(int k, Record r)
        {
            foreach (TextBox t in counts.Keys.ToList())
                if (t.SummaryType == SummaryType.SubTotal && string.Equals(t.SummaryGroup, headers[k].Name, StringComparison.OrdinalIgnoreCase))
                    counts[t] = 0;
            RepeatBlocks[k] = null;
            Block placed = Render(headers[k], r);
            if (placed != null && headers[k].RepeatStyle == RepeatStyle.OnPageIncludeNoDetail) RepeatBlocks[k] = placed;
        }

        private void CloseGroup(int k, Record r)
        {
            int f = footers.Count - 1 - k;
            if (f >= 0 && f < footers.Count) Render(footers[f], r);
            RepeatBlocks[k] = null;
        }

        /// <summary>Binds, formats and places a section; returns its (first) block, or null if it is hidden.</summary>
        private Block Render(Section section, Record r)
        {
            if (!Prepare(section, r)) return null;
            return Emit(section, r);
        }

        /// <summary>Binds the section's controls to the record and raises Format and BeforePrint.
        /// False when the section is not to be printed.</summary>
        internal bool Prepare(Section section, Record r)
        {
            if (section == null || !section.Visible) return false;
            List<KeyValuePair<TextBox, KeyValuePair<string, object>>> bound = new List<KeyValuePair<TextBox, KeyValuePair<string, object>>>();
            foreach (ARControl c in section.Controls.List)
            {
                TextBox t = c as TextBox;
                if (t != null && (t.SummaryType != SummaryType.None || !string.IsNullOrWhiteSpace(t.DataField)))
                {
                    object value = t.SummaryType != SummaryType.None ? (object)counts[t] : Resolve(t.DataField, r);
                    string raw = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
                    t.Text = raw;
                    bound.Add(new KeyValuePair<TextBox, KeyValuePair<string, object>>(t, new KeyValuePair<string, object>(raw, value)));
                }
                Picture p = c as Picture;
                if (p != null && !string.IsNullOrWhiteSpace(p.DataField)) p.Image = LoadImage(Resolve(p.DataField, r));
            }
            section.OnFormat();
            if (!section.Visible) return false;
            foreach (var b in bound)
            {
                IFormattable value = b.Value.Value as IFormattable;
                if (value != null && !string.IsNullOrEmpty(b.Key.OutputFormat) && b.Key.Text == b.Value.Key)
                {
                    try { b.Key.Text = value.ToString(b.Key.OutputFormat, CultureInfo.CurrentCulture); }
                    catch (FormatException) { }
                }
            }
            section.OnBeforePrint();
            return true;
        }

        private static Image LoadImage(object value)
        {
            if (value is Image) return (Image)value;
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0) return Image.FromStream(new MemoryStream(bytes));
            string path = value as string;
            if (!string.IsNullOrEmpty(path) && File.Exists(path)) return Image.FromFile(path);
            return null;
        }

        /// <summary>Lays the section out; a SubReport in it runs its report in place and pushes the
        /// controls below it down.</summary>
        private Block Emit(Section section, Record r)
        {
            List<ARControl> controls = section.Controls.List.Where(c => c.Visible).ToList();
            List<SubReport> subs = controls.OfType<SubReport>().Where(s => s.Report != null).OrderBy(s => s.Top).ToList();
            if (subs.Count == 0)
            {
                Block whole = Build(section, controls, 0f, section.Height, true);
                layout.Place(whole, X);
                return whole;
            }

            Block first = null;
            float origin = 0f;
            List<ARControl> remaining = controls.Where(c => !(c is SubReport)).ToList();
            foreach (SubReport sub in subs)
            {
                List<ARControl> above = remaining.Where(c => TopOf(c) < sub.Top + sub.Height).ToList();
                remaining = remaining.Except(above).ToList();
                Block before = Build(first == null ? section : null, above, origin, Math.Max(0f, sub.Top - origin), false);
                layout.Place(before, X);
                if (first == null) first = before;

                Page startPage = layout.Page;
                float start = layout.Y;
                ActiveReport child = sub.Report;
                child.ParentReport = report;
                if (!string.IsNullOrWhiteSpace(sub.DataField)) child.DataSource = Resolve(sub.DataField, r);
                new ReportRun(layout, child, X + sub.Left, false).Execute();
                if (!sub.CanShrink && layout.Page == startPage && layout.Y < start + sub.Height) layout.Y = start + sub.Height;
                origin = sub.Top + sub.Height;
            }
            Block after = Build(null, remaining, origin, Math.Max(0f, section.Height - origin), true);
            if (after.Items.Count > 0 || after.Height > 0) layout.Place(after, X);
            return first;
        }

        private static float TopOf(ARControl c)
        {
            Line l = c as Line;
            return l != null ? Math.Min(l.Y1, l.Y2) : c.Top;
        }

        /// <summary>Lays out controls, their positions taken from 'origin' inches down the section.
        /// A TextBox with CanGrow grows to fit its text, and the controls that start below it move
        /// down by as much. With grow the block is as tall as its content (at least height);
        /// otherwise exactly height. The section's background is drawn when a section is given.</summary>
        internal Block Build(Section section, List<ARControl> controls, float origin, float height, bool grow)
        {
            Block b = new Block();
            List<ARControl> list = controls.Where(c => c.Visible).OrderBy(TopOf).ToList();
            int n = list.Count;
            float[] size = new float[n], shift = new float[n];
            List<string>[] lines = new List<string>[n];
            TextStyle[] styles = new TextStyle[n];
            for (int i = 0; i < n; i++)
            {
                ARControl c = list[i];
                size[i] = DeclaredHeight(c);
                TextControl t = c as TextControl;
                if (t == null) continue;
                TextBox box = t as TextBox;
                styles[i] = TextStyle.From(baseCss, t.Style);
                lines[i] = FontMetrics.Wrap(t.Text, styles[i].Face, styles[i].FontSize, t.Width, box == null || box.MultiLine);
                float lh = FontMetrics.LineHeight(styles[i].FontSize);
                if (box != null && box.CanGrow && lines[i].Count * lh > size[i]) size[i] = lines[i].Count * lh;
                int fits = Math.Max(1, (int)Math.Floor((size[i] + 0.001f) / lh));
                if (lines[i].Count > fits) lines[i].RemoveRange(fits, lines[i].Count - fits);
            }
            for (int i = 0; i < n; i++)
                for (int j = 0; j < i; j++)
                    if (TopOf(list[j]) + DeclaredHeight(list[j]) <= TopOf(list[i]) + 0.005f)
                        shift[i] = Math.Max(shift[i], shift[j] + size[j] - DeclaredHeight(list[j]));

            float bottom = height;
            for (int i = 0; i < n; i++)
            {
                ARControl c = list[i];
                float top = c.Top - origin + shift[i];
                Line line = c as Line;
                Picture picture = c as Picture;
                if (lines[i] != null)
                {
                    TextStyle st = styles[i];
                    float h = size[i], lh = FontMetrics.LineHeight(st.FontSize);
                    if (st.Back.A > 0) b.Items.Add(new RectItem { X = c.Left, Y = top, W = c.Width, H = h, Fill = st.Back });
                    float free = h - lines[i].Count * lh;
                    float dy = free <= 0 ? 0 : st.VAlign == "middle" ? free / 2 : st.VAlign == "bottom" ? free : 0;
                    for (int k = 0; k < lines[i].Count; k++)
                    {
                        string text = lines[i][k];
                        if (text.Length == 0) continue;
                        float w = FontMetrics.Width(st.Face, text, st.FontSize);
                        float x = st.Align == "right" ? c.Left + c.Width - w : st.Align == "center" ? c.Left + (c.Width - w) / 2 : c.Left;
                        b.Items.Add(new TextItem
                        {
                            Text = text, X = x, Y = top + dy + k * lh, Width = w, FontSize = st.FontSize, Face = st.Face,
                            Color = st.Color, Underline = st.Underline,
                            ClipX = c.Left, ClipY = top, ClipW = c.Width, ClipH = Math.Max(h, lines[i].Count * lh)
                        });
                    }
                    bottom = Math.Max(bottom, top + h);
                }
                else if (line != null)
                {
                    float dy = shift[i] - origin;
                    b.Items.Add(new LineItem { X1 = line.X1, Y1 = line.Y1 + dy, X2 = line.X2, Y2 = line.Y2 + dy, Weight = line.LineWeight });
                    bottom = Math.Max(bottom, Math.Max(line.Y1, line.Y2) + dy);
                }
                else if (picture != null)
                {
                    Image image = picture.Image;
                    if (image == null && picture.ImageData != null) image = picture.Image = Image.FromStream(picture.ImageData);
                    if (image != null) b.Items.Add(new ImageItem { X = c.Left, Y = top, W = c.Width, H = c.Height, Image = image });
                    bottom = Math.Max(bottom, top + c.Height);
                }
            }
            b.Height = grow ? bottom : height;
            if (section != null && section.BackColor.A > 0)
            {
                float width = report.PrintWidth > 0 ? report.PrintWidth : report.PageSettings.PaperWidth - X;
                b.Items.Insert(0, new RectItem { X = 0, Y = 0, W = width, H = b.Height, Fill = section.BackColor });
            }
            return b;
        }

        private static float DeclaredHeight(ARControl c)
        {
            Line l = c as Line;
            return l != null ? Math.Abs(l.Y2 - l.Y1) : c.Height;
        }

        /// <summary>The value a DataField stands for on a record (null when it resolves to nothing).</summary>
        internal object Resolve(string dataField, Record r)
        {
            if (string.IsNullOrWhiteSpace(dataField)) return null;
            string df = dataField.Trim();
            if (df.StartsWith("=")) return Expression.Evaluate(df.Substring(1), path => ResolvePath(path, r));
            if (df.StartsWith("param:", StringComparison.OrdinalIgnoreCase))
            {
                for (ActiveReport rep = report; rep != null; rep = rep.ParentReport)
                {
                    Parameter p = rep.Parameters[df.Substring(6).Trim()];
                    if (p != null) return p.Value;
                }
                return null;
            }
            return ResolvePath(df, r);
        }

        private static object ResolvePath(string path, Record r)
        {
            object value;
            if (r.Fields.TryGetValue(path, out value)) return value;
            return DataPath.Get(r.Data, path);
        }

        /// <summary>The records of a data source: a list as it is, DataTable rows, XMLDataSource nodes,
        /// any other sequence materialised; null when there is no data source.</summary>
        private static IList RecordList(object dataSource)
        {
            if (dataSource == null) return null;
            XMLDataSource xml = dataSource as XMLDataSource;
            if (xml != null)
            {
                List<object> nodes = new List<object>();
                XmlNodeList list = xml.Records();
                if (list != null) foreach (XmlNode n in list) nodes.Add(n);
                return nodes;
            }
            DataTable table = dataSource as DataTable;
            if (table != null) return table.Rows.Cast<object>().ToList();
            IList ilist = dataSource as IList;
            if (ilist != null) return ilist;
            IEnumerable seq = dataSource as IEnumerable;
            if (seq != null && !(dataSource is string)) return seq.Cast<object>().ToList();
            return new List<object> { dataSource };
        }
    }

    /// <summary>Reads a dotted path ("Empleado.FormaPago.Nombre") from a record object, ignoring case.</summary>
    internal static class DataPath
    {
        internal static object Get(object data, string path)
        {
            XmlNode node = data as XmlNode;
            if (node != null)
            {
                XmlNode found = null;
                try { found = node.SelectSingleNode(path); }
                catch (System.Xml.XPath.XPathException) { }
                if (found == null && node.Attributes != null) found = node.Attributes[path];
                return found == null ? null : found.InnerText;
            }
            object value = data;
            foreach (string part in path.Split('.'))
            {
                string name = part.Trim();
                if (value == null || value is DBNull) return null;
                DataRow row = value as DataRow;
                IDictionary dict = value as IDictionary;
                if (row != null) value = row.Table.Columns.Contains(name) ? row[name] : null;
                else if (dict != null) value = dict.Contains(name) ? dict[name] : null;
                else
                {
                    PropertyInfo p = Member(value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.GetIndexParameters().Length == 0), name);
                    if (p != null) { value = p.GetValue(value, null); continue; }
                    FieldInfo f = Member(value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), name);
                    if (f == null) return null;
                    value = f.GetValue(value);
                }
            }
            return value is DBNull ? null : value;
        }

        private static T Member<T>(IEnumerable<T> members, string name) where T : MemberInfo
        {
            List<T> list = members.ToList();
            return list.FirstOrDefault(m => m.Name == name) ?? list.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Pages being filled: where the next block goes, page breaks, page header and footer.</summary>
    internal sealed class PageLayout
    {
        private readonly global::DataDynamics.ActiveReports.Document.Document document;
        private readonly float paperWidth, paperHeight;
        private readonly PageHeader pageHeader;
        private readonly PageFooter pageFooter;
        private float bottom;
        private bool hasBody;

        internal ReportRun TopRun;
        internal readonly List<ReportRun> Active = new List<ReportRun>();
        internal Page Page;
        internal float Y;

        internal PageLayout(global::DataDynamics.ActiveReports.Document.Document document, ActiveReport top)
        {
            this.document = document;
            paperWidth = top.PageSettings.PaperWidth > 0 ? top.PageSettings.PaperWidth : 8.5f;
            paperHeight = top.PageSettings.PaperHeight > 0 ? top.PageSettings.PaperHeight : 11f;
            foreach (Section s in top.Sections.List)
            {
                if (s is PageHeader) pageHeader = (PageHeader)s;
                if (s is PageFooter) pageFooter = (PageFooter)s;
            }
        }

        internal void NewPage(bool withHeader)
        {
            if (Page != null) PlacePageFooter();
            Page = new Page(paperWidth, paperHeight);
            document.Pages.Add(Page);
            Y = 0;
            hasBody = false;
            bottom = paperHeight - (pageFooter != null && pageFooter.Visible ? pageFooter.Height : 0f);
            if (withHeader) PlacePageHeader();
        }

        /// <summary>The page header, then the headers of the open groups that repeat on every page.</summary>
        internal void PlacePageHeader()
        {
            if (TopRun.Prepare(pageHeader, TopRun.Current))
            {
                Block b = TopRun.Build(pageHeader, pageHeader.Controls.List, 0f, pageHeader.Height, true);
                Put(b, 0f, Y);
                Y += b.Height;
            }
            foreach (ReportRun run in Active)
                foreach (Block b in run.RepeatBlocks)
                    if (b != null) { Put(b, run.X, Y); Y += b.Height; }
        }

        private void PlacePageFooter()
        {
            if (!TopRun.Prepare(pageFooter, TopRun.Current)) return;
            Block b = TopRun.Build(pageFooter, pageFooter.Controls.List, 0f, pageFooter.Height, true);
            Put(b, 0f, paperHeight - b.Height);
        }

        /// <summary>Places a block at the current position, going to a new page first when it does not fit.</summary>
        internal void Place(Block b, float x)
        {
            if (Page == null) NewPage(true);
            if (hasBody && Y + b.Height > bottom + 0.0001f) NewPage(true);
            Put(b, x, Y);
            Y += b.Height;
            hasBody = true;
        }

        private void Put(Block b, float x, float y)
        {
            foreach (PageItem item in b.Items) Page.Items.Add(item.Moved(x, y));
        }

        internal void Finish()
        {
            if (Page == null) NewPage(true);
            PlacePageFooter();
        }
    }
}
