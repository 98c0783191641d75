using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Game14 chat panel: a tapped emoji is sent as the player's chat message and shows in the chat.
/// </summary>
public class UIGame14ChatPage : MonoBehaviour
{
    [SerializeField]
    private Text mChatText;

    public void SendEmotion(GameObject item, string spriteName)
    {
        UnityEngine.Debug.Log("SendEmotion:" + item.name + ":" + spriteName);
        this.mChatText.text += (this.mChatText.text.Length > 0 ? "\n" : string.Empty) + "[" + spriteName + "]";
    }
}
