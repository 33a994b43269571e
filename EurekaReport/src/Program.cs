/*
 * Enriches a machining XML file with per-tool time and count figures, then opens the report window
 * on it. Main first reads command-line switches into file paths and flags, then loads the XML. For
 * each LOADTOOL element it subtracts that tool's cumulative readings from those of the next
 * LOADTOOL, or from MACHINING_TIME for the last one, to get the tool's own share. The results are
 * added as attributes and the file is saved in place before ReportsForm is given the same path.
 * ConvertSecondsToMinutes formats each time difference.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace EurekaReport
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Each setting keeps its empty or false default when its switch is absent, and the
            // form is still started with those defaults.
            string channelName = "";
            string xmlFile = "";
            string rdlFile = "";
            string dstFile = "";
            string mode = "";
            bool exportPdf = false;
            bool verbose = false;
            try
            {
                int arg = 0;
                string info = "";

                // Switches start with '-' or '/' and take the form name=value, while a bare name
                // such as -verbose gets the value "true". Names are matched case-sensitively,
                // unknown names are ignored, and a repeated switch keeps its last value, so
                // "/xml=job.xml" sets xmlFile to job.xml.
                foreach (string s in args)
                {
                    if ((s.Length > 0) && ((s[0] == '-') || (s[0] == '/')))
                    {
                        string opt = s.Substring(1);

                        int epos = opt.IndexOf("=");
                        string name = opt;
                        string value = "true";

                       // Only the first '=' splits, so -rdl=a=b gives name rdl and value a=b.
                       if (epos >= 0)
                        {
                            name = opt.Substring(0, epos);
                            value = opt.Substring(epos + 1);
                        }

                        if (name == "xml")
                        {
                            xmlFile = value;
                            info = info + " xml=" + value;
                        }

                        if (name == "rdl")
                        {
                            rdlFile = value;
                            info = info + " rdl=" + value;
                        }
                        if (name == "lang")
                        {
                            mode = value;
                            info = info + " lang=" + value;
                        }

                        if (name == "verbose") {
                            verbose = true;
                            info = info + " verbose";
                        }
                        if (name == "pdfreport")
                        {
                            exportPdf = true;
                            info = info + " exp";
                        }
                    }
                    else
                    {
                        // The first argument without a switch prefix becomes the destination, and
                        // any later plain arguments are dropped. An empty argument fails the
                        // Length check above and also lands here, so it can set dstFile to an
                        // empty string.
                        if (arg == 0)
                        {
                            dstFile = s;
                            arg = arg + 1;
                            info = info + " dst=" + dstFile;
                        }
                    }
                }

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    doc.XmlResolver = null;
                    doc.Load(xmlFile);

                    XmlNodeList channelNames = doc.GetElementsByTagName("CHANNEL_NAME");

                    // With zero or several CHANNEL_NAME elements the channel name stays empty.
                    if (channelNames.Count == 1)
                    {
                        channelName = channelNames.Item(0).InnerText;
                    }

                    XmlNodeList loadTools = doc.GetElementsByTagName("LOADTOOL");
                    // Item(0) gives null when no MACHINING_TIME element exists; the last tool's
                    // step then throws and the catch below reports it.
                    XmlNode mtimeNode = doc.GetElementsByTagName("MACHINING_TIME").Item(0);

                    // These carry end readings across iterations, but both branches below
                    // overwrite them before they are used.
                    double feedTimeEnd = 0.0;
                    double rapidTimeEnd = 0.0;
                    double toolTimeEnd = 0.0;
                    double dwellTimeEnd = 0.0;
                    double spindleTimeEnd = 0.0;
                    double coolntTimeEnd = 0.0;
                    double othersTimeEnd = 0.0;
                    double totalTimeEnd = 0.0;

                    double feedCountEnd = 0.0;
                    double rapidCountEnd = 0.0;

                    for (int i = 0; i < loadTools.Count; i++)
                    {
                        XmlNode loadTool = loadTools.Item(i);

                        // Readings are positional: FirstChild holds eight cumulative times in
                        // seconds and LastChild three cumulative counts, read by child index.
                        // Reordering them, adding nodes before them or missing a child breaks
                        // parsing. InvariantInfo makes '.' the decimal separator whatever the
                        // machine's culture.
                        XmlNode startTimes = loadTool.FirstChild;
                        XmlNode startCounts = loadTool.LastChild;

                        double feedTimeStart = Double.Parse(startTimes.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                        double rapidTimeStart = Double.Parse(startTimes.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                        double toolTimeStart = Double.Parse(startTimes.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);
                        double dwellTimeStart = Double.Parse(startTimes.ChildNodes[3].InnerText, NumberFormatInfo.InvariantInfo);
                        double spindleTimeStart = Double.Parse(startTimes.ChildNodes[4].InnerText, NumberFormatInfo.InvariantInfo);
                        double coolntTimeStart = Double.Parse(startTimes.ChildNodes[5].InnerText, NumberFormatInfo.InvariantInfo);
                        double othersTimeStart = Double.Parse(startTimes.ChildNodes[6].InnerText, NumberFormatInfo.InvariantInfo);
                        double totalTimeStart = Double.Parse(startTimes.ChildNodes[7].InnerText, NumberFormatInfo.InvariantInfo);

                        double feedCountStart = Double.Parse(startCounts.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                        double rapidCountStart = Double.Parse(startCounts.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                        double otherCountsStart = Double.Parse(startCounts.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);

                        // Readings are running totals, so a tool's share is the next snapshot
                        // minus its own. With three tools, tool 0 ends at tool 1, tool 1 at tool
                        // 2, and tool 2 at MACHINING_TIME. For example, feed times 0, 40 and 100
                        // with a MACHINING_TIME feed of 130 give 40, 60 and 30 seconds.
                        if (i != (loadTools.Count - 1))
                        {
                            XmlNode nextLoadTool = loadTools.Item(i + 1);
                            XmlNode endTimes = nextLoadTool.FirstChild;
                            XmlNode endCounts = nextLoadTool.LastChild;

                            // The end values for tool i are taken from tool i + 1.
                            feedTimeEnd = Double.Parse(endTimes.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                            rapidTimeEnd = Double.Parse(endTimes.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                            toolTimeEnd = Double.Parse(endTimes.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);
                            dwellTimeEnd = Double.Parse(endTimes.ChildNodes[3].InnerText, NumberFormatInfo.InvariantInfo);
                            spindleTimeEnd = Double.Parse(endTimes.ChildNodes[4].InnerText, NumberFormatInfo.InvariantInfo);
                            coolntTimeEnd = Double.Parse(endTimes.ChildNodes[5].InnerText, NumberFormatInfo.InvariantInfo);
                            othersTimeEnd = Double.Parse(endTimes.ChildNodes[6].InnerText, NumberFormatInfo.InvariantInfo);
                            totalTimeEnd = Double.Parse(endTimes.ChildNodes[7].InnerText, NumberFormatInfo.InvariantInfo);

                            feedCountEnd = Double.Parse(endCounts.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                            rapidCountEnd = Double.Parse(endCounts.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                            double otherCountsEnd = Double.Parse(endCounts.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);

                        }
                        else
                        {
                            XmlNode endTimes = mtimeNode.FirstChild;
                            XmlNode endCounts = mtimeNode.LastChild;

                            feedTimeEnd = Double.Parse(endTimes.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                            rapidTimeEnd = Double.Parse(endTimes.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                            toolTimeEnd = Double.Parse(endTimes.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);
                            dwellTimeEnd = Double.Parse(endTimes.ChildNodes[3].InnerText, NumberFormatInfo.InvariantInfo);
                            spindleTimeEnd = Double.Parse(endTimes.ChildNodes[4].InnerText, NumberFormatInfo.InvariantInfo);
                            coolntTimeEnd = Double.Parse(endTimes.ChildNodes[5].InnerText, NumberFormatInfo.InvariantInfo);
                            othersTimeEnd = Double.Parse(endTimes.ChildNodes[6].InnerText, NumberFormatInfo.InvariantInfo);
                            totalTimeEnd = Double.Parse(endTimes.ChildNodes[7].InnerText, NumberFormatInfo.InvariantInfo);
                            feedCountEnd = Double.Parse(endCounts.ChildNodes[0].InnerText, NumberFormatInfo.InvariantInfo);
                            rapidCountEnd = Double.Parse(endCounts.ChildNodes[1].InnerText, NumberFormatInfo.InvariantInfo);
                            double otherCountsEnd = Double.Parse(endCounts.ChildNodes[2].InnerText, NumberFormatInfo.InvariantInfo);
                        }

                        // Append replaces an attribute of the same name, so running again on an
                        // already saved file overwrites these values instead of duplicating them.
                        // A negative difference gives negative components in the time text.
                        XmlAttribute attr1 = doc.CreateAttribute("TFEED");
                        attr1.Value = ConvertSecondsToMinutes(feedTimeEnd - feedTimeStart);
                        loadTools.Item(i).Attributes.Append(attr1);

                        XmlAttribute attr2 = doc.CreateAttribute("TRAPID");
                        attr2.Value = ConvertSecondsToMinutes(rapidTimeEnd - rapidTimeStart);
                        loadTools.Item(i).Attributes.Append(attr2);

                        XmlAttribute attr3 = doc.CreateAttribute("TTOOL");
                        attr3.Value = ConvertSecondsToMinutes(toolTimeEnd - toolTimeStart);
                        loadTools.Item(i).Attributes.Append(attr3);

                        XmlAttribute attr4 = doc.CreateAttribute("TDWELL");
                        attr4.Value = ConvertSecondsToMinutes(dwellTimeEnd - dwellTimeStart);
                        loadTools.Item(i).Attributes.Append(attr4);

                        XmlAttribute attr5 = doc.CreateAttribute("TSPINDLE");
                        attr5.Value = ConvertSecondsToMinutes(spindleTimeEnd - spindleTimeStart);
                        loadTools.Item(i).Attributes.Append(attr5);

                        XmlAttribute attr6 = doc.CreateAttribute("TCOOLNT");
                        attr6.Value = ConvertSecondsToMinutes(coolntTimeEnd - coolntTimeStart);
                        loadTools.Item(i).Attributes.Append(attr6);

                        XmlAttribute attr7 = doc.CreateAttribute("TOTHERS");
                        attr7.Value = ConvertSecondsToMinutes(othersTimeEnd - othersTimeStart);
                        loadTools.Item(i).Attributes.Append(attr7);

                        XmlAttribute attr8 = doc.CreateAttribute("TTOTAL");
                        attr8.Value = ConvertSecondsToMinutes(totalTimeEnd - totalTimeStart);
                        loadTools.Item(i).Attributes.Append(attr8);

                        // Count differences are written with three decimals. ToString without a
                        // culture uses the current one, so the decimal separator can differ from
                        // the invariant input.
                        XmlAttribute attr9 = doc.CreateAttribute("PFEED");
                        attr9.Value = (feedCountEnd - feedCountStart).ToString("F3");
                        loadTools.Item(i).Attributes.Append(attr9);

                        XmlAttribute attr10 = doc.CreateAttribute("PRAPID");
                        attr10.Value = (rapidCountEnd - rapidCountStart).ToString("F3");
                        loadTools.Item(i).Attributes.Append(attr10);

                        XmlAttribute attr11 = doc.CreateAttribute("PRATE");
                        // Feed rate is feed count per feed minute: 150 counts over 90 seconds (1.5
                        // minutes) gives "100.000". A zero or negative count or feed time yields
                        // "0", which also avoids dividing by zero.
                        TimeSpan duration = TimeSpan.FromSeconds(feedTimeEnd - feedTimeStart);

                        if ((feedCountEnd - feedCountStart) > 0 & duration.TotalMinutes > 0)
                        {
                            attr11.Value = ((feedCountEnd - feedCountStart) / duration.TotalMinutes).ToString("F3");
                        }
                        else
                        {
                            attr11.Value = "0";
                        }

                        loadTools.Item(i).Attributes.Append(attr11);
                    }
                    // The input file is overwritten with the added attributes, and ReportsForm is
                    // then given this same path.
                    doc.Save(xmlFile);
                }
                catch (Exception e)
                {
                    // Any load, parse or save failure shows its message and ends the program
                    // without opening the form.
                    MessageBox.Show(e.Message);
                    return;
                }

                // Visual styles and text rendering must be set before the first window is created,
                // which is why they come before Application.Run.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ReportsForm(exportPdf, xmlFile, rdlFile, dstFile,mode,verbose,channelName));
            }

            catch (ObjectDisposedException)
            {
                // An ObjectDisposedException escaping the form or the code above ends the program
                // with this console message instead of an unhandled exception.
                Console.WriteLine("EurekaReport Exited");
            }
        }

       /// <summary>
       /// Returns hours, minutes, seconds and milliseconds text, not a minute count. Negative input
       /// gives negative parts, so -5 s gives "00:00:-05.000".
       /// </summary>
       public static string ConvertSecondsToMinutes(double seconds)
        {
            TimeSpan duration = TimeSpan.FromSeconds(seconds);
            // Days are dropped because Hours is only the hours within one day. Milliseconds use
            // D3, so 3725.25 s gives "01:02:05.250" and 0.06 s gives "00:00:00.060".
            return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", duration.Hours, duration.Minutes, duration.Seconds, duration.Milliseconds);
        }
    }
}
