// Stand-in for the Eureka application: the project, its machines, nodes, shapes and tool
// libraries, read from and written to the plain XML project files of this stand-in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using Eureka;

namespace EurekaStandIn
{
    class StandInProject : Project
    {
        internal readonly EurekaApplication App;
        internal readonly string FilePath;
        internal readonly XmlDocument Document = new XmlDocument();
        internal readonly List<StandInMessage> Messages = new List<StandInMessage>();
        internal readonly List<string> ToolsUsed = new List<string>();
        readonly List<StandInMachine> mMachines = new List<StandInMachine>();
        readonly List<StandInController> mControllers = new List<StandInController>();
        readonly StandInCuttingData mCuttingData = new StandInCuttingData();
        readonly StandInCutCondOptimizer mOptimizer;

        internal StandInProject(EurekaApplication app, string filePath)
        {
            App = app;
            FilePath = Path.GetFullPath(filePath);
            Document.XmlResolver = null;
            Document.Load(FilePath);
            foreach (XmlElement machine in Document.DocumentElement.SelectNodes("MACHINE"))
                mMachines.Add(new StandInMachine(this, machine));
            foreach (XmlElement controller in Document.DocumentElement.SelectNodes("CONTROLLER"))
            {
                StandInMachine machine = mMachines.Count > mControllers.Count ? mMachines[mControllers.Count] : mMachines.FirstOrDefault();
                mControllers.Add(new StandInController(controller, machine));
            }
            mOptimizer = new StandInCutCondOptimizer(this);
        }

        internal string Name
        {
            get { return Path.GetFileNameWithoutExtension(FilePath); }
        }

        internal List<StandInController> Controllers
        {
            get { return mControllers; }
        }

        internal StandInCuttingData CuttingDataCollector
        {
            get { return mCuttingData; }
        }

        /// <summary>
        /// A file name of the project taken relative to the project's folder.
        /// </summary>
        internal string Resolve(string file)
        {
            return Path.GetFullPath(Path.Combine(ProjectDirectory, file));
        }

        public string ProjectDirectory
        {
            get { return Path.GetDirectoryName(FilePath) + Path.DirectorySeparatorChar; }
        }

        public int ErrorCount
        {
            get { return Messages.Count(m => m.Type == StandInMessage.Error); }
        }

        public int WarningCount
        {
            get { return Messages.Count(m => m.Type == StandInMessage.Warning); }
        }

        public bool CollisionDetection { get; set; }

        public Machines Machines
        {
            get { return new StandInMachines(mMachines); }
        }

        public CuttingData CuttingData
        {
            get { return mCuttingData; }
        }

        public CutCondOptimizer CutCondOptimizer
        {
            get { return mOptimizer; }
        }

        public int GetControllerCount()
        {
            return mControllers.Count;
        }

        public Controller GetControllerByIndex(int Index)
        {
            return Index >= 0 && Index < mControllers.Count ? mControllers[Index] : null;
        }

        public void SetErrorConfig(int ErrorCode, int Config)
        {
        }

        public View GetView()
        {
            return new StandInView();
        }

        public string ExportReport(string Template, string Folder, string Name)
        {
            string tools = string.Join(" ", ToolsUsed);
            string path;
            StringBuilder text = new StringBuilder();
            if (Template == "_HtmlReport")
            {
                path = Path.Combine(Folder, Name + ".html");
                text.AppendLine("<html><body><table>");
                text.AppendLine("<tr><td>Project</td><td>" + this.Name + "</td></tr>");
                text.AppendLine("<tr><td>Errors</td><td>" + ErrorCount + "</td></tr>");
                text.AppendLine("<tr><td>Warnings</td><td>" + WarningCount + "</td></tr>");
                text.AppendLine("<tr><td>Tools</td><td>" + tools + "</td></tr>");
                text.AppendLine("</table></body></html>");
            }
            else if (Template == "_ExcelReport")
            {
                path = Path.Combine(Folder, Name + ".csv");
                text.AppendLine("Project;" + this.Name);
                text.AppendLine("Errors;" + ErrorCount);
                text.AppendLine("Warnings;" + WarningCount);
                text.AppendLine("Tools;" + tools);
            }
            else
            {
                return "";
            }
            File.WriteAllText(path, text.ToString());
            return path;
        }

