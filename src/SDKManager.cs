/*
 * Bridges the game and the Android activity through AndroidJavaObject calls. It asks the activity
 * for an ad setting, asks it to show interstitials, and exposes string-argument handlers
 * (SetAdNum, AddMoney500Call, AddFuelCall, FreeServiceCall) that update adNum, coins, fuel and UI.
 * It keeps a daily cap of five 500-coin rewards, reset when the day of the month changes. Escape
 * either quits through the activity on the main menu or toggles a ReturnPanel.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SDKManager : MonoBehaviour{


    /// <summary>
    /// Not read by any of these scripts.
    /// </summary>
    public int isAddMoney = 1;
    /// <summary>
    /// Set to the most recent SDKManager to run Awake; other scripts reach it through this field.
    /// </summary>
    public static SDKManager _instance;

    /// <summary>
    /// Ad mode, read-only from outside through AdNum. Only values 1, 2 and 3 let ShowInsertGG reach
    /// the activity, and other scripts use 1 versus 2 or 3 to choose how often to show ads or ad
    /// buttons.
    /// </summary>
    int adNum;
    public int AdNum
    {
        get
        {
            return adNum;
        }
    }



    [HideInInspector]
    public int mainMenuOpenCount;//主界面弹出次数


    [HideInInspector]
    public int settingPanelOpenCount;//设置界面

    [HideInInspector]
    public int selectPanelOpenCount;//选择车界面


    [HideInInspector]
    public int GameModelOpenCount;//选择游戏模式界面

    [HideInInspector]
    public int missHintOpenCount;//完成游戏界面

    /// <summary>
    /// Rewards granted today, saved under a PlayerPrefs key of the same name; 5 is the cap checked
    /// by ShowInsertGG(2), AddMoney500Call, IsGameSceneShowAdButton and AdButton.
    /// </summary>
    [HideInInspector]
    public int addMoneyOpenCount;//加钱次数

    /// <summary>
    /// Day of the month (1 to 31), not a full date, so the same day number in a later month counts
    /// as the same day.
    /// </summary>
    [HideInInspector]
    public int day;//日期


    void Awake()
    {
        _instance = this;

        // Missing keys leave day at 0, which never equals a real day, so a first launch always
        // takes the reset branch below.
        if (PlayerPrefs.HasKey("day"))
        {
            day = PlayerPrefs.GetInt("day");
        }

        if (PlayerPrefs.HasKey("addMoneyOpenCount"))
        {
            addMoneyOpenCount = PlayerPrefs.GetInt("addMoneyOpenCount");
        }


        // A change in the day of the month resets the daily reward count, and saves the reset
        // count so that a restart on the same day does not restore the old one.
        if (day != System.DateTime.Now.Day)
        {
            day = System.DateTime.Now.Day;
            PlayerPrefs.SetInt("day", day);
            addMoneyOpenCount = 0;//重置次数
            PlayerPrefs.SetInt("addMoneyOpenCount", addMoneyOpenCount);
            print("重置天数");
        }

        // GetAdNum only calls the activity and does not set adNum itself; any exception from that
        // call is caught and logged.
        GetAdNum();

        // Sets adNum to 2 right after, so it stays 2 unless SetAdNum is called again later.
        SetAdNum("2");//测试参数
    }


    void Update()
    {
        // Checks the Escape key every frame; Android's Back button reports as KeyCode.Escape.
        AndroidRightButtonClick();
    }


    /// <summary>
    /// 安卓屏幕点击回退键
    /// </summary>
    public void AndroidRightButtonClick()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            string name;
            Transform trans=null;

            name = SceneManager.GetActiveScene().name;

            // On the main menu, Escape acts only while the RawImage UstPanel child is active: it
            // asks the activity to quit, requests an interstitial and returns. Otherwise it falls
            // through and toggles a ReturnPanel under Canvas, as in the game scenes.
            if (name.Equals("MainMenu"))
            {
                trans = GameObject.Find("Canvas").transform;

                if (trans.Find("Panel/RawImage UstPanel").gameObject.activeInHierarchy)
                {
                    try
                    {
                        //创建一Unity的UnityPlayer  
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            //找到currentActivity对象  
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("JavaQuit");
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        print("Unity调用安卓异常：" + e.Message);
                    }
                    // The interstitial request runs even if the JavaQuit call threw, because that
                    // exception is caught above.
                    _instance.ShowInsertGG(1);
                    print("调用安卓退出SDK");
         
                    return;
                }
            }else if (name.Equals("Career"))
            {
                trans = GameObject.Find("RCCCanvas").transform;
            }else if (name.Equals("Free"))
            {
                trans = GameObject.Find("RCCCanvas").transform;
            }

            // Scenes other than MainMenu, Career and Free leave trans null, so the key does
            // nothing there.
            if (trans == null)
                return;

            // An existing ReturnPanel is toggled, so a second Escape closes it; Find looks only
            // among the direct children of trans.
            if (trans.Find("ReturnPanel") != null)
            {

                if (trans.Find("ReturnPanel").gameObject.activeInHierarchy)
                {
                    trans.Find("ReturnPanel").gameObject.SetActive(false);
                }
                else
                {
                    trans.Find("ReturnPanel").gameObject.SetActive(true);
                }
            }
            else
            {
                // On first use, loads the prefab from Resources/UI/ReturnPanel and gives the clone
                // the prefab's name without (Clone), so the Find above locates it next time.
                GameObject obj = Resources.Load("UI/ReturnPanel") as GameObject;
                GameObject go = Instantiate(obj);
                go.name = obj.name;
                // SetParent keeps the world position by default, so localPosition is reset
                // afterwards to place the panel at the canvas origin.
                go.transform.SetParent(trans);
                go.SetActive(true);
                go.transform.localPosition = Vector3.zero;
            }
        }
    }






    /// <summary>
    /// Unity调用安卓设置广告数量
    /// </summary>
    /// <param name="strNum"></param>
    public void SetAdNum(string strNum)
    {
        // int.Parse throws on text that is not a whole number, and adNum is then left unchanged.
        adNum = int.Parse(strNum);
        print("Unity呼出广告参数：" + AdNum);
    }




    /// <summary>
    /// Unity调用安卓获取广告数量
    /// </summary>
    public void GetAdNum()
    {
        try
        {
            //创建一Unity的UnityPlayer  
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                //找到currentActivity对象  
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("GetAdNum");
                }
            }
        }
        catch (System.Exception e)
        {
            print("Unity调用安卓异常：" + e.Message);
        }
    }





    /// <summary>
    /// Unity调用安卓弹出插屏广告
    /// </summary>
    public void ShowInsertGG(int num)
    {
        // num is passed through to the activity: 2 comes from the 500-coin button, 4 from the
        // free-service button, and 1 from the menu exit and MissionCompleted. Reward requests stop
        // once five have been granted today, and any adNum other than 1 to 3 sends nothing.
        if (num==2 && addMoneyOpenCount == 5)
            return;

        if (adNum == 1  || adNum == 2 || adNum == 3)
        {
            try
            {
                //创建一Unity的UnityPlayer  
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    //找到currentActivity对象  
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("ShowInsertGG", num);
                    }
                }
            }
            catch (System.Exception e)
            {
                print("Unity调用安卓异常：" + e.Message);
            }
        }
    }



    /// <summary>
    /// 看广告增加500金币点击按钮事件
    /// </summary>
    public void OnAdd500MoneyAdButton()
    {
        // Only requests the ad; the coins are added later, in AddMoney500Call.
        _instance.ShowInsertGG(2);
    }



    /// <summary>
    /// 看广告免费救护车服务
    /// </summary>
    public void OnFreeServiceButton()
    {
        ShowInsertGG(4);
    }























    /// <summary>
    /// 安卓增加金钱回调
    /// </summary>
    /// <param name="str"></param>
    public void AddMoney500Call(string str)
    {

        // The cap is checked before any change, so a sixth call on the same day adds nothing and
        // is not counted.
        if (addMoneyOpenCount == 5)
            return;

       // Adds 500 to the saved float MainCash and writes it back at once: 1200 becomes 1700, and a
       // missing key starts from 0.
       float cash = PlayerPrefs.GetFloat("MainCash");

       float result = cash + 500;

       PlayerPrefs.SetFloat("MainCash", result);


       string name = SceneManager.GetActiveScene().name;

        // The count is saved straight away so the daily cap survives a restart; Awake clears it on
        // a new day.
        addMoneyOpenCount += 1;

        PlayerPrefs.SetInt("addMoneyOpenCount", addMoneyOpenCount);

        print("次数：" + addMoneyOpenCount);

        print("场景名称" + name);

        // Refreshes the visible coin label in the active scene through fixed object paths; in
        // Career and Free the ad button is also hidden for a while.
        if (name.Equals("MainMenu"))
        {
            MainMenuManager._instance.AdButtonShow();
            GameObject.Find("Canvas").transform.Find("Coin").GetComponent<Text>().text = result.ToString();
        }
        else if (name.Equals("Career") || name.Equals("Free"))
        {
            print("隐藏");
            IsGameSceneShowAdButton();
            GameObject.Find("RCCCanvas").transform.Find("Cash").Find("Text").GetComponent<Text>().text = result.ToString();
        }
    }



    /// <summary>
    /// 安卓加油回调
    /// </summary>
    /// <param name="str"></param>
    public void AddFuelCall(string str)
    {
        GameManager.instance.Add10Fuel();
    }



    /// <summary>
    /// 安卓免费救护车回调
    /// </summary>
    /// <param name="str"></param>
    public void FreeServiceCall(string str)
    {
        GameManager.instance.FreeService();
    }



    /// <summary>
    /// 是否显示广告按钮
    /// </summary>
    public void IsGameSceneShowAdButton()
    {
        print("隐藏2");
        // Returns early when the scene has no AdButton under RCCCanvas.
        if (GameObject.Find("RCCCanvas").transform.Find("AdButton")==null)
            return;

        GameObject.Find("RCCCanvas").transform.Find("AdButton").gameObject.SetActive(false);

        // Below the cap, the button comes back after 60 seconds; at five rewards it stays hidden.
        // Invoke counts scaled time, so with timeScale at 0 the delay does not run out.
        if (addMoneyOpenCount < 5)
        {
            Invoke("DelayShowAdButton", 60);
        }
    }


    /// <summary>
    /// Called by name from Invoke, so renaming it stops the delayed show without a compile error.
    /// </summary>
    public void DelayShowAdButton()
    {
        GameObject.Find("RCCCanvas").transform.Find("AdButton").gameObject.SetActive(true);
    }



}
