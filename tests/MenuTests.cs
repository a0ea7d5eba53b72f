/*
 * Drives the menu scene through MainMenue's public methods as its buttons would, and checks the
 * panels, coin texts and saved PlayerPrefs values. Each test gets the menu from StartMenu and then
 * calls methods directly. Effects that come from Update, such as slider volumes, the all-levels
 * unlock or the Escape key, need a Host.Frame before they show. Host.Events records ads, opened
 * URLs and quitting, so tests read it to see whether an ad was requested. As the store tests show,
 * StoreBuyingFunc takes 1 for the next weapon, 2 for the previous one and 3 to buy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuStart_FirstRunGives200CoinsAndTheM1911()
    {
        // A first run has no saved prefs. The menu grants 200 coins, owns and equips the M1911
        // (index 0), and opens only level 0.
        var m = StartMenu();
        Assert.All(m.CoinsText, t => Assert.Equal("200", t.text));
        Assert.Equal("M1911", PlayerPrefs.GetString("CurrentWeapon"));
        Assert.True(m.WeaponsArray[0].GetComponent<WeaponsRotation>().Buy);
        Assert.False(m.UnEquipeButtons[0].activeSelf);
        Assert.True(m.UnEquipeButtons[1].activeSelf);
        Assert.False(m.LevelLocks[0].activeSelf);
        Assert.True(m.LevelLocks[1].activeSelf);
        Assert.Equal("MainPanel", Panels());
    }

    [Fact]
    public void MenuStart_SavedProgressUnlocksAndPlaymodeStoreOpensTheStore()
    {
        // Saved prefs are read at start: 700 coins, MP5 owned (weapon index 2) and three completed
        // levels, which open locks 0 to 3 and leave lock 4 shut. PlaymodeStore opens the store
        // once and is reset to 0.
        PlayerPrefs.SetInt("PlayerCoins", 700);
        PlayerPrefs.SetInt("MP5", 1);
        PlayerPrefs.SetInt("LevelCompletes", 3);
        PlayerPrefs.SetInt("PlaymodeStore", 1);
        var m = StartMenu();
        Assert.Equal("700", m.CoinsText[1].text);
        Assert.False(m.UnEquipeButtons[2].activeSelf);
        Assert.True(m.WeaponsArray[2].GetComponent<WeaponsRotation>().Buy);
        Assert.False(m.LevelLocks[3].activeSelf);
        Assert.True(m.LevelLocks[4].activeSelf);
        Assert.Equal("StorePanel", Panels());
        Assert.Equal(0, PlayerPrefs.GetInt("PlaymodeStore"));
    }

    [Fact]
    public void PanelNavigation_FollowsTheButtons()
    {
        var m = StartMenu();
        // The play button leads from the main panel to the vault and then to level select; the
        // back buttons retrace those steps.
        m.PlayFunc("MainPanelPlay");
        Assert.Equal("VaultPanel", Panels());
        m.PlayFunc("VaultPanelPlay");
        Assert.Equal("LevelManagerPanel", Panels());
        m.BackFunc("VaultPanelBack");
        m.BackFunc("MainPanelBack");
        Assert.Equal("MainPanel", Panels());
        m.StorePanelFunc(1);
        Assert.Equal("StorePanel", Panels());
        m.VaultFunc();
        // The not-owned panel opens over the vault. Its store button jumps to the store with that
        // weapon, here index 2, shown.
        m.UnEquipedWeaponsFunc(2);
        Assert.Equal("VaultPanel, UnEquipedPanel", Panels());
        m.StoreUnEquipedPanelFunc();
        Assert.Equal("StorePanel", Panels());
        Assert.True(m.WeaponsArray[2].activeSelf);
        m.BackFunc("StorePanelBack");
        m.BackFunc("MainPanelBack");
        m.InAppPanelFunc("MainMenueInApp");
        Assert.Equal("InAppPanel", Panels());
        m.BackFunc("InAppBack");
        Assert.Equal("MainPanel", Panels());
    }

    [Fact]
    public void InAppAndNotEnoughCoinsBack_ReturnWhereTheyCameFrom()
    {
        var m = StartMenu();
        m.StorePanelFunc(1);
        m.InAppPanelFunc("StorePanelInApp");
        Assert.Equal("InAppPanel", Panels());
        m.BackFunc("InAppBack");
        Assert.Equal("StorePanel", Panels());
        // Going back from the in-app panel returns to the panel that opened it and clears
        // InappBackBool.
        Assert.False(m.InappBackBool);

        // Previous from index 0 wraps to 6, the grenade at 250. Buying it with 200 coins opens the
        // not-enough-coins panel, and both of that panel's exits lead back to the store.
        m.StoreBuyingFunc(2);
        m.StoreBuyingFunc(3);
        m.BackFunc("DonotEnoughCoinsPanelBack");
        Assert.Equal("StorePanel", Panels());
        m.StoreBuyingFunc(3);
        m.InAppPanelFunc("DonotEnoughCoinsPanelInApp");
        Assert.Equal("InAppPanel", Panels());
        m.BackFunc("InAppBack");
        Assert.Equal("StorePanel", Panels());
    }

    [Fact]
    public void StoreBrowsing_ShowsTheNextWeaponLockedWithItsStats()
    {
        var m = StartMenu();
        m.StorePanelFunc(1);
        // Next goes from index 0 to the Shotgun at index 1. It is not owned, so its lock and the
        // buy button show, and the stats come from WeaponInfoValues[1] = (70, 30, 40).
        m.StoreBuyingFunc(1);
        Assert.False(m.WeaponsArray[0].activeSelf);
        Assert.True(m.WeaponsArray[1].activeSelf);
        Assert.True(m.Lock[1].activeSelf);
        Assert.True(m.BuyButton.activeSelf);
        Assert.Equal("70", m.Damage.text);
        Assert.Equal("30", m.Speed.text);
        Assert.Equal("40", m.Accuracy.text);
    }

    [Fact]
    public void StoreBrowsing_WrapsAroundBothWays()
    {
        var m = StartMenu();
        // The index wraps both ways: 0 back to 6, and 6 forward to 0. The owned M1911 shows no
        // lock and no buy button.
        m.StoreBuyingFunc(2);
        Assert.Equal(6, m.WeaponIndex);
        Assert.True(m.WeaponsArray[6].activeSelf);
        m.StoreBuyingFunc(1);
        Assert.Equal(0, m.WeaponIndex);
        Assert.False(m.Lock[0].activeSelf);
        Assert.False(m.BuyButton.activeSelf);
    }

    [Fact]
    public void BuyingAWeapon_TakesItsPriceAndUnlocksIt()
    {
        var m = StartMenu();
        // Shotgun at 150 from 200 coins leaves 50. All three coin texts and the saved pref change,
        // and the vault's not-owned cover for weapon 1 goes.
        m.StoreBuyingFunc(1);
        m.StoreBuyingFunc(3);
        Assert.All(m.CoinsText, t => Assert.Equal("50", t.text));
        Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Shotgun"));
        Assert.False(m.Lock[1].activeSelf);
        Assert.False(m.BuyButton.activeSelf);
        Assert.False(m.UnEquipeButtons[1].activeSelf);
        Assert.False(m.DonotEnoughCoinsPanel.activeSelf);
    }

    [Fact]
    public void BuyingAWeapon_TooFewCoinsOrOwnedTakesNothing()
    {
        var m = StartMenu();
        // Buying the owned M1911 does nothing at all. Two steps back reach the Sniper at 1200,
        // which is too dear: the panel shows and no coins go.
        m.StoreBuyingFunc(3);
        Assert.False(m.DonotEnoughCoinsPanel.activeSelf);
        m.StoreBuyingFunc(2);
        m.StoreBuyingFunc(2);
        m.StoreBuyingFunc(3);
        Assert.True(m.DonotEnoughCoinsPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Sniper"));
        Assert.All(m.CoinsText, t => Assert.Equal("200", t.text));
    }

    [Fact]
    public void Equipping_SavesTheWeaponAndMarksItsButton()
    {
        var m = StartMenu();
        // Equipping saves the weapon's name and colours only its button green; every other equip
        // button keeps white. The colours are given on a 0 to 255 scale.
        m.EquipedWeaponsFunc(2);
        Assert.Equal("MP5", PlayerPrefs.GetString("CurrentWeapon"));
        Assert.Equal(new Color(0, 255, 0), m.EquipeButtons[2].GetComponent<UnityEngine.UI.Button>().image.color);
        Assert.All(m.EquipeButtons.Where((b, i) => i != 2),
            b => Assert.Equal(new Color(255, 255, 255), b.GetComponent<UnityEngine.UI.Button>().image.color));
    }

    [Fact]
    public void LevelSelect_PicksTheLevelAndShowsPlay()
    {
        var m = StartMenu();
        // LevelLockFunc hides the play button until a level is picked; LevelsFunc stores the pick
        // in the static LevelNo.
        m.LevelLockFunc();
        Assert.False(m.PlayButton.activeSelf);
        m.LevelsFunc(5);
        Assert.Equal(5, MainMenue.LevelNo);
        Assert.True(m.PlayButton.activeSelf);
    }

    [Fact]
    public void FifteenCompletedLevels_OpenEveryLockOnTheNextFrame()
    {
        var m = StartMenu();
        // The 5 grant sets 15 completed levels, but the locks stay until the next frame's Update,
        // which opens all 17.
        m.CoinsBuying(5);
        Assert.True(m.LevelLocks[16].activeSelf);
        Host.Frame(Program.Step);
        Assert.All(m.LevelLocks, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void PlayingALevel_ShowsTheLoadAndBringsScene1()
    {
        var m = StartMenu();
        m.PlayFunc("MainPanelPlay");
        m.PlayFunc("VaultPanelPlay");
        m.LevelsFunc(2);
        // The level at index 2 is chosen, then play shows the loading panel and requests an
        // interstitial ad.
        m.PlayFunc("LevelManagerPanelPlay");
        Assert.Equal("LoadingPanel", Panels());
        Assert.Contains("ad shown: interstitial", Host.Events);
        // After 3 frames the bar reads two thirds and the text 67 %. Two more frames build scene 1
        // and run its Start, so the timer shows level 2's 1:30.
        Program.Wait(0.06f);
        Assert.Equal("67 %", m.LoadingText.text);
        Assert.Equal(2f / 3, m.Sliderbar.value, 3);
        Program.Wait(0.04f);
        Assert.Null(GameObject.Find("MainMenue"));
        Assert.NotNull(GameObject.Find("FPS Player"));
        Assert.Equal("1:30", GameObject.Find("Timer").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void AdsRemoved_NoAdIsRequested()
    {
        var m = StartMenu();
        // 1.98 removes ads. After that none of the menu's ad points, from settings, store, vault,
        // quit-cancel, level-select back or play, adds any event.
        m.CoinsBuying(1.98f);
        m.SettingPanelFunc();
        m.StorePanelFunc(1);
        m.VaultFunc();
        m.QuitFunc(2);
        m.BackFunc("LevelManagerBack");
        m.PlayFunc("LevelManagerPanelPlay");
        Assert.Empty(Host.Events);
    }

    [Fact]
    public void Settings_SlidersSetVolumesAndPrefs()
    {
        var m = StartMenu();
        m.SettingPanelFunc();
        Assert.Equal("MainPanel, SettingPanel", Panels());
        // Values are written straight to the stub controls, and the toggle's handler is called by
        // hand. The frame then lets the menu copy the sliders to the audio sources and prefs.
        m.MusicSlider.value = 0.3f;
        m.SoundSlider.value = 0.6f;
        m.SensitivitySlider.value = 7;
        m.AutomaticFiringToggle.isOn = false;
        m.AutomaticFiringToggleFunc();
        Host.Frame(Program.Step);
        Assert.Equal(0.3f, m.SoundMusicAudioSource[0].volume);
        Assert.True(m.SoundMusicAudioSource[0].loop);
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("SoundValue"));
        Assert.Equal(7, PlayerPrefs.GetFloat("GameSensitivityFinal"));
        // A default of 1 is passed so that a stored 0 can be told apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("AutomaticFiringbool", 1));

        // A fresh menu loads the saved values back into the sliders and sources.
        m = StartMenu();
        m.SettingPanelFunc();
        Assert.Equal(0.3f, m.MusicSlider.value);
        Assert.Equal(0.6f, m.SoundMusicAudioSource[1].volume);

        // The defaults are music 1, sensitivity 4 and automatic firing on; they reach the prefs on
        // the next frame.
        m.DefaultSliderValues();
        Host.Frame(Program.Step);
        Assert.Equal(1, PlayerPrefs.GetFloat("MusicValue"));
        Assert.Equal(4, PlayerPrefs.GetFloat("GameSensitivityFinal"));
        Assert.True(m.AutomaticFiringToggle.isOn);
        m.BackFunc("SettingPanelBack");
        Assert.Equal("MainPanel", Panels());
    }

    /// <summary>
    /// Each price adds a fixed grant to the starting 200, for example 1.49 gives 5000 for a total
    /// of 5200. The test expects 100 to give 300.
    /// </summary>
    [Theory]
    [InlineData(1.49f, 5200)]
    [InlineData(1.99f, 10200)]
    [InlineData(2.49f, 15200)]
    [InlineData(2.99f, 20200)]
    [InlineData(100f, 300)]
    public void InAppGrants_AddTheirCoins(float cost, int coins)
    {
        var m = StartMenu();
        m.CoinsBuying(cost);
        Assert.All(m.CoinsText, t => Assert.Equal(coins.ToString(), t.text));
        Assert.Equal(coins, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void InAppGrants_RemoveAdsAndOpenAllLevels()
    {
        var m = StartMenu();
        // 1.98 and 5 grant no coins, so the count stays at 200. They only set AdsRemove and 15
        // completed levels.
        m.CoinsBuying(1.98f);
        m.CoinsBuying(5);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemove"));
        Assert.Equal(15, PlayerPrefs.GetInt("LevelCompletes"));
        Assert.Equal("200", m.CoinsText[0].text);
    }

    [Fact]
    public void RewardedVideo_Gives50CoinsThatStay()
    {
        var m = StartMenu();
        // A video adds 50 coins at once. The Escape frame opens the quit panel, which saves the
        // count, so the pref then holds 250.
        m.ShowUnityVideoAsRewarded();
        Assert.Contains("ad shown: video", Host.Events);
        Assert.All(m.CoinsText, t => Assert.Equal("250", t.text));
        Host.Frame(Program.Step, KeyCode.Escape);
        Assert.Equal(250, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void RewardedVideo_ThreeATurnThenA15MinuteWait()
    {
        var m = StartMenu();
        // Only three of four videos pay: 200 + 3 × 50 = 350. The fourth sets a 900-second wait.
        for (int i = 0; i < 4; i++) m.ShowUnityVideoAsRewarded();
        Assert.Equal("350", m.CoinsText[0].text);
        Assert.Equal(900, PlayerPrefs.GetFloat("DelayTime"));

        // 60 seconds into the wait a request shows the network error and resets the count. 841
        // more seconds, 901 in all, end the wait and the next video pays.
        Program.Wait(60);
        m.ShowUnityVideoAsRewarded();
        Assert.True(m.NetworkError.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CountUnityVideo"));
        Assert.Equal("350", m.CoinsText[0].text);
        m.OkNetworkErroFunc();
        Assert.False(m.NetworkError.activeSelf);

        Program.Wait(841);
        m.ShowUnityVideoAsRewarded();
        Assert.Equal("400", m.CoinsText[0].text);
    }

    [Fact]
    public void RewardedVideo_NotReadyShowsTheNetworkError()
    {
        var m = StartMenu();
        // With no video ready the network error shows and no coins are added.
        Advertisement.ready = false;
        m.ShowUnityVideoAsRewarded();
        Assert.True(m.NetworkError.activeSelf);
        Assert.Equal("200", m.CoinsText[0].text);
    }

    [Fact]
    public void Quit_EscapeAsksThenQuitsWithCoinsSaved()
    {
        var m = StartMenu();
        // The saved coins are set to 0 so that the Escape frame can be seen writing the 200 back.
        PlayerPrefs.SetInt("PlayerCoins", 0);
        Host.Frame(Program.Step, KeyCode.Escape);
        Assert.Equal("QuitPanel", Panels());
        Assert.Equal(200, PlayerPrefs.GetInt("PlayerCoins"));
        // Quit choice 2 cancels back to the main panel; choice 3 quits.
        m.QuitFunc(2);
        Assert.Equal("MainPanel", Panels());
        m.QuitFunc(3);
        Assert.Contains("quit", Host.Events);
    }

    [Fact]
    public void Quit_EscapeOnlyOnTheMainPanel()
    {
        var m = StartMenu();
        m.StorePanelFunc(1);
        // Escape on the store panel changes nothing.
        Host.Frame(Program.Step, KeyCode.Escape);
        Assert.Equal("StorePanel", Panels());
    }

    [Fact]
    public void ResetProgress_TakesBackWeaponsLevelsAndSettings()
    {
        var m = StartMenu();
        // Progress is built first: a bought and equipped Shotgun, all levels, no ads and a changed
        // music slider. The reset must undo every one of these.
        m.StoreBuyingFunc(1);
        m.StoreBuyingFunc(3);
        m.EquipedWeaponsFunc(1);
        m.CoinsBuying(5);
        m.CoinsBuying(1.98f);
        m.MusicSlider.value = 0.2f;
        m.ResetFunc();
        Assert.Equal("200", m.CoinsText[0].text);
        Assert.Equal(200, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Shotgun"));
        Assert.Equal("M1911", PlayerPrefs.GetString("CurrentWeapon"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelCompletes"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsRemove"));
        Assert.True(m.UnEquipeButtons[1].activeSelf);
        Assert.False(m.UnEquipeButtons[0].activeSelf);
        Assert.Equal(1, m.MusicSlider.value);
    }

    [Fact]
    public void Links_OpenTheirUrls()
    {
        var m = StartMenu();
        // Expects the two store pages in call order, the second one twice, then the address passed
        // in.
        m.RateUsFunc();
        m.MoreGamesFunc();
        m.GamePromtionsFunc();
        m.AdvertismentButton("https://example.com/ad");
        Assert.Equal(new[] {
            "URL opened: https://play.google.com/store/apps/details?id=com.example.hunting.game",
            "URL opened: https://play.google.com/store/apps/developer?id=Example+Studio",
            "URL opened: https://play.google.com/store/apps/developer?id=Example+Studio",
            "URL opened: https://example.com/ad" }, Host.Events);
    }
}