        public void SaveLogs(string FilePath)
        {
            File.WriteAllLines(FilePath, Messages.Select(m => m.ToString()));
        }

        public int AddFileShape(string Name, string Parent, string FilePath, double x, double y, double z, double rx, double ry, double rz, string Options)
        {
            StandInNode node = FindNode(Parent);
            if (node == null || !File.Exists(FilePath))
                return 0;
            XmlElement shape = Document.CreateElement("SHAPE");
            shape.SetAttribute("NAME", Name);
            shape.SetAttribute("FILE", Path.GetFullPath(FilePath));
            string[] names = { "X", "Y", "Z", "RX", "RY", "RZ" };
            double[] values = { x, y, z, rx, ry, rz };
            for (int i = 0; i < names.Length; i++)
                shape.SetAttribute(names[i], values[i].ToString("R", CultureInfo.InvariantCulture));
            node.Element.AppendChild(shape);
            return 1;
        }

        public int SetShapeAsStock(string ShapePath)
        {
            return SetShapeAttribute(ShapePath, "STOCK", "1");
        }

        public int SetShapeUnits(string ShapePath, int Units)
        {
            return SetShapeAttribute(ShapePath, "UNITS", Units.ToString());
        }

        public int SetShapeColor(string ShapePath, int Red, int Green, int Blue)
        {
            return SetShapeAttribute(ShapePath, "COLOR", Red + "," + Green + "," + Blue);
        }

        public int SetShapeMetalEffect(string ShapePath, int MetalEffect)
        {
            return SetShapeAttribute(ShapePath, "METAL", MetalEffect.ToString());
        }

        public int SelectProgramFile(string FilePath, int ControllerIndex, string Options)
        {
            if (ControllerIndex < 0 || ControllerIndex >= mControllers.Count)
                return 0;
            mControllers[ControllerIndex].Element.SetAttribute("PROGRAM", Path.GetFullPath(FilePath));
            return 1;
        }

        /// <summary>
        /// Writes the project with its file names made absolute, and the tool databases it changed.
        /// </summary>
        public bool SaveAs(string FilePath)
        {
            WriteProject(FilePath, file => Resolve(file));
            foreach (StandInMachine machine in mMachines)
                machine.Library.SaveChanges();
            return true;
        }

        /// <summary>
        /// Writes a copy of the project file in which every file name it holds is replaced by what
        /// mapFile makes of the absolute name.
        /// </summary>
        internal void WriteProject(string filePath, Func<string, string> mapFile)
        {
            XmlDocument copy = (XmlDocument)Document.Clone();
            foreach (XmlAttribute file in copy.SelectNodes("//@FILE|//@TOOLDB|//@PROGRAM"))
                file.Value = mapFile(Resolve(file.Value));
            copy.Save(filePath);
        }

        int SetShapeAttribute(string shapePath, string name, string value)
        {
            int dot = shapePath.LastIndexOf('.');
            StandInNode node = dot < 0 ? null : FindNode(shapePath.Substring(0, dot));
            XmlElement shape = node == null ? null : node.FindShape(shapePath.Substring(dot + 1));
            if (shape == null)
                return 0;
            shape.SetAttribute(name, value);
            return 1;
        }

        /// <summary>
        /// Finds a workpiece or fixture by its address "machine.node".
        /// </summary>
        StandInNode FindNode(string address)
        {
            foreach (StandInMachine machine in mMachines)
            {
                if (!address.StartsWith(machine.Name + "."))
                    continue;
                string node = address.Substring(machine.Name.Length + 1);
                return machine.Nodes.FirstOrDefault(n => n.Name == node);
            }
            return null;
        }
    }

