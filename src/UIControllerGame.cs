/*
 * Runs a level's game screen. Start resets the static flags and counters that other components
 * read and write, and lays out the start panel. Each physics step it hides the pre-game buttons
 * once play has started and derives ScoreGame and WinMoney from the counters. It also saves a
 * higher best score under "BestScore" plus LVLName and calls StopGame once isPlayerEnd is set.
 * StopGame pays WinMoney into the stored Money and shows the end panel. RestartGame reloads the
 * scene, and RestartGame and GoMenu share a counter that tries an interstitial ad on the fourth
 * call.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIControllerGame : MonoBehaviour
{
    public string LVLName;
    public GameObject PanelMain, PanelShopSkin, PanelShopCar,
    BTNStart, BTNStop, BTNR, BTNL, BTNP, BTNW, EndPanel, MainBTN, EditorBTN,
    NewRecordText, CountDown;
    public static bool isGameStart, isGameStop, isPlayerEnd;
    public Text MoneyText, ScoreText, BestScoreText, UshibText, PerelomText,
    FullScoreText, MoneyWin;
    public static int ScoreGame, ScoreGamePlay, Perelomov, Ushibov, WinMoney;
    bool isBestRaised;

    void Start()
    {

        // Bodies on layer 9 pass through each other, and likewise on layer 10; other layer pairs
        // are unaffected.
        Physics2D.IgnoreLayerCollision(9, 9);
        Physics2D.IgnoreLayerCollision(10, 10);

        // Statics outlive SceneManager.LoadScene, so without this a restart would carry over the
        // last run's score and flags.
        isGameStart = isGameStop = isPlayerEnd = false;
        WinMoney = Ushibov = Perelomov = ScoreGamePlay = ScoreGame = 0;
        // Slow motion from a hit outlives the reload too.
        Time.timeScale = 1;

        PanelMain.SetActive(true);
        EndPanel.SetActive(false);
        PanelShopCar.SetActive(false);
        PanelShopSkin.SetActive(false);
        BTNStop.SetActive(false);
        NewRecordText.SetActive(false);
        MainBTN.SetActive(true);
        BTNStart.SetActive(true);
        BTNR.SetActive(true);
        BTNL.SetActive(true);
        EditorBTN.SetActive(true);
        BTNP.SetActive(true);
        BTNW.SetActive(true);
    }
    public void ShowIn()
    {
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
            // The counter read by ShowAds is reset only when an ad was actually shown.
            PlayerPrefs.SetInt("ADS", 0);
        }
    }
    void FixedUpdate()
    {

        if (isGameStart == true)
        {
            BTNStop.SetActive(true);
            BTNStart.SetActive(false);
            BTNR.SetActive(false);
            BTNL.SetActive(false);
            BTNP.SetActive(false);
            BTNW.SetActive(false);
            EditorBTN.SetActive(false);
        }

        MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        // Example: 2 Perelomov, 3 Ushibov and ScoreGamePlay 120 give ScoreGame 300 + 45 + 120 =
        // 465. Since 120 > 100, WinMoney is 4 + 9 + 60 = 73, using integer division.
        ScoreGame = Perelomov * 150 + Ushibov * 15 + ScoreGamePlay;
        if (ScoreGamePlay > 100)
        {
            WinMoney = Perelomov * 2 + Ushibov * 3 + ScoreGamePlay / 2;
        }
        else
        {
            WinMoney = Perelomov * 2 + Ushibov * 3 + ScoreGamePlay;
        }

        // The best score is saved every physics step; StopGame shows a record only if this run
        // raised it.
        if (PlayerPrefs.GetInt("BestScore" + LVLName) < ScoreGame)
        {
            PlayerPrefs.SetInt("BestScore" + LVLName, ScoreGame);
            isBestRaised = true;
        }

        // A language value of 1 selects English labels; any other value selects Russian.
        if (PlayerPrefs.GetInt("language") == 1)
        {
            ScoreText.text = "Score: " + ScoreGame.ToString();
            BestScoreText.text = "Best: " + PlayerPrefs.GetInt("BestScore" + LVLName).ToString();
        }
        else
        {
            ScoreText.text = "Счет: " + ScoreGame.ToString();
            BestScoreText.text = "Лучший: " + PlayerPrefs.GetInt("BestScore" + LVLName).ToString();
        }

        // Cleared after the call so StopGame runs once per signal.
        if (isPlayerEnd == true)
        {
            StopGame();
            isPlayerEnd = false;
        }
    }
    void ShowAds()
    {
        // ADS counts calls: values 0, 1 and 2 are incremented, and at 3 ShowIn tries an ad. If
        // none is loaded, the counter stays at 3 and the next call tries again.
        if (PlayerPrefs.GetInt("ADS") == 3)
        {
            ShowIn();
        }
        else
        {
            PlayerPrefs.SetInt("ADS", PlayerPrefs.GetInt("ADS") + 1);
        }
    }
    public void StopGame()
    {
        isGameStart = false;
        isGameStop = true;
        PerelomText.text = Perelomov.ToString();
        UshibText.text = Ushibov.ToString();
        FullScoreText.text = ScoreGame.ToString();

        // The Redactor level pays a fixed 50 regardless of the counters.
        if (LVLName == "Redactor")
        {
            WinMoney = 50;
            MoneyWin.text = WinMoney.ToString();
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + WinMoney);
        }
        else
        {
            MoneyWin.text = WinMoney.ToString();
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + WinMoney);
        }

        EndPanel.SetActive(true);
        PanelMain.SetActive(false);
        // The stored best was already raised to ScoreGame during play, so an equal score from an
        // earlier run is no record.
        if (isBestRaised)
        {
            NewRecordText.SetActive(true);
            NewRecord.isNewRecord = true;
        }

    }
    public void OpenShopSkin()
    {
        PanelShopSkin.SetActive(true);
        PanelMain.SetActive(false);
    }
    public void CloseShopSkin()
    {
        PanelShopSkin.SetActive(false);
        PanelMain.SetActive(true);
    }
    public void OpenShopCar()
    {
        PanelShopCar.SetActive(true);
        PanelMain.SetActive(false);
    }
    public void CloseShopCar()
    {
        PanelShopCar.SetActive(false);
        PanelMain.SetActive(true);
    }
    public void RestartGame()
    {
        ShowAds();
        SceneManager.LoadScene(LVLName);
    }
    public void GoMenu()
    {
        // Hands the target scene and start flag to SplashUpDown; this method loads nothing itself.
        SplashUpDown.LoadedScene = "MainMenu";
        SplashUpDown.startTimer = true;
        ShowAds();
    }
}
