using ClientProto;

/// <summary>
/// Keeps the logged-in user's data, as the server handed it in.
/// </summary>
public class LoginManager : LMMonoSingleton<LoginManager>
{
    private UserData mUserData = new UserData();

    public void SetUserData(UserData userData)
    {
        this.mUserData = userData;
    }

    public UserData GetUserData()
    {
        return this.mUserData;
    }
}
