// Stand-in for the Eureka application: the simulation runs each controller's NC program line by
// line (T, G0, G1, X, Y, Z, F), logs what it finds, and writes the controller's report XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

using Eureka;

namespace EurekaStandIn
{
    class StandInSimulation : Simulation
    {
        readonly EurekaApplication mApp;
        readonly StandInRecorder mRecorder = new StandInRecorder();

        internal StandInSimulation(EurekaApplication app)
        {
            mApp = app;
        }

        public int Speed { get; set; }

        public SimRecorder Recorder
        {
            get { return mRecorder; }
        }

        /// <summary>
        /// Runs every controller's program to its end before it returns.
        /// </summary>
        public void Start(int Mode, bool StepByStep, int Flags)
        {
            StandInProject project = mApp.Project;
            mRecorder.Lines.Clear();
            project.Messages.Clear();
            project.ToolsUsed.Clear();
            project.CuttingDataCollector.Clear();
            foreach (StandInController controller in project.Controllers)
                new ChannelRun(mApp, project, controller, mRecorder).Run();
        }
    }

    class StandInRecorder : SimRecorder
    {
        internal readonly List<string> Lines = new List<string>();

        public bool Enabled { get; set; }

        public void Save(string FilePath)
        {
            File.WriteAllLines(FilePath, Lines);
        }
    }

    /// <summary>
    /// One controller's run. Times are cumulative seconds: feed, rapid, tool change, dwell,
    /// spindle, coolant, others and total; those it cannot know stay 0.
    /// </summary>
    class ChannelRun
    {
        const double RapidRate = 10000.0;   // mm/min
        const double ToolChangeTime = 5.0;  // s
        static readonly string[] TimeNames = { "FEED", "RAPID", "TOOL", "DWELL", "SPINDLE", "COOLANT", "OTHERS", "TOTAL" };
        static readonly Regex Word = new Regex(@"([A-Z])\s*([-+]?[0-9]*\.?[0-9]+)");

        readonly EurekaApplication mApp;
        readonly StandInProject mProject;
        readonly StandInController mController;
        readonly StandInRecorder mRecorder;
        readonly double[] mTimes = new double[8];
        double mFeedDistance, mRapidDistance, mOtherCount;
        double mX, mY, mZ;
        double mFeed;
        int mMotion = -1;
        string mTool = "";
        readonly XmlDocument mReport = new XmlDocument();

        internal ChannelRun(EurekaApplication app, StandInProject project, StandInController controller, StandInRecorder recorder)
        {
            mApp = app;
            mProject = project;
            mController = controller;
            mRecorder = recorder;
        }

        internal void Run()
        {
            XmlElement root = mReport.CreateElement("REPORT");
            mReport.AppendChild(root);
            AddText(root, "CHANNEL_NAME", mController.Name);
            string program = mController.Element.GetAttribute("PROGRAM");
            AddText(root, "PROGRAM", Path.GetFileName(program));

            string path = program == "" ? "" : mProject.Resolve(program);
            if (!File.Exists(path))
            {
                mApp.Log(1, StandInMessage.Error, mController.Name + ": program file not found: " + program, path, 0);
            }
            else
            {
                mApp.Log(0, StandInMessage.Info, mController.Name + ": running " + Path.GetFileName(path), path, 0);
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                    Execute(lines[i], path, i + 1);
                mApp.Log(0, StandInMessage.Info, mController.Name + ": end of program", path, lines.Length);
            }

            root.AppendChild(Snapshot("MACHINING_TIME"));
            string reportPath = mProject.ProjectDirectory + mProject.Name + "_" + mController.Name + ".xml";
            mReport.Save(reportPath);
            mController.ReportFiles.Clear();
            mController.ReportFiles.Add(reportPath);
            if (mProject.CuttingData.EnableDataCollection)
                mProject.CuttingDataCollector.Collected = true;
            mController.ConnectionPoint.FireEnd();
        }

        void Execute(string line, string file, int number)
        {
            string text = Regex.Replace(line.ToUpperInvariant(), @"\(.*?\)|;.*$", "").Trim();
            if (text == "")
                return;
            if (mRecorder.Enabled)
                mRecorder.Lines.Add(mController.Name + " " + number + ": " + line.Trim());

            double x = mX, y = mY, z = mZ;
            bool moved = false;
            foreach (Match word in Word.Matches(text))
            {
                double value = double.Parse(word.Groups[2].Value, CultureInfo.InvariantCulture);
                switch (word.Groups[1].Value)
                {
                    case "G":
                        if (value == 0 || value == 1)
                            mMotion = (int)value;
                        break;
                    case "T":
                        ChangeTool(((int)value).ToString(), file, number);
                        break;
                    case "F":
                        mFeed = value;
                        break;
                    case "X":
                        x = value;
                        moved = true;
                        break;
                    case "Y":
                        y = value;
                        moved = true;
                        break;
                    case "Z":
                        z = value;
                        moved = true;
                        break;
                }
            }

            if (!moved || mMotion < 0)
            {
                mOtherCount++;
                return;
            }

            double distance = Math.Sqrt((x - mX) * (x - mX) + (y - mY) * (y - mY) + (z - mZ) * (z - mZ));
            mX = x;
            mY = y;
            mZ = z;
            if (mMotion == 0)
            {
                mRapidDistance += distance;
                mTimes[1] += distance / RapidRate * 60.0;
                return;
            }

            mFeedDistance += distance;
            if (mFeed <= 0)
            {
                mApp.Log(10, StandInMessage.Warning, mController.Name + ": feed move without feedrate", file, number);
                return;
            }
            double seconds = distance / mFeed * 60.0;
            mTimes[0] += seconds;
            mProject.CuttingDataCollector.Add(mTool, distance, seconds, mFeed);
        }

