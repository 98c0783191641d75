namespace LMGame
{
    /// <summary>
    /// An emoji entry of the chat panel, named as its sprite.
    /// </summary>
    public class ChatEmojItem
    {
        public string mEmojName;
    }
}
