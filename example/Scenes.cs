// The scenes, as Unity would load them: "Menu" and the levels "1" to "22". Art and sounds are blank placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.PostProcessing;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEditor.Events;
using Dalnerio.Ads;

public static class Scenes
{
    public static void Register()
    {
        Host.Register("Menu", BuildMenu);
        for (int level = 1; level <= LevelMaster.lastLevel; level++)
        {
            Host.Register(level.ToString(), BuildLevel);
        }
    }

    static GameObject Make(string name, float x, float y, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static T Child<T>(Component parent, string name) where T : Component
    {
        return Make(name, 0f, 0f, parent.transform).AddComponent<T>();
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name, length = 0.3f };
    }

    static void Wire(GameObject go, UnityAction call)
    {
        UnityEventTools.AddPersistentListener(go.AddComponent<Button>().onClick, call);
    }

    static GameObject BuildCamera()
    {
        GameObject camera = Make("Camera", 0f, 0f, null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static T Popup<T>(string name) where T : PopupWindowBase
    {
        GameObject popup = Host.Prefab(new GameObject(name));
        popup.SetActive(false);
        T window = popup.AddComponent<T>();
        Child<Button>(window, "Close").gameObject.AddComponent<PopupCloseButton>();
        return window;
    }

    static void BuildPopupMaster()
    {
        PopupMaster master = Make("PopupMaster", 960f, 540f, null).AddComponent<PopupMaster>();
        PopupWindowHint hint = Popup<PopupWindowHint>("HintPopup");
        hint.titleText = Child<Text>(hint, "Title");
        hint.messageText = Child<Text>(hint, "Message");
        hint.image = Child<Image>(hint, "Image");
        Child<Button>(hint, "WatchAds").gameObject.AddComponent<PopupWatchAdsButton>();
        Child<Button>(hint, "SkipLevel").gameObject.AddComponent<SkipLevelButton>();
        PopupWindowFailure failure = Popup<PopupWindowFailure>("FailurePopup");
        failure.titleText = Child<Text>(failure, "Title");
        failure.messageText = Child<Text>(failure, "Message");
        PopupWindowBuyPremium buyPremium = Popup<PopupWindowBuyPremium>("BuyPremiumPopup");
        buyPremium.titleText = Child<Text>(buyPremium, "Title");
        buyPremium.messageText = Child<Text>(buyPremium, "Message");
        BuyPremiumButton buy = Child<BuyPremiumButton>(buyPremium, "Buy");
        UnityEventTools.AddPersistentListener(buy.gameObject.AddComponent<IAPButton>().onPurchaseFailed, buy.ShowPurchaseFailedPopup);
        master.hintPopupPrefab = hint;
        master.failurePopupPrefab = failure;
        master.buyPremiumPopupPrefab = buyPremium;
    }

    static void BuildMenu()
    {
        GameObject camera = BuildCamera();
        camera.AddComponent<PostProcessingBehaviour>();
        camera.AddComponent<QualityMaster>().lowEndProfile = new PostProcessingProfile { name = "LowEnd" };
        new GameObject("LevelMaster").AddComponent<LevelMaster>();
        new GameObject("AdsMaster").AddComponent<AdsMaster>().adsKey = "1234567";
        AudioMaster audio = new GameObject("AudioMaster").AddComponent<AudioMaster>();
        audio.music = Clip("music");
        audio.mario = Clip("mario");
        audio.shoot = Clip("shoot");
        audio.click = Clip("click");
        audio.jump = Clip("jump");
        audio.move = Clip("step");
        audio.splat = Clip("splat");
        new GameObject("TranslateMaster").AddComponent<TranslateMaster>();
        BuildPopupMaster();

        Sprite open = Art("open");
        Sprite closed = Art("closed");
        for (int level = 1; level <= LevelMaster.lastLevel; level++)
        {
            GameObject button = Make("Level" + level, 160f * ((level - 1) % 11 + 1), 700f - 200f * ((level - 1) / 11), null);
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            LevelButton levelButton = button.AddComponent<LevelButton>();
            levelButton.level = level;
            levelButton.openSprite = open;
            levelButton.closeSprite = closed;
            Child<Text>(button.transform, "Text");
        }
        foreach (Languages language in System.Enum.GetValues<Languages>())
        {
            GameObject button = Make(language.ToString(), 1600f, 1000f - 100f * (int)language, null);
            button.AddComponent<Button>();
            button.AddComponent<SwitchLangButton>().language = language;
            Child<Text>(button.transform, "Text");
        }
        LanguageButton flag = Make("Flag", 1800f, 1000f, null).AddComponent<LanguageButton>();
        flag.gameObject.AddComponent<Image>();
        flag.usaFlag = Art("usa");
        flag.rusFlag = Art("rus");

        MenuDoor menuDoor = Make("MenuDoor", 6f, -3f, null).AddComponent<MenuDoor>();
        Wire(menuDoor.gameObject, menuDoor.OnClick);
        menuDoor.door = Child<Door>(menuDoor, "Door");
        menuDoor.door.gameObject.AddComponent<BoxCollider2D>();
        menuDoor.door.gameObject.AddComponent<Animator>();
        new GameObject("ClearPrefsButton").AddComponent<ClearPrefsButton>();
        BuyPremiumButton premium = Make("Premium", 1800f, 100f, null).AddComponent<BuyPremiumButton>();
        UnityEventTools.AddPersistentListener(premium.gameObject.AddComponent<IAPButton>().onPurchaseFailed, premium.ShowPurchaseFailedPopup);
    }

    static void BuildLevel()
    {
        BuildCamera();
        BuildPopupMaster();

        GameObject player = Make("Player", 0f, 0.5f, null);
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        Child<SpriteRenderer>(player.transform, "Body").sprite = Art("player");
        Child<ParticleSystem>(player.transform, "Dust");
        GameObject corpse = Host.Prefab(new GameObject("DeadPlayer"));
        corpse.AddComponent<SpriteRenderer>().sprite = Art("dead");
        player.AddComponent<PlayerControls>().deadPlayer = corpse;

        GameObject ground = Make("Ground", 0f, -0.5f, null);
        ground.transform.localScale = new Vector3(20f, 1f, 1f);
        ground.AddComponent<BoxCollider2D>();
        GameObject spike = Make("Spike", 5f, 0.5f, null);
        spike.AddComponent<Spike>();
        spike.AddComponent<BoxCollider2D>().isTrigger = true;

        GameObject restart = Make("Restart", 1700f, 1000f, null);
        Wire(restart, restart.AddComponent<RestartButton>().OnClick);
        GameObject menu = Make("Menu", 1800f, 1000f, null);
        Wire(menu, menu.AddComponent<MenuButton>().OnClick);
        GameObject doorButton = Make("MenuDoorButton", -5f, 0f, null);
        doorButton.AddComponent<Animator>();
        doorButton.AddComponent<MenuDoorButton>();
    }
}
