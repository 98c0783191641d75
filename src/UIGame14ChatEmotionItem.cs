/*
 * Shows one chat emotion icon picked by name from a sprite array and, while enabled, sends that
 * name to the owning chat page when the button is clicked. SetSprite and UpdateView run identical
 * lookups, so either can fill the item before it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LMGame;

public class UIGame14ChatEmotionItem : MonoBehaviour {
	[SerializeField]private Image mIconImage;
    [SerializeField]private Button mItemButton;
    private List<Sprite> mEmotionLists = new List<Sprite>();
    public UIGame14ChatPage mFather;
    /// <summary>
    /// Holds the requested name even when no sprite matched, so a click still sends it.
    /// </summary>
    private string mSpriteName;
    private void OnDestroy()
    {
        mIconImage = null;
        mItemButton = null;
    }
    void Start () {
	
	}
    public void SetSprite(ChatEmojItem item,Sprite[] sprites)
    {
        string emojName = item.mEmojName;
        Sprite emojSprite = null;

        // The first sprite whose name matches wins; with no match, the image keeps its previous
        // sprite.
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name == emojName)
            {
                emojSprite = sprites[i];
                break;
            }
        }
        mSpriteName = emojName;
        if (emojSprite != null)
        {
            mIconImage.sprite = emojSprite;
        }
    }
    void onClickItem()
    {
        // With no parent page assigned, clicks do nothing.
        if (mFather != null)
        {
            mFather.SendEmotion(this.gameObject, mSpriteName);
        }
    }

    #region 属性函数
    public void UpdateView(ChatEmojItem item, Sprite[] sprites)
    {

        string emojName = item.mEmojName;
        Sprite emojSprite = null;

        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name == emojName)
            {
                emojSprite = sprites[i];
                break;
            }
        }
        mSpriteName = emojName;
        if (emojSprite != null)
        {
            mIconImage.sprite = emojSprite;
        }
    }
    #endregion

    private void OnEnable()
    {
        // Added here and removed in OnDisable, so repeated enable cycles never stack duplicate
        // click handlers.
        mItemButton.onClick.AddListener(onClickItem);
    }
    private void OnDisable()
    {
        mItemButton.onClick.RemoveListener(onClickItem);
    }
}
