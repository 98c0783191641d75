using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy-in page: shows the user's coins and how much can be taken to the table, from minGold up
/// to the lesser of maxGold and the coins, and the room and seat that the
/// coins are taken to.
/// </summary>
public class UITakeCoinPage : MonoBehaviour
{
    [SerializeField]
    private Text mCoinText;

    [SerializeField]
    private Text mMinText;

    [SerializeField]
    private Text mMaxText;

    [SerializeField]
    private Text mSeatText;

    public void Init(long coin, long minGold, long maxGold, int gameID, string roomID, int takeType, int chairID, bool isSitdown, long takenCoin)
    {
        base.gameObject.SetActive(true);
        this.mCoinText.text = NumberManager.ConvertToString(coin);
        this.mMinText.text = NumberManager.ConvertToString(minGold);
        this.mMaxText.text = NumberManager.ConvertToString(System.Math.Min(maxGold, coin));
        this.mSeatText.text = gameID + "/" + roomID + "/" + chairID;
    }
}
