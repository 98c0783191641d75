using UnityEngine;

namespace Game6
{
    public class UIGame6HistoryPage : MonoBehaviour
    {
        /// <summary>
        /// One hand of the history; each card is an index into the item's card sprites.
        /// </summary>
        public class HistoryItem
        {
            public int[] Card;
        }
    }
}
