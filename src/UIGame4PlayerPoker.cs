/*
 * Drives one seat's poker panel. Entering sets the member id, name and chips; bets, dealt cards,
 * the countdown and the showdown turn parts of the panel on and fill their labels and sprites;
 * ClearHand turns the hand's marks, cards and bet chip off again. Three tweens live in fields, one
 * each for the bet chip's flight, the countdown fill and the chips count, and each is killed
 * before a new one of its kind starts. The id stored on entry decides in SetProgressMask whether
 * this seat runs the countdown.
 */
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat's poker panel: the player's name and chips, the bet chip in front of the seat, the
/// hand's cards, the turn countdown and the hand's result marks.
/// </summary>
public class UIGame4PlayerPoker : MonoBehaviour
{
    private const float CHIP_FLY_TIME = 0.5f;

    private const float HAND_TWEEN_TIME = 1f;

    [SerializeField]
    private Text mNameText;

    [SerializeField]
    private Text mChipsText;

    [SerializeField]
    private Text mChangeChipText;

    [SerializeField]
    private GameObject mBetChipObj;

    [SerializeField]
    private Text mBetChipText;

    [SerializeField]
    private Image[] mCardImages;

    [SerializeField]
    private Sprite[] mCardSprites;

    [SerializeField]
    private Sprite mCardBackSprite;

    [SerializeField]
    private Image mCardTypeImage;

    [SerializeField]
    private Sprite[] mCardTypeSprites;

    [SerializeField]
    private Image mProgressImage;

    [SerializeField]
    private GameObject mFoldObj;

    [SerializeField]
    private GameObject mAllInObj;

    [SerializeField]
    private GameObject mWinEffectObj;

    [SerializeField]
    private GameObject mOperateObj;

    [SerializeField]
    private Transform mPlayerEnd;

    [SerializeField]
    private UIGame4SendCardAnimation mSendCard;

    /// <summary>
    /// Compared with the mover's id in SetProgressMask. Only PlayerEnterRoom sets it, so clearing a
    /// history member keeps it.
    /// </summary>
    private string mMemberID = string.Empty;

    /// <summary>
    /// The amount the chips label shows. PlayBeginFlowCoin subtracts from it, and the hand tween
    /// reads it as its start value.
    /// </summary>
    private long mChips;

    /// <summary>
    /// The last amount ShowBetChip displayed; it is replaced, not added to, on each bet.
    /// </summary>
    private long mBetChip;

    /// <summary>
    /// Copied from mBetChip when a flight starts, and kept after the flight is closed.
    /// </summary>
    private long mTimeMoveChips;

    /// <summary>
    /// Where the chip stood before the running flight, in world and anchored terms, so the next
    /// call can put it back.
    /// </summary>
    private Vector3 mBetChipPosition;

    private Vector2 mBetChipAnchorPos;

    private Tween mChipTween;

    private Tween mProgressTween;

    private Tween mHandTween;

    /// <summary>
    /// member must not be null, as its fields are read directly; ClearHand runs first so nothing of
    /// the previous hand stays on the panel.
    /// </summary>
    public void PlayerEnterRoom(RoomMember member)
    {
        this.ClearHand();
        this.mMemberID = member.id;
        this.mNameText.text = member.name;
        this.SetChips(member.chips);
    }

    public void SetChips(long chip)
    {
        this.mChips = chip;
        this.mChipsText.text = NumberManager.ConvertToString(chip);
    }

    /// <summary>
    /// The chips label counts from chip to totalChip, and the hand's gain or loss shows beside it.
    /// </summary>
    public void PlayerHandTween(long chip, long changeChip, long totalChip)
    {
        // With chip 4800, changeChip 300 and totalChip 5100, the panel shows "+300", sets the
        // chips to 4800, then counts to 5100 over one second.
        this.ShowChangeChip(changeChip);
        if (this.mHandTween != null)
        {
            this.mHandTween.Kill();
        }
        // The old tween is killed before SetChips, so it cannot overwrite the new start value.
        this.SetChips(chip);
        // Each tween step goes through SetChips, so mChips and the label move together.
        this.mHandTween = DOTween.To(() => this.mChips, new DOSetter<long>(this.SetChips), totalChip, HAND_TWEEN_TIME);
    }

