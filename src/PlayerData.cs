using UnityEngine;

/// <summary>
/// The player's own data: the currency that rewards add to, kept in PlayerPrefs.
/// </summary>
public class PlayerData
{
    static string PPKey_Currency = "currency";

    public static int CURRENCY
    {
        get
        {
            if (PlayerPrefs.HasKey(PPKey_Currency))
                return PlayerPrefs.GetInt(PPKey_Currency);
            return 0;
        }
        set
        {
            PlayerPrefs.SetInt(PPKey_Currency, value);
        }
    }

    public static void AddCurrency(int _amount)
    {
        CURRENCY += _amount;
    }
}
