/*
 * Logs an analytics restart event with the current level, then reloads the active scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartButton : MonoBehaviour
{
    public void OnClick()
    {
        AppMetrica.Instance.ReportEvent("Restart", new System.Collections.Generic.Dictionary<string, object>() { { "Level", LevelMaster.currentLevel } });
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
