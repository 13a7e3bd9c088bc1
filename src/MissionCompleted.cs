/*
 * Each time this screen starts, it counts the opening in SDKManager and requests an Android
 * interstitial: with AdNum 1 on every second opening (counts 2, 4, and so on), with AdNum 2 or 3
 * on every opening, and never otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionCompleted : MonoBehaviour {

    // Use this for initialization
    void Start () {

        SDKManager._instance.missHintOpenCount += 1;

        if (SDKManager._instance.missHintOpenCount % 2 == 0 && SDKManager._instance.AdNum == 1)
        {
            SDKManager._instance.ShowInsertGG(1);
            print("游戏结束界面两次弹出");
        }else if (SDKManager._instance.AdNum == 2 || SDKManager._instance.AdNum == 3)
        {
            SDKManager._instance.ShowInsertGG(1);
            print("游戏结束界面一次弹出");
        }
    }
	
	
}
