using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int level;
    public Sprite openSprite;
    public Sprite closeSprite;

    Text t;
    Image image;
    Button button;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
        t = GetComponentInChildren<Text>();
        image = GetComponentInChildren<Image>();
        button = GetComponentInChildren<Button>();
    }

	void Start ()
    {
        if (level <= LevelMaster.lastOpenedLevel)
        {
            t.text = level.ToString();
            image.sprite = openSprite;
            button.interactable = true;
        }
        else if (level == (LevelMaster.lastOpenedLevel + 1))
        {
            t.text = level.ToString();
            image.sprite = closeSprite;
            button.interactable = true;
        }
        else if (level > (LevelMaster.lastOpenedLevel + 1))
        {
            t.text = "?";
            image.sprite = closeSprite;
            button.interactable = false;
        }
	}

    public void OnClick()
    {
        LevelMaster.LoadLevel(level);
    }

}
