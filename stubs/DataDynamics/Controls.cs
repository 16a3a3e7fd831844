// ActiveReports 6 stand-in: the report controls (TextBox, Label, Line, Picture, SubReport) and the
// control collection of a section. Geometry is in inches relative to the section; Style is a CSS
// string ("font-size: 8pt; font-weight: bold; text-align: right; color: White; ...").
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;

namespace DataDynamics.ActiveReports
{
    public enum TextAlignment { Left, Center, Right }
    public enum LineStyle { Solid }
    public enum SizeModes { Stretch }
    public enum SummaryFunc { Count }
    public enum SummaryType { None, GrandTotal, SubTotal }
    public enum SummaryRunning { None, Group }

    public abstract class ARControl : ISupportInitialize
    {
        protected ARControl() { Visible = true; }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        /// <summary>A calculated field name, a (dotted) property path of the record, or an "=" expression.</summary>
        public string DataField { get; set; }
        public PointF Location
        {
            get { return new PointF(Left, Top); }
            set { Left = value.X; Top = value.Y; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Text with a CSS style, shared by TextBox and Label.</summary>
    public abstract class TextControl : ARControl
    {
        public string Text { get; set; }
        public string Style { get; set; }
    }

    public class TextBox : TextControl
    {
        public TextBox() { CanGrow = true; MultiLine = true; }

        /// <summary>A .NET format string applied to bound values.</summary>
        public string OutputFormat { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool MultiLine { get; set; }
        public SummaryFunc SummaryFunc { get; set; }
        public SummaryType SummaryType { get; set; }
        public SummaryRunning SummaryRunning { get; set; }
        /// <summary>Name of the group header whose group a SubTotal restarts with.</summary>
        public string SummaryGroup { get; set; }

        /// <summary>Writes text-align into Style (and reads it back from there).</summary>
        public TextAlignment Alignment
        {
            get
            {
                string a = Css.Get(Style, "text-align");
                return a == "right" ? TextAlignment.Right : a == "center" ? TextAlignment.Center : TextAlignment.Left;
            }
            set { Style = Css.Set(Style, "text-align", value.ToString().ToLowerInvariant()); }
        }
    }

    public class Label : TextControl
    {
        public string HyperLink { get; set; }
    }

    /// <summary>A straight line from (X1,Y1) to (X2,Y2), inches from the section's top-left corner.</summary>
    public class Line : ARControl
    {
        public Line() { LineWeight = 1f; }
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }
        /// <summary>Pen width in points.</summary>
        public float LineWeight { get; set; }
        public LineStyle LineStyle { get; set; }
    }

    public class Picture : ARControl
    {
        public Image Image { get; set; }
        public System.IO.Stream ImageData { get; set; }
        public SizeModes SizeMode { get; set; }
    }

    /// <summary>Runs another report inside its parent's section. The child's data comes from the
    /// parent's current record through DataField, or is the DataSource already set on the child.</summary>
    public class SubReport : ARControl
    {
        public ActiveReport Report { get; set; }
        public string ReportName { get; set; }
        public bool CloseBorder { get; set; }
        public bool CanShrink { get; set; }
    }

    public class ControlCollection : IEnumerable
    {
        private readonly List<ARControl> items = new List<ARControl>();
        public void Add(ARControl control) { items.Add(control); }
        public void AddRange(ARControl[] controls) { items.AddRange(controls); }

        /// <summary>The control with that name (case-insensitive), or null.</summary>
        public ARControl this[string name]
        {
            get { return items.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        internal List<ARControl> List { get { return items; } }
    }

    /// <summary>Reading and writing single properties of a CSS style string.</summary>
    internal static class Css
    {
        /// <summary>The last value given to a property, lower-cased and trimmed, or null.</summary>
        internal static string Get(string css, string property)
        {
            string found = null;
            if (css == null) return null;
            foreach (string decl in css.Split(';'))
            {
                int colon = decl.IndexOf(':');
                if (colon > 0 && string.Equals(decl.Substring(0, colon).Trim(), property, StringComparison.OrdinalIgnoreCase))
                    found = decl.Substring(colon + 1).Trim().ToLowerInvariant();
            }
            return found;
        }

        internal static string Set(string css, string property, string value)
        {
            string rest = css == null ? "" : Regex.Replace(css, @"(^|;)\s*" + Regex.Escape(property) + @"\s*:[^;]*", "$1", RegexOptions.IgnoreCase);
            rest = rest.Trim().Trim(';').Trim();
            return (rest.Length > 0 ? rest + "; " : "") + property + ": " + value;
        }
    }
}
