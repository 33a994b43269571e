using System;
using System.Diagnostics;

using Microsoft.VisualBasic;

namespace EurekaLauncher
{
  /// <summary>
  /// Reaches the Eureka application through automation: creates it by its ProgId and opens the
  /// file that the start arguments name in it.
  /// </summary>
  public class ProxyTo
  {
    static readonly ProxyTo mInstance = new ProxyTo();

    public static ProxyTo Instance
    {
      get { return mInstance; }
    }

    /// <summary>
    /// Creates the application into app and opens the file named by start.Arguments (quoted).
    /// Returns false, with the reason printed, when the application or the file cannot be had.
    /// </summary>
    public bool OpenEurekaInstance(ProcessStartInfo start, ref Eureka.Application app)
    {
      try
      {
        app = (Eureka.Application)Interaction.CreateObject("Eureka.Application");
      }
      catch (Exception ex)
      {
        Console.WriteLine("Cannot create Eureka.Application: " + ex.Message);
        return false;
      }

      string file = start.Arguments.Trim().Trim('"');
      if (app.OpenProject(file, false, true) == null)
      {
        Console.WriteLine("Cannot open " + file);
        return false;
      }
      return true;
    }
  }
}
