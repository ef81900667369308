// Unity engine stand-in (not the engine): the project's physics layers by name.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Reads the layer list from the project's settings, ProjectSettings/TagManager.asset.
    /// </summary>
    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
            int first = Array.FindIndex(lines, l => l.Trim() == "layers:") + 1;
            for (int i = first; i < lines.Length && lines[i].TrimStart().StartsWith("-"); i++)
                if (lines[i].Trim().Substring(1).Trim() == layerName)
                    return i - first;
            return -1;
        }
    }
}
