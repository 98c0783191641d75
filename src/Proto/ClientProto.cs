// Messages of the client protocol, with the fields that the game reads.
namespace ClientProto
{
    public class RoomMember
    {
        public string id;
        public string name;
        public long chips;
    }

    public class RoomInfo
    {
        /// <summary>
        /// The room's settings as JSON (FixRoomTexasInfo for a Texas hold'em room).
        /// </summary>
        public string fixRoomPrivate;
    }

    public class SC_CMD_ROOM_ENTER_body
    {
        public int gameid;
        public RoomInfo roomInfo;
    }

    public class UserData
    {
        public long coin;
    }
}
