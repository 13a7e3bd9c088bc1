using UnityEngine;

public class AdButton : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Hidden unless the ad mode is 2 or 3; a button tagged FreeCash is also hidden once five
        // coin rewards have been granted today.
        if ((SDKManager._instance.AdNum != 2 && SDKManager._instance.AdNum != 3) || (SDKManager._instance.addMoneyOpenCount >= 5 && transform.tag.Equals("FreeCash")))
            gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update () {

        // Rechecked every frame because the reward count can reach five while this button is
        // already showing.
        if (SDKManager._instance.addMoneyOpenCount >= 5 && transform.tag.Equals("FreeCash"))
            gameObject.SetActive(false);
    }
}
