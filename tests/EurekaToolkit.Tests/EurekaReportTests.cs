/*
 * Drives the report tool in three ways. It runs it as a separate process that exports a PDF and
 * leaves computed times and percentages in the XML. It works through the ReportsForm window's
 * save, new, open and export commands. It calls its non-public Main with an XML that does not
 * parse. PDF content is checked as text extracted from the file.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using EurekaReport;
using Xunit;

namespace EurekaToolkit.Tests
{
    /// <summary>
    /// EurekaReport.exe on tests/data/report/report.xml: three tools, the last one measured
    /// against MACHINING_TIME and without feed distance. Needs an X display (xvfb-run).
    /// </summary>
    public class EurekaReportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own copy of the report
        /// data.
        /// </summary>
        readonly string dir = Toolkit.CopyData("report");
        /// <summary>
        /// The definition comes from the repository tree, not from the copy. The window test
        /// therefore saves its own copy inside the data folder.
        /// </summary>
        readonly string rdl = Path.Combine(Toolkit.Root, "EurekaReport", "Reports", "EurekaReport.rdl");

        string At(string file)
        {
            return Path.Combine(dir, file);
        }

        [Fact]
        public void ExportsTheToolListToPdf()
        {
            string output = Toolkit.Run("EurekaReport.exe", dir, "-xml=report.xml", "-rdl=" + rdl, "out.pdf", "-pdfreport", "-verbose");

            Assert.Contains("Export complete: out.pdf", output);
            Assert.Contains("EurekaReport Exited", output);
            string text = Toolkit.PdfText(At("out.pdf"));
            foreach (string label in new[] { "Tool List", "Channel", "Channel1", "Program", "part.nc", "Tool Code", "Feed Time", "Tool Time", "Total", "F" })
                Assert.Contains(label, text);
            Assert.Contains("00:01:30.000", text);
            Assert.Contains("80.000", text);
        }

        [Fact]
        public void FillsEachToolsShare()
        {
            // The assertions read report.xml after the run, so they check the values the exporter
            // leaves in the file it was given.
            Toolkit.Run("EurekaReport.exe", dir, "-xml=report.xml", "-rdl=" + rdl, "out.pdf", "-pdfreport");

            XmlDocument report = new XmlDocument();
            report.Load(At("report.xml"));
            XmlNodeList tools = report.GetElementsByTagName("LOADTOOL");
            Assert.Equal("00:01:30.000", tools[0].Attributes["TFEED"].Value);
            Assert.Equal("00:00:00.060", tools[0].Attributes["TRAPID"].Value);
            Assert.Equal("01:02:05.250", tools[0].Attributes["TTOTAL"].Value);
            Assert.Equal("120.000", tools[0].Attributes["PFEED"].Value);
            Assert.Equal("80.000", tools[0].Attributes["PRATE"].Value);
            Assert.Equal("100.000", tools[1].Attributes["PRATE"].Value);
            // The third tool has no feed distance, so its feed time is zero and its PRATE reads
            // plain 0 rather than 0.000.
            Assert.Equal("00:00:02.000", tools[2].Attributes["TRAPID"].Value);
            Assert.Equal("30.000", tools[2].Attributes["PRAPID"].Value);
            Assert.Equal("00:00:00.000", tools[2].Attributes["TFEED"].Value);
            Assert.Equal("0", tools[2].Attributes["PRATE"].Value);
        }

        [Fact]
        public void WindowCommandsWorkOnTheDefinition()
        {
            // The preview already holds the rendered table right after construction, before any
            // command is used.
            using (ReportsForm form = new ReportsForm(false, At("report.xml"), rdl, "", "", false, "Channel1"))
            {
                Assert.Contains("Tool Code", form.PreviewText);
                Assert.Contains("Channel  |  Channel1", form.PreviewText);

                form.SaveReport(At("copy.rdl"));
                Assert.Contains("ToolTable", File.ReadAllText(At("copy.rdl")));
                // Emptying the preview first shows that the text checked after OpenReport comes
                // from the reopened file and not from leftover state.
                form.NewReport();
                Assert.Equal("", form.PreviewText);
                Assert.True(form.OpenReport(At("copy.rdl")));
                Assert.Contains("Tool Code", form.PreviewText);
                form.ExportReport(At("window.pdf"));
                Assert.Contains("Tool Code", Toolkit.PdfText(At("window.pdf")));
            }
        }

        [Fact]
        public void AnXmlThatDoesNotLoadEndsInAMessage()
        {
            File.WriteAllText(At("bad.xml"), "<REPORT>");
            string shown = null;
            // The WinForms timer ticks on the UI thread while the dialog's message loop runs. It
            // closes the first open form and records its type, which lets the blocking Main call
            // below return.
            Timer close = new Timer { Interval = 300 };
            close.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    shown = form.GetType().Name;
                    form.Close();
                    // Returning after the first form closes at most one form per tick.
                    return;
                }
            };
            close.Start();

            // Main is private and static, so it is reached by reflection and runs in this process,
            // where the timer can see its forms.
            typeof(ReportsForm).Assembly.GetType("EurekaReport.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { "-xml=" + At("bad.xml"), "-rdl=" + rdl, "-pdfreport" } });
            close.Dispose();

            Assert.Equal("MessageBoxForm", shown);
            // The malformed input must be left byte for byte as it was written.
            Assert.Equal("<REPORT>", File.ReadAllText(At("bad.xml")));
        }
    }
}
