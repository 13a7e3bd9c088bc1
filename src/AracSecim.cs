/*
 * Drives the truck selection screen. The left and right buttons cycle the index kacinciTir through
 * six truck models with wrap-around, showing one model and refreshing its price, info text and the
 * Buy, Select and Next buttons. Ownership is kept in one PlayerPrefs flag per truck (ilkTirAlma
 * through besinciTirAlma), and truck N costs N×1000 coins taken from CoinController.coinCount.
 * Selecting a truck saves its index under secilentir and sets one of six in-memory flags, which
 * alone enable Next. Next then hides the price panel and shows the map selection.
 */
using UnityEngine;
using UnityEngine.UI;


public class AracSecim : MonoBehaviour
{
    /// <summary>
    /// Truck models in display order. Exactly one is active at a time, and the wrap-around paths in
    /// SolButon and SagButon use fixed indices 0 and 5, so they assume six entries.
    /// </summary>
    public GameObject[] tırlar;
    public Text infoText;
    /// <summary>
    /// Index of the truck on display, from 0 to 5. Start does not set it, so it begins at its
    /// Inspector value and must match the model active in the scene.
    /// </summary>
    public int kacinciTir;
    public Text selectButonuText;


    Animator aracSecimAnim;
    Animator levelSecimAnim;

    public Button buyButton;
    public Button selectButton;
    public Button nextButtonu;

    public Text arabaFiyatlari;

    public GameObject arabaFiyatlarıHepsi;


    /// <summary>
    /// One-hot flags, one per truck. SelectButton sets the chosen truck's flag to 1 and the rest to
    /// 0, and nextDenetleyici enables Next only when the displayed truck's flag is 1. They are not
    /// saved, so they start over each time the scene starts.
    /// </summary>
    public int sifirinciTirSecme, birinciTirSecme, ikinciTirSecme, ucuncuTirSecme, dorduncuTirSecme, besinciTirSecme;

    public GameObject yetersizPara;
    public GameObject yeterliPara;

    public GameObject MapSecim;

    /// <summary>
    /// Price labels indexed like tırlar and shown with a coin suffix; buyButtonu charges
    /// kacinciTir×1000 and does not read these strings.
    /// </summary>
    public string[] ArabaFiyat;

    // Use this for initialization
    void Start()
    {
        // Turns off vertical sync, so the frame rate no longer follows the display refresh.
        QualitySettings.vSyncCount = 0;
        // Both Animators are found by GameObject name, so a missing or renamed object makes these
        // lines throw; NextButton and LevelSecimBack depend on them.
        aracSecimAnim = GameObject.Find("AracSecimBolumu").GetComponent<Animator>();
        levelSecimAnim = GameObject.Find("LevelSecimBolumu").GetComponent<Animator>();

        // The in-memory selection always starts at truck 0, whatever index was saved under
        // secilentir, so Next is enabled for truck 0 on entry.
        sifirinciTirSecme = 1;
        birinciTirSecme = 0; ikinciTirSecme = 0; ucuncuTirSecme = 0; dorduncuTirSecme = 0; besinciTirSecme = 0;
        
    }

