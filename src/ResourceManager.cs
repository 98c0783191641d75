using UnityEngine;

public class ResourceManager
{
    public static string GetTakeCoinPath()
    {
        return "UI/UITakeCoinPage";
    }

    /// <summary>
    /// Loads a UI prefab from Resources and instantiates it; null when the prefab is missing. No
    /// caller asks for isCache yet, so each load makes a new instance.
    /// </summary>
    public static GameObject LoadUI(string path, bool isCache)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        return Object.Instantiate(prefab);
    }
}
