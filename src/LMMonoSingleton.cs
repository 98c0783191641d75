using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton: GetInstance returns the live instance, created on its own GameObject
/// when there is none.
/// </summary>
public class LMMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T mInstance;

    public static T GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
        }
        return mInstance;
    }
}
