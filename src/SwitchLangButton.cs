/*
 * Labels a UI button with its language enum name; clicking it makes TranslateMaster switch to that
 * language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SwitchLangButton : MonoBehaviour {
    public Languages language;

    void Awake() {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
        GetComponentInChildren<Text>().text = language.ToString();
    }

    void OnClick() {
        TranslateMaster.instance.ChangeLanguage(language);
    }
}
