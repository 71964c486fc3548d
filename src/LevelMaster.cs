/*
 * Static level progress: Awake loads lastOpenedLevel from PlayerPrefs, LoadLevel records
 * currentLevel and loads the scene named by the level number, and WinLevel saves progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelMaster : MonoBehaviour
{
    public static int lastOpenedLevel = 1;
    public static int currentLevel = 1;
    public static int lastLevel = 22;

    public static string LAST_OPENED_LEVEL_PROP = "LAST_OPENED_LEVEL";

    public static LevelMaster instance;

    void Awake()
    {
        if (instance == null)
            instance = this;
        else
            DestroyImmediate(this);


        lastOpenedLevel = PlayerPrefs.GetInt(LAST_OPENED_LEVEL_PROP, 0);
    }
    
    public static int GetNextLevelID()
    {
        // With lastLevel 22, a currentLevel of 22 gives 22 again, so the next level never goes
        // past the last one.
        return Mathf.Clamp(currentLevel + 1, 1, lastLevel);
    }

    public static void LoadLevel(int level)
    {
        AppMetrica.Instance.ReportEvent("LoadLevel", new System.Collections.Generic.Dictionary<string, object>() { { "Level", level } });
        currentLevel = level;
        SceneManager.LoadSceneAsync(level.ToString());
    }

    public static void WinLevel()
    {
        // The comparison uses the stored value, so winning an earlier level again never lowers the
        // saved progress.
        if (currentLevel > PlayerPrefs.GetInt(LAST_OPENED_LEVEL_PROP, 0))
        {
            PlayerPrefs.SetInt(LAST_OPENED_LEVEL_PROP, currentLevel);
            lastOpenedLevel = currentLevel;
        }
    }
}
