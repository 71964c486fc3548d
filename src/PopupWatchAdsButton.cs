/*
 * On click, logs an analytics event with the current level and requests a skippable video; the
 * parent popup is hidden from both the first and third callbacks, and the second callback is null.
 */
using UnityEngine;
using UnityEngine.UI;
using Dalnerio.Ads;

public class PopupWatchAdsButton : MonoBehaviour
{
    PopupWindowBase popup { get { return GetComponentInParent<PopupWindowBase>(); } }

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
    }

    void OnClick()
    {
        AppMetrica.Instance.ReportEvent("WatchSkipableAds", new System.Collections.Generic.Dictionary<string, object>() { { "Level", LevelMaster.currentLevel } });
        AdsMaster.instance.ShowSkipableVideo(
            delegate ()
            {
                popup.HidePopup();
            },
            null,
            delegate ()
            {
                popup.HidePopup();
            }
            );
    }
}
