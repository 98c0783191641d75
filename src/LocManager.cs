/*
 * Reads Resources/strings into a map on the first GetString call and answers every lookup from it,
 * returning the key itself when no line matches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's strings: Resources/strings holds a "KEY=text" line for each key.
/// </summary>
public class LocManager : LMMonoSingleton<LocManager>
{
    private Dictionary<string, string> mStrings;

    public string GetString(string key)
    {
        if (this.mStrings == null)
        {
            this.mStrings = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("strings").text.Split('\n'))
            {
                int index = line.IndexOf('=');
                // Skips lines without '=' or with an empty key; a repeated key keeps its last
                // line.
                if (index > 0)
                {
                    this.mStrings[line.Substring(0, index)] = line.Substring(index + 1).TrimEnd('\r');
                }
            }
        }
        string text;
        return this.mStrings.TryGetValue(key, out text) ? text : key;
    }
}
