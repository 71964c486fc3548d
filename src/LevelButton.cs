/*
 * Level-select button that styles itself on Start from LevelMaster.lastOpenedLevel and loads its
 * level when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int level;
    public Sprite openSprite;
    public Sprite closeSprite;

    Text text;
    Image image;
    Button button;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });
        text = GetComponentInChildren<Text>();
        image = GetComponentInChildren<Image>();
        button = GetComponentInChildren<Button>();
    }

	void Start ()
    {
        // With lastOpenedLevel 3, levels 1 to 3 show their number with the open sprite, level 4
        // shows its number with the closed sprite but stays clickable, and level 5 and above show
        // "?" and are disabled.
        if (level <= LevelMaster.lastOpenedLevel)
        {
            text.text = level.ToString();
            image.sprite = openSprite;
            button.interactable = true;
        }
        else if (level == (LevelMaster.lastOpenedLevel + 1))
        {
            text.text = level.ToString();
            image.sprite = closeSprite;
            button.interactable = true;
        }
        else if (level > (LevelMaster.lastOpenedLevel + 1))
        {
            text.text = "?";
            image.sprite = closeSprite;
            button.interactable = false;
        }
	}

    public void OnClick()
    {
        LevelMaster.LoadLevel(level);
    }

}
