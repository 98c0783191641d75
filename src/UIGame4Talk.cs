using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A seat's talk bubble; talkIcon holds the bubble for the left side, then for the right.
/// </summary>
public class UIGame4Talk : MonoBehaviour
{
    [SerializeField]
    private Text mTalkText;

    [SerializeField]
    private Image mBubbleImage;

    public void SetTalkText(bool isLeft, string text, Sprite[] talkIcon)
    {
        base.gameObject.SetActive(true);
        this.mTalkText.text = text;
        this.mBubbleImage.sprite = talkIcon[isLeft ? 0 : 1];
    }
}
