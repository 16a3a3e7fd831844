// ActiveReports 6 stand-in: the ActiveReport class (the base of every report), its page settings,
// parameters, calculated fields and style sheet. Run() hands the work to ReportEngine (Engine.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace DataDynamics.ActiveReports
{
    public class ActiveReport : Component, ISupportInitialize
    {
        public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

        public class FetchEventArgs : EventArgs
        {
            public bool EOF { get; set; }
        }

        private string name;
        private global::DataDynamics.ActiveReports.Document.Document document = new global::DataDynamics.ActiveReports.Document.Document();
        internal readonly List<KeyValuePair<string, object>> NamedItems = new List<KeyValuePair<string, object>>();
        internal readonly List<string> ScriptReferences = new List<string>();

        public ActiveReport()
        {
            PageSettings = new PageSettings();
            Parameters = new ParameterCollection();
            Fields = new FieldCollection();
            Sections = new SectionCollection();
            StyleSheet = new StyleSheet();
        }

        public event EventHandler ReportStart;
        public event EventHandler DataInitialize;
        public event FetchEventHandler FetchData;

        public object DataSource { get; set; }
        public string Name { get { return name ?? GetType().Name; } internal set { name = value; } }
        public bool ShowParameterUI { get; set; }
        public bool MasterReport { get; set; }
        public float PrintWidth { get; set; }
        public string ScriptLanguage { get; set; }
        public PageSettings PageSettings { get; private set; }
        public ParameterCollection Parameters { get; private set; }
        public FieldCollection Fields { get; private set; }
        public SectionCollection Sections { get; private set; }
        public StyleSheet StyleSheet { get; private set; }
        /// <summary>The report whose SubReport control runs this one; null for a top-level report.</summary>
        public ActiveReport ParentReport { get; internal set; }
        /// <summary>The pages laid out by the last Run().</summary>
        public global::DataDynamics.ActiveReports.Document.Document Document { get { return document; } }

        public void Run() { Run(false); }

        /// <summary>Runs the report into a new Document. Always synchronous, whatever the flag.</summary>
        public void Run(bool syncDocument)
        {
            document = new global::DataDynamics.ActiveReports.Document.Document();
            new ReportEngine(document).RunTopLevel(this);
            HasRun = true;
        }

        public void LoadLayout(XmlReader reader) { LayoutReader.Load(this, reader); }

        /// <summary>Kept for scripts; the stand-in runs no layout scripts.</summary>
        public void AddNamedItem(string name, object item) { NamedItems.Add(new KeyValuePair<string, object>(name, item)); }

        /// <summary>Kept for scripts; the stand-in runs no layout scripts.</summary>
        public void AddScriptReference(string path) { ScriptReferences.Add(path); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>True once Run() has laid out the document.</summary>
        internal bool HasRun { get; private set; }

        internal void OnReportStart() { if (ReportStart != null) ReportStart(this, EventArgs.Empty); }
        internal void OnDataInitialize() { if (DataInitialize != null) DataInitialize(this, EventArgs.Empty); }
        internal bool HasFetchData { get { return FetchData != null; } }
        internal void OnFetchData(FetchEventArgs e) { if (FetchData != null) FetchData(this, e); }
    }

    /// <summary>Paper size in inches. The stand-in prints with no margins.</summary>
    public class PageSettings
    {
        public PageSettings() { PaperWidth = 8.5f; PaperHeight = 11f; }
        public float PaperWidth { get; set; }
        public float PaperHeight { get; set; }
    }

    public class Parameter
    {
        public enum DataType { String }
        public string Key { get; set; }
        public string Value { get; set; }
        public DataType Type { get; set; }
    }

    /// <summary>Report parameters in the order added. The same object may be added twice; lookup by key
    /// returns the last parameter added with that key, or null.</summary>
    public class ParameterCollection
    {
        private readonly List<Parameter> items = new List<Parameter>();
        public void Add(Parameter parameter) { items.Add(parameter); }
        public Parameter this[int index] { get { return items[index]; } }
        public Parameter this[string key]
        {
            get
            {
                for (int i = items.Count - 1; i >= 0; i--)
                    if (string.Equals(items[i].Key, key, StringComparison.OrdinalIgnoreCase)) return items[i];
                return null;
            }
        }
    }

    /// <summary>A calculated field: keeps whatever value code gives it until code changes it.</summary>
    public class Field
    {
        internal Field(string name) { Name = name; }
        internal string Name { get; private set; }
        public object Value { get; set; }
    }

    public class FieldCollection
    {
        private readonly List<Field> items = new List<Field>();

        public void Add(string name)
        {
            if (Find(name) == null) items.Add(new Field(name));
        }

        public Field this[string name] { get { return Find(name); } }

        internal IEnumerable<Field> All { get { return items; } }

        internal Field Find(string name)
        {
            foreach (Field f in items)
                if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }
    }

    /// <summary>Named style rules. The "Normal" rule is the base style of every control.</summary>
    public class StyleSheet
    {
        internal readonly List<global::DDCssLib.StyleSheetRule> Rules = new List<global::DDCssLib.StyleSheetRule>();
        public void Add(global::DDCssLib.StyleSheetRule rule) { Rules.Add(rule); }
        public void Add(string css, string name) { Rules.Add(new global::DDCssLib.StyleSheetRule(css, name)); }
        public void Add(string css, string name, string basedOn) { Rules.Add(new global::DDCssLib.StyleSheetRule(css, name, basedOn)); }

        /// <summary>The CSS of a rule with the rules it is based on in front of it.</summary>
        internal string Resolve(string name, int depth = 0)
        {
            if (name == null || depth > 10) return "";
            global::DDCssLib.StyleSheetRule rule = Rules.FindLast(r => r.Name == name);
            return rule == null ? "" : Resolve(rule.BasedOn, depth + 1) + ";" + rule.Css;
        }
    }
}

namespace DDCssLib
{
    public class StyleSheetRule
    {
        public StyleSheetRule(string css, string name) : this(css, name, null) { }
        public StyleSheetRule(string css, string name, string basedOn) { Css = css; Name = name; BasedOn = basedOn; }
        internal string Css { get; private set; }
        internal string Name { get; private set; }
        internal string BasedOn { get; private set; }
    }
}
