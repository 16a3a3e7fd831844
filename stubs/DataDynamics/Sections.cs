// ActiveReports 6 stand-in: report sections (report/page header and footer, group header and
// footer, detail) and the section collection. Sections hold controls placed in inches from the
// section's top-left corner; the engine (Engine.cs) raises Format and BeforePrint and lays them out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DataDynamics.ActiveReports
{
    public enum RepeatStyle { None, OnPageIncludeNoDetail }

    public abstract class Section
    {
        protected Section() { Visible = true; Controls = new ControlCollection(); BackColor = Color.Transparent; }

        public string Name { get; set; }
        public float Height { get; set; }
        public bool Visible { get; set; }
        public Color BackColor { get; set; }
        public ControlCollection Controls { get; private set; }

        /// <summary>Raised each time the section is about to be laid out, after data is bound.</summary>
        public event EventHandler Format;
        /// <summary>Raised after Format, just before the section is placed on the page.</summary>
        public event EventHandler BeforePrint;

        internal void OnFormat() { if (Format != null) Format(this, EventArgs.Empty); }
        internal void OnBeforePrint() { if (BeforePrint != null) BeforePrint(this, EventArgs.Empty); }
    }

    public class Detail : Section
    {
        public float ColumnSpacing { get; set; }
        public bool KeepTogether { get; set; }
    }

    /// <summary>Starts a group. An empty DataField makes one group spanning the whole report; otherwise
    /// the group breaks whenever the value of that field changes.</summary>
    public class GroupHeader : Section
    {
        public string DataField { get; set; }
        public RepeatStyle RepeatStyle { get; set; }
        public bool ColumnLayout { get; set; }
    }

    public class GroupFooter : Section
    {
        public bool ColumnLayout { get; set; }
    }

    public class PageHeader : Section { }
    public class PageFooter : Section { }
    public class ReportHeader : Section { }
    public class ReportFooter : Section { }

    public class SectionCollection : IEnumerable
    {
        private readonly List<Section> items = new List<Section>();
        public void Add(Section section) { items.Add(section); }

        /// <summary>The section with that name (case-insensitive), or null.</summary>
        public Section this[string name]
        {
            get { return items.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        internal List<Section> List { get { return items; } }
    }
}
