namespace Eureka
{
    /// <summary>
    /// The automation object model of the Eureka application as the batch tester drives it: each
    /// interface declares the members that OpenProject calls. The application creates every object;
    /// a client reaches them from Application, which it gets by the ProgId "Eureka.Application".
    /// </summary>
    public interface Application
    {
        Project ActiveProject();

        /// <summary>
        /// Opens a project or machine file and makes it the active project; null when it fails.
        /// </summary>
        Project OpenProject(string FilePath, bool ReadOnly, bool Silent);

        Simulation Simulation { get; }

        Options Options { get; }

        Encrypter Encrypter { get; }

        MachinedStockVsDesignModelComparison MachinedStockVsDesignModelComparison { get; }

        WorkCellManager WorkCellManager { get; }

        Parameters CreateParameters();

        EurekaTransformation CreateTransformation();

        void ShowMessage(string Text, string Title, int Type, int Flags);

        int Visible { get; set; }

        void Refresh();

        void Quit();

        event IEurekaApplicationEvents_OnLogMessageEventHandler OnLogMessage;

        event IEurekaApplicationEvents_OnQuitEventHandler OnQuit;
    }

    public delegate void IEurekaApplicationEvents_OnLogMessageEventHandler(object LogMessage);

    public delegate void IEurekaApplicationEvents_OnQuitEventHandler();

    public interface Project
    {
        string ProjectDirectory { get; }

        int ErrorCount { get; }

        int WarningCount { get; }

        bool CollisionDetection { get; set; }

        Machines Machines { get; }

        CuttingData CuttingData { get; }

        CutCondOptimizer CutCondOptimizer { get; }

        int GetControllerCount();

        Controller GetControllerByIndex(int Index);

        void SetErrorConfig(int ErrorCode, int Config);

        View GetView();

        /// <summary>
        /// Writes the report made from the template into the folder and returns its path.
        /// </summary>
        string ExportReport(string Template, string Folder, string Name);

        void SaveLogs(string FilePath);

        /// <summary>
        /// Adds a shape read from a file under the node that Parent addresses as
        /// "machine.node"; the shape is then addressed as "machine.node.name". Returns 0 on failure.
        /// </summary>
        int AddFileShape(string Name, string Parent, string FilePath, double x, double y, double z, double rx, double ry, double rz, string Options);

        int SetShapeAsStock(string ShapePath);

        int SetShapeUnits(string ShapePath, int Units);

        int SetShapeColor(string ShapePath, int Red, int Green, int Blue);

        int SetShapeMetalEffect(string ShapePath, int MetalEffect);

        int SelectProgramFile(string FilePath, int ControllerIndex, string Options);

        bool SaveAs(string FilePath);
    }

    public interface Machines
    {
        Machine Item(int Index);
    }

    public interface Machine
    {
        string Name { get; }

        ToolLibrary ToolLibrary { get; }

        int GetWorkPieceCount();

        TreeNode GetWorkpieceByIndex(int Index);

        int GetFixtureCount();

        TreeNode GetFixtureByIndex(int Index);
    }

    public interface TreeNode
    {
        string Name { get; }

        Shapes Shapes { get; }
    }

    public interface Shapes
    {
        int Count { get; }

        Shape Item(int Index);
    }

    public interface Shape
    {
        string Name { get; }

        bool IsStock();

        bool Save(string FilePath, string Options);
    }

    public interface Controller : IEurekaControllerEvents_Event
    {
        Machine Machine { get; }

        /// <summary>
        /// The paths of the controller's report files, as an array of strings.
        /// </summary>
        object GetReportFiles();

        ToolNode GetToolNode(int Index);

        void SetDefaultWorkReference(int WorkReference, double x, double y, double z);
    }

    public interface ToolNode
    {
        string MountedTool { get; }

        TreeNode KineTreeNode { get; }
    }

    public interface ToolLibrary
    {
        Tool GetTool(string Code);

        string GetDatabasePath();

        void SetDatabasePath(string FilePath, int Flags, Parameters Options);

        void ImportFromDatabase(string FilePath, int Flags, Parameters Options);
    }

    public interface Tool
    {
        double OffsetZ { get; }
    }

    public interface View
    {
        void NodeSnapShot(TreeNode Node, int ViewIndex, bool ZoomAll, string FilePath, int Width, int Height, string Format);
    }

    public interface IEurekaSimulationDisp
    {
        int Speed { get; set; }

        SimRecorder Recorder { get; }

        void Start(int Mode, bool StepByStep, int Flags);
    }

    public interface Simulation : IEurekaSimulationDisp
    {
    }

    public interface SimRecorder
    {
        bool Enabled { get; set; }

        void Save(string FilePath);
    }

    public interface Options
    {
        bool OptionalStop { get; set; }

        bool EndSimulationMessage { get; set; }

        bool WarnMsgOnSimStop { get; set; }

        bool DisableMessageBoxes { get; set; }

        int MaterialRemovalUpdateMode { get; set; }
    }

    public interface MachinedStockVsDesignModelComparison
    {
        void CreateLevels(int PositiveLevels, int NegativeLevels, double Step);

        bool CompareColoringDesignModel(Shape DesignModel, Shape Stock);

        bool CompareColoringStock(Shape DesignModel, Shape Stock);

        /// <summary>
        /// Counts the compared elements whose deviation lies between MinDist and MaxDist.
        /// </summary>
        int CheckLevels(double MinDist, double MaxDist);

        bool ExportLevels(double MinDist, double MaxDist, string FilePath);

        void Exit();
    }

    public interface WorkCellManager
    {
        string ExportCurrentWorkCell(string DestFolder, Parameters Options);

        string ExportWorkCell(string WorkCellPath, string DestFolder, Parameters Options);
    }

    public interface Parameters
    {
        void Add(string Name, object Value);
    }

    public interface Message
    {
        int Code { get; }

        int Type { get; }

        string Text { get; }

        MessageLocation Where { get; }
    }

    public interface MessageLocation
    {
        string File { get; }

        int line { get; }
    }

    /// <summary>
    /// A rigid 4x4 transformation; angles are in degrees.
    /// </summary>
    public interface EurekaTransformation
    {
        double x { get; }

        double y { get; }

        double z { get; }

        /// <summary>
        /// The Z, Y and X angles of the rotation, in that order.
        /// </summary>
        double[] oriZyx { get; }

        void CreateFromZYXAngles(double a, double b, double c);

        void SetMatrixElem(int Row, int Column, double Value);

        void Inverse();
    }

    public interface TextString
    {
    }

    public interface Toolpaths
    {
    }

    public interface Breakpoint
    {
    }
}
