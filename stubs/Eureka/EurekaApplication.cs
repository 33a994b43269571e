// Stand-in for the Eureka application (a Windows CNC simulator reached through automation), which
// is not rebuilt: this class takes its place under the same ProgId, so that OpenProject's own code
// runs. Every answer is computed from the project files it is given.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Eureka;

namespace EurekaStandIn
{
    [ProgId("Eureka.Application")]
    public class EurekaApplication : Eureka.Application
    {
        StandInProject mProject;
        readonly StandInSimulation mSimulation;
        readonly StandInOptions mOptions = new StandInOptions();
        readonly StandInComparison mComparison = new StandInComparison();
        readonly StandInWorkCellManager mWorkCellManager;
        readonly StandInEncrypter mEncrypter;
        bool mQuit;

        public EurekaApplication()
        {
            mSimulation = new StandInSimulation(this);
            mWorkCellManager = new StandInWorkCellManager(this);
            mEncrypter = new StandInEncrypter(this);
        }

        public event IEurekaApplicationEvents_OnLogMessageEventHandler OnLogMessage;

        public event IEurekaApplicationEvents_OnQuitEventHandler OnQuit;

        public Project ActiveProject()
        {
            return mProject;
        }

        internal StandInProject Project
        {
            get { return mProject; }
        }

        public Project OpenProject(string FilePath, bool ReadOnly, bool Silent)
        {
            try
            {
                mProject = new StandInProject(this, FilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Eureka: cannot open " + FilePath + ": " + ex.Message);
                mProject = null;
            }
            return mProject;
        }

        public Simulation Simulation
        {
            get { return mSimulation; }
        }

        public Options Options
        {
            get { return mOptions; }
        }

        public Encrypter Encrypter
        {
            get { return mEncrypter; }
        }

        public MachinedStockVsDesignModelComparison MachinedStockVsDesignModelComparison
        {
            get { return mComparison; }
        }

        public WorkCellManager WorkCellManager
        {
            get { return mWorkCellManager; }
        }

        public Parameters CreateParameters()
        {
            return new StandInParameters();
        }

        public EurekaTransformation CreateTransformation()
        {
            return new StandInTransformation();
        }

        public void ShowMessage(string Text, string Title, int Type, int Flags)
        {
            Console.WriteLine(Title + ": " + Text);
        }

        public int Visible { get; set; }

        public void Refresh()
        {
        }

        public void Quit()
        {
            if (mQuit)
                return;
            mQuit = true;
            if (OnQuit != null)
                OnQuit();
        }

        /// <summary>
        /// Logs one message of the run: it counts in the project and goes to OnLogMessage.
        /// </summary>
        internal void Log(int code, int type, string text, string file, int line)
        {
            StandInMessage message = new StandInMessage(code, type, text, file, line);
            mProject.Messages.Add(message);
            if (OnLogMessage != null)
                OnLogMessage(message);
        }
    }

    class StandInOptions : Options
    {
        public bool OptionalStop { get; set; }
        public bool EndSimulationMessage { get; set; }
        public bool WarnMsgOnSimStop { get; set; }
        public bool DisableMessageBoxes { get; set; }
        public int MaterialRemovalUpdateMode { get; set; }
    }

    class StandInParameters : Parameters
    {
        readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Add(string Name, object Value)
        {
            Values[Name] = Value;
        }

        internal string Get(string name)
        {
            object value;
            return Values.TryGetValue(name, out value) ? Convert.ToString(value) : null;
        }
    }

    class StandInMessage : Message, MessageLocation
    {
        /// <summary>Message types: information, warning, error.</summary>
        internal const int Info = 0, Warning = 1, Error = 2;

        internal StandInMessage(int code, int type, string text, string file, int line)
        {
            Code = code;
            Type = type;
            Text = text;
            File = file;
            this.line = line;
        }

        public int Code { get; private set; }
        public int Type { get; private set; }
        public string Text { get; private set; }
        public string File { get; private set; }
        public int line { get; private set; }

        public MessageLocation Where
        {
            get { return this; }
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} {3}:{4}", Type, Code, Text, File, line);
        }
    }

    /// <summary>
    /// A rigid transformation held as a 4x4 matrix; angles in degrees.
    /// </summary>
    class StandInTransformation : EurekaTransformation
    {
        readonly double[,] m = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        public double x { get { return m[0, 3]; } }
        public double y { get { return m[1, 3]; } }
        public double z { get { return m[2, 3]; } }

        public double[] oriZyx
        {
            get
            {
                double b = Math.Atan2(-m[2, 0], Math.Sqrt(m[0, 0] * m[0, 0] + m[1, 0] * m[1, 0]));
                double a = Math.Atan2(m[1, 0], m[0, 0]);
                double c = Math.Atan2(m[2, 1], m[2, 2]);
                return new double[] { Degrees(a), Degrees(b), Degrees(c) };
            }
        }

        /// <summary>
        /// Sets the rotation to Rz(a)·Ry(b)·Rx(c) and the translation to zero.
        /// </summary>
        public void CreateFromZYXAngles(double a, double b, double c)
        {
            double sa = Math.Sin(Radians(a)), ca = Math.Cos(Radians(a));
            double sb = Math.Sin(Radians(b)), cb = Math.Cos(Radians(b));
            double sc = Math.Sin(Radians(c)), cc = Math.Cos(Radians(c));
            double[,] r = {
                { ca * cb, ca * sb * sc - sa * cc, ca * sb * cc + sa * sc, 0 },
                { sa * cb, sa * sb * sc + ca * cc, sa * sb * cc - ca * sc, 0 },
                { -sb, cb * sc, cb * cc, 0 },
                { 0, 0, 0, 1 } };
            Array.Copy(r, m, 16);
        }

        public void SetMatrixElem(int Row, int Column, double Value)
        {
            m[Row, Column] = Value;
        }

        /// <summary>
        /// Inverts in place: the rotation is transposed and the translation becomes -R^T·t.
        /// </summary>
        public void Inverse()
        {
            double[,] inv = new double[4, 4];
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                    inv[r, c] = m[c, r];
                inv[r, 3] = -(m[0, r] * m[0, 3] + m[1, r] * m[1, 3] + m[2, r] * m[2, 3]);
            }
            inv[3, 3] = 1;
            Array.Copy(inv, m, 16);
        }

        static double Radians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        static double Degrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }
    }
}
