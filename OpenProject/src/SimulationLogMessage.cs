/*
 * Holds one simulation log entry in public fields; the constructor sets the numbers to zero and
 * the strings to empty rather than null.
 */
using System;
using System.IO;

namespace OpenProject {
    public class SimulationLogMessage {
        public string Message;
        public int Code;
        public int Type;
        public string File;
        public int Line;

        public SimulationLogMessage(){
            Code = 0;
            Type = 0;
            Line = 0;
            Message = string.Empty;
            File = string.Empty;
        }
    }
}
