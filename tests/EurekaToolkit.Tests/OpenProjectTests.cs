/*
 * Runs the project simulation tool as a process against fresh copies of a sample milling project.
 * It checks the console output and the files the tool leaves behind. The tests cover a single
 * project, folder scans, comparing XML reports with reference files, optional outputs and option
 * parsing, and workcell export with and without zip and encryption. They also cover importing a
 * CAM setup through a plugin, whose saved project is read back with XPath. Each test instance
 * makes its own copy of the data, so edits to part.nc or to a reference file stay within one test.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;

using Xunit;

namespace EurekaToolkit.Tests
{
    /// <summary>
    /// OpenProject.exe joined to the Eureka stand-in, on copies of tests/data/mill.
    /// </summary>
    public class OpenProjectTests
    {
        readonly string dir = Toolkit.CopyData("mill");

        /// <summary>
        /// Toolkit.Run quotes every argument, so an empty string still reaches the program as an
        /// argument of its own.
        /// </summary>
        string Run(params string[] args)
        {
            return Toolkit.Run("OpenProject.exe", dir, args);
        }

        string At(string file)
        {
            return Path.Combine(dir, file);
        }

        [Fact]
        public void SimulatesOneProject()
        {
            string output = Run("mill.epf");

            Assert.Contains("Simulation started...", output);
            Assert.Contains("Msg code 10 type 1 text Channel1: feed move without feedrate", output);
            Assert.Contains("Msg code 20 type 2 text Channel1: tool 9 not found in the tool library", output);
            Assert.Contains("Simulation results:\nError count: 1\nWarning count: 1", output);
            // Fresh data holds no .ref file, so the report is only named as missing and is not
            // compared.
            Assert.Contains("No reference file for xml report " + At("mill_Channel1.xml"), output);
            Assert.Contains("OnQuit event", output);
            Assert.Contains("tool 9 not found in the tool library", File.ReadAllText(At("logs.txt")));
        }

        [Fact]
        public void TestsEveryProjectBelowAFolder()
        {
            Directory.CreateDirectory(At("a"));
            // A project in a folder named CURCHRONOS must be skipped. One in an ordinary subfolder
            // is tested and gets its own logs.txt.
            Directory.CreateDirectory(At("CURCHRONOS"));
            File.Copy(At("mill.epf"), At("a/one.epf"));
            File.Copy(At("mill.epf"), At("CURCHRONOS/two.epf"));

            // The printed project paths keep the ./ prefix of the relative folder given on the
            // command line.
            string output = Run(".");

            Assert.Contains("Starting comparing folder: .", output);
            Assert.Contains("Testing project ./mill.epf", output);
            Assert.Contains("Testing project ./a/one.epf", output);
            Assert.DoesNotContain("two.epf", output);
            Assert.True(File.Exists(At("a/logs.txt")));
            // Run("") passes one empty quoted argument and Run() passes none; both must end in the
            // same rejection.
            Assert.Contains("Path not valid nothere", Run("nothere"));
            Assert.Contains("Path not valid", Run(""));
            Assert.Contains("Path not valid", Run());
        }

        [Fact]
        public void ComparesReportsWithTheirReferences()
        {
            // -ref writes mill_Channel1.xml.ref from this run, and the next plain run compares the
            // new report against it.
            Assert.Contains("Generated reference file for xml report " + At("mill_Channel1.xml.ref"), Run("mill.epf", "-ref"));
            Assert.Contains("XML report compared successfully! " + At("mill_Channel1.xml"), Run("mill.epf"));

            // Line endings do not count; one more line does.
            File.WriteAllText(At("mill_Channel1.xml.ref"), File.ReadAllText(At("mill_Channel1.xml.ref")).Replace("\n", "\r\n"));
            Assert.Contains("XML report compared successfully!", Run("mill.epf"));
            // Appending a G1 move adds a program line, so the regenerated report differs from the
            // reference.
            File.AppendAllText(At("part.nc"), "G1 X0\n");
            Assert.Contains("ERROR: XML report mismatching!", Run("mill.epf"));
        }

        [Fact]
        public void WritesTheRequestedOutputs()
        {
            // Under a locale with a decimal comma "0.5" is still half a unit, not five.
            string locale = Environment.GetEnvironmentVariable("LC_ALL");
            // The child process inherits this process's environment, which is why the variable is
            // set here and restored in finally for the tests that follow.
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            string output;
            try
            {
                // -evdf and /evpf show that both the dash and the slash prefix are accepted as
                // option markers.
                output = Run("mill.epf", "-wpimg", "-cmpdesign", "-cmpstock", "-cmptol=0.5", "-rpthtml", "-rptexcel",
                    "-evdf", "/evpf", "-saveopt=opt", "-svstk=1");
            }
            finally
            {
                Environment.SetEnvironmentVariable("LC_ALL", locale);
            }

            // -wpimg is expected to write six view snapshots, each named after its view.
            foreach (string view in new[] { "xy", "zx", "xz", "x_yneg", "yz", "y_zneg" })
                Assert.True(File.Exists(At("snapshot_" + view + ".png")), view);
            Assert.Contains("Disegn shape for comparison:part", output);
            Assert.Contains("Exceeding saved onto file " + At("exceeding_on_designmodel.stl"), output);
            Assert.Contains("Gauges saved onto file " + At("gauges_on_designmodel.stl"), output);
            Assert.Contains("Exceeding saved onto file " + At("exceeding_onstock.stl"), output);
            Assert.Contains("No gauges found", output);
            Assert.Contains("Excel report file saved onto file " + At("ExcelReport.csv"), output);
            Assert.True(File.Exists(At("ExcelReport.csv")));
            Assert.True(File.Exists(At("HtmlReport.html")));
            Assert.Contains("Channel1 7: G1 Y50", File.ReadAllText(At("simreview.evpf")));
            Assert.True(File.Exists(At("simreview.evdf")));
            Assert.Contains("Optimization saved into path: " + At("opt"), output);
            Assert.True(File.Exists(At("opt/mill_cutting_data.csv")));
            Assert.True(File.Exists(At("opt/mill.epf")));
            // -svstk=1 produces the file named stock_0.stl.
            Assert.Contains("Stock shape stock_0.stl saved", output);
            Assert.Contains("Log file saved onto file: " + At("logs.txt"), output);
        }

        [Fact]
        public void OptionsNeedTheValueTrue()
        {
            // Only the value true turns an option on, so false and yes both leave these outputs
            // off. A stock index of 5 is refused with a message instead of being saved.
            string output = Run("mill.epf", "-wpimg=false", "-cmpdesign=yes", "-svstk=5");

            Assert.False(File.Exists(At("snapshot_xy.png")));
            Assert.DoesNotContain("Comparing stock and design model", output);
            Assert.Contains("Id stock stl 5 not correct", output);
        }

        [Fact]
        public void SnapshotsEachMountedTool()
        {
            // Tools 1 and 2 are loaded and imaged. Tool 9, which the simulation reports as missing
            // from the library, gets no image.
            string output = Run("mill.epf", "-tlimg");

            Assert.Contains("Load tool code=1 L=75", output);
            Assert.Contains("Load tool code=2 L=50", output);
            Assert.True(File.Exists(At("tool1.png")));
            Assert.True(File.Exists(At("tool2.png")));
            Assert.False(File.Exists(At("tool9.png")));
        }

        [Fact]
        public void ExportsTheWorkCell()
        {
            // The workcell goes into the named folder, with the project's files copied under
            // mill_WDIR and referenced by relative path.
            Assert.Contains("Workcell exported:out/mill.ewc", Run("mill.epf", "-wce=out"));
            Assert.Contains("FILE=\"mill_WDIR/stock.stl\"", File.ReadAllText(At("out/mill.ewc")));
            Assert.True(File.Exists(At("out/mill_WDIR/part.nc")));
            // With -export_type=1 the workcell is written without starting a simulation.
            Assert.DoesNotContain("Simulation started", Run("mill.epf", "-wce=one", "-export_type=1"));
            Assert.True(File.Exists(At("one/mill.ewc")));

            // With -export_type=0 the workcell is packed into a zip, and the zip is the only file
            // left in the folder.
            Assert.Contains("Workcell exported:zip/mill.zip", Run("mill.epf", "-wce=zip", "-export_type=0"));
            Assert.Equal(new[] { "mill.zip" }, Directory.GetFiles(At("zip")).Select(Path.GetFileName));
            using (ZipArchive zip = ZipFile.OpenRead(At("zip/mill.zip")))
                Assert.Contains("mill_WDIR/tools.xml", zip.Entries.Select(e => e.FullName));
        }

        [Fact]
        public void EncryptsTheExportedWorkCell()
        {
            // The authorisation file's content is arbitrary. The test checks only that its use is
            // recorded as AUTHORISATION 1 and that it is not copied beside the export.
            File.WriteAllText(At("licence.alc"), "authorisation");
            string output = Run("mill.epf", "-wce=enc", "-authfile=licence.alc", "-clientkey=C1", "-encmacro=false", "-encshapes=FALSE", "-encproject=no");

            Assert.Contains("Exporting workcell from project:mill.epf", output);
            Assert.Contains("Workcell exported:enc/mill.ewc", output);
            XmlElement record = Encryption(File.ReadAllText(At("enc/mill.ewc")));
            // -encmacro=false and -encshapes=FALSE both give 0, while -encproject=no gives 1.
            Assert.Equal("0", record.GetAttribute("MACRO"));
            Assert.Equal("0", record.GetAttribute("SHAPES"));
            Assert.Equal("1", record.GetAttribute("PROJECT"));
            Assert.Equal("C1", record.GetAttribute("CLIENT_KEY"));
            Assert.Equal("1", record.GetAttribute("AUTHORISATION"));
            Assert.False(File.Exists(At("enc/mill.alc")));

            // This run passes a dealer key and no authorisation file. The .ewc is written first
            // and then zipped into the same folder.
            output = Run("mill.epf", "-wce=encz", "-export_type=0", "-dealerkey=D1");
            Assert.Contains("Zip encz/mill.ewc in encz", output);
            Assert.Contains("Workcell exported:encz/mill.zip", output);
            using (ZipArchive zip = ZipFile.OpenRead(At("encz/mill.zip")))
            using (StreamReader reader = new StreamReader(zip.GetEntry("mill.ewc").Open()))
            {
                record = Encryption(reader.ReadToEnd());
                Assert.Equal("D1", record.GetAttribute("DEALER_KEY"));
                Assert.Equal("0", record.GetAttribute("AUTHORISATION"));
            }
        }

        /// <summary>
        /// Returns the ENCRYPTION element under the root PROJECT, or null when there is none,
        /// because the cast passes the null from SelectSingleNode through.
        /// </summary>
        static XmlElement Encryption(string project)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(project);
            return (XmlElement)document.SelectSingleNode("/PROJECT/ENCRYPTION");
        }

        /// <summary>
        /// Writes a minimal machine project, a CAM tool list and a setup file that points at both
        /// and at the data's program and shapes. Only the unit and the stock placement change per
        /// test. Two work offsets, numbered 1 and 0, are listed.
        /// </summary>
        void WriteSetup(string unit, string stock)
        {
            File.WriteAllText(At("machine.epf"), "<PROJECT><MACHINE NAME=\"Mill\" TOOLDB=\"tools.xml\"><WORKPIECE NAME=\"Table\"/>"
                + "<FIXTURE NAME=\"Vise\"/></MACHINE><CONTROLLER NAME=\"Channel1\"/></PROJECT>");
            File.WriteAllText(At("cam.xml"), "<TOOLS><TOOL CODE=\"2\" OFFSETZ=\"99\"/><TOOL CODE=\"5\" OFFSETZ=\"10\"/></TOOLS>");
            File.WriteAllText(At("setup.xml"), "<SETUP><UNIT>" + unit + "</UNIT><OVERWRITETOOL>false</OVERWRITETOOL>"
                + "<MACHINEPATH>" + At("machine.epf") + "</MACHINEPATH><OUTPUTPATH>" + At("out.epf") + "</OUTPUTPATH>"
                + "<TDBPATH>" + At("cam.xml") + "</TDBPATH><PROGRAMPATH>" + At("part.nc") + "</PROGRAMPATH>"
                + "<STOCKPATH " + stock + " IDX=\"1\">" + At("stock.stl") + "</STOCKPATH>"
                + "<TARGETPATH X=\"1\" Y=\"0\" Z=\"0\" RX=\"0\" RY=\"0\" RZ=\"0\">" + At("part.stl") + "</TARGETPATH>"
                + "<FIXTUREPATH X=\"0\" Y=\"0\" Z=\"-1\" RX=\"0\" RY=\"0\" RZ=\"0\" IDX=\"1\">" + At("stock.stl") + "</FIXTUREPATH>"
                + "<WORKOFFSET X=\"1\" Y=\"2\" Z=\"3\" RX=\"0\" RY=\"0\" RZ=\"0\">1</WORKOFFSET>"
                + "<WORKOFFSET X=\"9\" Y=\"9\" Z=\"9\" RX=\"0\" RY=\"0\" RZ=\"0\">0</WORKOFFSET></SETUP>");
        }

        /// <summary>
        /// Reloads out.epf on every call and returns the first element matching the path, or null.
        /// </summary>
        XmlElement Saved(string xpath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(At("out.epf"));
            return (XmlElement)document.SelectSingleNode(xpath);
        }

        [Fact]
        public void ImportsACamSetup()
        {
            // With unit INCH, the stock's X of 2 is saved as -50.8, which is 2 × 25.4 mm with the
            // sign inverted. Likewise the target's X of 1 becomes -25.4 and the fixture's Z of -1
            // becomes 25.4.
            WriteSetup("INCH", "X=\"2\" Y=\"0\" Z=\"0\" RX=\"0\" RY=\"0\" RZ=\"0\"");
            string output = Run("-plugin=FUSION", "setup.xml");

            Assert.Contains("unitOfMeasure:1", output);
            Assert.Contains("overwriteTool:False", output);
            Assert.Contains("workOffset n.1 - 1,2,3 - 0,0,0", output);
            XmlElement stock = Saved("//WORKPIECE/SHAPE[@NAME='stock']");
            Assert.Equal("-50.8", stock.GetAttribute("X"));
            Assert.Equal("1", stock.GetAttribute("STOCK"));
            Assert.Equal("48,132,70", stock.GetAttribute("COLOR"));
            Assert.Equal("-25.4", Saved("//WORKPIECE/SHAPE[@NAME='target']").GetAttribute("X"));
            XmlElement fixture = Saved("//FIXTURE/SHAPE[@NAME='fixture']");
            Assert.Equal("25.4", fixture.GetAttribute("Z"));
            Assert.Equal("1", fixture.GetAttribute("METAL"));
            XmlElement offset = Saved("//CONTROLLER/WORKREF");
            // Work offset 1 at 1,2,3 inches becomes WORKREF 1 with X -25.4 and Y -50.8.
            Assert.Equal(new[] { "1", "-25.4", "-50.8" }, new[] { offset.GetAttribute("N"), offset.GetAttribute("X"), offset.GetAttribute("Y") });
            // Work offset number 0 gets no WORKREF.
            Assert.Null(Saved("//CONTROLLER/WORKREF[@N='0']"));
            Assert.Equal(At("part.nc"), Saved("//CONTROLLER").GetAttribute("PROGRAM"));
            Assert.Equal(At("cam.xml"), Saved("//MACHINE").GetAttribute("TOOLDB"));
            // cam.xml is rewritten, as the space before /> shows, yet with OVERWRITETOOL false
            // tool 2 keeps its OFFSETZ of 99.
            string tools = File.ReadAllText(At("cam.xml"));
            Assert.Contains("<TOOL CODE=\"2\" OFFSETZ=\"99\" />", tools);

            Assert.Contains("File not found: missing.xml", Run("-plugin=FUSION", "missing.xml"));
        }

        [Fact]
        public void PlacesMillimetreShapesByTheInverseTransform()
        {
            // Inverting a shift of 10,0,5 with RZ 90 means rotating -(10,0,5) by -90 about Z,
            // which maps (x,y) to (y,-x). That gives 0,10,-5 with RZ -90. The target has no
            // rotation, so its X of 1 simply becomes -1.
            WriteSetup("MM", "X=\"10\" Y=\"0\" Z=\"5\" RX=\"0\" RY=\"0\" RZ=\"90\"");
            Run("-plugin=FUSION", "setup.xml");

            XmlElement stock = Saved("//WORKPIECE/SHAPE[@NAME='stock']");
            // The rotation leaves floating-point residue, so coordinates are compared to nine
            // decimal places instead of as strings.
            Assert.Equal(0.0, double.Parse(stock.GetAttribute("X")), 9);
            Assert.Equal(10.0, double.Parse(stock.GetAttribute("Y")), 9);
            Assert.Equal(-5.0, double.Parse(stock.GetAttribute("Z")), 9);
            Assert.Equal(-90.0, double.Parse(stock.GetAttribute("RZ")), 9);
            Assert.Equal("0", stock.GetAttribute("UNITS"));
            Assert.Equal("-1", Saved("//WORKPIECE/SHAPE[@NAME='target']").GetAttribute("X"));
        }
    }
}
