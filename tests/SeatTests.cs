/*
 * Drives one UIGame4Player seat, seats[0], through entering, betting, dealing, countdown, results,
 * hand end, history and talk, then reads its labels, sprites, shown flags and positions. Each test
 * starts from HandIn(150, 50, 100, 1000) with member u1 seated in game mode at chair 0. Tweens
 * advance only when a test calls DOTween.ManualUpdate, so every timed assert follows an explicit
 * step.
 */
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in, the singletons and the tweens are shared, as in one running game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SeatTests
{
    /// <summary>
    /// xUnit creates a new instance per test, so Scene.Build runs once for each test.
    /// </summary>
    private readonly Scene mScene = Scene.Build();

    private readonly UIGame4Player mSeat;

    public SeatTests()
    {
        Scene.HandIn(150L, 50L, 100L, 1000L);
        mSeat = mScene.mSeats[0];
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Game, true);
        mSeat.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5000L }, 0, "room8");
    }

    public static string Label(Component root, string path)
    {
        return Scene.Get<Text>(root, path).text;
    }

    public static bool Shown(Component root, string path)
    {
        // activeSelf reads only the object's own flag, so a child can report shown while a parent
        // such as Poker is hidden.
        return root.transform.Find(path).gameObject.activeSelf;
    }

    [Fact]
    public void EnterRoomShowsTheMemberOnThePanelOfTheMode()
    {
        Assert.Equal("u1/Alice/0", mSeat.GetID() + "/" + mSeat.GetName() + "/" + mSeat.GetChairID());
        Assert.Equal("Alice 5,000", Label(mSeat, "Poker/Game/Name") + " " + Label(mSeat, "Poker/Game/Chips"));
        Assert.False(Shown(mSeat, "Poker/Watch"));
        Assert.True(mSeat.GetCurrentIsWatchMode());
        Assert.False(mScene.mSeats[1].GetCurrentIsWatchMode());

        // Switching to watch mode clears the id; the next member then fills the Watch panel
        // instead of Game.
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        Assert.Equal(string.Empty, mSeat.GetID());
        mSeat.PlayerEnterRoom(new RoomMember { id = "u3", name = "Carol", chips = 10L }, 0, "room8");
        Assert.Equal("Carol", Label(mSeat, "Poker/Watch/Name"));
        Assert.False(Shown(mSeat, "Poker/Game"));

        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Game, true);
        // A null member in game mode still records chair 2 but hides the Poker panel, leaving
        // Invite.
        mSeat.PlayerEnterRoom(null, 2, "room8");
        Assert.Equal(2, mSeat.GetChairID());
        Assert.False(Shown(mSeat, "Poker"));
        Assert.True(Shown(mSeat, "Invite"));
    }

    [Fact]
    public void TurnBetsAddUpUntilCleared()
    {
        // Bets add up, 20 + 40 = 60, and the bet state becomes the last type given, Raise.
        mSeat.AddTurnBet(BetType.enBetType_Call, 20L);
        mSeat.AddTurnBet(BetType.enBetType_Raise, 40L);
        Assert.Equal("60", Label(mSeat, "Poker/Game/BetChip"));
        Assert.Equal(60L, mSeat.GetTurnAllChip());
        Assert.Equal((int)BetType.enBetType_Raise, mSeat.GetBetState());
        // SetTurnChip replaces the total rather than adding to it: 100, not 160.
        mSeat.SetTurnChip(100L);
        Assert.Equal(100L, mSeat.GetTurnAllChip());
        mSeat.ClearTurnChip();
        Assert.Equal(0L, mSeat.GetTurnAllChip());
        mSeat.ResetTurn();
        Assert.Equal(0, mSeat.GetBetState());
        mSeat.HideTurnChip();
        Assert.False(Shown(mSeat, "Poker/Game/BetChip"));
    }

    [Fact]
    public void StartUpChipShowsABetWhenNoPanelIsShownAndHidesOnlyWhenFullyShown()
    {
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        mSeat.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5000L }, 0, "room8");
        // In watch mode no Game panel shows, so ResetPlaying's 80 appears on StartUpChip, and
        // HideTurnChip right after leaves it shown.
        mSeat.ResetPlaying(80L);
        DOTween.ManualUpdate(0.1f, 0.1f);
        Assert.Equal("80", Label(mSeat, "StartUpChip/Text"));
        mSeat.HideTurnChip();
        Assert.True(Shown(mSeat, "StartUpChip"));

        // After a 30 bet HideTurnChip does hide the chip, and ResetChips then empties its label.
        mSeat.AddTurnBet(BetType.enBetType_Call, 30L);
        Assert.Equal("30", Label(mSeat, "StartUpChip/Text"));
        mSeat.HideTurnChip();
        Assert.False(Shown(mSeat, "StartUpChip"));
        mSeat.ResetChips();
        Assert.Equal(string.Empty, Label(mSeat, "StartUpChip/Text"));
    }

    [Fact]
    public void ChipsTweenAndTheBetChipFlies()
    {
        mSeat.SetChips(4800L);
        mSeat.UpdateHand(4800L, 300L, 5100L);
        // Half of a one-second linear tween gives 4800 + 300 × 0.5 = 4950, while the change label
        // shows the full +300 at once.
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal("4,950 +300", Label(mSeat, "Poker/Game/Chips") + " " + Label(mSeat, "Poker/Game/Change"));
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal("5,100", Label(mSeat, "Poker/Game/Chips"));

        // Not playing yet, so no bet chip shows; once playing, the 50 comes off the chips, 5100 -
        // 50 = 5050.
        mSeat.PlayBeginFlowCoin(50L);
        Assert.False(Shown(mSeat, "Poker/Game/BetChip"));
        mSeat.SetPlayingState(true);
        mSeat.PlayBeginFlowCoin(50L);
        Assert.Equal("5,050 50", Label(mSeat, "Poker/Game/Chips") + " " + Label(mSeat, "Poker/Game/BetChip"));

        Transform chip = mSeat.transform.Find("Poker/Game/BetChip");
        Assert.NotNull(mSeat.PlayChipFlyTween(true, mScene.mPot));
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal(mScene.mPot.position, chip.position);
        Assert.Equal(50L, mSeat.GetTimeMoveChips());
        // Passing false returns no tween, hides the chip and puts it back at (0, -150, 0).
        Assert.Null(mSeat.PlayChipFlyTween(false, null));
        Assert.False(chip.gameObject.activeSelf);
        Assert.Equal(new Vector3(0f, -150f, 0f), chip.position);

        // With the third argument true the move is made on anchoredPosition, ending at (0, 50).
        mSeat.PlayChipFlyTween(true, mScene.mPot, true);
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal(new Vector2(0f, 50f), ((RectTransform)chip).anchoredPosition);
    }

    [Fact]
    public void CardsAreDealtShownAndCleared()
    {
        Transform card = mSeat.transform.Find("Poker/Game/Card0");
        mSeat.PlayerOperate(new int[] { 12, 25 }, true, 0.4f);
        Assert.Equal("card12 card25", Scene.Get<Image>(mSeat, "Poker/Game/Card0").sprite.name + " " + Scene.Get<Image>(mSeat, "Poker/Game/Card1").sprite.name);
        // 0.2 of 0.4 seconds is half way to the slot (-20, -200, 0); StopPlayMoveCard freezes the
        // card there, and the next 0.2 s step shows that nothing moves it on.
        DOTween.ManualUpdate(0.2f, 0.2f);
        mSeat.StopPlayMoveCard();
        DOTween.ManualUpdate(0.2f, 0.2f);
        Assert.Equal(new Vector3(-10f, -100f, 0f), card.position);
        mSeat.ResetSendCard();
        Assert.Equal(mSeat.GetCardTransform().transform.position, card.position);
        // After the reset a second deal with the same cards still lands on the slot.
        mSeat.PlayerOperate(new int[] { 12, 25 }, true, 0.4f);
        DOTween.ManualUpdate(0.4f, 0.4f);
        Assert.Equal(new Vector3(-20f, -200f, 0f), card.position);

        // With one card and false, the shown card is the back and the unused Card1 is hidden.
        mSeat.ShowCards(new int[] { 12 }, false);
        Assert.Equal("back", Scene.Get<Image>(mSeat, "Poker/Game/Card0").sprite.name);
        Assert.False(Shown(mSeat, "Poker/Game/Card1"));
        mSeat.ShowCardType(1, 12);
        Assert.Equal("pair", Scene.Get<Image>(mSeat, "Poker/Game/CardType").sprite.name);
        mSeat.SetPlayerOperateActive(true);
        Assert.True(Shown(mSeat, "Poker/Game/Operate"));
        mSeat.ClearPlayMoveCard();
        Assert.False(card.gameObject.activeSelf);
    }

    [Fact]
    public void CountdownRunsOnlyForTheMover()
    {
        Image progress = Scene.Get<Image>(mSeat, "Poker/Game/Progress");
        mSeat.PlayerMoveOperate(10f);
        DOTween.ManualUpdate(5f, 5f);
        Assert.Equal(0.5f, progress.fillAmount);
        // The mask shows the countdown only when the id is this seat's, u1.
        mSeat.SetPlayerMask("u2", 10f);
        Assert.False(progress.gameObject.activeSelf);
        mSeat.SetPlayerMask("u1", 10f);
        Assert.True(progress.gameObject.activeSelf);
        mSeat.SetPlayerOperateActive(true);
        mSeat.StopTurn();
        Assert.False(progress.gameObject.activeSelf || Shown(mSeat, "Poker/Game/Operate"));
        mSeat.PlayerMoveOperate(10f);
        // After the stop a further 5 s step leaves the fill at 1 and the bar hidden, so the
        // countdown no longer runs.
        mSeat.StopPlayerCountDown();
        DOTween.ManualUpdate(5f, 5f);
        Assert.Equal(1f, progress.fillAmount);
        Assert.False(progress.gameObject.activeSelf);
    }

    [Fact]
    public void ResultsShowOnThePanel()
    {
        // Card type 7 shows the four sprite and the given cards replace the faces; a loss keeps
        // Win hidden.
        mSeat.PlayerCom(new CmpPlayer { cardType = 7, isWin = false }, new int[] { 1, 2 });
        Assert.Equal("four card1", Scene.Get<Image>(mSeat, "Poker/Game/CardType").sprite.name + " " + Scene.Get<Image>(mSeat, "Poker/Game/Card0").sprite.name);
        Assert.False(Shown(mSeat, "Poker/Game/Win"));
        mSeat.PlayerCom(new CmpPlayer { cardType = 7, isWin = true }, new int[] { 1, 2 });
        Assert.True(Shown(mSeat, "Poker/Game/Win"));
        mSeat.PlayerPotCompare(new PotCmpRes { winChip = 600L });
        Assert.Equal("+600", Label(mSeat, "Poker/Game/Change"));
        mSeat.ShowFold();
        mSeat.ShowAllIn();
        Assert.True(Shown(mSeat, "Poker/Game/Fold") && Shown(mSeat, "Poker/Game/AllIn"));
        Assert.Same(mSeat.transform.Find("Poker/Game/End"), mSeat.GetPlayerEnd());
        mSeat.ShowWinEffect();

        // Entering the room again clears the result marks shown above.
        mSeat.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5000L }, 0, "room8");
        Assert.False(Shown(mSeat, "Poker/Game/Fold") || Shown(mSeat, "Poker/Game/Win") || Shown(mSeat, "Poker/Game/Change"));
    }

    [Fact]
    public void HandEndEmptiesTheSeat()
    {
        mSeat.SetPlayingState(true);
        Assert.True(mSeat.IsActivePlaying());
        // IsActivePlaying needs both the playing state and a true second argument to
        // SetPlayerModel; GetIsPlaying needs only the former.
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Game, false);
        mSeat.SetPlayingState(true);
        Assert.True(mSeat.GetIsPlaying());
        Assert.False(mSeat.IsActivePlaying());
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Game, true);
        mSeat.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5000L }, 0, "room8");
        mSeat.AddTurnBet(BetType.enBetType_Call, 20L);
        // ResetPlaying ends the hand: the turn chips are dropped and the seat goes back to the
        // empty Invite look.
        mSeat.ResetPlaying(0L);
        Assert.False(mSeat.GetIsPlaying());
        Assert.Equal(0L, mSeat.GetTurnAllChip());
        Assert.Equal("Invite", Scene.Show(mSeat));
    }

    [Fact]
    public void HistorySeatShowsAPastPlayer()
    {
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        // True shows the faces and a -200 result with an empty chips label; false shows card
        // backs, and a default info without bIsSet empties the seat and its name.
        mSeat.SetHistoryMember(new hisMemberInfo { bIsSet = true, name = "Bob", cards = new int[] { 3, 4 }, winChip = -200L }, true);
        Assert.Equal("Poker Poker/Game Poker/Game/Card0[card3] Poker/Game/Card1[card4] Poker/Game/Name=\"Bob\" Poker/Game/Chips=\"\" Poker/Game/Change=\"-200\" Poker/Game/End Poker/Game/Deal", Scene.Show(mSeat));
        mSeat.SetHistoryMember(new hisMemberInfo { bIsSet = true, name = "Dan", cards = new int[] { 3, 4 } }, false);
        Assert.Equal("back", Scene.Get<Image>(mSeat, "Poker/Game/Card0").sprite.name);
        mSeat.SetHistoryMember(new hisMemberInfo(), false);
        Assert.Equal("Invite", Scene.Show(mSeat));
        Assert.Equal(string.Empty, Label(mSeat, "Poker/Game/Name"));
    }

    [Fact]
    public void TalkShowsOnTheGivenSide()
    {
        // false picks the right bubble, talkIcon[1] in UIGame4Talk.
        mSeat.PlayTalkHead(false, "Hi", mScene.mTalkIcons);
        Assert.Equal("Hi talkRight", Label(mSeat, "Talk/Text") + " " + Scene.Get<Image>(mSeat, "Talk/Bubble").sprite.name);
        Assert.True(Shown(mSeat, "Talk"));
    }
}
