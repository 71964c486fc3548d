/*
 * Premium popup handlers: buying logs an analytics event with the current level, sets PREMIUM to 1
 * in PlayerPrefs and closes the current popup.
 */
using UnityEngine;

public class BuyPremiumButton : MonoBehaviour
{
    public void BuyPremium()
    {
        AppMetrica.Instance.ReportEvent("BuyPremium", new System.Collections.Generic.Dictionary<string, object>() { { "Level", LevelMaster.currentLevel } });
        PlayerPrefs.SetInt("PREMIUM", 1);
        PopupMaster.instance.HideCurrentPopup();
    }

    public void ShowPurchaseFailedPopup()
    {
        PopupMaster.ShowFailurePopup(TranslateMaster.Translate("OOPS.."), TranslateMaster.Translate("SOMETHING WENT WRONG!"));
    }
}
