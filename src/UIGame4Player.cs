/*
 * Drives one seat at the poker table. It holds the seat's occupant identity, chair, room, bet
 * state and per-turn chip total, and it forwards each display request to one of two serialized
 * UIGame4PlayerPoker views. The view is picked by mMode: Game uses mUIGame4PlayerPokerGame, Watch
 * uses mUIGame4PlayerPokerWatch, and in any other mode most forwards do nothing. SetPlayerModel
 * sets the mode and clears seat data, PlayerEnterRoom then either fills the seat or shows the
 * empty-seat invite or sit-down panel, and ResetPlaying puts the seat back to empty. Turn chips
 * build up in mTurnAllChip through AddTurnBet, and the sit-down button checks the user's coins
 * against the room's JSON limits before it opens the take-coin page.
 */
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4Player : MonoBehaviour
{
    /// <summary>
    /// View used in Game mode. It may be the very same object as the watch view, and several
    /// methods compare the two fields by reference to avoid acting on it twice.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerGame;

    /// <summary>
    /// View used in Watch mode. ResetPlaying hides it and PlayerEnterRoom shows it only for an
    /// occupied seat in Watch mode.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerWatch;

    /// <summary>
    /// Shown while the seat has an occupant and hidden when the seat is empty.
    /// </summary>
    [SerializeField]
    private GameObject mPokerRootObj;

    /// <summary>
    /// Empty-seat panel shown in Game mode. SwitchSitdownState swaps it with the sit-down panel.
    /// </summary>
    [SerializeField]
    private GameObject mInviteRootObj;

    /// <summary>
    /// Empty-seat panel shown in Watch mode. It is activated through ShowSitDown so the arrow child
    /// is refreshed each time.
    /// </summary>
    [SerializeField]
    private GameObject mSitdownRootObj;

    [SerializeField]
    private Button mInviteButton;

    [SerializeField]
    private Button mSitdownButton;

    [SerializeField]
    private UIGame4Talk mTalk;

    /// <summary>
    /// Plays turn-chip flights when no poker view is active (AddTurnBet) and when a seat is reset
    /// with chips (ResetPlaying). ResetChips re-initializes it.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerChip mPlayerStartUpChip;

    /// <summary>
    /// Chooses which poker view receives forwarded calls. It keeps the enum default until
    /// SetPlayerModel runs.
    /// </summary>
    private PlayerMode mMode;

    /// <summary>
    /// Occupant ID. It is empty for an empty seat, set by PlayerEnterRoom and cleared by ClearData.
    /// </summary>
    private string mID = string.Empty;

    private string mName = string.Empty;

    /// <summary>
    /// Kept from PlayerEnterRoom and passed to the take-coin page when this seat's sit-down button
    /// is clicked.
    /// </summary>
    private string mRoomID;

    /// <summary>
    /// Running chip total for the current turn. AddTurnBet adds to it, SetTurnChip overwrites it,
    /// and ClearTurnChip and ClearData zero it.
    /// </summary>
    private long mTurnAllChip;

    /// <summary>
    /// Stays -1 until PlayerEnterRoom assigns a chair. ClearData does not reset it.
    /// </summary>
    private int mChairID = -1;

    /// <summary>
    /// Holds the int value of the last BetType given to AddTurnBet, or a value set directly by
    /// SetBetState. ResetTurn sets it back to zero.
    /// </summary>
    private int mBetState;

    /// <summary>
    /// Passed into PlayBeginFlowCoin so the view knows whether this seat is in the current hand.
    /// ClearData and ResetPlaying set it to false.
    /// </summary>
    private bool mIsPlaying;

    /// <summary>
    /// Does not read mMode. It returns true only when the two serialized views are distinct
    /// objects, and false when one view serves both roles.
    /// </summary>
    public bool GetCurrentIsWatchMode()
    {
        return this.mUIGame4PlayerPokerWatch != this.mUIGame4PlayerPokerGame;
    }

    /// <summary>
    /// ClearData runs before the mode changes, so the previous occupant's ID, name, chip total and
    /// playing flag do not carry over. The chair, room ID and bet state are kept.
    /// </summary>
    public void SetPlayerModel(PlayerMode mode, bool visible)
    {
        this.ClearData();
        this.mMode = mode;
        base.gameObject.SetActive(visible);
    }

    public void StopPlayerCountDown()
    {
        // The start-up chip is re-initialized first. Progress tweens are then stopped on the game
        // view, and on the watch view only when it is a separate object, so a shared view is not
        // stopped twice.
        this.ResetChips();
        if (this.mUIGame4PlayerPokerGame != null)
        {
            this.mUIGame4PlayerPokerGame.CloseAllProgressTween();
        }
        if (this.mUIGame4PlayerPokerWatch != this.mUIGame4PlayerPokerGame && this.mUIGame4PlayerPokerWatch != null)
        {
            this.mUIGame4PlayerPokerWatch.CloseAllProgressTween();
        }
        this.ClearPlayMoveCard();
    }

    /// <summary>
    /// Logs an error when the two views are the same object but still dispatches. Unlike most
    /// forwards here there is no null check, so the view for the current mode must be assigned.
    /// </summary>
    public void PlayerOperate(int[] cards, bool isPlayAni = false, float time = 0f)
    {
        if (!this.GetCurrentIsWatchMode())
        {
            UnityEngine.Debug.LogError("该Player不是0的玩家:" + this.mChairID + ":" + this.mID + ":");
        }
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            this.mUIGame4PlayerPokerGame.PlayerOperate(cards, isPlayAni, time);
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                this.mUIGame4PlayerPokerWatch.PlayerOperate(cards, isPlayAni, time);
            }
        }
    }

    public void ShowCards(int[] cards, bool show)
    {
        // The check here is the reverse of PlayerOperate's: it logs when the two views are
        // distinct. The call goes through in either case.
        if (this.GetCurrentIsWatchMode())
        {
            UnityEngine.Debug.LogError("该Player是0的玩家:" + this.mChairID + ":" + this.mID + ":");
        }
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.ShowCards(cards, show);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.ShowCards(cards, show);
                }
            }
        }
    }

    public void SetPlayerOperateActive(bool active)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.SetOperateActive(active);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.SetOperateActive(active);
                }
            }
        }
    }

    /// <summary>
    /// The view also receives mIsPlaying, so the same betChip can be drawn differently for seats in
    /// and out of the hand.
    /// </summary>
    public void PlayBeginFlowCoin(long betChip)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayBeginFlowCoin(betChip, this.mIsPlaying);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.PlayBeginFlowCoin(betChip, this.mIsPlaying);
                }
            }
        }
    }

    public void PlayerCom(CmpPlayer cmpPlayer, int[] cards)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayerCom(cmpPlayer, cards);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.PlayerCom(cmpPlayer, cards);
                }
            }
        }
    }

    public void PlayerPotCompare(PotCmpRes potCmpRes)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayerPotCompare(potCmpRes);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.PlayerPotCompare(potCmpRes);
                }
            }
        }
    }

    /// <summary>
    /// No null check, so the view for the current mode must be assigned before this is called.
    /// </summary>
    public void PlayerMoveOperate(float time = 0f)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            this.mUIGame4PlayerPokerGame.PlayerMoveOperate(time);
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                this.mUIGame4PlayerPokerWatch.PlayerMoveOperate(time);
            }
        }
    }

    /// <summary>
    /// Returns the active view's value. It returns 0 when the mode matches neither branch or the
    /// chosen view is missing.
    /// </summary>
    public long GetTimeMoveChips()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                return this.mUIGame4PlayerPokerGame.GetTimeMoveChips();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    return this.mUIGame4PlayerPokerWatch.GetTimeMoveChips();
                }
            }
        }
        return 0L;
    }

    public void UpdateHand(long chip, long changeChip, long totalChip)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayerHandTween(chip, changeChip, totalChip);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.PlayerHandTween(chip, changeChip, totalChip);
                }
            }
        }
    }

    public void SetChips(long chip)
    {
        // Every call is logged at error level with the chair ID and amount.
        UnityEngine.Debug.LogError("SetChips:" + this.GetChairID() + ":" + chip);
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.SetChips(chip);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.SetChips(chip);
                }
            }
        }
    }

    /// <summary>
    /// With open true, this returns the tween from the view for the current mode, or null if that
    /// view is missing or the mode matches neither branch. With open false, the chip display on
    /// both views is closed regardless of mode and null is returned, so callers must accept a null
    /// Tween.
    /// </summary>
    public Tween PlayChipFlyTween(bool open, Transform parentTrans, bool isAnchorPos = false)
    {
        if (open)
        {
            if (this.mMode == PlayerMode.enPlayerMode_Game)
            {
                if (this.mUIGame4PlayerPokerGame != null)
                {
                    return this.mUIGame4PlayerPokerGame.PlayerShowChipAnim(true, parentTrans, isAnchorPos);
                }
            }
            else
            {
                if (this.mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (this.mUIGame4PlayerPokerWatch != null)
                    {
                        return this.mUIGame4PlayerPokerWatch.PlayerShowChipAnim(true, parentTrans, isAnchorPos);
                    }
                }
            }
        }
        else
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayerShowChipAnim(false, null, false);
            }
            if (this.mUIGame4PlayerPokerWatch != null)
            {
                this.mUIGame4PlayerPokerWatch.PlayerShowChipAnim(false, null, false);
            }
        }
        return null;
    }

    /// <summary>
    /// Drops the serialized references when the seat object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        this.mUIGame4PlayerPokerGame = null;
        this.mUIGame4PlayerPokerWatch = null;
        this.mPokerRootObj = null;
        this.mInviteRootObj = null;
        this.mSitdownRootObj = null;
        this.mInviteButton = null;
        this.mSitdownButton = null;
    }

    /// <summary>
    /// Listeners are added here and removed in OnDisable with the same method groups, so toggling
    /// the seat on and off does not stack duplicate click handlers.
    /// </summary>
    private void OnEnable()
    {
        if (this.mInviteButton != null)
        {
            this.mInviteButton.onClick.AddListener(this.OnInviteFriend);
        }
        if (this.mSitdownButton != null)
        {
            this.mSitdownButton.onClick.AddListener(this.OnClickSitdown);
        }
    }

    private void OnDisable()
    {
        if (this.mInviteButton != null)
        {
            this.mInviteButton.onClick.RemoveListener(this.OnInviteFriend);
        }
        if (this.mSitdownButton != null)
        {
            this.mSitdownButton.onClick.RemoveListener(this.OnClickSitdown);
        }
    }

    /// <summary>
    /// Returns the seat to an empty state. The poker root is hidden, the empty-seat panel for the
    /// current mode is shown, moving cards are cleared, and then ClearData wipes the occupant data.
    /// The watch view is deactivated at the end, while the game view's active state is left as it
    /// was.
    /// </summary>
    public void ResetPlaying(long turnChip)
    {
        this.mIsPlaying = false;
        if (this.mPokerRootObj != null)
        {
            this.mPokerRootObj.gameObject.SetActive(false);
        }
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mInviteRootObj != null)
            {
                this.mInviteRootObj.gameObject.SetActive(true);
            }
            if (this.mSitdownRootObj != null)
            {
                this.mSitdownRootObj.gameObject.SetActive(false);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mInviteRootObj != null)
                {
                    this.mInviteRootObj.gameObject.SetActive(false);
                }
                if (this.mSitdownRootObj != null)
                {
                    this.ShowSitDown();
                }
            }
        }
        this.ClearPlayMoveCard();
        this.ClearData();
        UnityEngine.Debug.LogError("iTurnJetton:" + turnChip);
        // Only a positive leftover plays. For example, turnChip 200 flies 200 chips from the
        // start-up chip with the FOLD end, while 0 or a negative value plays nothing.
        if (turnChip > 0L)
        {
            this.mPlayerStartUpChip.PlayTurnChip(ShowFlyEnd.FOLD, turnChip, true);
        }
        if (this.mUIGame4PlayerPokerWatch != null)
        {
            this.mUIGame4PlayerPokerWatch.CloseAllProgressTween();
        }
        // Skips the second tween stop when one view is used for both fields.
        if (this.mUIGame4PlayerPokerGame != this.mUIGame4PlayerPokerWatch)
        {
            this.mUIGame4PlayerPokerGame.CloseAllProgressTween();
        }
        if (this.mUIGame4PlayerPokerWatch != null)
        {
            this.mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
    }

    public void ResetTurn()
    {
        // Puts the bet state back to zero, which is also its value before any bet.
        this.mBetState = 0;
    }

    public void SetBetState(int betState)
    {
        this.mBetState = betState;
    }

    public int GetBetState()
    {
        return this.mBetState;
    }

    /// <summary>
    /// Adds chip to the turn total, records betType as the bet state, and shows the new total on
    /// the view for the current mode.
    /// </summary>
    public void AddTurnBet(BetType betType, long chip)
    {
        bool showStartUpChip = true;
        // The start-up chip flight plays only when neither poker view's GameObject is active and
        // chip is positive. Otherwise the active view shows the chips itself.
        if (this.mUIGame4PlayerPokerGame != null && this.mUIGame4PlayerPokerGame.gameObject.activeSelf)
        {
            showStartUpChip = false;
        }
        if (this.mUIGame4PlayerPokerWatch != null)
        {
            if (this.mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                showStartUpChip = false;
            }
        }
        if (showStartUpChip && chip > 0L)
        {
            this.mPlayerStartUpChip.PlayTurnChip(ShowFlyEnd.FOLD, chip, false);
        }
        UnityEngine.Debug.LogError("AddTurnChip：" + chip);
        // The total builds up across calls. Starting at 0, AddTurnBet(a, 100) shows 100 and
        // AddTurnBet(b, 200) shows 300, leaving the bet state at (int)b.
        this.mTurnAllChip += chip;
        this.mBetState = (int)betType;
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.PlayerShowChip(betType, this.mTurnAllChip);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.PlayerShowChip(betType, this.mTurnAllChip);
                }
            }
        }
    }

    public void SetTurnChip(long chip)
    {
        UnityEngine.Debug.LogError("SetTurnChip：" + chip);
        // Overwrites the running total instead of adding, so the next AddTurnBet builds on this
        // value.
        this.mTurnAllChip = chip;
    }

    public void ClearTurnChip()
    {
        UnityEngine.Debug.LogError("clearTurnChip");
        this.mTurnAllChip = 0L;
    }

    public long GetTurnAllChip()
    {
        return this.mTurnAllChip;
    }

    public void HideTurnChip()
    {
        // The start-up chip is hidden only when its local Y scale is exactly 1f, so a chip that is
        // mid-scale or already shrunk is left alone.
        if (this.mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            this.mPlayerStartUpChip.HideChip();
        }
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.HidePlayerChip();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.HidePlayerChip();
                }
            }
        }
    }

    public void ResetChips()
    {
        this.mPlayerStartUpChip.Init();
    }

    /// <summary>
    /// Activates the sit-down panel and sets its "jiantou" child from the user's coins against
    /// twice the room ante. With ante 50 the threshold is 100: 80 coins hides the child, and 100 or
    /// more shows it. The button is enabled in both branches, and mSitdownButton must be assigned.
    /// </summary>
    public void ShowSitDown()
    {
        if (this.mSitdownRootObj != null)
        {
            this.mSitdownRootObj.gameObject.SetActive(true);
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin < UIGame4Root.Instance().GetAnte() * 2L)
            {
                this.mSitdownButton.enabled = true;
                this.mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {
                this.mSitdownButton.enabled = true;
                this.mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Swaps only when the panel being replaced is active at the time. If neither panel is showing,
    /// nothing changes in either direction.
    /// </summary>
    public void SwitchSitdownState(bool showSitdown)
    {
        if (showSitdown)
        {
            if (this.mInviteRootObj != null && this.mInviteRootObj.gameObject.activeSelf)
            {
                this.mInviteRootObj.gameObject.SetActive(false);
                if (this.mSitdownRootObj != null)
                {
                    this.ShowSitDown();
                }
            }
        }
        else
        {
            if (this.mSitdownRootObj != null && this.mSitdownRootObj.gameObject.activeSelf)
            {
                this.mSitdownRootObj.gameObject.SetActive(false);
                if (this.mInviteRootObj != null)
                {
                    this.mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
    }

    public void ClearPlayMoveCard()
    {
        if (this.mUIGame4PlayerPokerGame != null)
        {
            this.mUIGame4PlayerPokerGame.ClearPlayMoveCard();
        }
        if (this.mUIGame4PlayerPokerWatch != null)
        {
            this.mUIGame4PlayerPokerWatch.ClearPlayMoveCard();
        }
    }

    public void SetPlayingState(bool isPlaying)
    {
        this.mIsPlaying = isPlaying;
    }

    public bool GetIsPlaying()
    {
        return this.mIsPlaying;
    }

    public bool IsActivePlaying()
    {
        // Needs both the seat object to be active and the playing flag to be set.
        return base.gameObject.activeSelf && this.mIsPlaying;
    }

    public bool IsAutoPlay()
    {
        // Always returns false.
        return false;
    }

    public int GetChairID()
    {
        return this.mChairID;
    }

    public string GetID()
    {
        return this.mID;
    }

    public string GetName()
    {
        return this.mName;
    }

    /// <summary>
    /// The chair and room are stored first and kept even for an empty seat. StopPlayerCountDown
    /// then clears tweens, chips and moving cards left by the previous occupant. A null member
    /// means the seat is empty.
    /// </summary>
    public void PlayerEnterRoom(RoomMember member, int chair, string roomID)
    {
        this.mChairID = chair;
        this.mRoomID = roomID;
        this.StopPlayerCountDown();
        if (member != null)
        {
            // For an occupied seat the ID and name are stored. Only the view for the current mode
            // is activated and given the member, and the other view is hidden.
            this.mID = member.id;
            this.mName = member.name;
            if (this.mPokerRootObj != null)
            {
                this.mPokerRootObj.gameObject.SetActive(true);
            }
            if (this.mInviteRootObj != null)
            {
                this.mInviteRootObj.gameObject.SetActive(false);
            }
            if (this.mSitdownRootObj != null)
            {
                this.mSitdownRootObj.gameObject.SetActive(false);
            }
            if (this.mMode == PlayerMode.enPlayerMode_Game)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (this.mUIGame4PlayerPokerGame != null)
                {
                    this.mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                    this.mUIGame4PlayerPokerGame.PlayerEnterRoom(member);
                }
            }
            else
            {
                if (this.mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (this.mUIGame4PlayerPokerGame != null)
                    {
                        this.mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (this.mUIGame4PlayerPokerWatch != null)
                    {
                        this.mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        this.mUIGame4PlayerPokerWatch.PlayerEnterRoom(member);
                    }
                }
            }
        }
        else
        {
            // For an empty seat the game view is turned on and the watch view off regardless of
            // mode. The poker root stays hidden, so the empty-seat panel for the mode is what
            // shows.
            if (this.mPokerRootObj != null)
            {
                this.mPokerRootObj.gameObject.SetActive(false);
            }
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (this.mUIGame4PlayerPokerWatch != null)
            {
                this.mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (this.mMode == PlayerMode.enPlayerMode_Game)
            {
                if (this.mInviteRootObj != null)
                {
                    this.mInviteRootObj.gameObject.SetActive(true);
                }
                if (this.mSitdownRootObj != null)
                {
                    this.mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else
            {
                if (this.mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (this.mInviteRootObj != null)
                    {
                        this.mInviteRootObj.gameObject.SetActive(false);
                    }
                    if (this.mSitdownRootObj != null)
                    {
                        this.ShowSitDown();
                    }
                }
            }
        }
    }

    /// <summary>
    /// History display always uses the game view, whatever mMode is, and memberInfo must not be
    /// null. bIsSet decides between an occupied layout that shows the member and an empty layout
    /// with the invite panel. The game view has no null check before its SetHistoryMember or
    /// ClearHistoryMember call.
    /// </summary>
    public void SetHistoryMember(hisMemberInfo memberInfo, bool isSelf)
    {
        if (this.mUIGame4PlayerPokerWatch != null)
        {
            this.mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
        if (this.mUIGame4PlayerPokerGame != null)
        {
            this.mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }
        if (memberInfo.bIsSet)
        {
            if (this.mPokerRootObj != null)
            {
                this.mPokerRootObj.gameObject.SetActive(true);
            }
            if (this.mInviteRootObj != null)
            {
                this.mInviteRootObj.gameObject.SetActive(false);
            }
            if (this.mSitdownRootObj != null)
            {
                this.mSitdownRootObj.gameObject.SetActive(false);
            }
            this.mUIGame4PlayerPokerGame.SetHistoryMember(memberInfo, isSelf);
        }
        else
        {
            if (this.mPokerRootObj != null)
            {
                this.mPokerRootObj.gameObject.SetActive(false);
            }
            if (this.mInviteRootObj != null)
            {
                this.mInviteRootObj.gameObject.SetActive(true);
            }
            if (this.mSitdownRootObj != null)
            {
                this.mSitdownRootObj.gameObject.SetActive(false);
            }
            this.mUIGame4PlayerPokerGame.ClearHistoryMember();
        }
    }

    /// <summary>
    /// Returns the end transform from the view for the current mode, or null when it is missing or
    /// the mode matches neither branch.
    /// </summary>
    public Transform GetPlayerEnd()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                return this.mUIGame4PlayerPokerGame.GetPlayerEnd();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    return this.mUIGame4PlayerPokerWatch.GetPlayerEnd();
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same dispatch as GetPlayerEnd. It returns null when no view applies.
    /// </summary>
    public UIGame4SendCardAnimation GetCardTransform()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                return this.mUIGame4PlayerPokerGame.GetSendCard();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    return this.mUIGame4PlayerPokerWatch.GetSendCard();
                }
            }
        }
        return null;
    }

    public void ResetSendCard()
    {
        // Goes through GetCardTransform, so only the view for the current mode is reset, and
        // nothing happens when that lookup returns null.
        UIGame4SendCardAnimation sendCard = this.GetCardTransform();
        if (sendCard != null)
        {
            sendCard.ResetCard();
        }
    }

    public void ShowCardType(int cardType, int value)
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.ShowCardType(cardType, value);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.ShowCardType(cardType, value);
                }
            }
        }
    }

    public void PlayTalkHead(bool isLeft, string text, Sprite[] talkIcon)
    {
        // Chat text goes straight to mTalk with no mode check, so it must be assigned.
        this.mTalk.SetTalkText(isLeft, text, talkIcon);
    }

    public void StopTurn()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.StopTurn();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.StopTurn();
                }
            }
        }
    }

    public void StopPlayMoveCard()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.StopPlayMoveCard();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.StopPlayMoveCard();
                }
            }
        }
    }

    public void ShowWinEffect()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.ShowWinEffect();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.ShowWinEffect();
                }
            }
        }
    }

    public void ShowFold()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.SetFoldState(true);
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.SetFoldState(true);
                }
            }
        }
    }

    public void ShowAllIn()
    {
        if (this.mMode == PlayerMode.enPlayerMode_Game)
        {
            if (this.mUIGame4PlayerPokerGame != null)
            {
                this.mUIGame4PlayerPokerGame.ShowAllIn();
            }
        }
        else
        {
            if (this.mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (this.mUIGame4PlayerPokerWatch != null)
                {
                    this.mUIGame4PlayerPokerWatch.ShowAllIn();
                }
            }
        }
    }

    public void SetPlayerMask(string playerMoveID, float maxMoveTime)
    {
        // Applies only in Game mode when the two views are distinct objects. A shared view or
        // Watch mode gets no mask.
        if (this.mUIGame4PlayerPokerGame != this.mUIGame4PlayerPokerWatch && this.mMode == PlayerMode.enPlayerMode_Game)
        {
            this.mUIGame4PlayerPokerGame.SetProgressMask(playerMoveID, maxMoveTime);
        }
    }

    /// <summary>
    /// Only plays the button sound and writes a log line.
    /// </summary>
    private void OnInviteFriend()
    {
        LMMonoSingleton<SoundManager>.GetInstance().PlaySfx(SFXType.OtherCommonButton);
        UnityEngine.Debug.Log("邀请好友");
    }

    /// <summary>
    /// The room's fixRoomPrivate JSON is parsed on every click to read minGold and maxGold. A user
    /// with fewer coins than minGold gets the localized not-enough message. Otherwise the take-coin
    /// page is loaded and set up with the user's coins, those limits, the game ID, this seat's room
    /// ID and this seat's chair ID.
    /// </summary>
    private void OnClickSitdown()
    {
        SC_CMD_ROOM_ENTER_body roomEnterInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterInfo();
        FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(roomEnterInfo.roomInfo.fixRoomPrivate);
        if (LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin < fixRoomTexasInfo.minGold)
        {
            UIGame4Root.Instance().ShowTopMessage(LMMonoSingleton<LocManager>.GetInstance().GetString(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
        }
        else
        {
            UnityEngine.Debug.Log("坐下:" + this.mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySfx(SFXType.OtherCommonButton);
            long coin = LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin;
            GameObject takeCoinObj = ResourceManager.LoadUI(ResourceManager.GetTakeCoinPath(), false);
            // Loading the page or finding its component can fail. In that case the click still
            // plays its sound and nothing more happens.
            if (takeCoinObj != null)
            {
                UITakeCoinPage takeCoinPage = takeCoinObj.GetComponent<UITakeCoinPage>();
                if (takeCoinPage != null)
                {
                    takeCoinPage.Init(coin, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, roomEnterInfo.gameid, this.mRoomID, 1, this.mChairID, true, 0L);
                }
            }
        }
    }

    /// <summary>
    /// Clears only the occupant ID, name, turn chip total and playing flag. The chair ID, room ID,
    /// mode and bet state are left unchanged.
    /// </summary>
    private void ClearData()
    {
        this.mID = string.Empty;
        this.mName = string.Empty;
        this.mTurnAllChip = 0L;
        this.mIsPlaying = false;
    }
}
