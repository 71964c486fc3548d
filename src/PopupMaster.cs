/*
 * Singleton popup queue: the Add methods instantiate a popup under this object, add click sounds,
 * initialize it and append it. Update shows the oldest popup when none is showing and timeout
 * seconds have passed since the last close. HideCurrentPopup runs when a popup finishes hiding,
 * destroys it and restarts the wait. Only one popup of each type can be queued or showing at a
 * time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Dalnerio.Ads;

public class PopupMaster : MonoBehaviour
{
    public static PopupMaster instance;

    public PopupWindowBase hintPopupPrefab;
    public PopupWindowBase failurePopupPrefab;
    public PopupWindowBase buyPremiumPopupPrefab;
    List<PopupWindowBase> popupsQueue;
    PopupWindowBase currentPopup;

    PopupStatus status = PopupStatus.HIDDEN;
    float lastShownTime;

    public float timeout = 2f;

    void Awake()
    {
        if (instance)
        {
            // A duplicate destroys its game object and keeps the first instance.
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    void Start()
    {
        // The queue exists only from Start onward, and both Update and the Add methods use it.
        popupsQueue = new List<PopupWindowBase>();
    }

    void Update()
    {
        if (status == PopupStatus.SHOWN)
            return;

        if (popupsQueue.Count == 0)
            return;

        // After a close at 10 s with a timeout of 2, the next popup waits until 12 s.
        if (Time.time < lastShownTime + timeout)
            return;

        ShowNextPopup();
    }

    void ShowNextPopup()
    {
        // The popup leaves the queue when it is shown, so index 0 is always the next one waiting.
        status = PopupStatus.SHOWN;
        currentPopup = popupsQueue[0];
        currentPopup.ShowPopup();
        popupsQueue.RemoveAt(0);
    }

    public void HideCurrentPopup()
    {
        status = PopupStatus.HIDDEN;
        Destroy(currentPopup.gameObject);
        currentPopup = null;
        lastShownTime = Time.time;
    }

    public void AddHintPopup(Sprite imageSprite, string title, string message)
    {
        // If a hint is already waiting or showing, this call does nothing, so repeated requests do
        // not stack up.
        if (popupsQueue.Count > 0)
            if(popupsQueue.Where(p => p.PopupType == PopupTypes.HINT).Count() > 0)
                return;

        if(currentPopup)
            if (currentPopup.PopupType == PopupTypes.HINT)
                return;


        PopupWindowBase popup = Instantiate(hintPopupPrefab, transform);
        AudioMaster.instance.AddClickToButtons(popup.gameObject);
        // The popup is placed at the master's origin; ShowPopup later moves it up and slides it
        // back down.
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localRotation = Quaternion.identity;
        popup.Initialize(imageSprite, title, message);

        popupsQueue.Add(popup);
    }

    public void AddFailurePopup(string title, string message)
    {
        if (popupsQueue.Count > 0)
            if (popupsQueue.Where(p => p.PopupType == PopupTypes.FAILURE).Count() > 0)
                return;

        if (currentPopup)
            if (currentPopup.PopupType == PopupTypes.FAILURE)
                return;


        PopupWindowBase popup = Instantiate(failurePopupPrefab, transform);
        AudioMaster.instance.AddClickToButtons(popup.gameObject);
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localRotation = Quaternion.identity;
        popup.Initialize(title, message);

        popupsQueue.Add(popup);
    }

    public void AddBuyPremiumPopup(string title, string message)
    {
        if (popupsQueue.Count > 0)
            if (popupsQueue.Where(p => p.PopupType == PopupTypes.BUY_PREMIUM).Count() > 0)
                return;

        if (currentPopup)
            if (currentPopup.PopupType == PopupTypes.BUY_PREMIUM)
                return;


        PopupWindowBase popup = Instantiate(buyPremiumPopupPrefab, transform);
        AudioMaster.instance.AddClickToButtons(popup.gameObject);
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localRotation = Quaternion.identity;
        popup.Initialize(title, message);

        popupsQueue.Add(popup);
    }

    /// <summary>
    /// The static entry points go through instance, so a PopupMaster must exist in the scene; the
    /// hint and premium versions also log an analytics event with the current level.
    /// </summary>
    public static void ShowHintPopup(Sprite imageSprite, string title, string message)
    {
        AppMetrica.Instance.ReportEvent("ShowHint", new System.Collections.Generic.Dictionary<string, object>() { { "Level", LevelMaster.currentLevel } });
        instance.AddHintPopup(imageSprite, title, message);
    }

    public static void ShowFailurePopup(string title, string message)
    {
        instance.AddFailurePopup(title, message);
    }

    public static void ShowBuyPremiumPopup(string title, string message)
    {
        AppMetrica.Instance.ReportEvent("ShowBuyPremiumPopup", new System.Collections.Generic.Dictionary<string, object>() { { "Level", LevelMaster.currentLevel } });
        instance.AddBuyPremiumPopup(title, message);
    }
}