    class StandInMachines : Machines
    {
        readonly List<StandInMachine> mMachines;

        internal StandInMachines(List<StandInMachine> machines)
        {
            mMachines = machines;
        }

        public Machine Item(int Index)
        {
            return Index >= 0 && Index < mMachines.Count ? mMachines[Index] : null;
        }
    }

    class StandInMachine : Machine
    {
        readonly XmlElement mElement;
        readonly List<StandInNode> mWorkpieces;
        readonly List<StandInNode> mFixtures;
        internal readonly StandInToolLibrary Library;

        internal StandInMachine(StandInProject project, XmlElement element)
        {
            mElement = element;
            mWorkpieces = element.SelectNodes("WORKPIECE").Cast<XmlElement>().Select(e => new StandInNode(project, e)).ToList();
            mFixtures = element.SelectNodes("FIXTURE").Cast<XmlElement>().Select(e => new StandInNode(project, e)).ToList();
            Library = new StandInToolLibrary(project, element);
        }

        internal IEnumerable<StandInNode> Nodes
        {
            get { return mWorkpieces.Concat(mFixtures); }
        }

        public string Name
        {
            get { return mElement.GetAttribute("NAME"); }
        }

        public ToolLibrary ToolLibrary
        {
            get { return Library; }
        }

        public int GetWorkPieceCount()
        {
            return mWorkpieces.Count;
        }

        public TreeNode GetWorkpieceByIndex(int Index)
        {
            return Index >= 1 && Index <= mWorkpieces.Count ? mWorkpieces[Index - 1] : null;
        }

        public int GetFixtureCount()
        {
            return mFixtures.Count;
        }

        public TreeNode GetFixtureByIndex(int Index)
        {
            return Index >= 1 && Index <= mFixtures.Count ? mFixtures[Index - 1] : null;
        }
    }

    class StandInNode : TreeNode
    {
        readonly StandInProject mProject;
        internal readonly XmlElement Element;

        internal StandInNode(StandInProject project, XmlElement element)
        {
            mProject = project;
            Element = element;
        }

        public string Name
        {
            get { return Element == null ? "" : Element.GetAttribute("NAME"); }
        }

        public Shapes Shapes
        {
            get
            {
                List<StandInShape> shapes = new List<StandInShape>();
                if (Element != null)
                {
                    foreach (XmlElement shape in Element.SelectNodes("SHAPE"))
                        shapes.Add(new StandInShape(mProject, shape));
                }
                return new StandInShapes(shapes);
            }
        }

        internal XmlElement FindShape(string name)
        {
            return Element.SelectNodes("SHAPE").Cast<XmlElement>().LastOrDefault(s => s.GetAttribute("NAME") == name);
        }
    }

    class StandInShapes : Shapes
    {
        readonly List<StandInShape> mShapes;

        internal StandInShapes(List<StandInShape> shapes)
        {
            mShapes = shapes;
        }

        public int Count
        {
            get { return mShapes.Count; }
        }

        public Shape Item(int Index)
        {
            return Index >= 0 && Index < mShapes.Count ? mShapes[Index] : null;
        }
    }

    class StandInShape : Shape
    {
        readonly StandInProject mProject;
        readonly XmlElement mElement;

        internal StandInShape(StandInProject project, XmlElement element)
        {
            mProject = project;
            mElement = element;
        }

        public string Name
        {
            get { return mElement.GetAttribute("NAME"); }
        }

        public bool IsStock()
        {
            return mElement.GetAttribute("STOCK") == "1";
        }

        /// <summary>
        /// The triangles of the shape's STL file; none when it has no readable file.
        /// </summary>
        internal List<Stl.Triangle> Triangles
        {
            get
            {
                string file = mElement.GetAttribute("FILE");
                if (file == "" || !File.Exists(mProject.Resolve(file)))
                    return new List<Stl.Triangle>();
                return Stl.Read(mProject.Resolve(file));
            }
        }

