/// <summary>
/// A Texas hold'em room's settings, read from the room's fixRoomPrivate JSON.
/// </summary>
public class FixRoomTexasInfo
{
    public long ante;
    public long minGold;
    public long maxGold;
}
