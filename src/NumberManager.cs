using System.Globalization;

public class NumberManager
{
    /// <summary>
    /// A number as the game shows it, with thousands separators: 20181123 is "20,181,123".
    /// </summary>
    public static string ConvertToString(long number)
    {
        return number.ToString("N0", CultureInfo.InvariantCulture);
    }
}
