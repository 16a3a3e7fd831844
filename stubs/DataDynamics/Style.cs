// ActiveReports 6 stand-in: how a control's CSS style becomes a font, colours and alignment, and the
// measuring of text in the PDF base-14 fonts (Helvetica, Helvetica-Bold, Courier, Courier-Bold;
// widths from the fonts' published metrics, WinAnsi/cp1252 code points 32-255).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using DataDynamics.ActiveReports;

namespace DataDynamics.ActiveReports.Document
{
    internal enum FontFace { Helvetica, HelveticaBold, Courier, CourierBold }

    internal sealed class TextStyle
    {
        internal float FontSize = 10f;
        internal FontFace Face;
        internal Color Color = Color.Black;
        internal Color Back = Color.Transparent;
        internal string Align = "left";
        internal string VAlign = "top";
        internal bool Underline;

        /// <summary>Style = the base CSS (style sheet "Normal") overridden by the control's own CSS.</summary>
        internal static TextStyle From(string baseCss, string css)
        {
            string all = (baseCss ?? "") + ";" + (css ?? "");
            TextStyle s = new TextStyle();
            string size = Css.Get(all, "font-size");
            if (size != null)
            {
                float f;
                string num = size.Replace("pt", "").Replace("px", "").Trim();
                if (float.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out f) && f > 0)
                    s.FontSize = size.EndsWith("px") ? f * 0.75f : f;
            }
            string weight = Css.Get(all, "font-weight");
            int w;
            bool bold = weight == "bold" || weight == "bolder" || (int.TryParse(weight, out w) && w >= 600);
            // Only bold and a family containing "courier" pick the face. Every other family
            // becomes Helvetica, and font-style is never read, so italic is lost. ActiveReports
            // itself draws text in the font the style names, italic included.
            bool courier = (Css.Get(all, "font-family") ?? "").Contains("courier");
            s.Face = courier ? (bold ? FontFace.CourierBold : FontFace.Courier) : (bold ? FontFace.HelveticaBold : FontFace.Helvetica);
            s.Color = ParseColor(Css.Get(all, "color"), Color.Black);
            s.Back = ParseColor(Css.Get(all, "background-color"), Color.Transparent);
            s.Align = Css.Get(all, "text-align") ?? "left";
            s.VAlign = Css.Get(all, "vertical-align") ?? "top";
            // Only underline is kept. A line-through that an ActiveReports style can set is
            // dropped here.
            s.Underline = (Css.Get(all, "text-decoration") ?? "").Contains("underline");
            return s;
        }

