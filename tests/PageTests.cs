/*
 * Checks an empty seat, seats[1], and two list items: the sitdown arrow and click against the
 * hand-in values, the take-coin page the click opens, the invite sound, history rows and chat
 * emoji items. Each test starts from HandIn(100, 50, 100, 1000) and a seat left empty in watch
 * mode at chair 1 of room8; later HandIn calls give new values.
 */
using Game6;
using LMGame;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from its own Scene.Build and the
    /// constructor's hand-in.
    /// </summary>
    private readonly Scene mScene = Scene.Build();

    private readonly UIGame4Player mSeat;

    public PageTests()
    {
        Scene.HandIn(100L, 50L, 100L, 1000L);
        mSeat = mScene.mSeats[1];
        mSeat.SetPlayerModel(PlayerMode.enPlayerMode_Watch, true);
        mSeat.PlayerEnterRoom(null, 1, "room8");
    }

    [Fact]
    public void SitdownArrowNeedsTwiceTheAnte()
    {
        Assert.True(SeatTests.Shown(mSeat, "Sitdown/jiantou"));
        Assert.False(SeatTests.Shown(mSeat, "Invite"));
        // The first hand-in value drops from 100 to 99 while the second stays 50; after
        // ResetPlaying redraws the seat, the arrow goes and Sitdown stays.
        Scene.HandIn(99L, 50L, 100L, 1000L);
        mSeat.ResetPlaying(0L);
        Assert.False(SeatTests.Shown(mSeat, "Sitdown/jiantou"));
        Assert.True(SeatTests.Shown(mSeat, "Sitdown"));
        mSeat.SwitchSitdownState(false);
        Assert.Equal("Invite", Scene.Show(mSeat));
        mSeat.SwitchSitdownState(true);
        Assert.Equal("Sitdown", Scene.Show(mSeat));
    }

    [Fact]
    public void SitdownClickChecksTheMinimumThenOpensTheTakeCoinPage()
    {
        Scene.HandIn(99L, 50L, 100L, 1000L);
        Button sitdown = Scene.Get<Button>(mSeat, "Sitdown");
        // With 99 the click only shows the top message; the take-coin page's Coin label stays
        // empty, so the page never opened.
        sitdown.onClick.Invoke();
        Assert.Equal("金币不足，无法坐下", SeatTests.Label(mScene.mTable, "TopMessage"));
        Assert.Equal(string.Empty, SeatTests.Label(mScene.mTakeCoinPrefab, "Coin"));

        Scene.HandIn(600L, 50L, 100L, 1000L);
        sitdown.onClick.Invoke();
        // Values trace through UITakeCoinPage.Init: Min is the third hand-in value, Max is
        // min(1000, 600) = 600, and Seat joins game 4, room8 and chair 1.
        Assert.Equal("Coin=\"600\" Min=\"100\" Max=\"600\" Seat=\"4/room8/1\"", Scene.Show(mScene.mTakeCoinPrefab));
        Assert.Equal("OtherCommonButton", LMMonoSingleton<SoundManager>.GetInstance().GetComponent<AudioSource>().clip.name);
        Scene.HandIn(5000L, 50L, 100L, 1000L);
        sitdown.onClick.Invoke();
        // With 5000 coins the fourth value caps Max: min(1000, 5000) = 1000, printed with a group
        // separator.
        Assert.Equal("1,000", SeatTests.Label(mScene.mTakeCoinPrefab, "Max"));
    }

    [Fact]
    public void InviteClickPlaysTheButtonSound()
    {
        SoundManager sound = LMMonoSingleton<SoundManager>.GetInstance();
        sound.PlaySfx(SFXType.OtherCommonButton);
        // Clearing the clip after a first play means the later assert passes only if the Invite
        // click plays the sound again.
        sound.GetComponent<AudioSource>().clip = null;
        mSeat.SwitchSitdownState(false);
        Scene.Get<Button>(mSeat, "Invite").onClick.Invoke();
        Assert.Equal("OtherCommonButton", sound.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void HistoryRowShowsTheHandsCardsAndLabels()
    {
        UIGame6HistoryPageItem row = mScene.mHistoryItem;
        row.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new int[] { 0, 13, 26, 39, 51 } });
        Assert.Equal("Card0[card0] Card1[card13] Card2[card26] Card3[card39] Card4[card51] Player=\"我dsankdjlsndjksahcxznnfosia\" Type=\"牌型：四条\" Bet=\"下注：20,181,123\" Score=\"得分：2,200\" Date=\"日期：8102/9/28\"", Scene.Show(row));
        // Text here estimates width as characters times font size, so the 27-character name at the
        // default size 14 gives 378, which the row sets as the Player label's width.
        Assert.Equal(27 * 14f, Scene.Get<RectTransform>(row, "Player").sizeDelta.x);
        row.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new int[] { 7, 8 } });
        // Only as many Card slots show as the item has cards, here two; SetHistoryItem_2 does the
        // same with three.
        Assert.StartsWith("Card0[card7] Card1[card8] Player=", Scene.Show(row));
        row.SetHistoryItem_2(new UIGame6HistoryPage.HistoryItem { Card = new int[] { 1, 2, 3 } });
        Assert.StartsWith("Card0[card1] Card1[card2] Card2[card3] Player=", Scene.Show(row));
        string shown = Scene.Show(row);
        row.SetHistoryItem(new UIGame6HistoryPage.HistoryItem());
        Assert.Equal(shown, Scene.Show(row));
    }

    [Fact]
    public void EmojiShowsTheSpriteOfItsName()
    {
        UIGame14ChatEmotionItem item = mScene.mEmotionItems[0];
        item.SetSprite(new ChatEmojItem { mEmojName = "cry" }, mScene.mEmotionSprites);
        Assert.Equal("cry", Scene.Get<Image>(item, "Icon").sprite.name);
        item.UpdateView(new ChatEmojItem { mEmojName = "angry" }, mScene.mEmotionSprites);
        Assert.Equal("angry", Scene.Get<Image>(item, "Icon").sprite.name);
        item.SetSprite(new ChatEmojItem { mEmojName = "wink" }, mScene.mEmotionSprites);
        Assert.Equal("angry", Scene.Get<Image>(item, "Icon").sprite.name);
    }

    [Fact]
    public void EmojiTapSendsOncePerTapToItsPage()
    {
        UIGame14ChatEmotionItem item = mScene.mEmotionItems[1];
        item.SetSprite(new ChatEmojItem { mEmojName = "smile" }, mScene.mEmotionSprites);
        // Turning the object off and on runs OnDisable and OnEnable; one tap still gives a single
        // [smile], so re-enabling adds no second send.
        item.gameObject.SetActive(false);
        item.gameObject.SetActive(true);
        item.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("[smile]", SeatTests.Label(mScene.mChatPage, "Chat"));

        item.mFather = null;
        item.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("[smile]", SeatTests.Label(mScene.mChatPage, "Chat"));
    }
}
