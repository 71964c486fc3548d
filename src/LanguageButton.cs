/*
 * Mirrors TranslateMaster.Language as a flag on this Image, checking every frame and swapping the
 * sprite only when the cached language differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour {
    public Sprite rusFlag;
    public Sprite usaFlag;

    Image image;
    Languages currentLang;

    void Awake() {
        image = GetComponent<Image>();
        SwitchLang(Languages.ENGLISH);
    }

    void Update() {
        if (currentLang != TranslateMaster.Language) {
            SwitchLang(TranslateMaster.Language);
        }
    }

    void SwitchLang(Languages lang) {
        currentLang = lang;
        switch (lang) {
            case Languages.ENGLISH:
                image.sprite = usaFlag;
                break;
            case Languages.РУССКИЙ:
                image.sprite = rusFlag;
                break;
            // Other languages keep the old sprite, yet currentLang still updates, so Update stops
            // retrying.
            default:
                break;
        }
    }
}
