// The start: builds the scene as the host, hands in the server's replies, then runs one short round
// through every job, calling the public methods as the table, history page and chat page would and
// printing after each step what the UI shows.
using System;
using ClientProto;
using DG.Tweening;
using Game6;
using LMGame;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each step prints state that earlier steps left behind. For example, the 5100 chips
    /// re-entered at step 7 are the total reached by the +300 of step 3.
    /// </summary>
    public static void Main()
    {
        // Build wires every serialized field and activates each scripted object. HandIn then gives
        // the user 150 coins and a room with ante 50, minGold 100 and maxGold 1000.
        Scene scene = Scene.Build();
        Scene.HandIn(150L, 50L, 100L, 1000L);
        // Seat0 was built with separate game and watch panels, and seat1 with one panel in both
        // fields, so step 1 prints the watch-panel check for both kinds.
        UIGame4Player seat0 = scene.mSeats[0];
        UIGame4Player seat1 = scene.mSeats[1];

        seat0.SetPlayerModel(PlayerMode.enPlayerMode_Game, true);
        seat0.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5000L }, 0, "room8");
        seat1.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        seat1.PlayerEnterRoom(new RoomMember { id = "u2", name = "Bob", chips = 3000L }, 1, "room8");
        Print("1 enter: seat0 " + seat0.GetID() + "/" + seat0.GetName() + "/" + seat0.GetChairID() + " separate watch panel " + seat0.GetCurrentIsWatchMode() + ", seat1 separate watch panel " + seat1.GetCurrentIsWatchMode(), seat0, seat1);

        seat0.AddTurnBet(BetType.enBetType_Call, 20L);
        seat0.AddTurnBet(BetType.enBetType_Raise, 40L);
        Print("2 bets 20 + 40: turn total " + seat0.GetTurnAllChip() + ", bet state " + seat0.GetBetState(), seat0);
        seat0.SetTurnChip(100L);
        long setTotal = seat0.GetTurnAllChip();
        seat0.ClearTurnChip();
        seat0.ResetTurn();
        seat0.HideTurnChip();
        seat0.ResetChips();
        Print("2 set 100 -> " + setTotal + ", cleared -> " + seat0.GetTurnAllChip() + ", reset bet state " + seat0.GetBetState() + ", chip hidden", seat0);

        seat0.SetChips(4800L);
        // 4800 plus the change of 300 gives the 5100 total. The one-second step that follows
        // equals the poker panel's HAND_TWEEN_TIME.
        seat0.UpdateHand(4800L, 300L, 5100L);
        // DOTween.ManualUpdate advances tweens by the given scaled and unscaled seconds, so the
        // run moves animations forward without waiting on real time.
        DOTween.ManualUpdate(1f, 1f);
        Print("3 hand +300 over 1s", seat0);
        seat0.SetPlayingState(true);
        seat0.PlayBeginFlowCoin(50L);
        Tween flight = seat0.PlayChipFlyTween(true, scene.mPot);
        // Half a second is the poker panel's CHIP_FLY_TIME, so the printed chip position is taken
        // at the length of one full flight.
        DOTween.ManualUpdate(0.5f, 0.5f);
        Print("3 ante 50 flies to the pot: chip at " + Scene.Get<Text>(seat0, "Poker/Game/BetChip").transform.position + ", moved " + seat0.GetTimeMoveChips() + ", tween " + (flight != null), seat0);
        // Closing with a null target, then printing, shows the seat after the flight has been
        // stopped.
        seat0.PlayChipFlyTween(false, null);
        Print("3 flight closed", seat0);

        seat0.PlayerOperate(new int[] { 12, 25 }, true, 0.4f);
        // 0.2 s of the 0.4 s deal time passes before the stop, which is the half way that the
        // print names.
        DOTween.ManualUpdate(0.2f, 0.2f);
        seat0.StopPlayMoveCard();
        Transform card = Scene.Get<Image>(seat0, "Poker/Game/Card0").transform;
        Print("4 dealt, stopped half way at " + card.position, seat0);
        seat0.ResetSendCard();
        Print("4 reset to the deal start " + card.position + " by " + seat0.GetCardTransform().name, seat0);
        seat0.ShowCards(new int[] { 12, 25 }, false);
        seat0.ShowCardType(1, 12);
        seat0.SetPlayerOperateActive(true);
        Print("4 backs, card type, operate", seat0);
        seat0.ClearPlayMoveCard();
        Print("4 moving cards cleared", seat0);

        seat0.PlayerMoveOperate(10f);
        // Half of the 10 s countdown elapses before printing. Scene.Show lists an image's fill
        // amount whenever it is below 1.
        DOTween.ManualUpdate(5f, 5f);
        Print("5 countdown of 10s after 5s", seat0);
        // The mover id u2 is not seat0's member u1, but the next call's u1 is, so the two calls
        // show the other player's turn and then the seat's own turn.
        seat0.SetPlayerMask("u2", 10f);
        Print("5 another player's turn", seat0);
        seat0.SetPlayerMask("u1", 10f);
        seat0.StopTurn();
        seat0.StopPlayerCountDown();
        Print("5 turn stopped", seat0);

        seat0.PlayerCom(new CmpPlayer { cardType = 7, cardValue = 12, isWin = true }, new int[] { 12, 25 });
        seat0.PlayerPotCompare(new PotCmpRes { winChip = 600L });
        seat0.ShowFold();
        seat0.ShowAllIn();
        Print("6 showdown won 600, fold, all-in, chips fly to " + seat0.GetPlayerEnd().name, seat0);

        seat0.ResetPlaying(0L);
        Print("7 hand end in game mode: playing " + seat0.GetIsPlaying() + ", active playing " + seat0.IsActivePlaying(), seat0);
        seat0.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        // Re-entering in watch mode with 5100 chips, the total from step 3, before ending the hand
        // with a turn chip of 80.
        seat0.PlayerEnterRoom(new RoomMember { id = "u1", name = "Alice", chips = 5100L }, 0, "room8");
        seat0.ResetPlaying(80L);
        // 0.3 s equals SCALE_TIME of UIGame4PlayerChip.
        DOTween.ManualUpdate(0.3f, 0.3f);
        Print("7 hand end in watch mode with a turn chip of 80", seat0);

        seat1.SetHistoryMember(new hisMemberInfo { bIsSet = true, name = "Bob", cards = new int[] { 3, 4 }, winChip = -200L }, false);
        Print("8 history seat", seat1);
        // A default hisMemberInfo has bIsSet false, and its name and cards are null.
        seat1.SetHistoryMember(new hisMemberInfo(), false);
        Print("8 history seat unset", seat1);

        seat1.PlayTalkHead(true, "Good luck!", scene.mTalkIcons);
        Print("9 talk", seat1);

        seat1.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        // A null member with 150 coins still handed in from the first HandIn; the print text names
        // this an empty seat.
        seat1.PlayerEnterRoom(null, 1, "room8");
        Print("sit-down: empty seat, 150 coins, ante 50", seat1);
        // 99 coins is one below the minGold of 100 in the room settings.
        Scene.HandIn(99L, 50L, 100L, 1000L);
        seat1.ResetPlaying(0L);
        Print("sit-down: 99 coins", seat1);
        // Scene.Get finds the Sitdown button under the seat, and Invoke fires its listeners as a
        // tap would.
        Scene.Get<Button>(seat1, "Sitdown").onClick.Invoke();
        Print("sit-down click with 99 coins, minimum 100", scene.mTable);
        // 600 lies between minGold 100 and maxGold 1000.
        Scene.HandIn(600L, 50L, 100L, 1000L);
        Scene.Get<Button>(seat1, "Sitdown").onClick.Invoke();
        Print("sit-down click with 600 coins: take-coin page", scene.mTakeCoinPrefab);
        seat1.SwitchSitdownState(false);
        Print("switched to invite", seat1);
        Console.WriteLine("== invite click");
        // Nothing is printed after this click, so only what the click itself writes follows the
        // heading.
        Scene.Get<Button>(seat1, "Invite").onClick.Invoke();

        // Card values index the row's 52 card sprites. Five values fill all five card images, and
        // the two-card row and the row with a null Card follow.
        scene.mHistoryItem.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new int[] { 0, 13, 26, 39, 51 } });
        Print("history row, five cards", scene.mHistoryItem);
        scene.mHistoryItem.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new int[] { 7, 8 } });
        Print("history row, two cards", scene.mHistoryItem);
        scene.mHistoryItem.SetHistoryItem(new UIGame6HistoryPage.HistoryItem());
        Print("history row, no cards", scene.mHistoryItem);

        scene.mEmotionItems[0].SetSprite(new ChatEmojItem { mEmojName = "cry" }, scene.mEmotionSprites);
        scene.mEmotionItems[1].UpdateView(new ChatEmojItem { mEmojName = "angry" }, scene.mEmotionSprites);
        // Turning the second item off and on takes it through Unity's disable and enable before
        // its button is tapped.
        scene.mEmotionItems[1].gameObject.SetActive(false);
        scene.mEmotionItems[1].gameObject.SetActive(true);
        // Emoji1 is the second item's object, where Build put its Button. The chat page's printout
        // comes from its chat text, which SendEmotion extends with one bracketed name per line.
        Scene.Get<Button>(scene.mChatPage, "Emoji1").onClick.Invoke();
        Print("chat: two emoji shown, the second tapped", scene.mChatPage);
    }

    /// <summary>
    /// Writes the step as a heading, then one line per root listing its active descendants as
    /// Scene.Show renders them.
    /// </summary>
    private static void Print(string step, params Component[] roots)
    {
        Console.WriteLine("== " + step);
        foreach (Component root in roots)
        {
            Console.WriteLine("   " + root.name + ": " + Scene.Show(root));
        }
    }
}
