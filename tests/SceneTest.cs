using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install (no PlayerPrefs, level 1, clock running, ads ready) and
/// drives the scenes that the start builds through the stand-in's frame entry.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        MainMenue.LevelNo = 1;
        Time.timeScale = 1;
        Advertisement.ready = true;
        Host.Events.Clear();
        Scenes.Register();
    }

    protected static MainMenue StartMenu()
    {
        Host.Load(0);
        Host.Frame(Program.Step);
        return GameObject.Find("MainMenue").GetComponent<MainMenue>();
    }

    /// <summary>The panels on screen, as the player sees them.</summary>
    protected static string Panels() => string.Join(", ", Host.Objects
        .Where(o => o.transform.parent == null && o.activeSelf && o.GetComponent<MonoBehaviour>() == null && o.GetComponent<AudioSource>() == null).Select(o => o.name));
}
