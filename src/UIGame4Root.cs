/*
 * Keeps the most recently awoken table page in a static for Instance(), shows a message in its top
 * label, and reads the ante from the JSON settings in the lobby's room-enter info.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Texas hold'em table page.
/// </summary>
public class UIGame4Root : MonoBehaviour
{
    private static UIGame4Root mInstance;

    [SerializeField]
    private Text mTopMessageText;

    public static UIGame4Root Instance()
    {
        // Null until some page's Awake has run.
        return mInstance;
    }

    private void Awake()
    {
        mInstance = this;
    }

    public void ShowTopMessage(string message)
    {
        this.mTopMessageText.gameObject.SetActive(true);
        this.mTopMessageText.text = message;
    }

    public long GetAnte()
    {
        string settings = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo().roomInfo.fixRoomPrivate;
        return JsonUtility.FromJson<FixRoomTexasInfo>(settings).ante;
    }
}
