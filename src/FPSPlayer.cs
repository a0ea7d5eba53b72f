using UnityEngine;

/// <summary>
/// The player's state that the menu and the level timer read: kills and enemies per level (index
/// MainMenue.LevelNo), hit points, coins and pause. GameOverFunc ends the level as lost.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
    public int[] currentEnemies;
    public int[] TotalEnemies;
    public float hitPoints = 100;
    public int PlayerCoins;
    public bool paused;
    public GameObject LoseScreen;

    /// <summary>
    /// Shows the lose screen, where TimeScript writes slot 0, and stops the game clock. TimeScript
    /// calls it on every frame once the time is out; a second call changes nothing.
    /// </summary>
    public void GameOverFunc()
    {
        LoseScreen.SetActive(true);
        Time.timeScale = 0;
    }
}
