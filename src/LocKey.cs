/// <summary>
/// Holds one string key, its value the same as its name.
/// </summary>
public class LocKey
{
    public const string KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH = "KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH";
}
