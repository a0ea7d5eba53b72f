// The two scenes as the scene files hold them, placeholder objects and no art: the menu (build
// index 0) and the level (build index 1). The engine builds them; so do the tests.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SWS;

public static class Scenes
{
    /// <summary>
    /// Weapons and Prices are matched by index and must stay the same length. The M1911 at index 0
    /// costs 0 and is the starting weapon; the store tests rely on the Shotgun at 150, the Sniper
    /// at 1200 and the grenade at 250.
    /// </summary>
    public static readonly string[] Weapons = { "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Frag Grenade" };
    public static readonly int[] Prices = { 0, 150, 300, 600, 800, 1200, 250 };

    public static void Register()
    {
        // The keys are build indices, as passed to Host.Load and SceneManager.LoadSceneAsync.
        Host.Scenes[0] = Menu;
        Host.Scenes[1] = Level;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // A null parent leaves the object at the root. Visibility is checked through the parent
        // chain, so a child of an inactive panel stays hidden whatever its own flag.
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each component gets its own new object named after it, and the component itself is returned.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static void Menu()
    {
        var m = Obj("MainMenue").AddComponent<MainMenue>();
        m.MainPanel = Obj("MainPanel");
        // Every panel except MainPanel starts hidden, so a fresh menu shows only the main panel.
        GameObject Panel(string name) => Obj(name, null, false);
        m.LevelManagerPanel = Panel("LevelManagerPanel");
        m.SettingPanel = Panel("SettingPanel");
        m.StorePanel = Panel("StorePanel");
        m.InAppPanel = Panel("InAppPanel");
        m.LoadingPanel = Panel("LoadingPanel");
        m.VaultPanel = Panel("VaultPanel");
        m.UnEquipedPanel = Panel("UnEquipedPanel");
        m.QuitPanel = Panel("QuitPanel");
        m.DonotEnoughCoinsPanel = Panel("DonotEnoughCoinsPanel");
        m.NetworkError = Panel("NetworkError");

        m.Sliderbar = Add<Slider>("Sliderbar", m.LoadingPanel);
        m.LoadingText = Add<Text>("LoadingText", m.LoadingPanel);
        // There is one coin text each for the main, store and vault panels; the menu writes the
        // same count to all three.
        m.CoinsText = new[] { m.MainPanel, m.StorePanel, m.VaultPanel }.Select(p => Add<Text>("Coins", p)).ToArray();

        // The store turns one weapon at a time; each weapon's lock lies over it.
        m.WeaponsArray = m.AllWeapons = Weapons.Select((w, i) => Obj(w, m.StorePanel, i == 0)).ToArray();
        // WeaponsArray and AllWeapons are the same array, so a change through either shows in
        // both.
        foreach (var w in m.WeaponsArray) w.AddComponent<WeaponsRotation>();
        // Each lock is a child of its weapon, so hiding a weapon hides its lock too.
        m.Lock = m.WeaponsArray.Select(w => Obj("Lock", w)).ToArray();
        m.WeaponPrices = Prices.ToArray();
        // There is one entry per weapon. The store test shows x, y and z as damage, speed and
        // accuracy, for example (70, 30, 40) for the Shotgun.
        m.WeaponInfoValues = new[] { new Vector3(20, 60, 50), new Vector3(70, 30, 40), new Vector3(35, 85, 60),
            new Vector3(50, 75, 65), new Vector3(45, 80, 75), new Vector3(95, 20, 95), new Vector3(100, 10, 30) };
        m.Damage = Add<Text>("Damage", m.StorePanel);
        m.Speed = Add<Text>("Speed", m.StorePanel);
        m.Accuracy = Add<Text>("Accuracy", m.StorePanel);
        m.Magazine = Add<Text>("Magazine", m.StorePanel);
        m.BuyButton = Obj("BuyButton", m.StorePanel);

        m.EquipeButtons = Weapons.Select(w => Obj("Equip " + w, m.VaultPanel)).ToArray();
        // The Image gives each Button a colour that the equip test reads.
        foreach (var b in m.EquipeButtons) { b.AddComponent<Image>(); b.AddComponent<Button>(); }
        // Each not-owned cover matches the weapon of the same index.
        m.UnEquipeButtons = Weapons.Select(w => Obj("Not owned " + w, m.VaultPanel)).ToArray();

        // Seventeen locks are named from 1, while LevelLocks[i] is the lock for level index i.
        m.LevelLocks = Enumerable.Range(1, 17).Select(i => Obj("Lock level " + i, m.LevelManagerPanel)).ToArray();
        m.PlayButton = Obj("PlayButton", m.LevelManagerPanel);

        m.MusicSlider = Add<Slider>("MusicSlider", m.SettingPanel);
        m.SoundSlider = Add<Slider>("SoundSlider", m.SettingPanel);
        m.SensitivitySlider = Add<Slider>("SensitivitySlider", m.SettingPanel);
        m.AutomaticFiringToggle = Add<Toggle>("AutomaticFiringToggle", m.SettingPanel);
        // Index 0 is music and index 1 is sound, as the settings test reads them.
        m.SoundMusicAudioSource = new[] { Add<AudioSource>("Music"), Add<AudioSource>("Sound") };
        m.SoundMusicAudioClip = new[] { new AudioClip { name = "Menu music" }, new AudioClip { name = "Click" } };
    }

    static void Level()
    {
        var player = Obj("FPS Player").AddComponent<FPSPlayer>();
        // There are 18 entries of 5, one for each level index that MainMenue.LevelNo may hold.
        player.currentEnemies = Enumerable.Repeat(5, 18).ToArray();
        player.TotalEnemies = Enumerable.Repeat(5, 18).ToArray();
        player.LoseScreen = Obj("Lose screen", null, false);
        // The order lose, win, pause sets the slot numbers of ShowTime, Killed and CoinsText; slot
        // 0 is the lose screen's.
        var screens = new[] { player.LoseScreen, Obj("Win screen", null, false), Obj("Pause screen", null, false) };

        var t = Obj("TimeScript").AddComponent<TimeScript>();
        t.timer = Add<Text>("Timer");
        t.ShowTime = screens.Select(s => Add<Text>("Time played", s)).ToArray();
        t.Killed = screens.Select(s => Add<Text>("Killed", s)).ToArray();
        t.CoinsText = screens.Select(s => Add<Text>("Coins", s)).ToArray();

        var deer = Obj("Deer");
        // The deer stands 30 units from the player at the origin. The deer tests move the player
        // to 25 or 20 along x.
        deer.transform.position = new Vector3(30, 0, 0);
        // Speed 1.5 differs from the 4 that the deer's reaction sets, so the change can be seen.
        deer.AddComponent<NavMeshAgent>().speed = 1.5f;
        deer.AddComponent<Animator>();
        var walk = deer.AddComponent<navMove>();
        walk.pathContainer = Add<PathManager>("Grazing path");
        var d = deer.AddComponent<testing>();
        d.ijazat = true;
        d.players = player.transform;
        // The testing component gets the player's transform to measure from and the path to switch
        // to; the deer tests show navMove taking this path.
        d.NEWPATH = new[] { Add<PathManager>("Escape path") };

        Obj("Decal").AddComponent<DecalDestroyer>();
        var cloud = Obj("Cloud").AddComponent<movetowards>();
        // The target is 24 units away along x at the same height, which takes 10 seconds at the
        // 2.4 a second that the cloud test measures.
        cloud.transform.position = new Vector3(0, 40, 0);
        cloud.target = Obj("Cloud target").transform;
        cloud.target.position = new Vector3(24, 40, 0);
        Obj("Animated").AddComponent<Animator>().gameObject.AddComponent<Testanimator>();
    }
}
