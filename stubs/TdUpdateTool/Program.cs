// Stand-in for TdUpdateTool.exe (the update checker started by Define.StartUpdateTool), which is
// unavailable under Mono/Linux. It reports the mode it was given (1 at start, 0 from Help) and ends;
// if TDUPDATETOOL_LOG names a file, the line is also appended there so a test can see it.
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        string line = "TdUpdateTool stand-in: mode " + string.Join(" ", args);
        Console.WriteLine(line);
        string log = Environment.GetEnvironmentVariable("TDUPDATETOOL_LOG");
        if (!string.IsNullOrEmpty(log))
        {
            File.AppendAllText(log, line + Environment.NewLine);
        }
    }
}
