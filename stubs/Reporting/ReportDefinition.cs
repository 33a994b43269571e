// Stand-in for a report engine, which no package here serves: it loads and saves RDL report
// definitions, reads their XML data and renders textboxes and table rows as lines of text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Reporting
{
    /// <summary>
    /// An RDL report definition. Each data set's query is an element path into the XML data, and
    /// its fields are attributes or child elements of the elements found.
    /// </summary>
    public class ReportDefinition
    {
        static readonly Regex FieldReference = new Regex(@"Fields!(\w+)\.Value(?:\s*,\s*""(\w+)"")?");

        readonly XDocument document;

        ReportDefinition(XDocument document)
        {
            this.document = document;
        }

        public static ReportDefinition Load(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        /// <summary>
        /// Reads a definition from its text; fails unless the root element is a Report.
        /// </summary>
        public static ReportDefinition Parse(string text)
        {
            XDocument document = XDocument.Parse(text);
            if (document.Root.Name.LocalName != "Report")
                throw new XmlException("Not a report definition: " + document.Root.Name.LocalName);
            return new ReportDefinition(document);
        }

        public string Text
        {
            get { return document.ToString(); }
        }

        public void Save(string path)
        {
            File.WriteAllText(path, Text);
        }

        public IEnumerable<string> TextboxNames
        {
            get { return Elements(document.Root, "Textbox").Select(t => (string)t.Attribute("Name")).ToList(); }
        }

        public void SetTextboxValue(string name, string value)
        {
            foreach (XElement textbox in Elements(document.Root, "Textbox").Where(t => (string)t.Attribute("Name") == name))
            {
                XElement element = Child(textbox, "Value");
                if (element == null)
                    textbox.Add(element = new XElement(textbox.Name.Namespace + "Value"));
                element.Value = value;
            }
        }

        /// <summary>
        /// Renders the report over the data file: report items of the body with the same Top share
        /// a line, their cells separated by tabs; a table gives its header row and one line per row
        /// of its data set.
        /// </summary>
        public List<string> Render(string dataFile)
        {
            XmlDocument data = new XmlDocument();
            data.XmlResolver = null;
            if (File.Exists(dataFile))
                data.Load(dataFile);
            Dictionary<string, List<Dictionary<string, string>>> dataSets = new Dictionary<string, List<Dictionary<string, string>>>();
            foreach (XElement dataSet in Elements(document.Root, "DataSet"))
                dataSets[(string)dataSet.Attribute("Name")] = ReadRows(dataSet, data);

            List<string> lines = new List<string>();
            List<string> cells = new List<string>();
            string top = null;
            XElement body = Child(Child(document.Root, "Body"), "ReportItems");
            foreach (XElement item in body == null ? Enumerable.Empty<XElement>() : body.Elements())
            {
                string itemTop = (string)Child(item, "Top");
                if (cells.Count > 0 && (itemTop != top || item.Name.LocalName == "Table"))
                {
                    lines.Add(string.Join("\t", cells));
                    cells.Clear();
                }
                top = itemTop;
                if (item.Name.LocalName == "Textbox")
                {
                    cells.Add(Evaluate(item, null, dataSets));
                }
                else if (item.Name.LocalName == "Table")
                {
                    List<Dictionary<string, string>> rows;
                    dataSets.TryGetValue((string)Child(item, "DataSetName") ?? "", out rows);
                    foreach (XElement row in Rows(item, "Header"))
                        lines.Add(RenderRow(row, null, dataSets));
                    foreach (Dictionary<string, string> values in rows ?? new List<Dictionary<string, string>>())
                    {
                        foreach (XElement row in Rows(item, "Details"))
                            lines.Add(RenderRow(row, values, dataSets));
                    }
                }
            }
            if (cells.Count > 0)
                lines.Add(string.Join("\t", cells));
            return lines;
        }

        static List<Dictionary<string, string>> ReadRows(XElement dataSet, XmlDocument data)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            string query = (string)Child(Child(dataSet, "Query"), "CommandText");
            if (string.IsNullOrEmpty(query) || data.DocumentElement == null)
                return rows;
            foreach (XmlNode node in data.SelectNodes(query))
            {
                Dictionary<string, string> row = new Dictionary<string, string>();
                foreach (XElement field in Elements(dataSet, "Field"))
                {
                    string source = (string)Child(field, "DataField") ?? (string)field.Attribute("Name");
                    XmlNode value = node.Attributes == null ? null : node.Attributes[source];
                    if (value == null)
                        value = node.SelectSingleNode(source);
                    row[(string)field.Attribute("Name")] = value == null ? "" : value.InnerText;
                }
                rows.Add(row);
            }
            return rows;
        }

        static IEnumerable<XElement> Rows(XElement table, string part)
        {
            return Elements(Child(table, part), "TableRow");
        }

        static string RenderRow(XElement row, Dictionary<string, string> values, Dictionary<string, List<Dictionary<string, string>>> dataSets)
        {
            return string.Join("\t", Elements(row, "Textbox").Select(t => Evaluate(t, values, dataSets)));
        }

        /// <summary>
        /// A textbox's value: plain text, or an expression naming a field of the current row or of
        /// the first row of a data set (=Fields!NAME.Value, =First(Fields!NAME.Value, "SET")), or
        /// the time of the run (=Globals!ExecutionTime).
        /// </summary>
        static string Evaluate(XElement textbox, Dictionary<string, string> values, Dictionary<string, List<Dictionary<string, string>>> dataSets)
        {
            string value = (string)Child(textbox, "Value") ?? "";
            if (!value.StartsWith("="))
                return value;
            if (value == "=Globals!ExecutionTime")
                return DateTime.Now.ToString("g", CultureInfo.CurrentCulture);
            Match field = FieldReference.Match(value);
            if (!field.Success)
                return value;
            if (values == null || field.Groups[2].Success)
            {
                List<Dictionary<string, string>> rows;
                if (field.Groups[2].Success)
                    dataSets.TryGetValue(field.Groups[2].Value, out rows);
                else
                    rows = dataSets.Values.FirstOrDefault();
                values = rows == null ? null : rows.FirstOrDefault();
            }
            string result;
            return values != null && values.TryGetValue(field.Groups[1].Value, out result) ? result : "";
        }

        static XElement Child(XElement parent, string name)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        static IEnumerable<XElement> Elements(XElement parent, string name)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Descendants().Where(e => e.Name.LocalName == name);
        }
    }
}
