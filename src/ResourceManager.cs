using System.Collections.Generic;
using UnityEngine;

public class ResourceManager
{
    private static readonly Dictionary<string, GameObject> mCachedUI = new Dictionary<string, GameObject>();

    public static string GetTakeCoinPath()
    {
        return "UI/UITakeCoinPage";
    }

    /// <summary>
    /// Loads a UI prefab from Resources and instantiates it; with isCache, the instance is kept and
    /// handed back on the next load of the same path. Null when the prefab is missing.
    /// </summary>
    public static GameObject LoadUI(string path, bool isCache)
    {
        GameObject ui;
        if (isCache && mCachedUI.TryGetValue(path, out ui))
        {
            return ui;
        }
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        ui = Object.Instantiate(prefab);
        if (isCache)
        {
            mCachedUI[path] = ui;
        }
        return ui;
    }
}
