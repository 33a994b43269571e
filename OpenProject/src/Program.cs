/*
 * Runs project simulations, result checks and a CAM-plugin import from the command line, with the
 * static fields acting as shared state. Main parses arguments into mOptions, then sends an XML
 * file to FusionImport, a folder to SimFolder, or a project file to Launch. The simulation,
 * analysis, report-comparison and workcell-export methods read their switches from mOptions, so
 * parsing must come first. Each of them works on mApp's active project, so mApp must be set before
 * they run; FusionImport sets it through OpenEurekaInstance. Messages passed to OnLogMessage
 * collect in mLogs, which PrintLogMessage can print later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Globalization;

using EurekaLauncher;

namespace OpenProject
{
  partial class Program
  {
    /// <summary>
    /// Keys are option names with the leading '-' or '/' removed, and a switch without '=' stores
    /// "true". -wce is the exception: its value is stored under "destfolder". A repeated option
    /// overwrites the earlier value.
    /// </summary>
    public static Dictionary<string, string> mOptions = new Dictionary<string, string>();

    public static bool mIsSimRun = false;

    public static System.Timers.Timer mTimer = new System.Timers.Timer();

    /// <summary>
    /// OnLogMessage appends one entry per accepted message and PrintLogMessage reads them in order;
    /// this class only ever appends to it.
    /// </summary>
    public static List<SimulationLogMessage> mLogs = new List<SimulationLogMessage>();

    /// <summary>
    /// Null until assigned. FusionImport fills it by ref through OpenEurekaInstance, and every
    /// method here that calls ActiveProject() dereferences it.
    /// </summary>
    public static Eureka.Application mApp = null;

    /// <summary>
    /// Set only by -tlimg. When it is true, OnChannel1ToolChanged saves a PNG of each mounted tool.
    /// </summary>
    static bool mToolSnapshot = false;

    /// <summary>
    /// Starts true and -pam sets it true again, so OnLogMessage echoes every message it stores.
    /// </summary>
    static bool mPrintAllMessages = true;

    /// <summary>
    /// Set by -wce, which also stores the destination folder in mOptions under "destfolder".
    /// </summary>
    static bool mExportWorkCellToFolder = false;

    #region simulation

    /// <summary>
    /// Prepares the active project for an unattended run from mOptions, then starts the simulation
    /// at speed 100. The method returns after Start, so it does not wait for the run to end.
    /// </summary>
    static void DoSimulation()
    {
      Eureka.Project project = mApp.ActiveProject();

      Eureka.SimRecorder recorder = mApp.Simulation.Recorder;
      // The recorder is forced off first, so it ends up on only when -evdf or -evpf asks for it,
      // whatever state the project had.
      recorder.Enabled = false;

      string value;
      // Only the exact text "true" turns recording on: a bare "-evdf" stores "true", but
      // "-evdf=TRUE" or "-evdf=1" leave it off. The !recorder.Enabled test skips the evpf check
      // once evdf has enabled it.
      if (!recorder.Enabled && mOptions.TryGetValue("evdf", out value))
      {
        if (value == "true")
        {
          recorder.Enabled = true;
        }
      }
      if (!recorder.Enabled && mOptions.TryGetValue("evpf", out value))
      {
        if (value == "true")
        {
          recorder.Enabled = true;
        }
      }
      // Only the presence of the key counts here, so even -saveopt=false turns data collection on.
      // Main stores this option through its final else branch.
      if (mOptions.TryGetValue("saveopt", out value))
      {
        project.CuttingData.EnableDataCollection = true;
      }

      project.CollisionDetection = true;

      // SetErrorConfig is called with 0 for each of the 15 indices from 0 to 14 inclusive.
      for (int ch = 0; ch <= 14; ch++)
      {
        project.SetErrorConfig(ch, 0);
      }

      Eureka.IEurekaSimulationDisp sim = mApp.Simulation;

      mApp.Options.OptionalStop = false;
      mApp.Options.EndSimulationMessage = false;
      mApp.Options.WarnMsgOnSimStop = false;
      mApp.Options.DisableMessageBoxes = true;
      mApp.Options.MaterialRemovalUpdateMode = 1;

      sim.Speed = 100;

      Console.WriteLine("Simulation started...");

      // Start comes after every setting above, so the run picks them all up.
      sim.Start(1, false, 168);
    }

    #endregion

    #region results_comparison

    /// <summary>
    /// Reads both files whole and compares them line by line with ordinal string equality.
    /// ReadAllLines drops a final line break, so "a\nb\n" and "a\nb" both give two lines and
    /// compare equal. A different line count returns false before any line is compared.
    /// </summary>
    static bool CompareFiles(string path1, string path2)
    {
      string[] lines1 = File.ReadAllLines(path1);
      string[] lines2 = File.ReadAllLines(path2);
      if (lines1.Length != lines2.Length)
      {
        return false;
      }

      // The counts are already known to be equal here, so end is simply the shared line count.
      int end = lines1.Length;
      if (lines2.Length < end)
        end = lines2.Length;

      for (int idx = 0; idx < end; ++idx)
      {
        if (lines1[idx] != lines2[idx])
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// For every controller of the active project, compares each XML report with a sibling file
    /// named report path + ".ref"; for example, "r.xml" is checked against "r.xml.ref". A missing
    /// reference or a mismatch is only printed and the next report is checked. The result is false
    /// only when the project has no controllers, and true otherwise.
    /// </summary>
    static bool CheckControllerReports()
    {
      Eureka.Project prj = mApp.ActiveProject();
      if (prj.GetControllerCount() == 0)
        return false;

      for (int c = 0; c < prj.GetControllerCount(); ++c)
      {
        Eureka.Controller ctrl = prj.GetControllerByIndex(c);
        if (prj.GetControllerCount() == 0)
        {
          return false;
        }

        // GetReportFiles returns a dynamic value, so Length, the indexer and ToString are resolved
        // at run time.
        dynamic xmls = ctrl.GetReportFiles();
        string[] paths = new string[xmls.Length];
        for (int i = 0; i < xmls.Length; ++i)
        {
          paths[i] = xmls[i].ToString();
          if (!File.Exists(paths[i] + ".ref"))
          {
            Console.WriteLine("No reference file for xml report " + paths[i]);
            continue;
          }

          if (!CompareFiles(paths[i], paths[i] + ".ref"))
          {
            Console.WriteLine("ERROR: XML report mismatching!");
            continue;
          }

          Console.WriteLine("XML report compared successfully! " + paths[i]);
        }
      }

      return true;
    }

    /// <summary>
    /// Creates the reference files that CheckControllerReports compares against by copying each
    /// controller report to report path + ".ref". File.Copy is called without overwrite. An
    /// existing .ref file therefore makes it throw IOException, which leaves this method and skips
    /// the remaining copies.
    /// </summary>
    static bool GenerateRef()
    {
      Eureka.Project prj = mApp.ActiveProject();
      if (prj.GetControllerCount() == 0)
        return false;

      for (int c = 0; c < prj.GetControllerCount(); ++c)
      {
        Eureka.Controller ctrl = prj.GetControllerByIndex(c);
        if (prj.GetControllerCount() == 0)
        {
          return false;
        }

        dynamic xmls = ctrl.GetReportFiles();
        string[] paths = new string[xmls.Length];
        for (int i = 0; i < xmls.Length; ++i)
        {
          paths[i] = xmls[i].ToString();
          string refpath = paths[i] + ".ref";
          System.IO.File.Copy(paths[i], refpath);
          Console.WriteLine("Generated reference file for xml report " + refpath);
        }
      }

      return true;
    }

    /// <summary>
    /// Uses the first controller and workpiece index 1 of its machine, and returns at once when the
    /// project has no controllers. Each flag turns one output on. File names are appended directly
    /// to ProjectDirectory. logs.txt is written on every call that gets past the controller check,
    /// after all optional outputs.
    /// </summary>
    static void AnalyzeResults(bool saveWpPng, bool compareStock, bool compareDesign,
      bool saveReportHtml, bool saveReportExcel, bool saveEvdf, bool saveEvpf,
      string saveOpt, int save_stk_stl)
    {
      Eureka.Project proj = mApp.ActiveProject();
      string projdir = proj.ProjectDirectory;
      if (proj.GetControllerCount() == 0)
        return;

      Eureka.Controller ctrl = proj.GetControllerByIndex(0);
      Eureka.TreeNode workpiece = ctrl.Machine.GetWorkpieceByIndex(1);

      Console.WriteLine("Simulation results:");
      Console.WriteLine("Error count: " + proj.ErrorCount);
      Console.WriteLine("Warning count: " + proj.WarningCount);
      if (saveWpPng)
      {
        // These six calls differ only in the view index, 0 through 5, and in the output name. Each
        // image is a 400 by 300 PNG of the workpiece node.
        proj.GetView().NodeSnapShot(workpiece, 0, true, projdir + "snapshot_xy.png", 400, 300, "png");
        proj.GetView().NodeSnapShot(workpiece, 1, true, projdir + "snapshot_zx.png", 400, 300, "png");
        proj.GetView().NodeSnapShot(workpiece, 2, true, projdir + "snapshot_xz.png", 400, 300, "png");
        proj.GetView().NodeSnapShot(workpiece, 3, true, projdir + "snapshot_x_yneg.png", 400, 300, "png");
        proj.GetView().NodeSnapShot(workpiece, 4, true, projdir + "snapshot_yz.png", 400, 300, "png");
        proj.GetView().NodeSnapShot(workpiece, 5, true, projdir + "snapshot_y_zneg.png", 400, 300, "png");
      }

      // With plain bool operands, | gives the same result as ||. The block runs when either
      // comparison is requested.
      if (compareDesign | compareStock)
      {
        Console.WriteLine("Comparing stock and design model..");
        Eureka.MachinedStockVsDesignModelComparison cmpMachining = mApp.MachinedStockVsDesignModelComparison;

        string value;
        // Default tolerance when "cmptol" is missing or does not parse. The value is read with the
        // invariant culture, so "0.5" means the same under every locale.
        double cmpTol = 0.2;
        if (mOptions.TryGetValue("cmptol", out value))
        {
          double res;
          if (Double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out res))
          {
            cmpTol = res;
          }
        }

        // The third argument is half the tolerance: 0.1 for the default 0.2, or 0.25 for
        // -cmptol=0.5.
        cmpMachining.CreateLevels(3, 3, cmpTol / 2);

        // tolDist raises the threshold slightly. With cmpTol 0.2, the excess range checked below
        // is 0.201 to 100 and the gauge range is -100 to -0.201.
        double tolDist = 0.001;
        double maxDist = 100;

        Eureka.Shape cadModel = null;
        Eureka.Shape stock = null;
        // A later non-stock shape replaces an earlier design shape, and a later stock replaces an
        // earlier stock. The loop stops as soon as both have been seen. Example: shapes [design,
        // stock, other] stop at index 1 with both set.
        for (int idx = 0; idx < workpiece.Shapes.Count; ++idx)
        {
          Eureka.Shape shp = workpiece.Shapes.Item(idx);
          if (shp.IsStock())
            stock = shp;
          else
            cadModel = shp;
          if (cadModel != null && stock != null) break;
        }

        // Both shapes must be present for either comparison. A missing one is printed and both
        // comparisons are skipped.
        bool runCmpComparison = true;
        if (cadModel == null)
        {
          Console.WriteLine("Missing design shape for comparison");
          runCmpComparison = false;
        }
        else
        {
          Console.WriteLine("Disegn shape for comparison:" + cadModel.Name);
        }

        if (stock == null)
        {
          runCmpComparison = false;
          Console.WriteLine("Missing stock shape for comparison");
        }
        else
        {
          Console.WriteLine("Stock shape for comparison:" + stock.Name);
        }

        if (runCmpComparison & compareDesign)
        {
          // The levels are checked, and Exit is called, only when CompareColoringDesignModel
          // returns true; otherwise this block prints nothing.
          if (cmpMachining.CompareColoringDesignModel(cadModel, stock))
          {
            Console.WriteLine("Comparing with design method..");
            string exceedingFilepath = projdir + "exceeding_on_designmodel.stl";
            string gaugesFilepath = projdir + "gauges_on_designmodel.stl";
            // An export is attempted only when CheckLevels over the same range returns non-zero.
            // Otherwise "No excess found" is printed.
            if (cmpMachining.CheckLevels(cmpTol + tolDist, maxDist) != 0)
            {
              if (cmpMachining.ExportLevels(cmpTol + tolDist, maxDist, exceedingFilepath))
              {
                Console.WriteLine("Exceeding saved onto file " + exceedingFilepath);
              }
            }
            else
            {
              Console.WriteLine("No excess found");
            }

            // The gauge range mirrors the excess range on the negative side, so both use the same
            // threshold size.
            if (cmpMachining.CheckLevels(-maxDist, -(cmpTol + tolDist)) != 0)
            {
              if (cmpMachining.ExportLevels(-maxDist, -(cmpTol + tolDist), gaugesFilepath))
              {
                Console.WriteLine("Gauges saved onto file " + gaugesFilepath);
              }
            }
            else
            {
              Console.WriteLine("No gauges found");
            }

            cmpMachining.Exit();
          }
        }

        if (runCmpComparison & compareStock)
        {
          Console.WriteLine("Comparing with stock method..");
          // Repeats the design-method sequence with its own file names, and also prints a message
          // when a save fails.
          if (cmpMachining.CompareColoringStock(cadModel, stock))
          {
            string exceedingFilepath = projdir + "exceeding_onstock.stl";
            string gaugesFilepath = projdir + "gauges_onstock.stl";
            if (cmpMachining.CheckLevels(cmpTol + tolDist, maxDist) != 0)
            {
              if (cmpMachining.ExportLevels(cmpTol + tolDist, maxDist, exceedingFilepath))
              {
                Console.WriteLine("Exceeding saved onto file " + exceedingFilepath);
              }
              else
              {
                Console.WriteLine("Error saving file " + exceedingFilepath);
              }
            }
            else
            {
              Console.WriteLine("No excess found");
            }

            if (cmpMachining.CheckLevels(-maxDist, -(cmpTol + tolDist)) != 0)
            {
              if (cmpMachining.ExportLevels(-maxDist, -(cmpTol + tolDist), gaugesFilepath))
              {
                Console.WriteLine("Gauges saved onto file " + gaugesFilepath);
              }
              else
              {
                Console.WriteLine("Error saving file " + gaugesFilepath);
              }
            }
            else
            {
              Console.WriteLine("No gauges found");
            }

            cmpMachining.Exit();
          }
        }
      }

      if (saveReportExcel)
      {
        // ExportReport returns the path of the file it wrote, and that path is printed unchanged.
        string excelFilepath = proj.ExportReport("_ExcelReport", projdir, "ExcelReport");
        Console.WriteLine("Excel report file saved onto file " + excelFilepath);
      }

      if (saveReportHtml)
      {
        string htmlFilepath = proj.ExportReport("_HtmlReport", projdir, "HtmlReport");
        Console.WriteLine("Htm report file saved onto file " + htmlFilepath);
      }

      // Both recorder outputs use the same Save call and differ only in the target file's
      // extension. They need the recorder that DoSimulation enabled.
      if (saveEvdf)
      {
        string pathFilepath = projdir + "simreview.evdf";
        mApp.Simulation.Recorder.Save(pathFilepath);
        Console.WriteLine("Evdf file saved onto file: " + pathFilepath);
      }

      if (saveEvpf)
      {
        string pathFilepath = projdir + "simreview.evpf";
        mApp.Simulation.Recorder.Save(pathFilepath);
        Console.WriteLine("Evpf file saved onto file: " + pathFilepath);
      }

      // Skipped for a null or empty saveOpt. The printed path joins the project directory and
      // saveOpt, while SaveToFolderAndCreateEpf receives saveOpt as passed.
      if (saveOpt != "" && saveOpt != null)
      {
        string pathFilepath = projdir + saveOpt;
        proj.CutCondOptimizer.SaveToFolderAndCreateEpf(saveOpt);
        Console.WriteLine("Optimization saved into path: " + pathFilepath);
      }

      // save_stk_stl is a workpiece index, and 0 or less turns this export off. Each stock shape
      // of that workpiece is saved as name_position.stl; a stock named "Stock" at position 2
      // becomes "Stock_2.stl".
      if (save_stk_stl > 0)
      {
        Eureka.TreeNode shp_node = ctrl.Machine.GetWorkpieceByIndex(save_stk_stl);
        if (shp_node != null)
        {
          for (int idx = 0; idx < shp_node.Shapes.Count; ++idx)
          {
            Eureka.Shape shp = shp_node.Shapes.Item(idx);
            if (shp.IsStock())
            {
              string name = shp.Name + "_" + idx.ToString() + ".stl";
              if (shp.Save(projdir + name, ""))
              {
                Console.WriteLine("Stock shape " + name + " saved");
              }
              else
              {
                Console.WriteLine("Stock shape " + name + " not saved");
              }
            }
          }
        }
        else
        {
          Console.WriteLine("Id stock stl " + save_stk_stl.ToString() + " not correct");
        }
      }

      string logpath = projdir + "logs.txt";
      proj.SaveLogs(logpath);
      Console.WriteLine("Log file saved onto file: " + logpath);
    }

    /// <summary>
    /// Exports the current workcell into destpath, and srcproject is only printed. The encryption
    /// path runs when any of authfile, clientkey, dealerkey, password, encmacro, encshapes or
    /// encproject is present. It exports, reopens the export, encrypts it and, with export_type
    /// "0", packs it and removes intermediate files. Otherwise a single export runs with
    /// EXPORT_TYPE taken from export_type.
    /// </summary>
    static void DoExportWorkCell(string srcproject, string destpath)
    {
      Console.WriteLine("Exporting workcell from project:" + srcproject);

      // These starting values do not survive: each TryGetValue below sets its out variable to null
      // when the key is missing.
      string authFilepath = "";
      string clientKey = "";
      string dealerKey = "";
      string password = "";
      string encMacro = "true";
      string encShapes = "true";
      string encProject = "true";

      string export_type;
      // export_type stays null when the key is missing, and null matches neither "0" nor "1"
      // below.
      mOptions.TryGetValue("export_type", out export_type);

      bool doEncryption = false;
      // Presence alone selects the encryption path, so even -encmacro=false counts.
      if (mOptions.TryGetValue("authfile", out authFilepath))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("clientkey", out clientKey))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("dealerkey", out dealerKey))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("password", out password))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("encmacro", out encMacro))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("encshapes", out encShapes))
      {
        doEncryption = true;
      }
      if (mOptions.TryGetValue("encproject", out encProject))
      {
        doEncryption = true;
      }

      string resPath = "";

      if (doEncryption)
      {
        Eureka.Parameters exportParameters = mApp.CreateParameters();
        exportParameters.Add("EXPORT_TYPE", (long)1);
        // This first export always uses EXPORT_TYPE 1, whatever export_type says. The result is
        // then opened so that it becomes the active project for the encrypter.
        resPath = mApp.WorkCellManager.ExportCurrentWorkCell(destpath, exportParameters);

        // If the exported project fails to open, nothing is encrypted, but resPath from the export
        // is still printed at the end.
        if (mApp.OpenProject(resPath, false, true) != null)
        {
          Eureka.Parameters encryptParameters = mApp.CreateParameters();
          encryptParameters.Add("EXPORT_TYPE", (long)0);

          string encPath = "";
          // The authorization file is copied next to the exported project, overwriting any file
          // already there, and deleted again after encryption. A failed copy is printed and
          // encryption still runs. encPath stays empty when -authfile is absent.
          if (mOptions.TryGetValue("authfile", out authFilepath))
          {
            try
            {
              // The ".alc" path is the exported path with its extension changed.
              encPath = Path.ChangeExtension(resPath, ".alc");
              File.Copy(authFilepath, encPath, true);
            }
            catch (IOException iox)
            {
              Console.WriteLine(iox.Message);
            }
          }

          if (mOptions.TryGetValue("clientkey", out clientKey))
          {
            encryptParameters.Add("CLIENT_KEY", clientKey);
          }
          if (mOptions.TryGetValue("dealerkey", out dealerKey))
          {
            encryptParameters.Add("DEALER_KEY", dealerKey);
          }
          if (mOptions.TryGetValue("password", out password))
          {
            encryptParameters.Add("PASSWORD", password);
          }

          // Only "false", in any letter case, gives 0. Any other value, including the "true"
          // stored by a bare -encmacro, gives 1. encshapes and encproject follow the same rule.
          if (mOptions.TryGetValue("encmacro", out encMacro))
          {
            encMacro = encMacro.ToUpper();
            long lencmacro = 1;
            if (encMacro == "FALSE")
            {
              lencmacro = 0;
            }
            encryptParameters.Add("ENCRYPT_MACRO", lencmacro);
          }

          if (mOptions.TryGetValue("encshapes", out encShapes))
          {
            encShapes = encShapes.ToUpper();
            long lencshapes = 1;
            if (encShapes == "FALSE")
            {
              lencshapes = 0;
            }
            encryptParameters.Add("ENCRYPT_SHAPES", lencshapes);
          }

          if (mOptions.TryGetValue("encproject", out encProject))
          {
              encProject = encProject.ToUpper();

              long lencproject = 1;
              if (encProject == "FALSE")
              {
                lencproject = 0;
              }

              encryptParameters.Add("ENCRYPT_PROJECT", lencproject);
          }

          // Works on the active project, which is the one opened from resPath above.
          mApp.Encrypter.EncryptActiveProject(encryptParameters);

          // authFilepath holds the result of the second TryGetValue, so it is null when -authfile
          // was absent, and then no delete is attempted.
          if (authFilepath != null && authFilepath != "")
          {
            try
            {
              File.Delete(encPath);
            }
            catch (IOException iox)
            {
              Console.WriteLine(iox.Message);
            }
          }

          // With export_type "0", ExportWorkCell packs the encrypted project, the application is
          // quit, and after a two-second pause two items are deleted from destpath. They are the
          // _WDIR folder and the .ewc file named after the packed result; a result with base name
          // "cell" removes "cell_WDIR" and "cell.ewc". Delete errors are printed.
          if (export_type == "0")
          {
            Console.WriteLine("Zip " + resPath + " in " + destpath);
            resPath = mApp.WorkCellManager.ExportWorkCell(resPath, destpath, encryptParameters);
            mApp.Quit();
            Thread.Sleep(2000);
            try
            {
              Directory.Delete(destpath + "\\" + Path.GetFileNameWithoutExtension(resPath) +
                "_WDIR", true);
              File.Delete(destpath + "\\" + Path.GetFileNameWithoutExtension(resPath) +
                ".ewc");
            }
            catch (IOException iox)
            {
              Console.WriteLine(iox.Message);
            }
          }
        }
      }
      else
      {
        Eureka.Parameters exportParameters = mApp.CreateParameters();
        // Without encryption, EXPORT_TYPE is added only for "0" or "1". Any other value, or none,
        // leaves the parameter out.
        if (export_type == "0")
        {
          exportParameters.Add("EXPORT_TYPE", (long)0);
        }
        else if (export_type == "1")
        {
          exportParameters.Add("EXPORT_TYPE", (long)1);
        }
        resPath = mApp.WorkCellManager.ExportCurrentWorkCell(destpath, exportParameters);
      }

      // An empty resPath prints nothing.
      if (resPath != "")
      {
        Console.WriteLine("Workcell exported:" + resPath);
      }
    }

    #endregion

    /// <summary>
    /// Calls Launch for every .epf file under path, including subfolders. Paths containing
    /// CURCHRONOS or REFCHRONOS are skipped, and that match is case-sensitive. The try encloses the
    /// whole loop, so an exception from the enumeration or from any Launch call is printed and the
    /// remaining files are not run.
    /// </summary>
    static void SimFolder(string path)
    {
      Console.WriteLine("Starting comparing folder: " + path);
      try
      {
        var files = Directory.EnumerateFiles(path, "*.epf", SearchOption.AllDirectories).ToArray();
        for (int idx = 0; idx < files.Length; ++idx)
        {
          if (!files[idx].Contains("CURCHRONOS") && !files[idx].Contains("REFCHRONOS"))
          {
            Console.WriteLine("Testing project " + files[idx]);
            Launch(files[idx]);
          }
        }
      }
      catch (Exception ec)
      {
        Console.WriteLine(ec.Message);
      }
    }

    /// <summary>
    /// Parses the arguments, then chooses the work. With no path it runs SimFolder on the folder in
    /// the EUREKA_BATCH_TEST_DIR variable. With -plugin=FUSION it imports the given XML file.
    /// Otherwise a folder goes to SimFolder and a file goes to Launch. Any exception that reaches
    /// here is printed.
    /// </summary>
    static void Main(string[] args)
    {
      try
      {
        string path_arg = "";
        foreach (string arg in args)
        {
          // An empty argument is not an option.
          if (arg.Length > 0 && (arg[0] == '-' || arg[0] == '/'))
          {
            if (arg.Length > 1)
            {
              // The first "=" splits the name from the value. "-cmptol=0.5" gives cmptol and 0.5,
              // "-a=b=c" gives a and b=c, and "/wpimg" gives wpimg and "true". A bare "-" or "/"
              // has length 1 and is ignored.
              string opt = arg.Substring(1);
              int idx = opt.IndexOf("=");
              string value = "true";
              string name = opt;
              if (idx >= 0)
              {
                name = opt.Substring(0, idx);
                value = opt.Substring(idx + 1);
              }
              // Most branches store the pair just as the final else would. Only pam, tlimg and wce
              // also set a static flag, and wce stores its value under destfolder instead of its
              // own name.
              if (name == "wpimg")
              {
                mOptions["wpimg"] = value;
              }
              else if (name == "cmpdesign")
              {
                mOptions["cmpdesign"] = value;
              }
              else if (name == "cmpstock")
              {
                mOptions["cmpstock"] = value;
              }
              else if (name == "rptexcel")
              {
                mOptions["rptexcel"] = value;
              }
              else if (name == "rpthtml")
              {
                mOptions["rpthtml"] = value;
              }
              else if (name == "evdf")
              {
                mOptions["evdf"] = value;
              }
              else if (name == "ref")
              {
                mOptions["ref"] = value;
              }
              else if (name == "gen_nccode")
              {
                mOptions["gen_nccode"] = value;
              }
              else if (name == "svstk")
              {
                mOptions["svstk"] = value;
              }
              else if (name == "lang")
              {
                mOptions["lang"] = value;
              }
              else if (name == "pam")
              {
                mPrintAllMessages = true;
                mOptions["pam"] = value;
              }
              else if (name == "tlimg")
              {
                mToolSnapshot = true;
                mOptions["tlimg"] = value;
              }
              else if (name == "plugin")
              {
                mOptions["plugin"] = value;
              }
              else if (name == "wce")
              {
                mExportWorkCellToFolder = true;
                mOptions["destfolder"] = value;
              }
              else if (name == "authfile")
              {
                mOptions["authfile"] = value;
              }
              else if (name == "dealerkey")
              {
                mOptions["dealerkey"] = value;
              }
              else if (name == "clientkey")
              {
                mOptions["clientkey"] = value;
              }
              else
              {
                mOptions[name] = value;
              }
            }
          }
          else
          {
            // Any argument not starting with '-' or '/' is taken as the path. If several are
            // given, the last one wins.
            path_arg = arg;
          }
        }
        if (path_arg == "")
        {
          // The variable is read from machine scope only. If it is unset, env is null,
          // Directory.Exists returns false, and "Path not valid " is printed with nothing after
          // it.
          string env = System.Environment.GetEnvironmentVariable("EUREKA_BATCH_TEST_DIR", System.EnvironmentVariableTarget.Machine);
          if (Directory.Exists(env))
          {
            SimFolder(env);
          }
          else
          {
            Console.WriteLine("Path not valid " + env);
          }
        }
        else
        {
          string plugin;
          // The comparison is case-sensitive, so -plugin=fusion takes the normal path branch.
          if (mOptions.TryGetValue("plugin", out plugin) && plugin == "FUSION")
          {
            FusionImport(path_arg);
          }
          else
          {
            // A directory is checked before a file, so a path that names a folder always goes to
            // SimFolder.
            if (Directory.Exists(path_arg))
            {
              SimFolder(path_arg);
            }
            else if (File.Exists(path_arg))
            {
              Console.WriteLine("Testing " + path_arg);
              Launch(path_arg);
            }
            else
            {
              Console.WriteLine("Path not valid " + path_arg);
            }
          }
        }
      }
      catch (Exception ec)
      {
        Console.WriteLine("Exception::OnLogMessage " + ec.Message);
      }
    }

    public static void OnQuit()
    {
      Console.WriteLine("OnQuit event");
    }

    /// <summary>
    /// Acts only when the argument is a Eureka.Message; null and other types are ignored without
    /// output. The copied fields go into mLogs, and when mPrintAllMessages is set they are echoed
    /// at once in the format PrintLogMessage uses. An exception while reading the message is
    /// printed instead of propagating.
    /// </summary>
    public static void OnLogMessage(object LogMessage)
    {
      Eureka.Message m = LogMessage as Eureka.Message;
      if (m != null)
      {
        try
        {
          SimulationLogMessage smessage = new SimulationLogMessage();
          smessage.Code = m.Code;
          smessage.Type = m.Type;
          smessage.Message = m.Text;
          smessage.File = m.Where.File;
          smessage.Line = m.Where.line;
          mLogs.Add(smessage);
          if (mPrintAllMessages)
          {
            Console.WriteLine(string.Format("Msg code {0} type {1} text {2}",
              smessage.Code, smessage.Type, smessage.Message));
          }
        }
        catch (Exception ec)
        {
          Console.WriteLine("Exception::OnLogMessage " + ec.Message);
        }
      }
    }

    /// <summary>
    /// Prints every stored message in the order it arrived, in the same format OnLogMessage uses
    /// for its echo.
    /// </summary>
    public static void PrintLogMessage()
    {
      for (int idx = 0; idx < mLogs.Count; ++idx)
      {
        SimulationLogMessage msg = mLogs[idx];
        Console.WriteLine(string.Format("Msg code {0} type {1} text {2}",
          msg.Code, msg.Type, msg.Message));
      }
    }

    /// <summary>
    /// Finds the tool mounted on the given tool node of the first controller and prints its code
    /// and OffsetZ. kine_index must hold a boxed int, because the unboxing cast throws otherwise.
    /// When -tlimg is set, it saves a 400 by 300 PNG of the tool's kinematic node from view 1 as
    /// "tool" + code + ".png", for example toolT5.png. Nothing happens when the library has no tool
    /// for the code.
    /// </summary>
    public static void OnChannel1ToolChanged(object kine_index)
    {
      Eureka.Controller ctrl = mApp.ActiveProject().GetControllerByIndex(0);
      Eureka.ToolNode toolnode = ctrl.GetToolNode((int)kine_index);
      string code = toolnode.MountedTool;
      Eureka.Tool tool = ctrl.Machine.ToolLibrary.GetTool(code);
      if (tool != null)
      {
        Console.WriteLine("Load tool code=" + code + " L=" + tool.OffsetZ);
        Eureka.TreeNode kine = toolnode.KineTreeNode;
        string projpath = mApp.ActiveProject().ProjectDirectory;
        if (mToolSnapshot)
        {
          mApp.ActiveProject().GetView().NodeSnapShot(kine, 1, true, projpath + "tool" + code + ".png", 400, 300, "png");
        }
      }
    }

    #region fusion_plugin

    /// <summary>
    /// Reads the CAM plug-in's XML setup, starts an application instance on the machine file, then
    /// adds stock, target and fixture shapes, work offsets, the tool database and the program, and
    /// saves the project to OUTPUTPATH. Returns false on a missing file, an instance that does not
    /// open, a missing project or machine, or an exception.
    /// </summary>
    public static bool FusionImport(string xmlPath)
    {
      // XML loading and parsing run before the try block below, so a malformed file or a bad
      // attribute throws to the caller instead of returning false.
      if (!File.Exists(xmlPath))
      {
        Console.WriteLine("File not found: " + xmlPath);
        return false;
      }

      // Defaults used when an element is absent: millimetres, tool overwrite on, zero positions
      // and angles, and index 1 for both workpiece and fixture.
      int unitOfMeasure = (int)Eureka.EUREKACONST.eUNITS_MM;
      string machinePath = string.Empty;
      string outputPath = string.Empty;
      string stockPath = string.Empty;
      string fixturePath = string.Empty;
      string targetPath = string.Empty;
      string tdbPath = string.Empty;
      string programPath = string.Empty;
      string eurekaPath = string.Empty;
      bool overwriteTool = true;

      double[] stockPos = new double[3];
      double[] stockOri = new double[3];
      double[] fixturePos = new double[3];
      double[] fixtureOri = new double[3];
      double[] targetPos = new double[3];
      double[] targetOri = new double[3];
      int workpieceIndex = 1;
      int fixtureIndex = 1;

      Dictionary<int, double[]> workOffset = new Dictionary<int, double[]>();

      //Open the XML document in the xmlPath
      XmlDocument xmlDoc = new XmlDocument();
      // With no resolver, Load fetches no external resources that the document references.
      xmlDoc.XmlResolver = null;
      xmlDoc.Load(xmlPath);

      //access Unit Of Measure
      XmlNode nodeUof = xmlDoc.DocumentElement.SelectSingleNode("UNIT");
      if (nodeUof != null)
      {
        // Only the exact text "MM" selects millimetres. Any other text, such as "mm" or "IN",
        // selects inches.
        if (nodeUof.InnerText == "MM")
        {
          unitOfMeasure = (int)Eureka.EUREKACONST.eUNITS_MM;
        }
        else
        {
          unitOfMeasure = (int)Eureka.EUREKACONST.eUNITS_INCHES;
        }
      }

      XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("OVERWRITETOOL");
      if (node != null)
      {
        // Only the exact text "true" keeps overwrite on, so "True" or "1" turn it off. Without the
        // element it stays on.
        if (node.InnerText == "true")
        {
          overwriteTool = true;
        }
        else
        {
          overwriteTool = false;
        }
      }

      // retrieve paths from the XML document
      node = xmlDoc.DocumentElement.SelectSingleNode("MACHINEPATH");
      if (node != null)
      {
        machinePath = node.InnerText;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("EUREKAINSTALLATIONPATH");
      if (node != null)
      {
        eurekaPath = node.InnerText;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("OUTPUTPATH");
      if (node != null)
      {
        outputPath = node.InnerText;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("TDBPATH");
      if (node != null)
      {
        tdbPath = node.InnerText;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("PROGRAMPATH");
      if (node != null)
      {
        programPath = node.InnerText;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("STOCKPATH");
      if (node != null)
      {
        // read postion and orientation
        System.Double rx, ry, rz = 0;
        // Every attribute must exist, because a missing one makes the indexer return null and
        // .Value then throws. A value that fails to parse leaves 0; for example, RX="abc" gives an
        // angle of 0.
        Double.TryParse(node.Attributes["RX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rx);
        Double.TryParse(node.Attributes["RY"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out ry);
        Double.TryParse(node.Attributes["RZ"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rz);
        stockOri[0] = rx;
        stockOri[1] = ry;
        stockOri[2] = rz;

        System.Double x, y, z = 0;
        Double.TryParse(node.Attributes["X"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out x);
        Double.TryParse(node.Attributes["Y"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out y);
        Double.TryParse(node.Attributes["Z"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out z);
        stockPos[0] = x;
        stockPos[1] = y;
        stockPos[2] = z;

        // read STEP path
        stockPath = node.InnerText;

        // read index
        int idx;
        // An IDX that fails to parse gives 0. The later range check does not replace 0, because it
        // resets only indices above the count.
        Int32.TryParse(node.Attributes["IDX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out idx);
        workpieceIndex = idx;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("FIXTUREPATH");
      if (node != null)
      {
        // read postion and orientation
        System.Double rx, ry, rz = 0;
        // Uses the same layout as STOCKPATH: RX, RY, RZ, X, Y, Z and IDX attributes, with the
        // element text as the file path.
        Double.TryParse(node.Attributes["RX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rx);
        Double.TryParse(node.Attributes["RY"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out ry);
        Double.TryParse(node.Attributes["RZ"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rz);
        fixtureOri[0] = rx;
        fixtureOri[1] = ry;
        fixtureOri[2] = rz;

        System.Double x, y, z = 0;
        Double.TryParse(node.Attributes["X"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out x);
        Double.TryParse(node.Attributes["Y"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out y);
        Double.TryParse(node.Attributes["Z"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out z);
        fixturePos[0] = x;
        fixturePos[1] = y;
        fixturePos[2] = z;

        // read STEP path
        fixturePath = node.InnerText;

        // read index
        int idx;
        Int32.TryParse(node.Attributes["IDX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out idx);
        fixtureIndex = idx;
      }

      node = xmlDoc.DocumentElement.SelectSingleNode("TARGETPATH");
      if (node != null)
      {
        // read postion and orientation
        System.Double rx, ry, rz = 0;
        // TARGETPATH has no IDX, so the target goes onto the same workpiece node as the stock.
        Double.TryParse(node.Attributes["RX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rx);
        Double.TryParse(node.Attributes["RY"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out ry);
        Double.TryParse(node.Attributes["RZ"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rz);
        targetOri[0] = rx;
        targetOri[1] = ry;
        targetOri[2] = rz;

        System.Double x, y, z = 0;
        Double.TryParse(node.Attributes["X"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out x);
        Double.TryParse(node.Attributes["Y"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out y);
        Double.TryParse(node.Attributes["Z"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out z);
        targetPos[0] = x;
        targetPos[1] = y;
        targetPos[2] = z;

        // read STEP path
        targetPath = node.InnerText;
      }

      // access the Work Offsets
      XmlNodeList workOffsets = xmlDoc.DocumentElement.SelectNodes("WORKOFFSET");
      if (workOffsets != null)
      {
        for (int idx = 0; idx < workOffsets.Count; ++idx)
        {
          // read postion and orientation
          System.Double rx, ry, rz = 0;
          Double.TryParse(workOffsets[idx].Attributes["RX"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rx);
          Double.TryParse(workOffsets[idx].Attributes["RY"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out ry);
          Double.TryParse(workOffsets[idx].Attributes["RZ"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out rz);

          System.Double x, y, z = 0;
          Double.TryParse(workOffsets[idx].Attributes["X"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out x);
          Double.TryParse(workOffsets[idx].Attributes["Y"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out y);
          Double.TryParse(workOffsets[idx].Attributes["Z"].Value, NumberStyles.Number, CultureInfo.InvariantCulture, out z);

          // The values are stored as x, y, z, rx, ry, rz, and the work-offset import reads them
          // back by these positions.
          double[] locOffset = new double[6] { x, y, z, rx, ry, rz };
          // The element text is the offset number. Int32.Parse throws on non-numeric text, and a
          // repeated number makes Dictionary.Add throw ArgumentException.
          workOffset.Add(Int32.Parse(workOffsets[idx].InnerText), locOffset);
        }
      }

      // print out the parameters
      Console.WriteLine("Parameters ....");
      Console.WriteLine("");
      Console.WriteLine("xmlPath:" + xmlPath);
      Console.WriteLine("unitOfMeasure:" + unitOfMeasure);
      Console.WriteLine("overwriteTool:" + overwriteTool.ToString());
      Console.WriteLine("stockPos {0},{1},{2}", stockPos[0], stockPos[1], stockPos[2]);
      Console.WriteLine("stockOri {0},{1},{2}", stockOri[0], stockOri[1], stockOri[2]);
      Console.WriteLine("fixturePos {0},{1},{2}", fixturePos[0], fixturePos[1], fixturePos[2]);
      Console.WriteLine("fixtureOri {0},{1},{2}", fixtureOri[0], fixtureOri[1], fixtureOri[2]);
      Console.WriteLine("targetPos {0},{1},{2}", targetPos[0], targetPos[1], targetPos[2]);
      Console.WriteLine("targetOri {0},{1},{2}", targetOri[0], targetOri[1], targetOri[2]);

      foreach (KeyValuePair<int, double[]> entry in workOffset)
      {
        Console.WriteLine("workOffset n.{0} - {1},{2},{3} - {4},{5},{6}", entry.Key, entry.Value[0], entry.Value[1], entry.Value[2], entry.Value[3], entry.Value[4], entry.Value[5]);
      }

      Console.WriteLine("machinePath:" + machinePath);
      Console.WriteLine("outputPath:" + outputPath);
      Console.WriteLine("stockPath:" + stockPath);
      Console.WriteLine("fixturePath:" + fixturePath);
      Console.WriteLine("targetPath:" + targetPath);
      Console.WriteLine("tdbPath:" + tdbPath);
      Console.WriteLine("programPath:" + programPath);
      Console.WriteLine("EurekaPath:" + eurekaPath);

      // The quotes keep a machine path with spaces as one argument. The argument string ends up as
      // a space followed by the quoted path.
      ProcessStartInfo start = new ProcessStartInfo();
      start.FileName = eurekaPath;
      start.Arguments += " \"" + machinePath + "\"";

      // mApp is passed by ref, and on success the code below reads the application from it.
      if (ProxyTo.Instance.OpenEurekaInstance(start, ref mApp))
      {
        try
        {
          if (mApp != null)
          {
            Eureka.Project eurProject = mApp.ActiveProject();
            // The null-conditional keeps a missing project from throwing here; both missing cases
            // are reported by the check that follows.
            Eureka.Machine eurMachine = eurProject?.Machines.Item(0);
            if (eurProject == null || eurMachine == null)
            {
              Console.WriteLine("EurekaProject and EurekaMachine are null");
              return false;
            }

            // WorkPiece Import
            if (eurMachine.GetWorkPieceCount() > 0)
            {
              // An index beyond the count falls back to 1, so IDX=5 on a machine with 2 workpieces
              // uses workpiece 1.
              if (workpieceIndex > eurMachine.GetWorkPieceCount())
              {
                workpieceIndex = 1;
              }

              Eureka.TreeNode workpiecenode = eurMachine.GetWorkpieceByIndex(workpieceIndex);
              if (workpiecenode == null)
              {
                Console.WriteLine("Workpiece node not found");
              }
              else
              {
                // An empty path skips the shape silently. A path to a file that does not exist is
                // printed and skipped.
                if (!String.IsNullOrEmpty(stockPath))
                {
                  if (!File.Exists(stockPath))
                  {
                    Console.WriteLine("Stock file not found: " + stockPath);
                  }
                  else
                  {
                    double rx, ry = 0;
                    double rz = 0;
                    double x, y = 0;
                    double z = 0;
                    Eureka.EurekaTransformation T = mApp.CreateTransformation();
                    // The angles are passed in Z, Y, X order (rz, ry, rx), and the position fills
                    // the translation column, rows 0 to 2 of column 3. The transform is then
                    // inverted, so AddFileShape receives the inverted pose, read back through x,
                    // y, z and oriZyx.
                    T.CreateFromZYXAngles(stockOri[2], stockOri[1], stockOri[0]);
                    T.SetMatrixElem(0, 3, stockPos[0]);
                    T.SetMatrixElem(1, 3, stockPos[1]);
                    T.SetMatrixElem(2, 3, stockPos[2]);

                    T.Inverse();

                    x = T.x;
                    y = T.y;
                    z = T.z;

                    rz = T.oriZyx[0];
                    ry = T.oriZyx[1];
                    rx = T.oriZyx[2];

                    // Only the translation is scaled by 25.4; angles are unchanged. For example, x
                    // = 2 becomes 50.8.
                    if (unitOfMeasure == (int)Eureka.EUREKACONST.eUNITS_INCHES) // converte da inch a mm
                    {
                      x = 25.4 * x;
                      y = 25.4 * y;
                      z = 25.4 * z;
                    }

                    // The Set calls below address the new shape as this base name plus ".stock",
                    // for example "Mill.Table.stock" for machine Mill and node Table.
                    string baseName = eurMachine.Name + "." + workpiecenode.Name;
                    if (eurProject.AddFileShape("stock", baseName, stockPath, x, y, z, rx, ry, rz, "") == 0)
                    {
                      Console.WriteLine("Failed adding stock name");
                    }
                    else
                    {
                      baseName += ".stock";
                      // Each setting is attempted even if an earlier one fails; a return of 0 is
                      // only printed.
                      if (eurProject.SetShapeAsStock(baseName) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape as a stock");
                      }
                      if (eurProject.SetShapeUnits(baseName, unitOfMeasure) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape unit for stock");
                      }
                      if (eurProject.SetShapeColor(baseName, 48, 132, 70) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape color for stock");
                      }
                    }
                  }
                }

                // Follows the stock steps on the same workpiece node, except that the shape is not
                // marked as stock and gets its own colour.
                if (!String.IsNullOrEmpty(targetPath))
                {
                  if (!File.Exists(targetPath))
                  {
                    Console.WriteLine("Target file not found: " + targetPath);
                  }
                  else
                  {
                    double rx, ry = 0;
                    double rz = 0;
                    double x, y = 0;
                    double z = 0;
                    Eureka.EurekaTransformation T = mApp.CreateTransformation();
                    T.CreateFromZYXAngles(targetOri[2], targetOri[1], targetOri[0]);
                    T.SetMatrixElem(0, 3, targetPos[0]);
                    T.SetMatrixElem(1, 3, targetPos[1]);
                    T.SetMatrixElem(2, 3, targetPos[2]);

                    T.Inverse();

                    x = T.x;
                    y = T.y;
                    z = T.z;

                    rz = T.oriZyx[0];
                    ry = T.oriZyx[1];
                    rx = T.oriZyx[2];

                    if (unitOfMeasure == (int)Eureka.EUREKACONST.eUNITS_INCHES) // converte da inch a mm
                    {
                      x = 25.4 * x;
                      y = 25.4 * y;
                      z = 25.4 * z;
                    }

                    string baseName = eurMachine.Name + "." + workpiecenode.Name;
                    if (eurProject.AddFileShape("target", baseName, targetPath, x, y, z, rx, ry, rz, "") == 0)
                    {
                      Console.WriteLine("Failed adding target name");
                    }
                    else
                    {
                      baseName += ".target";
                      if (eurProject.SetShapeUnits(baseName, unitOfMeasure) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape unit for target");
                      }
                      if (eurProject.SetShapeColor(baseName, 59, 131, 189) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape color for target");
                      }
                    }
                  }
                }
              }
            }

            // Fixture Import
            if (eurMachine.GetFixtureCount() > 0)
            {
              // The fixture index falls back to 1 the same way as the workpiece index.
              if (fixtureIndex > eurMachine.GetFixtureCount())
              {
                fixtureIndex = 1;
              }

              Eureka.TreeNode fixturenode = eurMachine.GetFixtureByIndex(fixtureIndex);
              if (fixturenode == null)
              {
                Console.WriteLine("Fixture node not found");
              }
              else
              {
                if (!String.IsNullOrEmpty(fixturePath))
                {
                  if (!File.Exists(fixturePath))
                  {
                    Console.WriteLine("Fixture file not found: " + fixturePath);
                  }
                  else
                  {
                    double rx, ry = 0;
                    double rz = 0;
                    double x, y = 0;
                    double z = 0;
                    Eureka.EurekaTransformation T = mApp.CreateTransformation();
                    T.CreateFromZYXAngles(fixtureOri[2], fixtureOri[1], fixtureOri[0]);
                    T.SetMatrixElem(0, 3, fixturePos[0]);
                    T.SetMatrixElem(1, 3, fixturePos[1]);
                    T.SetMatrixElem(2, 3, fixturePos[2]);
                    T.Inverse();

                    x = T.x;
                    y = T.y;
                    z = T.z;

                    rz = T.oriZyx[0];
                    ry = T.oriZyx[1];
                    rx = T.oriZyx[2];

                    if (unitOfMeasure == (int)Eureka.EUREKACONST.eUNITS_INCHES) // converte da inch a mm
                    {
                      x = 25.4 * x;
                      y = 25.4 * y;
                      z = 25.4 * z;
                    }

                    string baseName = eurMachine.Name + "." + fixturenode.Name;
                    if (eurProject.AddFileShape("fixture", baseName, fixturePath, x, y, z, rx, ry, rz, "") == 0)
                    {
                      Console.WriteLine("Failed adding fixture name");
                    }
                    else
                    {
                      baseName += ".fixture";
                      if (eurProject.SetShapeUnits(baseName, unitOfMeasure) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape unit for fixture");
                      }
                      // The fixture gets a metal effect with value 1 instead of a colour.
                      if (eurProject.SetShapeMetalEffect(baseName, 1) == 0)
                      {
                        Console.WriteLine("Failed setting EurekaShape color for fixture");
                      }
                    }
                  }
                }
              }
            }

            // Work Offset Import
            foreach (KeyValuePair<int, double[]> entry in workOffset)
            {
              // Offset number 0 is skipped. Each other offset is inverted like the shapes, but
              // only its translation reaches SetDefaultWorkReference on the first controller,
              // after the inch conversion when needed. The inverted rotation is not used.
              if (entry.Key != 0)
              {
                Eureka.Controller controller = eurProject.GetControllerByIndex(0);
                if (controller != null)
                {
                  double x = 0;
                  double y = 0;
                  double z = 0;
                  Eureka.EurekaTransformation T = mApp.CreateTransformation();
                  T.CreateFromZYXAngles(entry.Value[5], entry.Value[4], entry.Value[3]);
                  T.SetMatrixElem(0, 3, entry.Value[0]);
                  T.SetMatrixElem(1, 3, entry.Value[1]);
                  T.SetMatrixElem(2, 3, entry.Value[2]);
                  T.Inverse();

                  x = T.x;
                  y = T.y;
                  z = T.z;

                  if (unitOfMeasure == (int)Eureka.EUREKACONST.eUNITS_INCHES) // converte da inch a mm
                  {
                    x = 25.4 * x;
                    y = 25.4 * y;
                    z = 25.4 * z;
                  }

                  controller.SetDefaultWorkReference(entry.Key, x, y, z);
                }
              }
            }

            // TDB Import
            {
              // The old database path is read before SetDatabasePath switches to tdbPath, because
              // the import below needs it after the switch.
              string oldTDb = eurMachine.ToolLibrary.GetDatabasePath();

              Eureka.Parameters tdbParameters = mApp.CreateParameters();
              tdbParameters.Add("FROM_FUSION", "TRUE");

              eurMachine.ToolLibrary.SetDatabasePath(tdbPath, 0, tdbParameters);

              if (!String.IsNullOrEmpty(oldTDb))
              {
                // The same parameters object is reused, so the import sees FROM_FUSION as well as
                // OVERWRITE_TOOL. With no previous database, nothing is imported.
                tdbParameters.Add("OVERWRITE_TOOL", overwriteTool);
                eurMachine.ToolLibrary.ImportFromDatabase(oldTDb, 0, tdbParameters);
              }

              // NCCode Import
              eurProject.SelectProgramFile(programPath, 0, "<OPTION NAME=\"APT_CAM\">1</OPTION>");

              // Project saving
              eurProject.SaveAs(outputPath);
              // The application is made visible and refreshed only after the project has been
              // saved to outputPath.
              mApp.Visible = 3;
              mApp.Refresh();
            }
          }
        }
        catch (Exception ex)
        {
          // Any exception inside the import is shown through the application and printed, then the
          // instance is quit and false is returned.
          mApp.ShowMessage(ex.Message, "Exception", 0, 0);
          Console.WriteLine("Exception : " + ex.Message);

          if (mApp != null)
          {
            mApp.Quit();
          }
          return false;
        }
      }
      else
      {
        Console.WriteLine("Failed opening the Eureka Instance");
        return false;
      }

      // True means the steps ran through to the end. Failures of individual shapes or settings
      // above are only printed and do not change the result.
      return true;
    }

    #endregion
  }
}
