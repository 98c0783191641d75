using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public enum ShowFlyEnd
{
    FOLD,
}

/// <summary>
/// The seat's start-up chip, shown when no poker panel is: it scales in showing an amount.
/// </summary>
public class UIGame4PlayerChip : MonoBehaviour
{
    private const float SCALE_TIME = 0.3f;

    [SerializeField]
    private Text mChipText;

    private Tween mScaleTween;

    /// <summary>
    /// With isPlayAni the chip scales in over time; otherwise it is fully shown at once.
    /// </summary>
    public void PlayTurnChip(ShowFlyEnd flyEnd, long chip, bool isPlayAni)
    {
        UnityEngine.Debug.Log("PlayTurnChip:" + flyEnd + ":" + chip);
        this.HideChip();
        base.gameObject.SetActive(true);
        this.mChipText.text = NumberManager.ConvertToString(chip);
        if (isPlayAni)
        {
            this.mScaleTween = base.transform.DOScale(1f, SCALE_TIME);
        }
        else
        {
            base.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void HideChip()
    {
        if (this.mScaleTween != null)
        {
            this.mScaleTween.Kill();
            this.mScaleTween = null;
        }
        base.transform.localScale = new Vector3(0f, 0f, 0f);
        base.gameObject.SetActive(false);
    }

    public void Init()
    {
        this.HideChip();
        this.mChipText.text = string.Empty;
    }
}