        public bool Save(string FilePath, string Options)
        {
            List<Stl.Triangle> triangles = Triangles;
            if (triangles.Count == 0)
                return false;
            Stl.Write(FilePath, Name, triangles);
            return true;
        }
    }

    class StandInToolLibrary : ToolLibrary
    {
        readonly StandInProject mProject;
        readonly XmlElement mMachine;
        XmlDocument mDatabase;
        string mDatabasePath = "";
        bool mChanged;

        internal StandInToolLibrary(StandInProject project, XmlElement machine)
        {
            mProject = project;
            mMachine = machine;
            if (machine.GetAttribute("TOOLDB") != "")
                Load(project.Resolve(machine.GetAttribute("TOOLDB")));
        }

        public Tool GetTool(string Code)
        {
            XmlElement tool = FindTool(mMachine, Code);
            if (tool == null && mDatabase != null)
                tool = FindTool(mDatabase.DocumentElement, Code);
            return tool == null ? null : new StandInTool(tool);
        }

        public string GetDatabasePath()
        {
            return mDatabasePath;
        }

        public void SetDatabasePath(string FilePath, int Flags, Parameters Options)
        {
            Load(Path.GetFullPath(FilePath));
            mMachine.SetAttribute("TOOLDB", mDatabasePath);
            mChanged = true;
        }

        /// <summary>
        /// Adds the tools of another database; OVERWRITE_TOOL decides whether a tool of the same
        /// code is replaced (the default) or kept.
        /// </summary>
        public void ImportFromDatabase(string FilePath, int Flags, Parameters Options)
        {
            string overwriteOption = ((StandInParameters)Options).Get("OVERWRITE_TOOL");
            bool overwrite = overwriteOption == null || Convert.ToBoolean(overwriteOption);
            XmlDocument source = new XmlDocument();
            source.XmlResolver = null;
            source.Load(FilePath);
            foreach (XmlElement tool in source.DocumentElement.SelectNodes("TOOL"))
            {
                XmlNode copy = mDatabase.ImportNode(tool, true);
                XmlElement existing = FindTool(mDatabase.DocumentElement, tool.GetAttribute("CODE"));
                if (existing == null)
                    mDatabase.DocumentElement.AppendChild(copy);
                else if (overwrite)
                    mDatabase.DocumentElement.ReplaceChild(copy, existing);
            }
            mChanged = true;
        }

        internal void SaveChanges()
        {
            if (mChanged)
                mDatabase.Save(mDatabasePath);
        }

        void Load(string path)
        {
            mDatabasePath = path;
            mDatabase = new XmlDocument();
            mDatabase.XmlResolver = null;
            if (File.Exists(path))
                mDatabase.Load(path);
            else
                mDatabase.AppendChild(mDatabase.CreateElement("TOOLS"));
        }

        static XmlElement FindTool(XmlElement parent, string code)
        {
            return parent.SelectNodes("TOOL").Cast<XmlElement>().FirstOrDefault(t => t.GetAttribute("CODE") == code);
        }
    }

    class StandInTool : Tool
    {
        readonly XmlElement mElement;

        internal StandInTool(XmlElement element)
        {
            mElement = element;
        }

        public double OffsetZ
        {
            get
            {
                double value;
                double.TryParse(mElement.GetAttribute("OFFSETZ"), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                return value;
            }
        }
    }

    /// <summary>
    /// There is no 3D view: a snapshot is a blank picture of the asked size.
    /// </summary>
    class StandInView : View
    {
        public void NodeSnapShot(TreeNode Node, int ViewIndex, bool ZoomAll, string FilePath, int Width, int Height, string Format)
        {
            using (Bitmap picture = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(picture))
                    g.Clear(Color.White);
                picture.Save(FilePath, ImageFormat.Png);
            }
        }
    }
}