        void ChangeTool(string code, string file, int number)
        {
            if (mController.StandInMachine.Library.GetTool(code) == null)
            {
                mApp.Log(20, StandInMessage.Error, mController.Name + ": tool " + code + " not found in the tool library", file, number);
                return;
            }

            XmlElement loadTool = Snapshot("LOADTOOL");
            loadTool.SetAttribute("CODE", code);
            mReport.DocumentElement.AppendChild(loadTool);
            mTimes[2] += ToolChangeTime;
            mTool = code;
            mController.ToolNode.MountedTool = code;
            mProject.ToolsUsed.Add(code);
            mController.ConnectionPoint.FireToolChanged(0);
        }

        /// <summary>
        /// An element with the cumulative times as first child and the feed distance, rapid
        /// distance and other count as last child.
        /// </summary>
        XmlElement Snapshot(string name)
        {
            mTimes[7] = mTimes.Take(7).Sum();
            XmlElement element = mReport.CreateElement(name);
            XmlElement times = mReport.CreateElement("TIMES");
            for (int i = 0; i < TimeNames.Length; i++)
                AddText(times, TimeNames[i], Format(mTimes[i]));
            element.AppendChild(times);
            XmlElement counts = mReport.CreateElement("COUNTS");
            AddText(counts, "FEED", Format(mFeedDistance));
            AddText(counts, "RAPID", Format(mRapidDistance));
            AddText(counts, "OTHERS", Format(mOtherCount));
            element.AppendChild(counts);
            return element;
        }

        void AddText(XmlElement parent, string name, string text)
        {
            XmlElement element = mReport.CreateElement(name);
            element.InnerText = text;
            parent.AppendChild(element);
        }

        static string Format(double value)
        {
            return value.ToString("F3", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Collects, while EnableDataCollection is on, the feed distance and time of each tool.
    /// </summary>
    class StandInCuttingData : CuttingData
    {
        internal readonly SortedDictionary<string, double[]> Tools = new SortedDictionary<string, double[]>();

        public bool EnableDataCollection { get; set; }

        internal bool Collected { get; set; }

        internal void Clear()
        {
            Tools.Clear();
            Collected = false;
        }

        internal void Add(string tool, double distance, double seconds, double feed)
        {
            if (!EnableDataCollection)
                return;
            double[] data;
            if (!Tools.TryGetValue(tool, out data))
                Tools[tool] = data = new double[3];
            data[0] += distance;
            data[1] += seconds;
            data[2] = Math.Max(data[2], feed);
        }

        public bool Export(string FilePath, int Format, Parameters Options)
        {
            throw new NotSupportedException();
        }

        public CutterSurfaceElements GetCutterSurfaceElements(ToolNode ToolNode, int CutterIndex)
        {
            throw new NotSupportedException();
        }
    }

    class StandInCutCondOptimizer : CutCondOptimizer
    {
        readonly StandInProject mProject;

        internal StandInCutCondOptimizer(StandInProject project)
        {
            mProject = project;
        }

        /// <summary>
        /// Writes a copy of the project and the collected feed data of each tool into the folder.
        /// </summary>
        public bool SaveToFolderAndCreateEpf(string FolderName)
        {
            StandInCuttingData data = mProject.CuttingDataCollector;
            if (!data.Collected)
                return false;
            string folder = mProject.Resolve(FolderName);
            Directory.CreateDirectory(folder);
            mProject.WriteProject(Path.Combine(folder, mProject.Name + ".epf"), file => file);
            List<string> lines = new List<string> { "TOOL;FEED_DISTANCE;FEED_TIME;MAX_FEED" };
            foreach (KeyValuePair<string, double[]> tool in data.Tools)
            {
                lines.Add(string.Join(";", new[] { tool.Key }.Concat(tool.Value.Select(
                    v => v.ToString("F3", CultureInfo.InvariantCulture)))));
            }
            File.WriteAllLines(Path.Combine(folder, mProject.Name + "_cutting_data.csv"), lines);
            return true;
        }
    }
}
