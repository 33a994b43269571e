/*
 * Runs one project through static fields of Program: ProxyTo fills mApp, mOptions supplies the
 * switches, and the first controller's OnEnd handler clears mIsSimRun while this thread polls it.
 * The log and quit handlers are attached before any export or simulation starts, so the messages
 * from that work reach Program.
 */
using System;
using System.Diagnostics;
using System.Threading;

using EurekaLauncher;

namespace OpenProject
{
  partial class Program
  {
    /// <summary>
    /// Opens one project in Eureka and either exports its work cell (-wce) or simulates it, writes
    /// the requested outputs and compares or generates the reference reports; then quits Eureka.
    /// </summary>
    static void Launch(string path)
    {
      ProcessStartInfo start = new ProcessStartInfo();
      start.Arguments = "\"" + path + "\"";
      if (!ProxyTo.Instance.OpenEurekaInstance(start, ref mApp))
      {
        Console.WriteLine("Failed opening project " + path);
        return;
      }

      mApp.OnLogMessage += OnLogMessage;
      mApp.OnQuit += OnQuit;

      if (mExportWorkCellToFolder)
      {
        DoExportWorkCell(path, mOptions["destfolder"]);
      }
      else
      {
        Eureka.Controller ctrl = mApp.ActiveProject().GetControllerByIndex(0);
        // Without a controller the flag starts false, so the wait loop below is skipped instead of
        // waiting for an OnEnd that no controller can raise.
        mIsSimRun = ctrl != null;
        if (ctrl != null)
        {
          ctrl.OnToolChanged += OnChannel1ToolChanged;
          ctrl.OnEnd += () => { mIsSimRun = false; };
        }

        DoSimulation();
        while (mIsSimRun)
        {
          Thread.Sleep(100);
        }

        string saveOpt;
        // A missing saveopt leaves saveOpt null, and a missing or non-numeric svstk leaves
        // saveStkStl at 0.
        mOptions.TryGetValue("saveopt", out saveOpt);
        string svstk;
        int saveStkStl = 0;
        if (mOptions.TryGetValue("svstk", out svstk))
        {
          Int32.TryParse(svstk, out saveStkStl);
        }

        AnalyzeResults(IsOptionOn("wpimg"), IsOptionOn("cmpstock"), IsOptionOn("cmpdesign"),
          IsOptionOn("rpthtml"), IsOptionOn("rptexcel"), IsOptionOn("evdf"), IsOptionOn("evpf"),
          saveOpt, saveStkStl);

        if (mOptions.ContainsKey("ref"))
        {
          GenerateRef();
        }
        else
        {
          CheckControllerReports();
        }
      }

      mApp.Quit();
    }

    static bool IsOptionOn(string name)
    {
      string value;
      // Only the exact string "true" counts, so "True" or "1" gives false.
      return mOptions.TryGetValue(name, out value) && value == "true";
    }
  }
}
