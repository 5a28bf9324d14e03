// Stand-in for NGUI's Localization: `key,text` lines of Resources/Localization.txt.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static TextAsset sSource;
    static readonly Dictionary<string, string> sTexts = new Dictionary<string, string>();

    // An unknown key comes back as itself; "\n" in a text is a line break.
    public static string Get(string key)
    {
        if (key == null) return null;
        TextAsset source = Resources.Load<TextAsset>("Localization");
        if (source != sSource)
        {
            sSource = source;
            sTexts.Clear();
            if (source != null)
                foreach (string raw in source.text.Split('\n'))
                {
                    string line = raw.TrimEnd('\r');
                    int comma = line.IndexOf(',');
                    if (comma > 0) sTexts[line.Substring(0, comma)] = line.Substring(comma + 1).Replace("\\n", "\n");
                }
        }
        string text;
        return sTexts.TryGetValue(key, out text) ? text : key;
    }
}
