/*
 * Finds the repository root from the test binary's folder, copies test data into unique temporary
 * folders, runs built programs under Mono and returns what they print, and extracts PDF text.
 * Parallel runs are turned off for the whole assembly, so tests that change environment variables
 * or show forms run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EurekaToolkit.Tests
{
    /// <summary>
    /// Runs the programs as built into the repository's bin folder, on copies of tests/data.
    /// </summary>
    static class Toolkit
    {
        /// <summary>
        /// Set once, when the class first initialises, for every test that uses Root.
        /// </summary>
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);

        static string FindRoot(string dir)
        {
            // Climbs one parent at a time. At the filesystem root GetDirectoryName returns null,
            // and the search ends in DirectoryNotFoundException.
            while (!File.Exists(Path.Combine(dir, "EurekaToolkit.slnx")))
                dir = Path.GetDirectoryName(dir) ?? throw new DirectoryNotFoundException("repository root");
            return dir;
        }

        /// <summary>
        /// A fresh copy of tests/data/name in a temporary folder.
        /// </summary>
        public static string CopyData(string name)
        {
            string source = Path.Combine(Root, "tests", "data", name);
            // A new GUID for each call keeps the copies of parallel instances and repeated calls
            // apart.
            string target = Path.Combine(Path.GetTempPath(), "eureka-tests", Guid.NewGuid().ToString("N"));
            // Only files are listed, so empty folders in the source are not recreated.
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Drops the source prefix and its separator to keep the relative path, so
                // source/sub/a.nc becomes target/sub/a.nc.
                string copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }

        /// <summary>
        /// Runs bin/program under Mono in workDir and returns what it printed.
        /// </summary>
        public static string Run(string program, string workDir, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono")
            {
                Arguments = string.Join(" ", new[] { Path.Combine(Root, "bin", program) }.Concat(args).Select(a => "\"" + a + "\"")),
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // MONO_IOMAP=all lets Mono match file names without regard to case and accept
            // backslash separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Stderr is drained in the background while stdout is read to the end, so a child
                // that fills one pipe does not stall.
                var errors = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                // The two-minute limit applies only after stdout has closed.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(program + " did not end");
                }
                // Stderr text is appended after all of stdout, not interleaved with it.
                return output + errors.Result;
            }
        }

        /// <summary>
        /// The text of a PDF file, read back by poppler's pdftotext.
        /// </summary>
        public static string PdfText(string path)
        {
            // The trailing - makes pdftotext write the text to standard output.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + path + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
                return process.StandardOutput.ReadToEnd();
        }
    }
}
