// Stand-in for UnityEngine.Debug: log lines to the console and to a list the host drains; drawing is a no-op.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        // Every log line since the host last took them (prefixed "Warning: " / "Error: " like the console).
        public static readonly List<string> Lines = new List<string>();
        // The host may turn this off when it prints Lines itself.
        public static bool WriteToConsole = true;

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception exception) => Write("Error: ", exception);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        // Returns the lines logged since the last call and forgets them.
        public static List<string> TakeNewLines()
        {
            lock (Lines)
            {
                var taken = new List<string>(Lines);
                Lines.Clear();
                return taken;
            }
        }

        static void Write(string prefix, object message)
        {
            string line = prefix + (message == null ? "Null" : message.ToString());
            lock (Lines) Lines.Add(line);
            if (WriteToConsole) Console.Out.WriteLine(line);
        }
    }
}