    /// <summary>
    /// Steps one truck back, wrapping from 0 to 5. At index 2 it hides model 2 and shows model 1;
    /// at 0 it hides model 0 and shows model 5. Both paths then refresh the labels and the three
    /// buttons.
    /// </summary>
    public void SolButon()
    {
        if (kacinciTir > 0)
        {
            kacinciTir = kacinciTir - 1;

            tırlar[kacinciTir + 1].SetActive(false);
            tırlar[kacinciTir].SetActive(true);
            // The label numbers trucks from 1, so index 4 shows as İnfo 5.
            infoText.text = "İnfo " + (kacinciTir + 1);
            arabaFiyatlari.text = ArabaFiyat[kacinciTir] + " 金币";
            // Hides any low-funds notice left from a buy attempt on the previous truck.
            yetersizPara.SetActive(false);
            // The three refreshes only read kacinciTir and saved or in-memory flags, so they must
            // run after the index has been updated.
            buyDenetleyici();
            SelectDenetleyici();
            nextDenetleyici();

            // Compared with the saved index rather than with the in-memory flags; a missing key
            // reads as 0, so truck 0 shows as Selected before any choice is made.
            if (kacinciTir == PlayerPrefs.GetInt("secilentir"))
            {
                selectButonuText.text = "Selected";
            }
            else {
                selectButonuText.text = "Select";
            }


        }
        else
        {
            // Wraps to the last truck, index 5.
            kacinciTir = 5;

            tırlar[0].SetActive(false);
            tırlar[5].SetActive(true);
            infoText.text = "İnfo " + (kacinciTir + 1);
            arabaFiyatlari.text = ArabaFiyat[kacinciTir] + " 金币";
            yetersizPara.SetActive(false);
            buyDenetleyici();
            SelectDenetleyici();
            nextDenetleyici();

            if (kacinciTir == PlayerPrefs.GetInt("secilentir"))
            {
                selectButonuText.text = "Selected";
            }
            else
            {
                selectButonuText.text = "Select";
            }
        }
    }

    public void SagButon()
    {
        // Steps forward, wrapping from the last index (tırlar.Length - 1) back to 0; the wrap
        // branch hides model 5 by fixed index.
        if (kacinciTir < tırlar.Length - 1)
        {
            kacinciTir = kacinciTir + 1;

            tırlar[kacinciTir - 1].SetActive(false);
            tırlar[kacinciTir].SetActive(true);
            infoText.text = "İnfo " + (kacinciTir + 1);
            arabaFiyatlari.text = ArabaFiyat[kacinciTir] + " 金币";
            yetersizPara.SetActive(false);
            buyDenetleyici();
            SelectDenetleyici();
            nextDenetleyici();

            if (kacinciTir == PlayerPrefs.GetInt("secilentir"))
            {
                selectButonuText.text = "Selected";
            }
            else
            {
                selectButonuText.text = "Select";
            }
        }
        else
        {
            kacinciTir = 0;

            tırlar[5].SetActive(false);
            tırlar[0].SetActive(true);
            infoText.text = "İnfo " + (kacinciTir + 1);
            arabaFiyatlari.text = ArabaFiyat[kacinciTir] + " 金币";
            yetersizPara.SetActive(false);
            buyDenetleyici();
            SelectDenetleyici();
            nextDenetleyici();

            if (kacinciTir == PlayerPrefs.GetInt("secilentir"))
            {
                selectButonuText.text = "Selected";
            }
            else
            {
                selectButonuText.text = "Select";
            }
        }
    }

    /// <summary>
    /// Enables Buy only for a truck whose ownership flag is 0, meaning unbought; truck 0 has no
    /// flag and Buy stays disabled for it. The checks are exclusive, so exactly one applies for
    /// indices 0 to 5 and none for any other value.
    /// </summary>
    void buyDenetleyici()
    {
        if (kacinciTir == 0)
        {
            buyButton.interactable = false;


        }

        if (kacinciTir == 1)
        {
            if (PlayerPrefs.GetInt("ilkTirAlma") == 0)
            {
                buyButton.interactable = true;
            }
            else
            {
                buyButton.interactable = false;
            }
        }

        if (kacinciTir == 2)
        {
            if (PlayerPrefs.GetInt("ikinciTirAlma") == 0)
            {
                buyButton.interactable = true;

            }
            else
            {
                buyButton.interactable = false;
            }

        }

        if (kacinciTir == 3)
        {

            if (PlayerPrefs.GetInt("ucuncuTirAlma") == 0)
            {
                buyButton.interactable = true;

            }
            else
            {
                buyButton.interactable = false;
            }

        }

        if (kacinciTir == 4)
        {
            if (PlayerPrefs.GetInt("dorduncuTirAlma") == 0)
            {
                buyButton.interactable = true;

            }
            else
            {
                buyButton.interactable = false;
            }
        }

        if (kacinciTir == 5)
        {
            if (PlayerPrefs.GetInt("besinciTirAlma") == 0)
            {
                buyButton.interactable = true;

            }
            else
            {
                buyButton.interactable = false;
            }
        }
    }


