/*
 * Runs the main menu: button callbacks switch panels on and off with SetActive, using string or
 * int keys to pick the transition. PlayerPrefs holds the state that the menu and other scenes
 * share: coins, owned weapons (keyed by each weapon GameObject's name), levels completed, audio
 * and sensitivity settings, the ad-removal flag and the rewarded-video counter and cooldown. Start
 * seeds missing keys, then calls DefaulPlayerWeapon, WeaponsInHand and CoinsTextFunc in that order
 * to rebuild the UI from storage. Update counts down the rewarded-ad cooldown and, while the
 * settings panel is open, saves the slider values every frame. The store cycles through
 * WeaponsArray and buys the weapon at WeaponIndex, and the level panel loads scene 1
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


public class MainMenue : MonoBehaviour {

    /// <summary>
    /// Static, so the chosen level outlives this MonoBehaviour when another scene loads. LevelsFunc
    /// sets it.
    /// </summary>
    public static int LevelNo = 1;
	/// <summary>
	/// EquipedWeaponsFunc indexes this array, and the name of element 0 becomes the default
	/// CurrentWeapon in DefaulPlayerWeapon.
	/// </summary>
	public GameObject[] AllWeapons;
	public GameObject MainPanel;
    public GameObject LevelManagerPanel;
    public GameObject SettingPanel;
    public GameObject StorePanel;
    public GameObject InAppPanel;
    public GameObject LoadingPanel;
    public GameObject VaultPanel;
    public GameObject UnEquipedPanel;
    public Slider Sliderbar;
    public Text LoadingText;
    /// <summary>
    /// True when the in-app panel was opened from the store side, so BackFunc's "InAppBack" returns
    /// to StorePanel instead of MainPanel. It is cleared once the flag is used.
    /// </summary>
    public bool InappBackBool;

   
    // Store * PanelManagmentVariables
    public GameObject[] WeaponsArray;
    /// <summary>
    /// After StoreBuyingFunc wraps it, this stays in 0..WeaponsArray.Length-1. It indexes
    /// WeaponsArray, WeaponPrices, WeaponInfoValues and Lock in parallel.
    /// </summary>
    public int WeaponIndex=0;
    public Text Damage;
    public Text Speed;
    public Text Accuracy;
    public Text Magazine;
    /// <summary>
    /// One entry per weapon slot: x is shown as damage, y as speed and z as accuracy.
    /// </summary>
    public Vector3[] WeaponInfoValues;
    public GameObject QuitPanel;
    /// <summary>
    /// Every text that shows the coin count. CoinsTextFunc updates all of them together.
    /// </summary>
    public Text[] CoinsText;
    /// <summary>
    /// Prices are parallel to WeaponsArray. A purchase needs WeaponPrices[WeaponIndex] &lt;= Coins.
    /// </summary>
    public int[] WeaponPrices;
    public GameObject DonotEnoughCoinsPanel;
    // End Store * PanelManagmentVariables

    // Vault Panel Variables
    public GameObject[] UnEquipeButtons;
    /// <summary>
    /// UnEquipeButtons, EquipeButtons and Lock use the fixed slot order M1911, Shotgun, MP5, AK47,
    /// M4, Sniper, Frag Grenade (0..6), which StoreBuyingFunc and WeaponsInHand hard-code.
    /// </summary>
    public GameObject[] EquipeButtons;
    public GameObject[] Lock;
    // End Vault Panel Variables

    // Setting Panel Variables 
    public AudioClip[] SoundMusicAudioClip;
    /// <summary>
    /// Slot 0 is the music source and slot 1 the sound-effect source. Clip 0 is the menu music and
    /// clip 1 the click sound that most buttons play.
    /// </summary>
    public AudioSource[] SoundMusicAudioSource;
    public Slider MusicSlider,SoundSlider,SensitivitySlider;
    public Toggle AutomaticFiringToggle;
    // End Setting Panel Variables

    // LevelManagerPanel Variables
    public GameObject[] LevelLocks;
    // End leves Panel Variables

    // Extra Variables
    public GameObject BuyButton;
    /// <summary>
    /// Seconds left before a rewarded video may be offered again. Update lowers it every frame and
    /// persists it as DelayTime, so the cooldown also runs down between sessions only by in-menu
    /// time.
    /// </summary>
    public float delayInUnityRewarded;
    public GameObject NetworkError;
    // End Extra Variables

    // Extra Variables
    public Text CheckVaulles;
    public GameObject PlayButton;

	/// <summary>
	/// Start overwrites this 200 when WeaponsInHand reads PlayerCoins.
	/// </summary>
	public int Coins = 200;

    FPSPlayer FPS = new FPSPlayer();


    void Awake()
    {
       
    }

	// Use this for initialization
	void Start () {

        // DefaulPlayerWeapon turns PlayButton back on later in Start, so after Start it ends up
        // visible.
        PlayButton.SetActive(false);

        // GetFloat returns 0 for a missing key, so on a first run there is no cooldown.
        delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");

        // Setting PlayerPrefs For Player Coins
        if(PlayerPrefs.GetInt("PlayerCoins") == 0)
        {
            // A stored balance of 0 counts as a first run, so a player who has spent down to
            // exactly 0 coins is also reset to 200.
            Coins = 200;
            PlayerPrefs.SetInt("PlayerCoins",200);
        }
        // An unset sensitivity (0) or any value up to 3 is raised to 4.
        if (PlayerPrefs.GetFloat("GameSensitivityFinal") <= 3)       {  PlayerPrefs.SetFloat("GameSensitivityFinal", 4); }      
        // Time.deltaTime scales with timeScale, so resetting it to 1 lets the cooldown in Update
        // run at real speed.
        Time.timeScale = 1;

        // Writes the value back with a default of 1, so the keys exist with full volume before
        // WeaponsInHand reads them with no default.
        PlayerPrefs.SetFloat("MusicValue", PlayerPrefs.GetFloat("MusicValue", 1));
        PlayerPrefs.SetFloat("SoundValue", PlayerPrefs.GetFloat("SoundValue", 1));


        // The order matters. DefaulPlayerWeapon marks the M1911 as owned and resets CurrentWeapon
        // to AllWeapons[0] on every start. WeaponsInHand then applies saved ownership and loads
        // Coins, and CoinsTextFunc has to run after that load to show the right balance.
        DefaulPlayerWeapon();
        WeaponsInHand();
        CoinsTextFunc();
        // Another scene can set PlaymodeStore to 1 to open the menu straight on the store.
        // Resetting it to 0 makes that happen only once.
        if (PlayerPrefs.GetInt("PlaymodeStore") == 1)
        {
            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
            PlayerPrefs.SetInt("PlaymodeStore", 0);
        }
    }

    public void AdvertismentButton(string URL)
    {
        Application.OpenURL(URL);
    }

    // Update is called once per frame
    void Update () {
		
        // The value keeps dropping below zero indefinitely. ShowUnityVideoAsRewarded treats any
        // value <= 0 as "ready".
        delayInUnityRewarded -= Time.deltaTime;
        PlayerPrefs.SetFloat("DelayTime", delayInUnityRewarded);
       


        // At 15 or more completed levels, every level lock is hidden. CoinsBuying(5) sets the
        // count to exactly 15.
        if (PlayerPrefs.GetInt("LevelCompletes") >= 15)
        {
            foreach(GameObject l in LevelLocks)
            {
                l.SetActive(false);
            }
        }

        // While settings are open, the slider values drive the two audio sources and are saved
        // every frame, so no separate save button is needed.
        if (SettingPanel.activeSelf)
        {
            SoundMusicAudioSource[0].volume = MusicSlider.value;
            SoundMusicAudioSource[1].volume = SoundSlider.value;

            PlayerPrefs.SetFloat("MusicValue", SoundMusicAudioSource[0].volume);
            SoundMusicAudioSource[0].loop = true;
            PlayerPrefs.SetFloat("SoundValue", SoundMusicAudioSource[1].volume);
            PlayerPrefs.SetFloat("GameSensitivityFinal", SensitivitySlider.value);
        }

        if (MainPanel.activeSelf)
        {
            // Escape works only on the main panel, and it opens the quit confirmation through
            // QuitFunc(1).
            if (Input.GetKeyDown(KeyCode.Escape))
            {  QuitFunc(1);   }
           
        }
	}

    /// <summary>
    /// The play buttons chain through the panels: MainPanelPlay opens the vault, VaultPanelPlay or
    /// StorePanelPlay opens level selection, and LevelManagerPanelPlay loads scene build index 1.
    /// </summary>
    public void PlayFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "MainPanelPlay")       {       Time.timeScale = 1; VaultPanel.SetActive(true);MainPanel.SetActive(false); }
        if (Index == "StorePanelPlay")      {       LevelManagerPanel.SetActive(true);StorePanel.SetActive(false); }
        if (Index == "VaultPanelPlay")      { LevelManagerPanel.SetActive(true);StorePanel.SetActive(false);VaultPanel.SetActive(false); Time.timeScale = 1; }     
    
        if(Index == "LevelManagerPanelPlay")
        {
            // The loading panel is shown before the coroutine starts. The coroutine's first yield
            // gives the panel a frame to appear.
            LoadingPanel.SetActive(true);
            StartCoroutine(AsynchronousLoad(1));
            LevelManagerPanel.SetActive(false);
            Time.timeScale = 1;
            // This catches a sensitivity of 0 just before gameplay reads it.
            if (PlayerPrefs.GetFloat("GameSensitivityFinal") == 0)
            {
                PlayerPrefs.SetFloat("GameSensitivityFinal", 4);
            }

            
                // Ads run only while AdsRemove is 0. CoinsBuying(1.98f) sets it to 1.
                if (PlayerPrefs.GetInt("AdsRemove") == 0)
                {
                    AdsManager.Instance.ShowInterstitial();
                    AdsManager.Instance.HideBanner();
                }
        }
    }

    /// <summary>
    /// Settings open on top of whichever of the main, store or level panels is active. That panel
    /// stays active, and BackFunc's "SettingPanelBack" checks it to decide where to return.
    /// </summary>
    public void SettingPanelFunc()
    {
       
        if (MainPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }

        if (StorePanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }
        if (LevelManagerPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }

        if(PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
    }

    /// <summary>
    /// Index 0 comes from level selection and 1 from the main panel. Any other value only triggers
    /// the ad check.
    /// </summary>
    public void StorePanelFunc(int Index)
    {
        if(Index == 0)
        {
            StorePanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            MainPanel.SetActive(false);
        }

        if(Index == 1)
        {
            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
        }

        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
    }

    /// <summary>
    /// The three store-side sources set InappBackBool so that closing the in-app panel reopens the
    /// store. MainMenueInApp leaves it false, which returns to MainPanel.
    /// </summary>
    public void InAppPanelFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "MainMenueInApp")
        {
            InAppPanel.SetActive(true);
            MainPanel.SetActive(false);
        }

        if (Index == "StorePanelInApp")
        {
            InAppPanel.SetActive(true);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
        if (Index == "DonotEnoughCoinsPanelInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }

        if (Index == "LevelSelectionInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
    }

    /// <summary>
    /// AsyncOperation.progress stops at 0.9 until the scene activates, so dividing by 0.9 maps
    /// loading to 0..1. For example, a raw 0.45 becomes 0.5 and displays "50 %".
    /// </summary>
    private IEnumerator AsynchronousLoad(int scene)
    {
        // Waiting one frame before starting the load lets the loading panel render first.
        yield return null;

        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
       
        while (!ao.isDone)
        {
           
            float progress = Mathf.Clamp01(ao.progress / .9f);
            
                LoadingText.text = Mathf.RoundToInt(progress * 100) + " %";
            
                    Sliderbar.value = progress;

            yield return null;
        }
    }

    /// <summary>
    /// The checks are separate ifs, not else-ifs. If several underlying panels are active at once,
    /// every matching "SettingPanelBack" block runs.
    /// </summary>
    public void BackFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "LevelManagerBack")
        {
            MainPanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
                if (PlayerPrefs.GetInt("AdsRemove") == 0)
                {
                    AdsManager.Instance.ShowInterstitial();
                }
        }

        if (Index == "SettingPanelBack" && LevelManagerPanel.activeSelf)
        {
            LevelManagerPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }
        if (Index == "SettingPanelBack" && MainPanel.activeSelf)
        {
            MainPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }

        if (Index == "SettingPanelBack" && StorePanel.activeSelf)
        {
            StorePanel.SetActive(true);
            SettingPanel.SetActive(false);
        }

        // When the in-app panel was not opened over level selection, the flag decides the return
        // panel, and it is reset after a store return.
        if (Index == "InAppBack" && !LevelManagerPanel.activeSelf)
        {
            if (InappBackBool == false)
            {
                MainPanel.SetActive(true);
                InAppPanel.SetActive(false);
            }
            else
            {
                StorePanel.SetActive(true);
                InAppPanel.SetActive(false);
                InappBackBool = false;
            }      
        }
        // Over level selection, the in-app panel is just closed, because level selection stays
        // active underneath.
        if (Index == "InAppBack" && LevelManagerPanel.activeSelf)
        {
          
                InAppPanel.SetActive(false);
        }


        if (Index == "VaultPanelBack")
        {
            VaultPanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            StorePanel.SetActive(false);
        }

        if(Index == "DonotEnoughCoinsPanelBack")
        {
            // The flag set by the store-side in-app paths decides whether the store is restored or
            // hidden here, and it is cleared afterwards.
            if (InappBackBool == false)
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(true);
            }
            else
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(false);
                InappBackBool = false;
            }
            
        }

        if(Index == "MainPanelBack")
        {
            MainPanel.SetActive(true);
            VaultPanel.SetActive(false);
        }

        if(Index == "UnEquipedPanelBack")
        {
            UnEquipedPanel.SetActive(false);
        }

        if(Index == "StorePanelBack")
        {
            VaultPanel.SetActive(true);
            StorePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Index 1 moves to the next weapon, 2 to the previous one, and 3 buys the current one. Any
    /// other value, such as from StoreUnEquipedPanelFunc, skips straight to the display refresh at
    /// the end.
    /// </summary>
    public void StoreBuyingFunc(int Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == 1)
        {
            foreach (GameObject w in WeaponsArray)
            {
                w.SetActive(false);
            }

            // Wraps to the start. With 7 weapons, index 6 goes to 7, which equals Length, so it
            // becomes 0.
            if (WeaponIndex < WeaponsArray.Length)
            {
                WeaponIndex++;
            }
            if (WeaponIndex == WeaponsArray.Length)
            {
                WeaponIndex = 0;
            }
        }

        if (Index == 2)
        {
            foreach (GameObject w in WeaponsArray)
            {
                w.SetActive(false);
            }

            // Wraps to the end. Index 0 goes to -1, which is below 0, so it becomes Length-1.
            if (WeaponIndex >= 0)
            {
                WeaponIndex--;
            }
            if (WeaponIndex < 0)
            {
                WeaponIndex = WeaponsArray.Length - 1;
            }
        }

        // The weapon is found by its GameObject name, but each branch writes to a fixed slot
        // (0..6). This assumes WeaponsArray follows the slot order. If the price is too high or no
        // name matches, the not-enough-coins panel opens. An owned weapon that is affordable does
        // nothing.
        if (Index == 3)
        {
            
            if(WeaponsArray[WeaponIndex].gameObject.name == "M1911" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("M1911", 1);
                    UnEquipeButtons[0].SetActive(false);
                    Lock[0].SetActive(false);
                    WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else {  }
            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "Shotgun" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("Shotgun", 1);
                    UnEquipeButtons[1].SetActive(false);
                    Lock[1].SetActive(false);
                    WeaponsArray[1].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
                    
                }
            } 
            else if (WeaponsArray[WeaponIndex].gameObject.name == "MP5" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("MP5", 1);
                    UnEquipeButtons[2].SetActive(false);
                    Lock[2].SetActive(false);
                    WeaponsArray[2].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
                   
                }
            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "AK47" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("AK47", 1);
                    UnEquipeButtons[3].SetActive(false);
                    Lock[3].SetActive(false);
                    WeaponsArray[3].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
                 
                }
            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "M4" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("M4", 1);
                    UnEquipeButtons[4].SetActive(false);
                    Lock[4].SetActive(false);
                    WeaponsArray[4].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
                   
                }
            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "Sniper" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("Sniper", 1);
                    UnEquipeButtons[5].SetActive(false);
                    Lock[5].SetActive(false);
                    WeaponsArray[5].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
                  
                }
            }
            else if (WeaponsArray[WeaponIndex].gameObject.name == "Frag Grenade" && WeaponPrices[WeaponIndex] <= Coins)
            {
                if (WeaponsArray[WeaponIndex].GetComponent<WeaponsRotation>().Buy == false)
                {
                    PlayerPrefs.SetInt("Frag Grenade", 1);
                    UnEquipeButtons[6].SetActive(false);
                    Lock[6].SetActive(false);
                    WeaponsArray[6].GetComponent<WeaponsRotation>().Buy = true;
                    WeaponBuyFunc();
                }
                else
                {
               
                }
            }
            else
            {
                DonotEnoughCoinsPanel.SetActive(true);
            }

        }

        // Refresh after any action: every lock and the buy button are hidden, then the lock at
        // WeaponIndex and the buy button come back only if the current weapon's ownership key is
        // 0.
        foreach (GameObject l in Lock) { l.SetActive(false); }

        BuyButton.SetActive(false);
        if (WeaponsArray[WeaponIndex].gameObject.name == "M1911" && PlayerPrefs.GetInt("M1911") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }
        if (WeaponsArray[WeaponIndex].gameObject.name == "Shotgun" && PlayerPrefs.GetInt("Shotgun") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }
        if (WeaponsArray[WeaponIndex].gameObject.name == "MP5" && PlayerPrefs.GetInt("MP5") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);     }
        if (WeaponsArray[WeaponIndex].gameObject.name == "AK47" && PlayerPrefs.GetInt("AK47") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }
        if (WeaponsArray[WeaponIndex].gameObject.name == "M4" && PlayerPrefs.GetInt("M4") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }
        if (WeaponsArray[WeaponIndex].gameObject.name == "Sniper" && PlayerPrefs.GetInt("Sniper") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }
        if (WeaponsArray[WeaponIndex].gameObject.name == "Frag Grenade" && PlayerPrefs.GetInt("Frag Grenade") == 0) { Lock[WeaponIndex].SetActive(true);BuyButton.SetActive(true);   }


        // Stats come from WeaponInfoValues, but the magazine text is a fresh random integer from
        // 10 to 99 each time, because Random.Range with ints excludes the maximum.
        Damage.text = WeaponInfoValues[WeaponIndex].x.ToString();
        Speed.text = WeaponInfoValues[WeaponIndex].y.ToString();
        Accuracy.text = WeaponInfoValues[WeaponIndex].z.ToString();
        Magazine.text = Random.Range(10,100).ToString();
        WeaponsArray[WeaponIndex].SetActive(true);
    }

    /// <summary>
    /// Only records the level and shows Play. The actual load happens in
    /// PlayFunc("LevelManagerPanelPlay").
    /// </summary>
    public void LevelsFunc(int level)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        LevelNo = level;
        PlayButton.SetActive(true);
    }

    /// <summary>
    /// Every call saves the coin balance first. q 1 opens the quit prompt, 2 cancels it and may
    /// show an ad, and 3 quits the application.
    /// </summary>
    public void QuitFunc(int q)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        if (q == 1)
        {
            QuitPanel.SetActive(true);
            MainPanel.SetActive(false);
        }

        if(q == 2)
        {
              QuitPanel.SetActive(false);
              MainPanel.SetActive(true);

         if (PlayerPrefs.GetInt("AdsRemove") == 0)
                    AdsManager.Instance.ShowUnityAdd();
        }

        if (q == 3)
         {   
                     Application.Quit();
         }
    }

    /// <summary>
    /// Callers check WeaponPrices[WeaponIndex] &lt;= Coins before calling, so the balance does not
    /// go below zero from a purchase.
    /// </summary>
    public void WeaponBuyFunc()
    {
        Coins -= WeaponPrices[WeaponIndex];
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        CoinsTextFunc();
    }

    public void CoinsTextFunc()
    {
        // Appending string.Empty turns the int into text. The balance is also saved here, so any
        // caller that changes Coins persists it by calling this.
        foreach (Text c in CoinsText) { c.text = Coins + string.Empty; }
        PlayerPrefs.SetInt("PlayerCoins", Coins);
    }

    /// <summary>
    /// The cost argument picks the product by exact float equality with these literals. For
    /// example, 1.49f adds 5000 coins, 1.98f turns off ads, and 5 unlocks all levels. Any other
    /// value only refreshes the coin texts.
    /// </summary>
    public void CoinsBuying(float cost)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (cost == 1.98f)          { PlayerPrefs.SetInt("AdsRemove", 1); }
        else if (cost == 1.49f)     {   Coins += 5000;  }
        else if (cost == 1.99f)     {   Coins += 10000; }
        else if (cost == 2.49f)     {   Coins += 15000; }
        else if (cost == 2.99f)     {   Coins += 20000; }
        else if(cost == 100)        {   Coins += 100;    }
        else if(cost == 5)          {   PlayerPrefs.SetInt("LevelCompletes", 15); }

        CoinsTextFunc();

    }

    public void VaultFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        VaultPanel.SetActive(true);
        StorePanel.SetActive(false);
        if (PlayerPrefs.GetInt("AdsRemove") == 0)
        {
            AdsManager.Instance.ShowUnityAdd();
        }
    }

    /// <summary>
    /// Restores the first-run state: 200 coins, only the M1911 owned and equipped, no levels
    /// completed, ads on, full volume, automatic firing on and sensitivity 4.
    /// </summary>
    public void ResetFunc()
    {
        PlayerPrefs.SetInt("PlayerCoins", 200);
        PlayerPrefs.SetInt("M1911", 1);
        PlayerPrefs.SetInt("Shotgun", 0);
        PlayerPrefs.SetInt("MP5", 0);
        PlayerPrefs.SetInt("AK47", 0);
        PlayerPrefs.SetInt("M4", 0);
        PlayerPrefs.SetInt("Sniper", 0);
        PlayerPrefs.SetInt("Frag Grenade", 0);
        PlayerPrefs.SetString("CurrentWeapon", "M1911");
        PlayerPrefs.SetInt("PlaymodeStore", 0);
        Coins = 200; CoinsTextFunc();
       
        PlayerPrefs.SetInt("LevelCompletes" , 0);
        PlayerPrefs.SetInt("AdsRemove", 0);
        PlayerPrefs.SetInt("CountUnityVideo", 0);
        PlayerPrefs.SetFloat("DelayTime", -23255);

        
        // All unequip buttons are shown again, then slot 0 is hidden because the M1911 stays
        // owned.
        foreach (GameObject u in UnEquipeButtons){u.SetActive(true);}
        UnEquipeButtons[0].SetActive(false);

        PlayerPrefs.SetFloat("MusicValue", 1);
        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue");
        MusicSlider.value = SoundMusicAudioSource[0].volume;

        PlayerPrefs.SetFloat("SoundValue", 1);
        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue");
        SoundSlider.value = SoundMusicAudioSource[1].volume;

        PlayerPrefs.SetInt("AutomaticFiringbool" , 1);
        AutomaticFiringToggle.isOn = true;

        PlayerPrefs.SetFloat("GameSensitivityFinal", 4);

    }

    /// <summary>
    /// Index is 1-based, so WeaponIndex becomes Index-1. StoreUnEquipedPanelFunc then calls
    /// StoreBuyingFunc(1), which advances by one. So Index 3 sets 2, which then becomes 3, and the
    /// store shows WeaponsArray[3].
    /// </summary>
    public void UnEquipedWeaponsFunc(int Index)
    {
        WeaponIndex = Index - 1;
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        UnEquipedPanel.SetActive(true);
    }

    /// <summary>
    /// Every equip button is reset to the same tint, then the chosen one gets zero red and blue so
    /// only its green remains. The chosen weapon's name is saved as CurrentWeapon.
    /// </summary>
    public void EquipedWeaponsFunc(int Index)
    {
       
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        foreach (GameObject e in EquipeButtons)
        { 
            e.GetComponent<Button>().image.color = new Color(255, 255, 255);
        }
        
       
        EquipeButtons[Index].GetComponent<Button>().image.color = new Color(0, 255, 0);


        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[Index].gameObject.name);
       
    }

    public void StoreUnEquipedPanelFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        StorePanel.SetActive(true);
        UnEquipedPanel.SetActive(false);
        VaultPanel.SetActive(false);
        StoreBuyingFunc(1);
    }

    /// <summary>
    /// Runs on every Start, so CurrentWeapon is set back to AllWeapons[0] each time the menu loads,
    /// and level 0 is always unlocked.
    /// </summary>
    public void DefaulPlayerWeapon()
    {
        
        UnEquipeButtons[0].SetActive(false);
        PlayerPrefs.SetInt("M1911", 1);
        Lock[0].SetActive(false);
        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[0].gameObject.name);
        WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
        LevelLocks[0].SetActive(false);
        PlayButton.SetActive(true);
    }

    /// <summary>
    /// Rebuilds ownership, coins, level locks, settings and the initial stat display from
    /// PlayerPrefs. Each weapon key equal to 1 hides that slot's unequip button and marks it
    /// bought.
    /// </summary>
    public void WeaponsInHand()
    {
       

        if (PlayerPrefs.GetInt("M1911") == 1)
        {
            UnEquipeButtons[0].SetActive(false);
            WeaponsArray[0].GetComponent<WeaponsRotation>().Buy = true;
            BuyButton.SetActive(false);
            Lock[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Shotgun") == 1)
        {
            UnEquipeButtons[1].SetActive(false);
            WeaponsArray[1].GetComponent<WeaponsRotation>().Buy = true;
        }

        if (PlayerPrefs.GetInt("MP5") == 1)
        {
            UnEquipeButtons[2].SetActive(false);
            WeaponsArray[2].GetComponent<WeaponsRotation>().Buy = true;
        }

        if (PlayerPrefs.GetInt("AK47") == 1)
        {
            UnEquipeButtons[3].SetActive(false);
            WeaponsArray[3].GetComponent<WeaponsRotation>().Buy = true;
        }

        if (PlayerPrefs.GetInt("M4") == 1)
        {
            UnEquipeButtons[4].SetActive(false);
            WeaponsArray[4].GetComponent<WeaponsRotation>().Buy = true;
        }

        if (PlayerPrefs.GetInt("Sniper") == 1)
        {
            UnEquipeButtons[5].SetActive(false);
            WeaponsArray[5].GetComponent<WeaponsRotation>().Buy = true;
        }

        if (PlayerPrefs.GetInt("Frag Grenade") == 1)
        {
            UnEquipeButtons[6].SetActive(false);
            WeaponsArray[6].GetComponent<WeaponsRotation>().Buy = true;
        }
        Coins = PlayerPrefs.GetInt("PlayerCoins");

       
         LevelLocks[0].SetActive(false);
         // The bound is inclusive, so with LevelCompletes = 2, locks 0, 1 and 2 are hidden, which
         // unlocks the next unplayed level. LevelLocks needs more than LevelCompletes entries.
         for (int i = 0; i <= PlayerPrefs.GetInt("LevelCompletes"); i++)
         {
             LevelLocks[i].SetActive(false);
         }


        SensitivitySlider.value = PlayerPrefs.GetFloat("GameSensitivityFinal");

        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue");
        MusicSlider.value = SoundMusicAudioSource[0].volume;
        // The menu music is started once here with PlayOneShot, at the volume just restored.
        SoundMusicAudioSource[0].PlayOneShot(SoundMusicAudioClip[0]);


        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue");
        SoundSlider.value =SoundMusicAudioSource[1].volume;

        // A missing key defaults to 1, so automatic firing starts on.
        if (PlayerPrefs.GetInt("AutomaticFiringbool",1) == 1)      {AutomaticFiringToggle.isOn = true; }
        else{    AutomaticFiringToggle.isOn = false;  }


        // The store opens on slot 0, so its stats are shown until StoreBuyingFunc changes
        // WeaponIndex.
        Damage.text = WeaponInfoValues[0].x.ToString();
        Speed.text = WeaponInfoValues[0].y.ToString();
        Accuracy.text = WeaponInfoValues[0].z.ToString();
        Magazine.text = Random.Range(10, 100).ToString();
    }
    
    /// <summary>
    /// Opens the game's store page, then plays the click sound.
    /// </summary>
    public void RateUsFunc()    {   Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hunting.game");SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);    }

    public void MoreGamesFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// The new slider values are saved by Update only while the settings panel is active.
    /// </summary>
    public void DefaultSliderValues()
    {
        MusicSlider.value = 1;
        SoundSlider.value = 1;
        SensitivitySlider.value = 4;
        PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        AutomaticFiringToggle.isOn = true;
    }

    /// <summary>
    /// Wired to locked level buttons, so picking a locked level hides Play that LevelsFunc may have
    /// shown.
    /// </summary>
    public void LevelLockFunc()
    {
        PlayButton.SetActive(false);
    }

    /// <summary>
    /// Saves the toggle as 1 or 0 under AutomaticFiringbool, the same key WeaponsInHand and
    /// ResetFunc use.
    /// </summary>
    public void AutomaticFiringToggleFunc()
    {
        if(AutomaticFiringToggle.isOn ==  true)
        {
            PlayerPrefs.SetInt("AutomaticFiringbool",1);
        }
        else
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 0);
        }
    }


    /// <summary>
    /// Once the cooldown is over, up to three videos can be watched, each adding 50 coins as soon
    /// as it starts. A fourth request starts a 15*60 = 900-second cooldown instead. Asking during
    /// the cooldown shows the error panel and resets the count to 0, so three more videos are
    /// allowed after it ends.
    /// </summary>
    public void ShowUnityVideoAsRewarded()
    {
        if(delayInUnityRewarded <= 0)
        {
            if (PlayerPrefs.GetInt("CountUnityVideo") < 3)
            {
                // If no ad is ready, the error panel opens and the counter is left unchanged.
                if (Advertisement.IsReady())
                {
                    int Count = PlayerPrefs.GetInt("CountUnityVideo");
                    Count += 1;
                    PlayerPrefs.SetInt("CountUnityVideo", Count);
                    AdsManager.Instance.ShowUnityAdd();
                    Coins += 50; CoinsTextFunc();
                }
                else
                {
                    NetworkError.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetFloat("DelayTime", 15*60);
                delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");
            }
        }
        else
        {
            NetworkError.SetActive(true);
            PlayerPrefs.SetInt("CountUnityVideo",0);
        }
    }
    
    public void OkNetworkErroFunc()
    {
        // Closes the error panel opened by ShowUnityVideoAsRewarded.
        NetworkError.SetActive(false);
    }
    
    public void GamePromtionsFunc()
    {
        // Opens the same developer page as MoreGamesFunc, without a click sound.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void BackGamePromtionsFunc()
    {
        
    }
}
