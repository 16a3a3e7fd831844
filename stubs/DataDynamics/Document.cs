// ActiveReports 6 stand-in: the output of Run(), a Document made of Pages. A page is a list of
// positioned drawing items (text runs, lines, rectangles, pictures) in inches from the page's
// top-left corner; the exporters (Export*.cs) turn the pages into PDF, RTF or .xls files.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DataDynamics.ActiveReports.Document
{
    public class Document
    {
        public Document() { Pages = new List<Page>(); }
        public List<Page> Pages { get; private set; }
    }

    public class Page
    {
        internal Page(float width, float height) { Width = width; Height = height; }
        internal float Width { get; private set; }
        internal float Height { get; private set; }
        internal readonly List<PageItem> Items = new List<PageItem>();

        /// <summary>The page's text runs as rows (runs whose tops are within 0.03in), top to bottom, each left to right.</summary>
        internal List<List<TextItem>> Rows()
        {
            List<TextItem> texts = Items.OfType<TextItem>().OrderBy(t => t.Y).ThenBy(t => t.X).ToList();
            List<List<TextItem>> rows = new List<List<TextItem>>();
            foreach (TextItem t in texts)
            {
                if (rows.Count > 0 && t.Y - rows[rows.Count - 1][0].Y < 0.03f) rows[rows.Count - 1].Add(t);
                else rows.Add(new List<TextItem> { t });
            }
            foreach (List<TextItem> row in rows) row.Sort((a, b) => a.X.CompareTo(b.X));
            return rows;
        }
    }

    internal abstract class PageItem
    {
        /// <summary>A copy of the item moved by (dx, dy) inches.</summary>
        internal abstract PageItem Moved(float dx, float dy);
    }

    /// <summary>A filled rectangle (control or section background).</summary>
    internal sealed class RectItem : PageItem
    {
        internal float X, Y, W, H;
        internal Color Fill;
        internal override PageItem Moved(float dx, float dy) { return new RectItem { X = X + dx, Y = Y + dy, W = W, H = H, Fill = Fill }; }
    }

    internal sealed class LineItem : PageItem
    {
        internal float X1, Y1, X2, Y2, Weight;
        internal override PageItem Moved(float dx, float dy) { return new LineItem { X1 = X1 + dx, Y1 = Y1 + dy, X2 = X2 + dx, Y2 = Y2 + dy, Weight = Weight }; }
    }

    /// <summary>One line of text. (X, Y) is the top-left corner of the line box; Clip* is the control's box.</summary>
    internal sealed class TextItem : PageItem
    {
        internal string Text;
        internal float X, Y, FontSize, Width;
        internal float ClipX, ClipY, ClipW, ClipH;
        internal FontFace Face;
        internal Color Color;
        internal bool Underline;
        internal override PageItem Moved(float dx, float dy)
        {
            TextItem t = (TextItem)MemberwiseClone();
            t.X += dx; t.Y += dy; t.ClipX += dx; t.ClipY += dy;
            return t;
        }
    }

    internal sealed class ImageItem : PageItem
    {
        internal float X, Y, W, H;
        internal Image Image;
        internal override PageItem Moved(float dx, float dy) { return new ImageItem { X = X + dx, Y = Y + dy, W = W, H = H, Image = Image }; }
    }
}
