/*
 * Edits and previews a report definition rendered over the simulation's XML, or writes it straight
 * to a PDF. The constructor picks the mode. Export loads the definition, finds a destination and
 * disposes the form before any control exists. Edit mode builds the window and then loads a
 * definition or starts an empty one. Every load goes through ShowDefinition, and edits reparse the
 * text into report and redraw the preview. The dirty flag records unsaved edits, and
 * ConfirmDiscard consults it before New, Open and closing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using EurekaReport.Properties;
using Reporting;

namespace EurekaReport
{
    /// <summary>
    /// Shows the report made from an RDL definition over the simulation report XML, with the
    /// definition as editable text beside its preview, or exports it to PDF without a window.
    /// </summary>
    public class ReportsForm : Form
    {
        /// <summary>
        /// The definition that New starts from: a report with no items.
        /// </summary>
        const string EmptyReport = "<Report xmlns=\"http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition\">\n  <DataSets />\n  <Body>\n    <ReportItems />\n  </Body>\n</Report>";

        readonly string xmlFile;
        readonly string channelName;
        readonly bool verbose;
        readonly CultureInfo culture;
        string rdlFile = "";
        bool dirty;
        bool loading;
        ReportDefinition report;
        TextBox preview;
        TextBox definition;

        public ReportsForm(bool exportPdf, string xmlFile, string rdlFile, string dstFile, string mode, bool verbose, string channelName)
        {
            this.xmlFile = xmlFile;
            this.channelName = channelName;
            this.verbose = verbose;
            // An empty mode uses the UI culture; otherwise mode names a culture, for example
            // "de-DE", and an unknown name makes the CultureInfo constructor throw.
            culture = string.IsNullOrEmpty(mode) ? CultureInfo.CurrentUICulture : new CultureInfo(mode);

            if (exportPdf)
            {
                // No text boxes exist in export mode, so ShowDefinition skips them; a load failure
                // still shows its message box and nothing is exported.
                if (OpenReport(rdlFile))
                {
                    if (string.IsNullOrEmpty(dstFile))
                        dstFile = AskPdfFile();
                    if (!string.IsNullOrEmpty(dstFile))
                        ExportReport(dstFile);
                }
                // Main's Application.Run then ends on the disposed form.
                Dispose();
                // Returning here skips InitializeComponent, so preview and definition stay null
                // after an export.
                return;
            }

            // Controls must exist before OpenReport, or ShowDefinition would leave the text and
            // preview empty; an empty path or a failed load falls back to the empty report.
            InitializeComponent();
            if (string.IsNullOrEmpty(rdlFile) || !OpenReport(rdlFile))
                NewReport();
        }

        /// <summary>
        /// The tool strip is added after the split container, so it docks first and takes the top
        /// edge. Exit calls Close, so it passes the same FormClosing check as the window's close
        /// box.
        /// </summary>
        void InitializeComponent()
        {
            Text = "EurekaReport " + channelName;
            Icon = Resources.reportlogo;
            Size = new Size(1000, 650);

            ToolStrip commands = new ToolStrip();
            commands.Items.Add(Resources.NewText, Resources.CmdNewReport, (s, e) => { if (ConfirmDiscard()) NewReport(); });
            commands.Items.Add(Resources.OpenText, Resources.CmdOpen, (s, e) => OpenCommand());
            commands.Items.Add(Resources.SaveText, Resources.CmdSave, (s, e) => SaveCommand());
            commands.Items.Add(Resources.SaveAsText, Resources.CmdSaveAs, (s, e) => SaveAsCommand());
            commands.Items.Add(Resources.ExportText, null, (s, e) => ExportCommand());
            commands.Items.Add(Resources.ExitText, null, (s, e) => Close());

            preview = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
            definition = new TextBox { Multiline = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 9) };
            definition.TextChanged += (s, e) => DefinitionChanged();

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 550 };
            split.Panel1.Controls.Add(preview);
            split.Panel2.Controls.Add(definition);
            Controls.Add(split);
            Controls.Add(commands);
            FormClosing += (s, e) => e.Cancel = !ConfirmDiscard();
        }

        internal void NewReport()
        {
            // The empty path makes the next Save go to Save As.
            ShowDefinition(ReportDefinition.Parse(EmptyReport), "");
        }

        /// <summary>
        /// Loads the definition at path and renders it; says InvalidFileText when it does not load.
        /// </summary>
        internal bool OpenReport(string path)
        {
            ReportDefinition loaded;
            try
            {
                // Any exception from Load leaves report and the text box untouched once the
                // message is dismissed.
                loaded = ReportDefinition.Load(path);
            }
            catch (Exception e)
            {
                MessageBox.Show(Resources.InvalidFileText + ": " + path + "\n" + e.Message);
                return false;
            }
            ShowDefinition(loaded, path);
            return true;
        }

        internal void SaveReport(string path)
        {
            // Saving records the path and clears dirty, so a later Save writes here without
            // asking.
            report.Save(path);
            rdlFile = path;
            dirty = false;
        }

        internal void ExportReport(string path)
        {
            // Renders afresh from xmlFile each time, so the PDF reflects the data file as it is at
            // export.
            PdfExporter.Export(report.Render(xmlFile), path);
            if (verbose)
                Console.WriteLine(Resources.ExportCompleteString + ": " + path);
        }

        internal string PreviewText
        {
            get { return preview.Text; }
        }

        void ShowDefinition(ReportDefinition loaded, string path)
        {
            report = loaded;
            rdlFile = path;
            Localize();
            if (definition != null)
            {
                // loading stops the TextChanged handler from marking the report dirty and
                // reparsing the text just set.
                loading = true;
                definition.Text = report.Text;
                loading = false;
                UpdatePreview();
            }
            dirty = false;
        }

        /// <summary>
        /// Sets every textbox named like a TextBox_* resource to that resource in the report's
        /// culture.
        /// </summary>
        void Localize()
        {
            foreach (string name in report.TextboxNames.Where(n => n != null && n.StartsWith("TextBox_")).ToList())
            {
                // ResourceManager falls back through parent cultures to the neutral resources and
                // returns null when no resource has that name; such textboxes keep their value.
                string text = Resources.ResourceManager.GetString(name, culture);
                if (text != null)
                    report.SetTextboxValue(name, text);
            }
        }

        void UpdatePreview()
        {
            // Each rendered line has its tabs shown as "  |  " so columns stay visible in the
            // monospace box.
            preview.Text = string.Join(Environment.NewLine, report.Render(xmlFile).Select(l => l.Replace("\t", "  |  ")));
        }

        /// <summary>
        /// The preview follows the edited definition whenever it reads as a report.
        /// </summary>
        void DefinitionChanged()
        {
            if (loading)
                return;
            // dirty is set before parsing, so an edit that leaves invalid XML still counts as
            // unsaved while report and the preview keep the last version that parsed.
            dirty = true;
            try
            {
                report = ReportDefinition.Parse(definition.Text);
            }
            catch (XmlException)
            {
                return;
            }
            UpdatePreview();
        }

        /// <summary>
        /// Asks with ReportDirtyMessage before unsaved changes are dropped; false to stay.
        /// </summary>
        bool ConfirmDiscard()
        {
            if (!dirty)
                return true;
            DialogResult answer = MessageBox.Show(Resources.ReportDirtyMessage, Text, MessageBoxButtons.YesNoCancel);
            if (answer == DialogResult.Yes)
                SaveCommand();
            // After Yes, dirty stays true when the Save As dialog was cancelled, so the answer
            // becomes stay; No discards and Cancel stays.
            return answer == DialogResult.No || (answer == DialogResult.Yes && !dirty);
        }

        void OpenCommand()
        {
            if (!ConfirmDiscard())
                return;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = Resources.OpenFileFilter, Title = Resources.OpenReport })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenReport(dialog.FileName);
            }
        }

        void SaveCommand()
        {
            if (rdlFile == "")
                SaveAsCommand();
            else
                SaveReport(rdlFile);
        }

        void SaveAsCommand()
        {
            // For a new report rdlFile is empty, so the dialog starts with no name.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = Resources.RDLReportFilter, FileName = Path.GetFileName(rdlFile) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveReport(dialog.FileName);
            }
        }

        void ExportCommand()
        {
            string path = AskPdfFile();
            if (!string.IsNullOrEmpty(path))
                ExportReport(path);
        }

        string AskPdfFile()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = string.Format(Resources.SaveReportForChannel, channelName);
                dialog.Filter = Resources.PDFFilter;
                dialog.FileName = Resources.PDFFileName;
                // A cancelled dialog returns "", which both callers treat as nothing to export.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}
