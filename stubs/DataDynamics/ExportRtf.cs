// ActiveReports 6 stand-in: RtfExport writes a Document as a plain RTF file: one paragraph per row
// of text, the texts placed with tab stops at their page positions, font size, bold, colour, a page
// break between pages. With EnableShapes, horizontal lines become paragraph borders.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports.Export.Rtf
{
    public class RtfExport
    {
        public bool EnableShapes { get; set; }

        public void Export(global::DataDynamics.ActiveReports.Document.Document document, Stream stream)
        {
            List<Color> colors = new List<Color>();
            StringBuilder body = new StringBuilder();
            float width = 8.5f, height = 11f;
            for (int p = 0; p < document.Pages.Count; p++)
            {
                Page page = document.Pages[p];
                if (p == 0) { width = page.Width; height = page.Height; }
                else body.Append("\\page\n");
                // Rows of text and, with EnableShapes, horizontal lines, top to bottom.
                List<KeyValuePair<float, object>> rows = page.Rows().Select(r => new KeyValuePair<float, object>(r[0].Y, r)).ToList();
                // Only horizontal lines are written in this stub, as bottom borders of thin
                // paragraphs; rectangles, images and sloped or vertical lines are dropped.
                // ActiveReports' RtfExport writes images, and with EnableShapes it also writes
                // shapes.
                if (EnableShapes)
                    foreach (LineItem l in page.Items.OfType<LineItem>().Where(l => Math.Abs(l.Y1 - l.Y2) < 0.01f && Math.Abs(l.X1 - l.X2) > 0.01f))
                        rows.Add(new KeyValuePair<float, object>(l.Y1, l));
                float y = 0;
                foreach (KeyValuePair<float, object> entry in rows.OrderBy(e => e.Key))
                {
                    int before = Twips(Math.Max(0, entry.Key - y));
                    LineItem line = entry.Value as LineItem;
                    if (line != null)
                    {
                        body.Append("\\pard\\plain\\sb").Append(before).Append("\\sl-20\\slmult0\\li").Append(Twips(Math.Min(line.X1, line.X2)))
                            .Append("\\ri").Append(Twips(Math.Max(0, page.Width - Math.Max(line.X1, line.X2))))
                            .Append("\\brdrb\\brdrs\\brdrw").Append(Math.Max(1, (int)(line.Weight * 20))).Append(" \\fs2\\par\n");
                        y = entry.Key;
                        continue;
                    }
                    List<TextItem> row = (List<TextItem>)entry.Value;
                    body.Append("\\pard\\plain\\sb").Append(before);
                    foreach (TextItem t in row.Where(t => t.X > 0.01f)) body.Append("\\tx").Append(Twips(t.X));
                    body.Append(' ');
                    foreach (TextItem t in row)
                    {
                        if (t.X > 0.01f) body.Append("\\tab");
                        int color = colors.IndexOf(t.Color);
                        if (color < 0) { colors.Add(t.Color); color = colors.Count - 1; }
                        bool courier = t.Face == FontFace.Courier || t.Face == FontFace.CourierBold;
                        bool bold = t.Face == FontFace.HelveticaBold || t.Face == FontFace.CourierBold;
                        body.Append("{\\f").Append(courier ? 1 : 0).Append("\\fs").Append((int)Math.Round(t.FontSize * 2)).Append("\\cf").Append(color + 1);
                        if (bold) body.Append("\\b");
                        if (t.Underline) body.Append("\\ul");
                        body.Append(' ').Append(Escape(t.Text)).Append('}');
                    }
                    body.Append("\\par\n");
                    y = entry.Key + row.Max(t => FontMetrics.LineHeight(t.FontSize));
                }
            }

            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Arial;}{\\f1\\fmodern Courier New;}}\n{\\colortbl;");
            foreach (Color c in colors) rtf.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            rtf.Append("}\n\\paperw").Append(Twips(width)).Append("\\paperh").Append(Twips(height)).Append("\\margl0\\margr0\\margt0\\margb0\n");
            rtf.Append(body).Append("}\n");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static int Twips(float inches) { return (int)Math.Round(inches * 1440); }

        /// <summary>RTF text: \ { } escaped, cp1252 letters as \'hh, anything else as \uN?.</summary>
        private static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder();
            byte[] ansi = WinAnsi.Encode(text);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c >= 0x20 && c < 0x7F) sb.Append(c);
                else if (ansi[i] != '?') sb.Append("\\'").Append(ansi[i].ToString("x2"));
                else sb.Append("\\u").Append((short)c).Append('?');
            }
            return sb.ToString();
        }
    }
}
