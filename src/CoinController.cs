using UnityEngine;

/// <summary>
/// The coin balance, kept in PlayerPrefs "MainCash" as a float, the same value that
/// SDKManager.AddMoney500Call adds rewards to; a purchase is saved as soon as it is spent.
/// </summary>
public class CoinController : MonoBehaviour {

    public static int coinCount
    {
        get
        {
            return (int)PlayerPrefs.GetFloat("MainCash");
        }
        set
        {
            PlayerPrefs.SetFloat("MainCash", value);
        }
    }
}
