// ActiveReports 6 stand-in: PdfExport writes a Document as a plain PDF 1.4 file: base-14 fonts
// (Helvetica, Helvetica-Bold, Courier, Courier-Bold) in WinAnsiEncoding, uncompressed content
// streams where every text run is one "(...) Tj" string, lines as path operators, colours with
// rg/RG, pictures as Flate-compressed RGB image XObjects (with a soft mask for transparency).
// The WebViewer's options add viewer preferences and, with Encrypt, the standard security handler
// (RC4 40-bit, empty user password) carrying the permission bits.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DataDynamics.ActiveReports.Document;

namespace DataDynamics.ActiveReports.Export.Pdf
{
    /// <summary>PDF permission bits (as in the PDF /P entry: 4 print, 8 modify, 16 copy, 32 annotate).</summary>
    [Flags]
    public enum PdfPermissions { None = 0 }

    /// <summary>What the PDF viewer shows beside the pages when the file opens.</summary>
    public enum DisplayMode { None, UseThumbs }

    public class PdfExport
    {
        public void Export(global::DataDynamics.ActiveReports.Document.Document document, Stream stream)
        {
            // The exporter here always writes the file without encryption, without viewer
            // preferences and without a page mode, since no settings reach this call;
            // ActiveReports' PdfExport applies its Security and Options settings when exporting.
            new PdfWriter(false, false, PdfPermissions.None, DisplayMode.None).Write(document, stream);
        }
    }

    internal sealed class PdfWriter
    {
        /// <summary>
        /// All text in this stub is set in one of these four standard PDF fonts, which are not
        /// embedded, whatever font the report uses; ActiveReports' PdfExport writes text in the
        /// report's own fonts.
        /// </summary>
        private static readonly string[] FontNames = { "Helvetica", "Helvetica-Bold", "Courier", "Courier-Bold" };
        private static readonly byte[] Padding =
        {
            0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
            0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
        };

        private readonly bool encrypt, hideToolbar;
        private readonly PdfPermissions permissions;
        private readonly DisplayMode displayMode;
        private readonly List<long> offsets = new List<long>();
        private readonly MemoryStream output = new MemoryStream();
        private byte[] fileKey;

        internal PdfWriter(bool encrypt, bool hideToolbar, PdfPermissions permissions, DisplayMode displayMode)
        {
            this.encrypt = encrypt;
            this.hideToolbar = hideToolbar;
            this.permissions = permissions;
            this.displayMode = displayMode;
        }

