// ActiveReports 6 stand-in: XlsExport writes a Document as an Excel 2003 XML spreadsheet
// (SpreadsheetML), which Excel opens as an .xls file. Each row of text becomes a sheet row; each text
// goes in the column where its box starts (columns are the distinct box left edges), spanning the
// columns its box covers when UseCellMerging is set. Bold and right/center alignment are kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports.Export.Xls
{
    public class XlsExport
    {
        private const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>Inches.</summary>
        public float MinRowHeight { get; set; }
        /// <summary>Inches.</summary>
        public float MinColumnWidth { get; set; }
        /// <summary>One worksheet per page instead of one for the whole document.</summary>
        public bool MultiSheet { get; set; }
        /// <summary>Rows as tall as their text, instead of reaching down to the next row.</summary>
        public bool RemoveVerticalSpace { get; set; }
        public bool UseCellMerging { get; set; }
        public bool AutoRowHeight { get; set; }
        public bool DisplayGridLines { get; set; }

        /// <summary>
        /// Whatever the caller expects, this stub always writes SpreadsheetML XML text, while
        /// ActiveReports' own XlsExport writes a binary Excel workbook, so code that reads the
        /// stream back expecting binary Excel records will not find them.
        /// </summary>
        public void Export(global::DataDynamics.ActiveReports.Document.Document document, Stream stream)
        {
            List<List<Page>> sheets = MultiSheet ? document.Pages.Select(p => new List<Page> { p }).ToList() : new List<List<Page>> { document.Pages };
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", Ss);
                w.WriteAttributeString("xmlns", "ss", null, Ss);
                w.WriteStartElement("", "Styles", Ss);
                foreach (string id in new[] { "l", "r", "c", "lb", "rb", "cb" })
                {
                    w.WriteStartElement("", "Style", Ss);
                    w.WriteAttributeString("ss", "ID", Ss, id);
                    w.WriteStartElement("", "Alignment", Ss);
                    w.WriteAttributeString("ss", "Horizontal", Ss, id[0] == 'r' ? "Right" : id[0] == 'c' ? "Center" : "Left");
                    w.WriteEndElement();
                    if (id.EndsWith("b"))
                    {
                        w.WriteStartElement("", "Font", Ss);
                        w.WriteAttributeString("ss", "Bold", Ss, "1");
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                for (int s = 0; s < sheets.Count; s++) Sheet(w, "Hoja" + (s + 1), sheets[s]);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        private void Sheet(XmlWriter w, string name, List<Page> pages)
        {
            List<List<TextItem>> rows = pages.SelectMany(p => p.Rows()).ToList();
            List<float> starts = new List<float>();
            foreach (TextItem t in rows.SelectMany(r => r))
                if (!starts.Any(x => Math.Abs(x - t.ClipX) < 0.02f)) starts.Add(t.ClipX);
            starts.Sort();
            float right = rows.SelectMany(r => r).Select(t => t.ClipX + t.ClipW).DefaultIfEmpty(0f).Max();

            w.WriteStartElement("", "Worksheet", Ss);
            w.WriteAttributeString("ss", "Name", Ss, name);
            w.WriteStartElement("", "Table", Ss);
            for (int c = 0; c < starts.Count; c++)
            {
                float width = (c + 1 < starts.Count ? starts[c + 1] : Math.Max(right, starts[c] + 0.1f)) - starts[c];
                w.WriteStartElement("", "Column", Ss);
                w.WriteAttributeString("ss", "Width", Ss, Points(Math.Max(width, MinColumnWidth)));
                w.WriteEndElement();
            }
            for (int r = 0; r < rows.Count; r++)
            {
                List<TextItem> row = rows[r];
                float height = row.Max(t => FontMetrics.LineHeight(t.FontSize));
                if (!RemoveVerticalSpace && r + 1 < rows.Count && rows[r + 1][0].Y > row[0].Y) height = Math.Max(height, rows[r + 1][0].Y - row[0].Y);
                w.WriteStartElement("", "Row", Ss);
                w.WriteAttributeString("ss", "AutoFitHeight", Ss, AutoRowHeight ? "1" : "0");
                w.WriteAttributeString("ss", "Height", Ss, Points(Math.Max(height, MinRowHeight)));
                int next = 0;
                foreach (var cell in row.GroupBy(t => Column(starts, t.ClipX)).OrderBy(g => g.Key))
                {
                    if (cell.Key < next) continue;
                    TextItem first = cell.First();
                    w.WriteStartElement("", "Cell", Ss);
                    if (cell.Key != next) w.WriteAttributeString("ss", "Index", Ss, (cell.Key + 1).ToString(CultureInfo.InvariantCulture));
                    int last = cell.Key;
                    if (UseCellMerging)
                    {
                        float end = first.ClipX + first.ClipW;
                        while (last + 1 < starts.Count && starts[last + 1] < end - 0.02f && !row.Any(t => Column(starts, t.ClipX) == last + 1)) last++;
                        if (last > cell.Key) w.WriteAttributeString("ss", "MergeAcross", Ss, (last - cell.Key).ToString(CultureInfo.InvariantCulture));
                    }
                    bool bold = first.Face == FontFace.HelveticaBold || first.Face == FontFace.CourierBold;
                    float slack = first.ClipW - first.Width;
                    string align = slack > 0.02f && first.X - first.ClipX > slack * 0.75f ? "r" : slack > 0.02f && first.X - first.ClipX > slack * 0.25f ? "c" : "l";
                    w.WriteAttributeString("ss", "StyleID", Ss, align + (bold ? "b" : ""));
                    w.WriteStartElement("", "Data", Ss);
                    w.WriteAttributeString("ss", "Type", Ss, "String");
                    w.WriteString(string.Join(" ", cell.Select(t => t.Text)));
                    w.WriteEndElement();
                    w.WriteEndElement();
                    next = last + 1;
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");
            if (!DisplayGridLines) w.WriteElementString("DoNotDisplayGridlines", "urn:schemas-microsoft-com:office:excel", "");
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private static int Column(List<float> starts, float x)
        {
            int best = 0;
            for (int i = 0; i < starts.Count; i++) if (starts[i] <= x + 0.02f) best = i;
            return best;
        }

        private static string Points(float inches) { return Math.Round(inches * 72, 2).ToString(CultureInfo.InvariantCulture); }
    }
}
