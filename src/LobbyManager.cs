using ClientProto;

/// <summary>
/// Keeps the server's reply to entering the room, as it was handed in.
/// </summary>
public class LobbyManager : LMMonoSingleton<LobbyManager>
{
    private SC_CMD_ROOM_ENTER_body mRoomEnterInfo;

    public void SetRoomEnterInfo(SC_CMD_ROOM_ENTER_body roomEnterInfo)
    {
        this.mRoomEnterInfo = roomEnterInfo;
    }

    public SC_CMD_ROOM_ENTER_body GetRoomEnterInfo()
    {
        return this.mRoomEnterInfo;
    }
}
