/*
 * Tweens each card Image from this object's position to its slot, which is the position the card
 * held when its array was first passed in. A replay stops running tweens, snaps every card back to
 * the origin and starts one DOMove per card; ClearCard also hides the cards.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Deals a seat's cards: each card moves from where the deal starts (this object's position) to its
/// slot.
/// </summary>
public class UIGame4SendCardAnimation : MonoBehaviour
{
    private Image[] mCards = new Image[0];

    private Vector3[] mSlots = new Vector3[0];

    private Tween[] mTweens = new Tween[0];

    public void PlaySendCard(Image[] cards, float time)
    {
        this.StopCard();
        // The same array reference reuses the stored slots, since the cards may now sit at the
        // origin or mid-flight.
        if (this.mCards != cards)
        {
            this.mCards = cards;
            this.mSlots = new Vector3[cards.Length];
            for (int i = 0; i < cards.Length; i++)
            {
                this.mSlots[i] = cards[i].transform.position;
            }
        }
        this.ResetCard();
        this.mTweens = new Tween[cards.Length];
        for (int i = 0; i < cards.Length; i++)
        {
            this.mTweens[i] = cards[i].transform.DOMove(this.mSlots[i], time);
        }
    }

    public void ResetCard()
    {
        foreach (Image card in this.mCards)
        {
            card.transform.position = base.transform.position;
        }
    }

    public void StopCard()
    {
        foreach (Tween tween in this.mTweens)
        {
            tween.Kill();
        }
    }

    public void ClearCard()
    {
        this.StopCard();
        foreach (Image card in this.mCards)
        {
            card.gameObject.SetActive(false);
        }
    }
}