    public void PlayerOperate(int[] cards, bool isPlayAni, float time)
    {
        // The cards go face up first, and the same image array is then handed to the deal
        // animation.
        this.ShowCards(cards, true);
        if (isPlayAni)
        {
            this.mSendCard.PlaySendCard(this.mCardImages, time);
        }
    }

    /// <summary>
    /// A card value is the index into mCardSprites; slots past the hand are hidden.
    /// </summary>
    public void ShowCards(int[] cards, bool show)
    {
        // With two images and cards {12, 25}, both slots show sprites 12 and 25. An empty array
        // hides every slot, and values beyond the image count are ignored.
        for (int i = 0; i < this.mCardImages.Length; i++)
        {
            this.mCardImages[i].gameObject.SetActive(i < cards.Length);
            if (i < cards.Length)
            {
                this.mCardImages[i].sprite = show ? this.mCardSprites[cards[i]] : this.mCardBackSprite;
            }
        }
    }

    public void SetOperateActive(bool active)
    {
        this.mOperateObj.SetActive(active);
    }

    public void ShowCardType(int cardType, int value)
    {
        UnityEngine.Debug.Log("ShowCardType:" + cardType + ":" + value);
        this.mCardTypeImage.gameObject.SetActive(true);
        // cardType must index mCardTypeSprites; value is only logged.
        this.mCardTypeImage.sprite = this.mCardTypeSprites[cardType];
    }

    /// <summary>
    /// A playing seat's ante leaves its chips and stands as its bet chip.
    /// </summary>
    public void PlayBeginFlowCoin(long betChip, bool isPlaying)
    {
        // With chips 5000 and an ante of 50, the label drops to 4950 and the bet chip shows 50; a
        // seat that is not playing is left as it was.
        if (isPlaying)
        {
            this.SetChips(this.mChips - betChip);
            this.ShowBetChip(betChip);
        }
    }

    public void PlayerShowChip(BetType betType, long chip)
    {
        this.ShowBetChip(chip);
    }

    public void HidePlayerChip()
    {
        this.mBetChipObj.SetActive(false);
    }

    /// <summary>
    /// Open, the bet chip flies to parentTrans and the tween is returned. Closed, the flight stops,
    /// the chip hides and goes back in front of the seat.
    /// </summary>
    public Tween PlayerShowChipAnim(bool open, Transform parentTrans, bool isAnchorPos)
    {
        // The bet chip object must carry a RectTransform for this cast.
        RectTransform chipTrans = (RectTransform)this.mBetChipObj.transform;
        // A running flight is stopped and the chip put back at its saved place first, so a new
        // flight starts from the seat and a closed one leaves the chip there.
        if (this.mChipTween != null)
        {
            this.mChipTween.Kill();
            this.mChipTween = null;
            chipTrans.position = this.mBetChipPosition;
            chipTrans.anchoredPosition = this.mBetChipAnchorPos;
        }
        if (!open)
        {
            // With no flight running, closing only hides the chip where it stands.
            this.HidePlayerChip();
            return null;
        }
        // The place is saved before the tween moves the chip, and the amount in flight is
        // recorded.
        this.mTimeMoveChips = this.mBetChip;
        this.mBetChipPosition = chipTrans.position;
        this.mBetChipAnchorPos = chipTrans.anchoredPosition;
        // The anchored target must also be a RectTransform. With the scene's pot, DOAnchorPos
        // heads to (0,50) and DOMove heads to (0,100,0).
        if (isAnchorPos)
        {
            this.mChipTween = chipTrans.DOAnchorPos(((RectTransform)parentTrans).anchoredPosition, CHIP_FLY_TIME);
        }
        else
        {
            this.mChipTween = chipTrans.DOMove(parentTrans.position, CHIP_FLY_TIME);
        }
        return this.mChipTween;
    }

    public long GetTimeMoveChips()
    {
        return this.mTimeMoveChips;
    }

