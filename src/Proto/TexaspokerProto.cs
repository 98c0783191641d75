// Messages of the Texas hold'em protocol, with the fields that the game reads.
namespace TexaspokerProto
{
    public enum PlayerMode
    {
        enPlayerMode_Game = 1,
        enPlayerMode_Watch = 2,
    }

    /// <summary>
    /// 0 is no bet this turn.
    /// </summary>
    public enum BetType
    {
        enBetType_Call = 1,
        enBetType_Raise = 2,
    }

    public class CmpPlayer
    {
        public int cardType;
        public int cardValue;
        public bool isWin;
    }

    public class PotCmpRes
    {
        public long winChip;
    }

    public class hisMemberInfo
    {
        public bool bIsSet;
        public string name;
        public int[] cards;
        public long winChip;
    }
}
