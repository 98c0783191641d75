// The host's part, as Unity would play it: builds the objects that the scene and prefabs hold,
// wires their serialized fields before they are enabled, registers the take-coin page prefab in
// Resources, and hands in the game server's replies.
using System.Reflection;
using System.Text;
using ClientProto;
using Game6;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public UIGame4Player[] mSeats;
    public UIGame4Root mTable;
    public Transform mPot;
    public UITakeCoinPage mTakeCoinPrefab;
    public UIGame6HistoryPageItem mHistoryItem;
    public UIGame14ChatPage mChatPage;
    public UIGame14ChatEmotionItem[] mEmotionItems;
    /// <summary>
    /// Sprites carry only a name, so Show prints which one an image holds.
    /// </summary>
    public Sprite[] mEmotionSprites = Sprites("smile", "cry", "angry");
    public Sprite[] mTalkIcons = Sprites("talkLeft", "talkRight");

    /// <summary>
    /// Index i holds the sprite named "card" plus i; card values passed to the panels and the
    /// history row index this array, from 0 to 51.
    /// </summary>
    private readonly Sprite[] mCardSprites = new Sprite[52];

    /// <summary>
    /// Parents are built and wired before their children's scripts, and each script's fields are
    /// set by Wire before its object turns active.
    /// </summary>
    public static Scene Build()
    {
        Scene scene = new Scene();
        for (int i = 0; i < scene.mCardSprites.Length; i++)
        {
            scene.mCardSprites[i] = Sprites("card" + i)[0];
        }
        scene.mTable = Script<UIGame4Root>("Table", null);
        Wire(scene.mTable, "mTopMessageText", Node<Text>("TopMessage", scene.mTable.transform));
        scene.mPot = Node<RectTransform>("Pot", scene.mTable.transform);
        // The pot gets a world position (0,100,0) and an anchored position (0,50). A bet chip
        // flying by DOMove heads for the first, and one flying by DOAnchorPos heads for the
        // second.
        scene.mPot.position = new Vector3(0f, 100f, 0f);
        ((RectTransform)scene.mPot).anchoredPosition = new Vector2(0f, 50f);
        scene.mSeats = new UIGame4Player[] { scene.Seat("Seat0", true), scene.Seat("Seat1", false) };

        scene.mTakeCoinPrefab = Script<UITakeCoinPage>("UITakeCoinPage", null);
        Transform page = scene.mTakeCoinPrefab.transform;
        Wire(scene.mTakeCoinPrefab, "mCoinText", Node<Text>("Coin", page), "mMinText", Node<Text>("Min", page), "mMaxText", Node<Text>("Max", page), "mSeatText", Node<Text>("Seat", page));
        // Wire left the page active, so it is turned off again to serve as the template that
        // LoadUI copies.
        scene.mTakeCoinPrefab.gameObject.SetActive(false);
        // The page is registered under "UI/UITakeCoinPage", the path LoadUI passes to
        // Resources.Load before instantiating.
        Resources.Register(ResourceManager.GetTakeCoinPath(), scene.mTakeCoinPrefab.gameObject);

        scene.mHistoryItem = Script<UIGame6HistoryPageItem>("HistoryItem", null);
        Transform row = scene.mHistoryItem.transform;
        Image[] cards = new Image[5];
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i] = Node<Image>("Card" + i, row);
        }
        // The row gets five card images and the 52 card sprites, the same array the poker panels
        // index.
        Wire(scene.mHistoryItem, "mCardSprite", scene.mCardSprites, "mCardImage", cards, "mPlayerText", Node<Text>("Player", row), "mTypeText", Node<Text>("Type", row), "mBetText", Node<Text>("Bet", row), "mScoreText", Node<Text>("Score", row), "mDateText", Node<Text>("Date", row));

        scene.mChatPage = Script<UIGame14ChatPage>("ChatPage", null);
        Wire(scene.mChatPage, "mChatText", Node<Text>("Chat", scene.mChatPage.transform));
        scene.mEmotionItems = new UIGame14ChatEmotionItem[3];
        for (int i = 0; i < scene.mEmotionItems.Length; i++)
        {
            scene.mEmotionItems[i] = Script<UIGame14ChatEmotionItem>("Emoji" + i, scene.mChatPage.transform);
            // Each emoji item gets an Icon image, a Button on its own object (so Get finds it by
            // the item's name), and the chat page as mFather.
            Wire(scene.mEmotionItems[i], "mIconImage", Node<Image>("Icon", scene.mEmotionItems[i].transform), "mItemButton", scene.mEmotionItems[i].gameObject.AddComponent<Button>(), "mFather", scene.mChatPage);
        }
        return scene;
    }

    /// <summary>
    /// The game server's replies: the logged-in user's coins and the room-enter info.
    /// </summary>
    public static void HandIn(long coin, long ante, long minGold, long maxGold)
    {
        // SetUserData replaces the whole UserData, so each HandIn overwrites the coins left by the
        // previous one.
        LMMonoSingleton<LoginManager>.GetInstance().SetUserData(new UserData { coin = coin });
        // With ante 50, minGold 100 and maxGold 1000 this gives
        // {"ante":50,"minGold":100,"maxGold":1000}, whose keys match the fields of
        // FixRoomTexasInfo.
        string settings = "{\"ante\":" + ante + ",\"minGold\":" + minGold + ",\"maxGold\":" + maxGold + "}";
        LMMonoSingleton<LobbyManager>.GetInstance().SetRoomEnterInfo(new SC_CMD_ROOM_ENTER_body { gameid = 4, roomInfo = new RoomInfo { fixRoomPrivate = settings } });
    }

    public static T Get<T>(Component root, string path)
    {
        // Transform.Find takes a slash-separated path below root, such as "Poker/Game/BetChip".
        // The path must exist, because a null result from Find is not checked before GetComponent.
        return root.transform.Find(path).GetComponent<T>();
    }

    /// <summary>
    /// What a part of the UI shows: its active descendants with their labels and sprites.
    /// </summary>
    public static string Show(Component root)
    {
        StringBuilder text = new StringBuilder();
        Describe(root.transform, string.Empty, text);
        // TrimEnd drops the space that Describe appends after the last node.
        return text.ToString().TrimEnd();
    }

    /// <summary>
    /// Depth-first: an inactive child is skipped together with its whole subtree. A Text label
    /// takes precedence over an Image. For example, a name label under Poker/Game appears as
    /// Poker/Game/Name="Alice".
    /// </summary>
    private static void Describe(Transform node, string path, StringBuilder text)
    {
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Text label = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            text.Append(path + child.name);
            if (label != null)
            {
                text.Append("=\"" + label.text + "\"");
            }
            else if (image != null)
            {
                // A null sprite leaves the brackets empty. A fill of 0.5 prints as [card12 0.5],
                // while a full fill adds nothing.
                text.Append("[" + image.sprite?.name + (image.fillAmount < 1f ? " " + image.fillAmount : string.Empty) + "]");
            }
            text.Append(" ");
            Describe(child, path + child.name + "/", text);
        }
    }

    /// <summary>
    /// A seat with separate game and watch panels, or with one panel in both fields.
    /// </summary>
    private UIGame4Player Seat(string name, bool twoPanels)
    {
        UIGame4Player seat = Script<UIGame4Player>(name, mTable.transform);
        Transform pokerRoot = Node<RectTransform>("Poker", seat.transform);
        UIGame4PlayerPoker game = Poker("Game", pokerRoot);
        Button invite = Node<Button>("Invite", seat.transform);
        Button sitdown = Node<Button>("Sitdown", seat.transform);
        // An image child of the sit-down button, named "jiantou", which Show lists under Sitdown.
        Node<Image>("jiantou", sitdown.transform);
        UIGame4PlayerChip chip = Script<UIGame4PlayerChip>("StartUpChip", seat.transform);
        Wire(chip, "mChipText", Node<Text>("Text", chip.transform));
        UIGame4Talk talk = Script<UIGame4Talk>("Talk", seat.transform);
        Wire(talk, "mTalkText", Node<Text>("Text", talk.transform), "mBubbleImage", Node<Image>("Bubble", talk.transform));
        // Wire activated the talk bubble, so it is hidden again until a talk is played.
        talk.gameObject.SetActive(false);
        // With twoPanels false, the same panel object fills both the game and watch fields.
        Wire(seat, "mUIGame4PlayerPokerGame", game, "mUIGame4PlayerPokerWatch", twoPanels ? Poker("Watch", pokerRoot) : game, "mPokerRootObj", pokerRoot.gameObject, "mInviteRootObj", invite.gameObject, "mSitdownRootObj", sitdown.gameObject, "mInviteButton", invite, "mSitdownButton", sitdown, "mTalk", talk, "mPlayerStartUpChip", chip);
        return seat;
    }

    private UIGame4PlayerPoker Poker(string name, Transform parent)
    {
        UIGame4PlayerPoker poker = Script<UIGame4PlayerPoker>(name, parent);
        Transform panel = poker.transform;
        Image[] cards = new Image[] { Node<Image>("Card0", panel), Node<Image>("Card1", panel) };
        // The two card images start 20 units either side of x = 0 at y = -200, and the bet chip at
        // (0,-150); these are the places the deal and chip-flight printouts are measured against.
        cards[0].transform.position = new Vector3(-20f, -200f, 0f);
        cards[1].transform.position = new Vector3(20f, -200f, 0f);
        Text betChip = Node<Text>("BetChip", panel);
        betChip.transform.position = new Vector3(0f, -150f, 0f);
        // mCardTypeSprites is indexed from 0 by card type, so type 1 shows "pair" and type 7 shows
        // "four".
        Wire(poker, "mNameText", Node<Text>("Name", panel), "mChipsText", Node<Text>("Chips", panel), "mChangeChipText", Node<Text>("Change", panel),
            "mBetChipObj", betChip.gameObject, "mBetChipText", betChip, "mCardImages", cards, "mCardSprites", mCardSprites, "mCardBackSprite", Sprites("back")[0],
            "mCardTypeImage", Node<Image>("CardType", panel), "mCardTypeSprites", Sprites("highCard", "pair", "twoPair", "three", "straight", "flush", "fullHouse", "four", "straightFlush", "royalFlush"),
            "mProgressImage", Node<Image>("Progress", panel), "mFoldObj", Node<RectTransform>("Fold", panel).gameObject, "mAllInObj", Node<RectTransform>("AllIn", panel).gameObject,
            "mWinEffectObj", Node<RectTransform>("Win", panel).gameObject, "mOperateObj", Node<RectTransform>("Operate", panel).gameObject, "mPlayerEnd", Node<RectTransform>("End", panel),
            "mSendCard", Node<UIGame4SendCardAnimation>("Deal", panel));
        return poker;
    }

    private static Sprite[] Sprites(params string[] names)
    {
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            sprites[i] = new Sprite { name = names[i] };
        }
        return sprites;
    }

    /// <summary>
    /// A new object under parent with the component T; a RectTransform is the object's own.
    /// </summary>
    private static T Node<T>(string name, Transform parent) where T : Component, new()
    {
        GameObject node = new GameObject(name);
        node.transform.SetParent(parent);
        // A component the new object already has, such as its own transform, is returned instead
        // of a second one being added.
        return node.GetComponent<T>() ?? node.AddComponent<T>();
    }

    /// <summary>
    /// A script on a new inactive object, enabled once Wire has set its fields.
    /// </summary>
    private static T Script<T>(string name, Transform parent) where T : MonoBehaviour, new()
    {
        GameObject node = new GameObject(name);
        // Deactivating before AddComponent keeps Unity's Awake and OnEnable from running until
        // Wire activates the object.
        node.SetActive(false);
        node.transform.SetParent(parent);
        return node.AddComponent<T>();
    }

    /// <summary>
    /// fields alternates field names with values, such as "mChipText", text. GetField includes
    /// private fields. A misspelled name yields null and throws, and a value of the wrong type
    /// makes SetValue throw.
    /// </summary>
    private static void Wire(Component target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        }
        target.gameObject.SetActive(true);
    }
}