        /// <summary>#rgb, #rrggbb, rgb(r,g,b) or a colour name; anything else gives the fallback.</summary>
        internal static Color ParseColor(string value, Color fallback)
        {
            if (string.IsNullOrEmpty(value)) return fallback;
            value = value.Trim();
            try
            {
                if (value.StartsWith("#"))
                {
                    string hex = value.Substring(1);
                    if (hex.Length == 3) hex = new string(new[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                    if (hex.Length == 6) return Color.FromArgb(Convert.ToInt32(hex, 16) | unchecked((int)0xFF000000));
                    return fallback;
                }
                if (value.StartsWith("rgb"))
                {
                    string[] p = value.Substring(value.IndexOf('(') + 1).TrimEnd(')').Split(',');
                    return Color.FromArgb(int.Parse(p[0].Trim()), int.Parse(p[1].Trim()), int.Parse(p[2].Trim()));
                }
                Color named = Color.FromName(value);
                return named.IsKnownColor || named.A != 0 ? named : fallback;
            }
            catch (FormatException) { return fallback; }
            catch (IndexOutOfRangeException) { return fallback; }
            catch (ArgumentException) { return fallback; }
        }
    }

    internal static class FontMetrics
    {
        private const string HelveticaWidths =
            "278 278 355 556 556 889 667 191 333 333 389 584 278 333 278 278 556 556 556 556 556 556 556 556 556 556 278 278 584 584 584 556 " +
            "1015 667 667 722 722 667 611 778 722 278 500 667 556 833 722 778 667 778 722 667 611 722 667 944 667 667 611 278 278 278 469 556 " +
            "333 556 556 500 556 556 278 556 556 222 222 500 222 833 556 556 556 556 333 500 278 556 500 722 500 500 500 334 260 334 584 0 " +
            "556 0 222 556 333 1000 556 556 333 1000 667 333 1000 0 611 0 0 222 222 333 333 350 556 1000 333 1000 500 333 944 0 500 667 " +
            "278 333 556 556 556 556 260 556 333 737 370 556 584 333 737 333 400 584 333 333 333 578 537 278 333 333 365 556 834 834 834 611 " +
            "667 667 667 667 667 667 1000 722 667 667 667 667 278 278 278 278 722 722 778 778 778 778 778 584 778 722 722 722 722 667 667 611 " +
            "556 556 556 556 556 556 889 500 556 556 556 556 278 278 278 278 556 556 556 556 556 556 556 584 611 556 556 556 556 500 556 500";
        private const string HelveticaBoldWidths =
            "278 333 474 556 556 889 722 238 333 333 389 584 278 333 278 278 556 556 556 556 556 556 556 556 556 556 333 333 584 584 584 611 " +
            "975 722 722 722 722 667 611 778 722 278 556 722 611 833 722 778 667 778 722 667 611 722 667 944 667 667 611 333 278 333 584 556 " +
            "333 556 611 556 611 556 333 611 611 278 278 556 278 889 611 611 611 611 389 556 333 611 556 778 556 556 500 389 280 389 584 0 " +
            "556 0 278 556 500 1000 556 556 333 1000 667 333 1000 0 611 0 0 278 278 500 500 350 556 1000 333 1000 556 333 944 0 500 667 " +
            "278 333 556 556 556 556 280 556 333 737 370 556 584 333 737 333 400 584 333 333 333 611 556 278 333 333 365 556 834 834 834 611 " +
            "722 722 722 722 722 722 1000 722 667 667 667 667 278 278 278 278 722 722 778 778 778 778 778 584 778 722 722 722 722 667 667 611 " +
            "556 556 556 556 556 556 889 556 556 556 556 556 278 278 278 278 611 611 611 611 611 611 611 584 611 611 611 611 611 556 611 556";

        private static readonly int[] Regular = Parse(HelveticaWidths);
        private static readonly int[] Bold = Parse(HelveticaBoldWidths);

        private static int[] Parse(string s)
        {
            string[] parts = s.Split(' ');
            int[] w = new int[256];
            for (int i = 0; i < parts.Length; i++) w[32 + i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
            return w;
        }

        /// <summary>Width in inches of text set in the face at the size (points).</summary>
        internal static float Width(FontFace face, string text, float size)
        {
            byte[] bytes = WinAnsi.Encode(text);
            int units = 0;
            foreach (byte b in bytes)
            {
                if (face == FontFace.Courier || face == FontFace.CourierBold) units += 600;
                else units += (face == FontFace.HelveticaBold ? Bold : Regular)[b];
            }
            return units / 1000f * size / 72f;
        }

        /// <summary>Height of one line of text, in inches.</summary>
        internal static float LineHeight(float size) { return size * 1.15f / 72f; }

        /// <summary>Distance from the top of a line to its baseline, in inches.</summary>
        internal static float Ascent(float size) { return size * 0.9f / 72f; }

        /// <summary>Breaks text into lines that fit the width (inches): at line breaks when multiLine,
        /// and at spaces (or inside over-long words) when a line is too wide.</summary>
        internal static List<string> Wrap(string text, FontFace face, float size, float width, bool multiLine)
        {
            List<string> lines = new List<string>();
            if (string.IsNullOrEmpty(text)) return lines;
            string[] paragraphs = multiLine
                ? text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n')
                : new[] { text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ') };
            foreach (string para in paragraphs)
            {
                if (!multiLine || width <= 0 || Width(face, para, size) <= width) { lines.Add(para); continue; }
                StringBuilder line = new StringBuilder();
                foreach (string word in para.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (Width(face, candidate, size) <= width) { line.Clear().Append(candidate); continue; }
                    if (line.Length > 0) { lines.Add(line.ToString()); line.Clear(); }
                    string rest = word;
                    while (rest.Length > 1 && Width(face, rest, size) > width)
                    {
                        int n = rest.Length - 1;
                        while (n > 1 && Width(face, rest.Substring(0, n), size) > width) n--;
                        lines.Add(rest.Substring(0, n));
                        rest = rest.Substring(n);
                    }
                    line.Append(rest);
                }
                lines.Add(line.ToString());
            }
            return lines;
        }
    }

    /// <summary>Windows-1252 ("WinAnsiEncoding" in PDF) without relying on the runtime's code pages.</summary>
    internal static class WinAnsi
    {
        private const string High = "\u20AC\0\u201A\u0192\u201E\u2026\u2020\u2021\u02C6\u2030\u0160\u2039\u0152\0\u017D\0" +
                                    "\0\u2018\u2019\u201C\u201D\u2022\u2013\u2014\u02DC\u2122\u0161\u203A\u0153\0\u017E\u0178";

        internal static byte[] Encode(string text)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\t') c = ' ';
                if ((c >= 0x20 && c < 0x7F) || (c >= 0xA0 && c <= 0xFF)) bytes[i] = (byte)c;
                else
                {
                    int k = c == '\0' ? -1 : High.IndexOf(c);
                    bytes[i] = k >= 0 ? (byte)(0x80 + k) : (byte)'?';
                }
            }
            return bytes;
        }
    }
}
