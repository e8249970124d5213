/*
 * Runs the main menu. Awake stores a language flag taken from the system language and decides
 * whether to show the daily bonus panel. Start matches the toggle sprites and the camera-size
 * slider to PlayerPrefs, then opens the main panel. The panels are exclusive because every open
 * method calls Reset before it activates its own panel. The ShowAds object appears from two
 * sources: a five-second poll in Update while the network is reachable, and the Appodeal loaded
 * callback. Showing the video hides it. Scene changes go through SplashUpDown's static fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class MainMenuUI : MonoBehaviour, IRewardedVideoAdListener
{   
    public GameObject PanelMain;
    public GameObject PanelLVL;
    public GameObject PanelSettings;
    public GameObject PanelSlots;
    public GameObject PanelDayBonus;
    public GameObject ShowAds;

    public Sprite On;
    public Sprite Off;

    public Image SoundBtn;
    public Image SlowmoBtn;
    public Image BloodBtn;

    public Text MoneyText;

    public Slider CamSize;

    /// <summary>
    /// Seconds counted since the last rewarded-video availability check in Update, set back to 0
    /// after each check.
    /// </summary>
    public float j;

    private void Awake()
    {
        // Russian, Ukrainian and Belarusian all store 0 and any other language stores 1. The key
        // is rewritten on every launch, so an earlier stored value never survives.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            PlayerPrefs.SetInt("language", 0);
        }
        else if (Application.systemLanguage == SystemLanguage.Belarusian)
        {
            PlayerPrefs.SetInt("language", 0);
        }
        else
        {
            PlayerPrefs.SetInt("language", 1);
        }

        // TheDay holds the day-of-month of the last visit. A missing key reads as 0, which is
        // treated as the first launch.
        if (PlayerPrefs.GetInt("TheDay") == 0)
        {
            PlayerPrefs.SetInt("TheDay", System.DateTime.Today.Day);
            PlayerPrefs.SetInt("Day", 1);

            PanelDayBonus.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("TheDay") != System.DateTime.Today.Day)
        {
            PlayerPrefs.SetInt("TheDay", System.DateTime.Today.Day);

            // Here Day is only wrapped from 6 back to 1; this method never raises it.
            if (PlayerPrefs.GetInt("Day") == 6)
            {
                PlayerPrefs.SetInt("Day", 1);
            }

            PanelDayBonus.SetActive(true);
        }
    }

    void Start()
    {        
        // Registers this object for the rewarded-video callbacks in the ADS region.
        Appodeal.setRewardedVideoCallbacks(this);
        // For Slowmo, BGM and Blood, a stored 0 means enabled (On sprite) and any other value
        // means disabled. Missing keys read as 0, so every feature starts enabled.
        if(PlayerPrefs.GetInt("Slowmo") == 0)
        {
            SlowmoBtn.sprite = On;
        }
        else
        {
            SlowmoBtn.sprite = Off;
        }

        if(PlayerPrefs.GetInt("BGM") == 0)
        {
            SoundBtn.sprite = On;
        }
        else
        {
            SoundBtn.sprite = Off;
        }

        if(PlayerPrefs.GetInt("Blood") == 0)
        {
            BloodBtn.sprite = On;
        }
        else
        {
            BloodBtn.sprite = Off;
        }

        // A stored size of zero or less means nothing was saved yet, so the slider's current value
        // is saved as the default. Otherwise the saved size is pushed into the slider.
        if(PlayerPrefs.GetFloat("Camsize") <= 0)
        {
            PlayerPrefs.SetFloat("Camsize", CamSize.value);
        }
        else
        {
            CamSize.value = PlayerPrefs.GetFloat("Camsize");
        }

        if (Application.internetReachability != NetworkReachability.NotReachable && Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            ShowAds.SetActive(true);
        }

        // Start always ends on the main panel with the other three panels hidden.
        BackTomainMenu();
    }

    private void Update()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Time only accrues while the network is reachable. For example, at 60 fps j passes 5
            // after about 300 frames, one isLoaded check runs, and j restarts at 0.
            j += 1 * Time.deltaTime;

            if (j >= 5)
            {
                if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
                {
                    ShowAds.SetActive(true);
                }

                j = 0;
            }
        }

        // Refreshed every frame so that balance changes, including SetMoneyBTN, show at once.
        MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
    }

    /// <summary>
    /// Hides the four menu panels but not PanelDayBonus or ShowAds. Unity's editor also calls a
    /// method with this name when the component is reset.
    /// </summary>
    void Reset()
    {
        PanelMain.SetActive(false);
        PanelLVL.SetActive(false);
        PanelSettings.SetActive(false);
        PanelSlots.SetActive(false);
    }

    /// <summary>
    /// Saves the slider value under Camsize, the key Start reads back.
    /// </summary>
    public void CamSizeFunc()
    {
        PlayerPrefs.SetFloat("Camsize", CamSize.value);
    }

    public void LoadRedactor()
    {
        // Only sets the static fields; SplashUpDown performs the actual scene change.
        SplashUpDown.LoadedScene = "Redactor";
        SplashUpDown.startTimer = true;
    }

    public void OpenLVL()
    {
        Reset();
        PanelLVL.SetActive(true);
    }

    public void OpenSettings()
    {
        Reset();
        PanelSettings.SetActive(true);
    }

    public void BackTomainMenu()
    {
        Reset();
        PanelMain.SetActive(true);
    }

    public void BGMOnOff()
    {
        // BGMOnOff, BloobOnOff and SlowmoOnOff each flip the key and the sprite together, using
        // the same 0-means-on rule as Start, so the two always agree.
        if(PlayerPrefs.GetInt("BGM") == 0)
        {
            PlayerPrefs.SetInt("BGM", 1);
            SoundBtn.sprite = Off;
        }
        else
        {
            PlayerPrefs.SetInt("BGM", 0);
            SoundBtn.sprite = On;
        }
    }

    public void BloobOnOff()
    {
        if (PlayerPrefs.GetInt("Blood") == 0)
        {
            PlayerPrefs.SetInt("Blood", 1);
            BloodBtn.sprite = Off;
        }
        else
        {
            PlayerPrefs.SetInt("Blood", 0);
            BloodBtn.sprite = On;
        }
    }

    public void SlowmoOnOff()
    {
        if (PlayerPrefs.GetInt("Slowmo") == 0)
        {
            PlayerPrefs.SetInt("Slowmo", 1);
            SlowmoBtn.sprite = Off;
        }
        else
        {
            PlayerPrefs.SetInt("Slowmo", 0);
            SlowmoBtn.sprite = On;
        }
    }

    public void OpenSlots()
    {
        // Shows the ad and opens PanelSlots in one call, without waiting for any callback. Reset
        // is not called, so the slots panel opens on top of whatever panel is already active.
        Appodeal.show(Appodeal.REWARDED_VIDEO);
        ShowAds.SetActive(false);
        PanelSlots.SetActive(true);
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void OpenGoogleApp()
    {
        Application.OpenURL("market://search?q=pub:example_publisher");
    }

    public void OpenYoutube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    public void OpenDALTATRO()
    {
        Application.OpenURL("http://developer.example/");
    }

    public void SetMoneyBTN()
    {
        // Adds 1,000,000 as an unchecked int, so after 2,147 presses from zero the balance passes
        // 2,147,483,647 and wraps to a negative number.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1000000);
    }

    #region ADS
    /// <summary>
    /// Appodeal callback that reveals the ShowAds object as soon as a video is ready, without
    /// waiting for the Update poll.
    /// </summary>
    public void onRewardedVideoLoaded()
    {
        ShowAds.SetActive(true);
    }

    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed");
    }

    public void onRewardedVideoShown()
    {
        ShowAds.SetActive(false);
    }

    /// <summary>
    /// Closing or finishing the video grants nothing here; the reward amount is only logged.
    /// </summary>
    public void onRewardedVideoClosed(bool isClosed)
    {
        
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
    }
    #endregion    
}