        internal void Write(global::DataDynamics.ActiveReports.Document.Document document, Stream stream)
        {
            List<Page> pages = document.Pages;
            byte[] id = Guid.NewGuid().ToByteArray();
            // Object numbers: 1 catalog, 2 page tree, 3-6 fonts, 7 encryption dictionary, then per page
            // the page and its content, then the images.
            int firstPage = 8;
            int nextImage = firstPage + 2 * pages.Count;
            Dictionary<Image, int> imageObjects = new Dictionary<Image, int>();
            foreach (Page page in pages)
                foreach (PageItem item in page.Items)
                {
                    ImageItem img = item as ImageItem;
                    if (img != null && !imageObjects.ContainsKey(img.Image))
                    {
                        imageObjects[img.Image] = nextImage;
                        nextImage += 2;
                    }
                }

            Raw("%PDF-1.4\n%\xE2\xE3\xCF\xD3\n");

            StringBuilder catalog = new StringBuilder("<< /Type /Catalog /Pages 2 0 R");
            if (displayMode == DisplayMode.UseThumbs) catalog.Append(" /PageMode /UseThumbs");
            if (hideToolbar) catalog.Append(" /ViewerPreferences << /HideToolbar true >>");
            Object(1, catalog.Append(" >>").ToString());

            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(firstPage + 2 * i).Append(" 0 R ");
            Object(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            for (int f = 0; f < FontNames.Length; f++)
                Object(3 + f, "<< /Type /Font /Subtype /Type1 /BaseFont /" + FontNames[f] + " /Encoding /WinAnsiEncoding >>");

            string encryptRef = "";
            if (encrypt)
            {
                // Only the print, modify, copy and annotate bits (mask 0x3C) reach /P, and the key
                // is 40-bit RC4 with an empty user password, so any viewer opens the file without
                // asking for a password.
                int p = unchecked((int)0xFFFFFFC0) | ((int)permissions & 0x3C);
                byte[] owner = Md5(Pad(Guid.NewGuid().ToByteArray()));
                byte[] o = Rc4(Take(owner, 5), Padding);
                byte[] keyInput = Concat(Padding, o, BitConverter.GetBytes(p), id);
                fileKey = Take(Md5(keyInput), 5);
                byte[] u = Rc4(fileKey, Padding);
                Object(7, "<< /Filter /Standard /V 1 /R 2 /O <" + Hex(o) + "> /U <" + Hex(u) + "> /P " + p + " >>");
                encryptRef = " /Encrypt 7 0 R";
            }
            else Object(7, "null");

            StringBuilder xobjects = new StringBuilder();
            foreach (KeyValuePair<Image, int> e in imageObjects) xobjects.Append("/Im").Append(e.Value).Append(' ').Append(e.Value).Append(" 0 R ");
            string resources = "<< /Font << /F1 3 0 R /F2 4 0 R /F3 5 0 R /F4 6 0 R >>" +
                               (imageObjects.Count > 0 ? " /XObject << " + xobjects + ">>" : "") + " >>";

            for (int i = 0; i < pages.Count; i++)
            {
                Page page = pages[i];
                int pageObj = firstPage + 2 * i;
                Object(pageObj, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(page.Width * 72) + " " + N(page.Height * 72) + "] /Resources " + resources +
                                " /Contents " + (pageObj + 1) + " 0 R >>");
                StreamObject(pageObj + 1, "", Content(page, imageObjects));
            }

            foreach (KeyValuePair<Image, int> e in imageObjects) ImageObjects(e.Key, e.Value);

            long xref = output.Position;
            int size = nextImage;
            StringBuilder table = new StringBuilder("xref\n0 " + size + "\n0000000000 65535 f \n");
            for (int n = 1; n < size; n++) table.Append(offsets[n - 1].ToString("0000000000")).Append(" 00000 n \n");
            table.Append("trailer\n<< /Size " + size + " /Root 1 0 R" + encryptRef + " /ID [<" + Hex(id) + "> <" + Hex(id) + ">] >>\nstartxref\n" + xref + "\n%%EOF\n");
            Raw(table.ToString());
            output.WriteTo(stream);
        }

        /// <summary>The page's drawing operators. Coordinates: inches from the top-left, turned into
        /// points from the bottom-left.</summary>
        private byte[] Content(Page page, Dictionary<Image, int> images)
        {
            MemoryStream ms = new MemoryStream();
            float h = page.Height * 72;
            foreach (PageItem item in page.Items)
            {
                RectItem r = item as RectItem;
                LineItem l = item as LineItem;
                TextItem t = item as TextItem;
                ImageItem im = item as ImageItem;
                if (r != null)
                    Ascii(ms, "q " + Rgb(r.Fill) + " rg " + N(r.X * 72) + " " + N(h - (r.Y + r.H) * 72) + " " + N(r.W * 72) + " " + N(r.H * 72) + " re f Q\n");
                else if (l != null)
                    Ascii(ms, "q " + N(Math.Max(l.Weight, 0.1f)) + " w 0 0 0 RG " + N(l.X1 * 72) + " " + N(h - l.Y1 * 72) + " m " + N(l.X2 * 72) + " " + N(h - l.Y2 * 72) + " l S Q\n");
                else if (im != null)
                    Ascii(ms, "q " + N(im.W * 72) + " 0 0 " + N(im.H * 72) + " " + N(im.X * 72) + " " + N(h - (im.Y + im.H) * 72) + " cm /Im" + images[im.Image] + " Do Q\n");
                else if (t != null)
                {
                    float baseline = h - (t.Y + FontMetrics.Ascent(t.FontSize)) * 72;
                    Ascii(ms, "q ");
                    if (t.ClipW > 0 && t.ClipH > 0)
                        Ascii(ms, N(t.ClipX * 72) + " " + N(h - (t.ClipY + t.ClipH) * 72) + " " + N(t.ClipW * 72) + " " + N(t.ClipH * 72) + " re W n ");
                    Ascii(ms, "BT /F" + ((int)t.Face + 1) + " " + N(t.FontSize) + " Tf " + Rgb(t.Color) + " rg " + N(t.X * 72) + " " + N(baseline) + " Td (");
                    foreach (byte b in WinAnsi.Encode(t.Text))
                    {
                        if (b == '(' || b == ')' || b == '\\') ms.WriteByte((byte)'\\');
                        ms.WriteByte(b);
                    }
                    Ascii(ms, ") Tj ET");
                    if (t.Underline)
                        Ascii(ms, " " + Rgb(t.Color) + " RG " + N(t.FontSize / 18) + " w " + N(t.X * 72) + " " + N(baseline - t.FontSize / 10) + " m " +
                                  N((t.X + t.Width) * 72) + " " + N(baseline - t.FontSize / 10) + " l S");
                    Ascii(ms, " Q\n");
                }
            }
            return ms.ToArray();
        }

        /// <summary>The image as 8-bit RGB (over its transparency mask when it has one), Flate-compressed.</summary>
        private void ImageObjects(Image image, int number)
        {
            int w = image.Width, hgt = image.Height;
            byte[] rgb = new byte[w * hgt * 3];
            byte[] alpha = new byte[w * hgt];
            bool transparent = false;
            using (Bitmap bmp = new Bitmap(w, hgt, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.DrawImage(image, 0, 0, w, hgt);
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, hgt), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] argb = new byte[data.Stride * hgt];
                Marshal.Copy(data.Scan0, argb, 0, argb.Length);
                bmp.UnlockBits(data);
                for (int y = 0; y < hgt; y++)
                    for (int x = 0; x < w; x++)
                    {
                        int s = y * data.Stride + x * 4, d = y * w + x;
                        rgb[d * 3] = argb[s + 2];
                        rgb[d * 3 + 1] = argb[s + 1];
                        rgb[d * 3 + 2] = argb[s];
                        alpha[d] = argb[s + 3];
                        if (argb[s + 3] != 255) transparent = true;
                    }
            }
            string common = "/Type /XObject /Subtype /Image /Width " + w + " /Height " + hgt + " /BitsPerComponent 8 /Filter /FlateDecode";
            StreamObject(number, common + " /ColorSpace /DeviceRGB" + (transparent ? " /SMask " + (number + 1) + " 0 R" : ""), Deflate(rgb));
            if (transparent) StreamObject(number + 1, common + " /ColorSpace /DeviceGray", Deflate(alpha));
            else Object(number + 1, "null");
        }

