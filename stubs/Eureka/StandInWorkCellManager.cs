// Stand-in for the Eureka application: work cell export (an .ewc project with copies of its files
// in <name>_WDIR, or both packed into a zip) and the record of a project's encryption.
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

using Eureka;

namespace EurekaStandIn
{
    class StandInWorkCellManager : WorkCellManager
    {
        readonly EurekaApplication mApp;

        internal StandInWorkCellManager(EurekaApplication app)
        {
            mApp = app;
        }

        /// <summary>
        /// Writes DestFolder/name.ewc, its files copied into DestFolder/name_WDIR, and returns its
        /// path; with EXPORT_TYPE 0 packs both into DestFolder/name.zip and returns that instead.
        /// </summary>
        public string ExportCurrentWorkCell(string DestFolder, Parameters Options)
        {
            StandInProject project = mApp.Project;
            string name = project.Name;
            string workDir = Path.Combine(DestFolder, name + "_WDIR");
            string workCell = Path.Combine(DestFolder, name + ".ewc");
            Directory.CreateDirectory(workDir);
            project.WriteProject(workCell, file =>
            {
                if (!File.Exists(file))
                    return file;
                File.Copy(file, Path.Combine(workDir, Path.GetFileName(file)), true);
                return name + "_WDIR/" + Path.GetFileName(file);
            });

            if (((StandInParameters)Options).Get("EXPORT_TYPE") != "0")
                return workCell;
            string zip = Pack(workCell, DestFolder);
            File.Delete(workCell);
            Directory.Delete(workDir, true);
            return zip;
        }

        public string ExportWorkCell(string WorkCellPath, string DestFolder, Parameters Options)
        {
            return Pack(WorkCellPath, DestFolder);
        }

        /// <summary>
        /// Packs an .ewc file and its _WDIR folder into DestFolder/name.zip.
        /// </summary>
        static string Pack(string workCell, string destFolder)
        {
            string name = Path.GetFileNameWithoutExtension(workCell);
            string workDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(workCell)), name + "_WDIR");
            string zip = Path.Combine(destFolder, name + ".zip");
            File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(workCell, name + ".ewc");
                if (Directory.Exists(workDir))
                {
                    foreach (string file in Directory.GetFiles(workDir))
                        archive.CreateEntryFromFile(file, name + "_WDIR/" + Path.GetFileName(file));
                }
            }
            return zip;
        }
    }

    /// <summary>
    /// No real cipher: encrypting records in the project file what was asked for.
    /// </summary>
    class StandInEncrypter : Encrypter
    {
        readonly EurekaApplication mApp;

        internal StandInEncrypter(EurekaApplication app)
        {
            mApp = app;
        }

        public int EncryptActiveProject(Parameters Options)
        {
            StandInProject project = mApp.Project;
            StandInParameters parameters = (StandInParameters)Options;
            XmlElement record = project.Document.CreateElement("ENCRYPTION");
            record.SetAttribute("MACRO", parameters.Get("ENCRYPT_MACRO") ?? "1");
            record.SetAttribute("SHAPES", parameters.Get("ENCRYPT_SHAPES") ?? "1");
            record.SetAttribute("PROJECT", parameters.Get("ENCRYPT_PROJECT") ?? "1");
            record.SetAttribute("CLIENT_KEY", parameters.Get("CLIENT_KEY") ?? "");
            record.SetAttribute("DEALER_KEY", parameters.Get("DEALER_KEY") ?? "");
            record.SetAttribute("PASSWORD", parameters.Get("PASSWORD") == null ? "0" : "1");
            record.SetAttribute("AUTHORISATION", File.Exists(Path.ChangeExtension(project.FilePath, ".alc")) ? "1" : "0");
            foreach (XmlNode old in project.Document.DocumentElement.SelectNodes("ENCRYPTION"))
                project.Document.DocumentElement.RemoveChild(old);
            project.Document.DocumentElement.AppendChild(record);
            project.Document.Save(project.FilePath);
            return 1;
        }

        public int DecryptTextFileInMemory(string SrcFilePath, TextString DecryptedContent, Parameters Options)
        {
            throw new NotSupportedException();
        }

        public int EncryptTextToFile(string clearText, string DestFilePath, Parameters Options)
        {
            throw new NotSupportedException();
        }

        public int DecryptActiveProject(Parameters Options)
        {
            throw new NotSupportedException();
        }

        public int EncryptFile(string FilePath, Parameters Options)
        {
            throw new NotSupportedException();
        }

        public int DecryptFile(string FilePath, Parameters Options)
        {
            throw new NotSupportedException();
        }
    }
}