    public void PlayerMoveOperate(float time)
    {
        this.CloseAllProgressTween();
        this.mProgressImage.gameObject.SetActive(true);
        this.mProgressImage.fillAmount = 1f;
        // The fill runs from 1 to 0 over time seconds, for example 0.5 after 5 of 10 seconds.
        this.mProgressTween = this.mProgressImage.DOFillAmount(0f, time);
    }

    public void SetProgressMask(string playerMoveID, float maxMoveTime)
    {
        // Only a matching id restarts the countdown; any other id stops and hides it.
        if (playerMoveID == this.mMemberID)
        {
            this.PlayerMoveOperate(maxMoveTime);
        }
        else
        {
            this.CloseAllProgressTween();
        }
    }

    public void StopTurn()
    {
        this.CloseAllProgressTween();
        this.SetOperateActive(false);
    }

    public void CloseAllProgressTween()
    {
        if (this.mProgressTween != null)
        {
            this.mProgressTween.Kill();
            this.mProgressTween = null;
        }
        // The image is hidden even when no countdown was running.
        this.mProgressImage.gameObject.SetActive(false);
    }

    public UIGame4SendCardAnimation GetSendCard()
    {
        return this.mSendCard;
    }

    public void StopPlayMoveCard()
    {
        this.mSendCard.StopCard();
    }

    public void ClearPlayMoveCard()
    {
        this.mSendCard.ClearCard();
    }

    /// <summary>
    /// The cards are shown face up with their type; a loss does not hide a win effect shown
    /// earlier.
    /// </summary>
    public void PlayerCom(CmpPlayer cmpPlayer, int[] cards)
    {
        this.ShowCards(cards, true);
        this.ShowCardType(cmpPlayer.cardType, cmpPlayer.cardValue);
        if (cmpPlayer.isWin)
        {
            this.ShowWinEffect();
        }
    }

    public void PlayerPotCompare(PotCmpRes potCmpRes)
    {
        this.ShowChangeChip(potCmpRes.winChip);
    }

    public void ShowWinEffect()
    {
        this.mWinEffectObj.SetActive(true);
    }

    public void SetFoldState(bool fold)
    {
        this.mFoldObj.SetActive(fold);
    }

    public void ShowAllIn()
    {
        this.mAllInObj.SetActive(true);
    }

    public Transform GetPlayerEnd()
    {
        return this.mPlayerEnd;
    }

    /// <summary>
    /// A past hand's player: the name, the cards (face up for the user's own seat) and the result.
    /// </summary>
    public void SetHistoryMember(hisMemberInfo memberInfo, bool isSelf)
    {
        // The panel is cleared first; isSelf chooses faces or backs for the cards.
        this.ClearHistoryMember();
        this.mNameText.text = memberInfo.name;
        this.ShowCards(memberInfo.cards, isSelf);
        this.ShowChangeChip(memberInfo.winChip);
    }

    public void ClearHistoryMember()
    {
        // The member id and mChips are kept; only their labels empty.
        this.ClearHand();
        this.mNameText.text = string.Empty;
        this.mChipsText.text = string.Empty;
    }

    private void ShowBetChip(long chip)
    {
        // The amount is stored for the next flight to copy.
        this.mBetChip = chip;
        this.mBetChipObj.SetActive(true);
        this.mBetChipText.text = NumberManager.ConvertToString(chip);
    }

    private void ShowChangeChip(long changeChip)
    {
        this.mChangeChipText.gameObject.SetActive(true);
        // A win of 600 reads "+600", while 0 reads "0" and a loss of 200 reads "-200".
        this.mChangeChipText.text = (changeChip > 0L ? "+" : string.Empty) + NumberManager.ConvertToString(changeChip);
    }

    /// <summary>
    /// Clears what the seat's previous hand left.
    /// </summary>
    private void ClearHand()
    {
        this.mChangeChipText.gameObject.SetActive(false);
        this.mCardTypeImage.gameObject.SetActive(false);
        // An empty array hides every card slot.
        this.ShowCards(new int[0], false);
        this.HidePlayerChip();
        this.SetFoldState(false);
        this.mAllInObj.SetActive(false);
        this.mWinEffectObj.SetActive(false);
        this.SetOperateActive(false);
    }
}