    /// <summary>
    /// Mirrors buyDenetleyici: Select is enabled for truck 0 and for any truck whose ownership flag
    /// is 1, and disabled while the truck is unbought.
    /// </summary>
    void SelectDenetleyici()
    {
        if (kacinciTir == 0)
        {

            selectButton.interactable = true;

        }

        if (kacinciTir == 1)
        {
            if (PlayerPrefs.GetInt("ilkTirAlma") == 0)
            {
                selectButton.interactable = false;
            }
            else
            {
                selectButton.interactable = true;
            }
        }

        if (kacinciTir == 2)
        {
            if (PlayerPrefs.GetInt("ikinciTirAlma") == 0)
            {
                selectButton.interactable = false;

            }
            else
            {
                selectButton.interactable = true;
            }

        }

        if (kacinciTir == 3)
        {

            if (PlayerPrefs.GetInt("ucuncuTirAlma") == 0)
            {
                selectButton.interactable = false;

            }
            else
            {
                selectButton.interactable = true;
            }

        }

        if (kacinciTir == 4)
        {
            if (PlayerPrefs.GetInt("dorduncuTirAlma") == 0)
            {
                selectButton.interactable = false;

            }
            else
            {
                selectButton.interactable = true;
            }
        }

        if (kacinciTir == 5)
        {
            if (PlayerPrefs.GetInt("besinciTirAlma") == 0)
            {
                selectButton.interactable = false;

            }
            else
            {
                selectButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Enables Next only when the truck on display is the one chosen in this session, read from the
    /// one-hot flags rather than from PlayerPrefs.
    /// </summary>
    void nextDenetleyici()
    {
        if (kacinciTir == 0)
        {
            if (sifirinciTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }

        if (kacinciTir == 1)
        {
            if (birinciTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }

        if (kacinciTir == 2)
        {
            if (ikinciTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }

        if (kacinciTir == 3)
        {
            if (ucuncuTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }

        if (kacinciTir == 4)
        {
            if (dorduncuTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }

        if (kacinciTir == 5)
        {
            if (besinciTirSecme == 0)
            {
                nextButtonu.interactable = false;
            }
            else
            {
                nextButtonu.interactable = true;
            }
        }
    }

    /// <summary>
    /// Buys the truck on display for kacinciTir×1000 coins. With 2500 coins on truck 2 it leaves
    /// 500, sets ikinciTirAlma to 1, disables Buy and shows the success panel; on truck 3 it shows
    /// the low-funds notice and changes nothing. On truck 0 the cost is 0 and nothing happens. The
    /// ownership flag is not checked here, so this depends on Buy being disabled for owned trucks.
    /// </summary>
    public void buyButtonu()
    {
        // The low-funds notice is shown only when the truck on display costs more than the
        // balance, and so is not bought below.
        if (CoinController.coinCount < kacinciTir * 1000)
        {
            yetersizPara.SetActive(true);
        }

        if (kacinciTir == 1 && CoinController.coinCount>=1000)
        {
            print("fds");
            // Only CoinController.coinCount is reduced here; nothing in this class writes the
            // balance to PlayerPrefs.
            CoinController.coinCount -= 1000;
            PlayerPrefs.SetInt("ilkTirAlma", 1);
            buyButton.interactable = false;
            yeterliPara.SetActive(true);
        }

        if (kacinciTir == 2 && CoinController.coinCount >= 2000)
        {
            CoinController.coinCount -= 2000;
            PlayerPrefs.SetInt("ikinciTirAlma", 1);
            buyButton.interactable = false;
            yeterliPara.SetActive(true);
        }

        if (kacinciTir == 3 && CoinController.coinCount >= 3000)
        {
            CoinController.coinCount -= 3000;
            PlayerPrefs.SetInt("ucuncuTirAlma", 1);
            buyButton.interactable = false;
            yeterliPara.SetActive(true);
        }

        if (kacinciTir == 4 && CoinController.coinCount >= 4000)
        {
            CoinController.coinCount -= 4000;
            PlayerPrefs.SetInt("dorduncuTirAlma", 1);
            buyButton.interactable = false;
            yeterliPara.SetActive(true);
        }

        if (kacinciTir == 5 && CoinController.coinCount >= 5000)
        {
            CoinController.coinCount -= 5000;
            PlayerPrefs.SetInt("besinciTirAlma", 1);
            buyButton.interactable = false;
            yeterliPara.SetActive(true);
        }

            // Refreshes Select so that a truck bought just now can be selected at once.
            SelectDenetleyici();
    }

    public void yetersizParaKapatma()
    {
        yetersizPara.SetActive(false);
    }

    /// <summary>
    /// Saves the displayed truck as the chosen one and rewrites the one-hot flags so that only its
    /// flag is 1; the saved index persists, but the flags do not. Ownership is not checked, so this
    /// depends on Select being disabled for unbought trucks.
    /// </summary>
    public void SelectButton()
    {
        PlayerPrefs.SetInt("secilentir", kacinciTir);
        selectButonuText.text = "Selected";
        
       
        

        if (kacinciTir == 0)
        {
            sifirinciTirSecme = 1;
            birinciTirSecme = 0; ikinciTirSecme = 0; ucuncuTirSecme = 0; dorduncuTirSecme = 0; besinciTirSecme = 0;
            
        }

        if (kacinciTir == 1)
        {
            sifirinciTirSecme = 0;
            birinciTirSecme = 1; ikinciTirSecme = 0; ucuncuTirSecme = 0; dorduncuTirSecme = 0; besinciTirSecme = 0;
        }

        if (kacinciTir == 2)
        {
            sifirinciTirSecme = 0;
            birinciTirSecme = 0; ikinciTirSecme = 1; ucuncuTirSecme = 0; dorduncuTirSecme = 0; besinciTirSecme = 0;
        }

        if (kacinciTir == 3)
        {
            sifirinciTirSecme = 0;
            birinciTirSecme = 0; ikinciTirSecme = 0; ucuncuTirSecme = 1; dorduncuTirSecme = 0; besinciTirSecme = 0;
        }

        if (kacinciTir == 4)
        {
            sifirinciTirSecme = 0;
            birinciTirSecme = 0; ikinciTirSecme = 0; ucuncuTirSecme = 0; dorduncuTirSecme = 1; besinciTirSecme = 0;
        }

        if (kacinciTir == 5)
        {
            sifirinciTirSecme = 0;
            birinciTirSecme = 0; ikinciTirSecme = 0; ucuncuTirSecme = 0; dorduncuTirSecme = 0; besinciTirSecme = 1;
        }
        // Next is refreshed last, after the flags have changed, so it becomes enabled for the
        // truck just chosen.
        nextDenetleyici();
    }




    /// <summary>
    /// Moves from choosing a truck to choosing a map: it clears the aracBool Animator parameter,
    /// hides the price panel and activates MapSecim.
    /// </summary>
    public void NextButton()
    {
        aracSecimAnim.SetBool("aracBool", false);
        arabaFiyatlarıHepsi.SetActive(false);
        MapSecim.SetActive(true);
    }

    /// <summary>
    /// Sets aracBool again and clears levelBool; it does not re-show the price panel or hide
    /// MapSecim.
    /// </summary>
    public void LevelSecimBack()
    {
        aracSecimAnim.SetBool("aracBool", true);
        levelSecimAnim.SetBool("levelBool", false);
    }
   
}
