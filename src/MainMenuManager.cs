using UnityEngine;

/// <summary>
/// Main menu; SDKManager reaches it through _instance after a coin reward.
/// </summary>
public class MainMenuManager : MonoBehaviour {

    public static MainMenuManager _instance;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Shows the menu's ad button while fewer than five coin rewards were granted today.
    /// </summary>
    public void AdButtonShow()
    {
        GameObject.Find("Canvas").transform.Find("AdButton").gameObject.SetActive(SDKManager._instance.addMoneyOpenCount < 5);
    }
}
