// Unity engine stand-in (not the engine): the project's physics layers by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Reads the layer list from the project's settings, ProjectSettings/TagManager.asset.
    /// </summary>
    public struct LayerMask
    {
        private static List<string> s_layers;

        public static int NameToLayer(string layerName)
        {
            if (s_layers == null)
                s_layers = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                    .SkipWhile(l => l.Trim() != "layers:").Skip(1).TakeWhile(l => l.TrimStart().StartsWith("-"))
                    .Select(l => l.Trim().Substring(1).Trim()).ToList();
            return s_layers.IndexOf(layerName);
        }
    }
}
