using UnityEngine;
using System.Collections.Generic;

public class TranslateMaster : MonoBehaviour
{
    public static TranslateMaster instance;
    public static Languages Language = Languages.ENGLISH;

    public static string LANGUAGE_PROP = "LANGUAGE";

    static Dictionary<string, string> russian = new Dictionary<string, string>()
    {
        { "OOPS..", "УПС.." },
        { "SOMETHING WENT WRONG!", "ЧТО-ТО ПОШЛО НЕ ТАК!" }
    };

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }

        instance = this;
        Language = (Languages)PlayerPrefs.GetInt(LANGUAGE_PROP, (int)Languages.ENGLISH);
        DontDestroyOnLoad(gameObject);
    }

    public void ChangeLanguage(Languages language)
    {
        Language = language;
        PlayerPrefs.SetInt(LANGUAGE_PROP, (int)language);
    }

    public static string Translate(string text)
    {
        if (Language == Languages.РУССКИЙ && russian.ContainsKey(text))
            return russian[text];

        return text;
    }
}
