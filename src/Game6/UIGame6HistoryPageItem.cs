/*
 * Fills one row of the Game6 history page. SetHistoryItem or SetHistoryItem_2 copies the item's
 * card values into mCardList, shows one sprite per card through SetCard, then writes labelled text
 * through SetInfo. A null Card array skips both steps, so the row keeps what it showed before.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
	public class UIGame6HistoryPageItem : MonoBehaviour
	{
		/// <summary>
		/// Indexed by card value, so every card number must be a valid index into this array.
		/// </summary>
		[SerializeField]	private Sprite[] mCardSprite;
		[SerializeField]	private Image[]	mCardImage;
		[SerializeField]	private Text mPlayerText;
		[SerializeField]	private Text mTypeText;
		[SerializeField]	private Text mBetText;
		[SerializeField]	private Text mScoreText;
		[SerializeField]	private Text mDateText;

		List<int>	mCardList;

        private void SetInfo()
        {
            mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            // Each field is a localized label followed by a value; these values are fixed here and
            // do not come from the history item.
            mTypeText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Const.KEY_GAME6_HISTORYPAGE_TIPE) + LMMonoSingleton<LocManager>.GetInstance().GetString(Const.KEY_GAME6_HISTORY_4Kf);
            mBetText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Const.KEY_GAME6_HISTORYPAGE_BET) + NumberManager.ConvertToString(20181123);
            mScoreText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Const.KEY_GAME6_HISTORYPAGE_SCORE) + NumberManager.ConvertToString(2200);
            mDateText.text = LMMonoSingleton<LocManager>.GetInstance().GetString(Const.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";


            // Sets the player label's width to its preferred text width, keeping its height, so
            // the rect fits the text just assigned.
            this.mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth, this.mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }

		private void OnDestroy(){
			mCardSprite = null;
			mCardImage = null;
			mCardList = null;
		}

		public void SetHistoryItem(UIGame6HistoryPage.HistoryItem historyItem )
		{
			    
			mCardList = new List<int>();

			if (historyItem.Card != null)
			{
				for (int i = 0; i < historyItem.Card.Length; i++)
				{
					mCardList.Add(historyItem.Card[i]);
				}
				SetCard(mCardList);
				SetInfo ();
			}
		}	

		private void SetCard(List<int> cardList)
		{
			// Images beyond the card count are hidden, and cards beyond the image count are
			// dropped; with 3 cards and 5 images, images 0–2 show and 3–4 hide.
			for (int i = 0; i < mCardImage.Length; i++)
			{
				if (i < cardList.Count)
				{
					mCardImage[i].gameObject.SetActive(true);
					mCardImage[i].sprite = mCardSprite[cardList[i]];
				}
				else
				{
					mCardImage[i].gameObject.SetActive(false);
				}
			}
		}

		void Start () {		
			
		}

		/// <summary>
		/// Runs the same steps as SetHistoryItem.
		/// </summary>
		public void SetHistoryItem_2(UIGame6HistoryPage.HistoryItem historyItem) {
			this.mCardList = new List<int>();
			if (historyItem.Card != null) {
				for (int i = 0; i < historyItem.Card.Length; i++) {
					this.mCardList.Add(historyItem.Card[i]);
				}
				this.SetCard(this.mCardList);
				this.SetInfo();
			}
		}
	}
}
