// A stand-in for the Unity engine, not the engine: keyboard input over the keys the host holds, with the
// axes of ProjectSettings/InputManager.asset, and a reader of those plain settings files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259
    }

    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> pressed = new HashSet<string>();
        static Dictionary<string, string[]> axes;

        // The negative and positive key of an axis or button; an axis that the settings do not name throws, as in Unity.
        static string[] keys(string axisName)
        {
            if (axes == null)
            {
                axes = new Dictionary<string, string[]>();
                string[] axis = null;
                foreach (string[] line in settings.read("InputManager.asset"))
                {
                    if (line[0] == "m_Name")
                    {
                        axis = new string[] { "", "" };
                        axes[line[1]] = axis;
                    }
                    else if (line[0] == "negativeButton" || line[0] == "positiveButton")
                    {
                        axis[line[0] == "negativeButton" ? 0 : 1] = line[1];
                    }
                }
            }
            if (!axes.TryGetValue(axisName, out string[] found))
            {
                throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
            return found;
        }

        public static float GetAxis(string axisName)
        {
            string[] k = keys(axisName);
            return (held.Contains(k[1]) ? 1 : 0) - (held.Contains(k[0]) ? 1 : 0);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(keys(buttonName)[1]);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains("[" + (key - KeyCode.Keypad1 + 1) + "]");
        }
    }

    // Reads a file of ProjectSettings beside the build as "key: value" lines; a list item "- x" reads as ("-", "x").
    static class settings
    {
        static readonly Dictionary<string, List<string[]>> files = new Dictionary<string, List<string[]>>();

        internal static List<string[]> read(string file)
        {
            if (!files.TryGetValue(file, out List<string[]> lines))
            {
                lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", file)).Select(split).ToList();
                files[file] = lines;
            }
            return lines;
        }

        static string[] split(string line)
        {
            line = line.Trim();
            if (line == "-" || line.StartsWith("- "))
            {
                line = line.Substring(1).Trim();
                if (!line.Contains(':'))
                {
                    return new string[] { "-", line };
                }
            }
            int colon = line.IndexOf(':');
            return colon < 0 ? new string[] { line, "" } : new string[] { line.Substring(0, colon), line.Substring(colon + 1).Trim() };
        }
    }
}