        private void Object(int number, string body)
        {
            Mark(number);
            Raw(number + " 0 obj\n" + body + "\nendobj\n");
        }

        private void StreamObject(int number, string dictionary, byte[] data)
        {
            if (fileKey != null) data = Rc4(Take(Md5(Concat(fileKey, new[] { (byte)number, (byte)(number >> 8), (byte)(number >> 16), (byte)0, (byte)0 })), 10), data);
            Mark(number);
            Raw(number + " 0 obj\n<< " + dictionary + " /Length " + data.Length + " >>\nstream\n");
            output.Write(data, 0, data.Length);
            Raw("\nendstream\nendobj\n");
        }

        private void Mark(int number)
        {
            while (offsets.Count < number) offsets.Add(0);
            offsets[number - 1] = output.Position;
        }

        private void Raw(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) b[i] = (byte)s[i];
            output.Write(b, 0, b.Length);
        }

        private static void Ascii(MemoryStream ms, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            ms.Write(b, 0, b.Length);
        }

        private static string N(float v) { return Math.Round(v, 3).ToString("0.###", CultureInfo.InvariantCulture); }

        private static string Rgb(Color c) { return N(c.R / 255f) + " " + N(c.G / 255f) + " " + N(c.B / 255f); }

        /// <summary>zlib format (RFC 1950): header, raw deflate data, Adler-32.</summary>
        private static byte[] Deflate(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte(0x78);
            ms.WriteByte(0x9C);
            using (DeflateStream z = new DeflateStream(ms, CompressionMode.Compress, true)) z.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte d in data) { a = (a + d) % 65521; b = (b + a) % 65521; }
            uint adler = (b << 16) | a;
            ms.WriteByte((byte)(adler >> 24));
            ms.WriteByte((byte)(adler >> 16));
            ms.WriteByte((byte)(adler >> 8));
            ms.WriteByte((byte)adler);
            return ms.ToArray();
        }

        private static byte[] Pad(byte[] password) { byte[] r = new byte[32]; for (int i = 0; i < 32; i++) r[i] = i < password.Length ? password[i] : Padding[i - password.Length]; return r; }

        private static byte[] Md5(byte[] data) { using (MD5 md5 = MD5.Create()) return md5.ComputeHash(data); }

        private static byte[] Take(byte[] data, int n) { byte[] r = new byte[n]; Array.Copy(data, r, n); return r; }

        private static byte[] Concat(params byte[][] parts)
        {
            MemoryStream ms = new MemoryStream();
            foreach (byte[] p in parts) ms.Write(p, 0, p.Length);
            return ms.ToArray();
        }

        private static byte[] Rc4(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++) s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 255;
                byte tmp = s[i]; s[i] = s[j]; s[j] = tmp;
            }
            byte[] result = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte tmp = s[i]; s[i] = s[j]; s[j] = tmp;
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return result;
        }

        private static string Hex(byte[] b) { return BitConverter.ToString(b).Replace("-", ""); }
    }
}
