using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The texts of a PDF the reports' PdfExport or WebViewer wrote (uncompressed content streams, one
    /// "x y Td (text) Tj" a text run, WinAnsi), page by page, and the PDF inside a viewer page.
    /// </summary>
    public class Pdf
    {
        public readonly byte[] Bytes;
        /// <summary>The text runs of each page, in the order they were laid out.</summary>
        public readonly List<List<Texto>> Paginas = new List<List<Texto>>();

        public class Texto
        {
            public string Valor;
            /// <summary>From the left and from the top of the page, in points.</summary>
            public float X, Y;
            public override string ToString() { return Valor; }
        }

        private static readonly Encoding WinAnsi = Encoding.GetEncoding(1252);

        public Pdf(byte[] bytes)
        {
            Bytes = bytes;
            string pdf = Encoding.GetEncoding(28591).GetString(bytes);
            // A page's content stream has no dictionary entries but its length (images have /Type /XObject).
            foreach (Match stream in Regex.Matches(pdf, @"<<\s+/Length (\d+) >>\nstream\n"))
            {
                string contenido = pdf.Substring(stream.Index + stream.Length, int.Parse(stream.Groups[1].Value));
                var pagina = new List<Texto>();
                foreach (Match t in Regex.Matches(contenido, @"(-?[\d.]+) (-?[\d.]+) Td \(((?:\\.|[^\\)])*)\) Tj"))
                {
                    string texto = Regex.Replace(t.Groups[3].Value, @"\\(.)", "$1");
                    pagina.Add(new Texto
                    {
                        Valor = WinAnsi.GetString(Encoding.GetEncoding(28591).GetBytes(texto)),
                        X = float.Parse(t.Groups[1].Value, CultureInfo.InvariantCulture),
                        Y = 792 - float.Parse(t.Groups[2].Value, CultureInfo.InvariantCulture)
                    });
                }
                Paginas.Add(pagina);
            }
        }

        /// <summary>Every text run of every page.</summary>
        public List<string> Textos { get { return Paginas.SelectMany(p => p.Select(t => t.Valor)).ToList(); } }

        /// <summary>The first run with this text (page and position), or null.</summary>
        public Texto Buscar(string valor)
        {
            return Paginas.SelectMany(p => p).FirstOrDefault(t => t.Valor == valor);
        }

        public int Imagenes { get { return Regex.Matches(Encoding.GetEncoding(28591).GetString(Bytes), "/Subtype /Image").Count; } }

        /// <summary>The PDF the WebViewer put in the page as a data: URI, or null when the page has none.</summary>
        public static Pdf DelVisor(string html)
        {
            Match m = Regex.Match(html, "data:application/pdf;base64,([^\"]+)\"");
            return m.Success ? new Pdf(Convert.FromBase64String(m.Groups[1].Value)) : null;
        }
    }
}
