/*
 * Plays the game through the stub host and checks what it shows. xUnit builds a new instance per
 * test, so the constructor captures console output in a fresh StringWriter, resets the host and
 * loads the Menu scene before every test. Tests act through Host.Execute command lines or by
 * calling game classes directly, then check whole lines of the Host.Show dump or how often a text
 * was printed. Static state outlives a test, so tests that change settings put them back, and the
 * assembly attribute makes tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using Dalnerio.Ads;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.PostProcessing;
using UnityEngine.Rendering;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Collects everything the stubs and the game print during one test; Count searches it.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Host.Reset();
        Scenes.Register();
        Host.Load("Menu");
    }

    static void Run(params string[] lines)
    {
        Array.ForEach(lines, Host.Execute);
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// A 1 × 1 trigger box, so at (3, 3) with unit scale it covers 2.5 to 3.5 on both axes.
    /// </summary>
    static GameObject Box(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    int Count(string text)
    {
        // Counts non-overlapping occurrences since the constructor ran: "a b a" split on "a" gives
        // three pieces, so 2.
        return output.ToString().Split(text).Length - 1;
    }

    static bool Shows(params string[] lines)
    {
        // Every given line must equal a whole line of the dump, in any order; with no lines it is
        // true.
        return lines.All(Host.Show().Split(Environment.NewLine).Contains);
    }

    [Fact]
    public void GameStartKeepsOneOfEachMaster()
    {
        AudioMaster audio = AudioMaster.instance;
        Host.Load("Menu");
        // The Menu is loaded twice, by the constructor and here, yet ads initialize once and the
        // same audio master remains.
        Assert.Equal("0 30 1", LevelMaster.lastOpenedLevel + " " + Application.targetFrameRate + " " + Count("ads initialized"));
        Assert.True(audio == AudioMaster.instance && TranslateMaster.instance && !Find("ClearPrefsButton"));
    }

    [Fact]
    public void QualityIsLoweredOnceOnOpenGles2Only()
    {
        Assert.Null(Camera.main.GetComponent<PostProcessingBehaviour>().profile);
        SystemInfo.graphicsDeviceType = GraphicsDeviceType.OpenGLES2;
        Host.Load("Menu");
        Host.Load("Menu");
        // 1344 x 756 is 1920 x 1080 times 0.7 and the quality level drops to 1; the second load
        // checks this is not repeated.
        Assert.Equal("1 1344 x 756 LowEnd", QualitySettings.GetQualityLevel() + " " + Screen.currentResolution + " " + Camera.main.GetComponent<PostProcessingBehaviour>().profile.name);
        // These statics outlive the test, so their defaults are restored for later tests.
        SystemInfo.graphicsDeviceType = GraphicsDeviceType.OpenGLES3;
        QualityMaster.lowSettings = false;
        Screen.SetResolution(1920, 1080, true);
    }

    [Fact]
    public void LevelButtonsShowOpenNextAndLockedLevels()
    {
        PlayerPrefs.SetInt("LAST_OPENED_LEVEL", 2);
        Host.Load("Menu");
        // With level 2 saved, level 2 shows open, level 3 closed but tappable and level 4 locked;
        // the buttons sit 160 px apart.
        Assert.True(Shows("Level2 (320, 700) sprite open interactable", "Level3 (480, 700) sprite closed interactable", "Level4 (640, 700) sprite closed not interactable", "Text (640, 700) text \"?\""));
        // The locked Level4 tap does nothing, so only Level3 loads, as scene "3".
        Run("tap Level4", "tap Level3");
        Assert.Equal("3 3 1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " " + LevelMaster.currentLevel + " " + Count("event LoadLevel {Level: 3}"));
    }

    [Fact]
    public void WinLevelSavesOnlyAHigherLevel()
    {
        LevelMaster.currentLevel = 5;
        // Winning 5 and then 3 keeps 5 saved; the next level after 3 is 4, but at 22 it stays 22.
        LevelMaster.WinLevel();
        LevelMaster.currentLevel = 3;
        LevelMaster.WinLevel();
        Assert.Equal("5 5 4", PlayerPrefs.GetInt("LAST_OPENED_LEVEL", 0) + " " + LevelMaster.lastOpenedLevel + " " + LevelMaster.GetNextLevelID());
        LevelMaster.currentLevel = 22;
        Assert.Equal(22, LevelMaster.GetNextLevelID());
    }

    [Fact]
    public void RestartReloadsTheLevelAndMenuGoesBack()
    {
        Run("tap Level1", "move Player 2 0.5", "tap Restart");
        Assert.True(Shows("Player (0, 0.5) velocity (0, 0) mass 1 solid state []") && Count("event Restart {Level: 1}") == 1);
        Run("tap Menu");
        Assert.True(Find("Level1"));
    }

    [Fact]
    public void PlayerRunsAndJumpsOnlyFromTheGround()
    {
        Run("tap Level1", "press RightArrow");
        // The player stays at (0, 0.5): stub physics changes velocity, not position, so only
        // velocity and animator state show the input.
        Assert.True(Shows("Player (0, 0.5) velocity (5, 0) mass 1 solid state [move]"));
        Run("release RightArrow", "press Left", "press Space");
        Assert.True(Shows("Player (0, 0.5) velocity (-5, 5) mass 1 solid state []"));
        Run("release Left", "release Space", "move Player 0 3");
        PlayerControls.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // In the air at (0, 3) the jump button gives nothing; back on the ground it gives an
        // upward speed of 5.
        Run("press Jump", "release Jump");
        Assert.True(Shows("Player (0, 3) velocity (0, 0) mass 1 solid state []"));
        Run("move Player 10.4 0.5", "press Jump");
        Assert.True(Shows("Player (10.4, 0.5) velocity (0, 5) mass 1 solid state []"));
        // The counts cover the whole test, so both jumps, by Space and by Jump, are in the sound
        // total.
        Assert.Equal("1 2", Count("sound step") + " " + Count("sound jump"));
    }

    [Fact]
    public void SpikeKillsOnceAndHideBlanksThePlayer()
    {
        Run("tap Level1");
        PlayerControls player = PlayerControls.player;
        // Hiding sets the body sprite's alpha to 0 and removes the Dust object.
        player.Hide();
        Assert.True(Shows("Body (0, 0.5) sprite player alpha 0") && !Find("Dust"));
        Run("move Player 5 0.5");
        player.Kill();
        Assert.True(Shows("DeadPlayer (5, 0.5) turned 90 sprite dead alpha 1"));
        // Splitting the dump on "Player" gives 2 pieces, so the DeadPlayer line holds the only
        // match left.
        Assert.Equal("2 1 1", Host.Show().Split("Player").Length + " " + Count("stop music") + " " + Count("sound splat"));
    }

    [Fact]
    public void RifleScopeShootsThePlayerUnderIt()
    {
        Run("tap Level1");
        GameObject panel = new GameObject("RifleScope");
        panel.AddComponent<RifleScope>().scopeObj = new GameObject("Scope");
        Run("wait 0.1");
        Assert.False(panel.activeInHierarchy);
        RifleScope.Activate();
        Run("drag RifleScope 100 100");
        Assert.True(PlayerControls.player);
        // (960, 594) is 54 px above the centre of the 1920 × 1080 screen, and with the stub
        // camera's default size of 5 a pixel is 2 × 5 / 1080 world units, so 0.5 units.
        Run("drag RifleScope 960 594");
        RifleScope.Deactivate();
        Assert.True(!PlayerControls.player && Count("sound shoot") == 1 && !panel.activeInHierarchy);
    }

    [Fact]
    public void TilesAndTouchDoorsAnswerTaps()
    {
        // Tile and DestroyTile are added to the Menu scene, which already holds a Door at (6, -3).
        Box("Tile", 3f, 3f).AddComponent<SpriteRenderer>().gameObject.AddComponent<TapActivateTile>();
        Box("DestroyTile", 4f, 3f).AddComponent<TapDestroyTile>();
        GameObject door = Find("Door");
        door.AddComponent<DoorButton>().doors = new Door[] { door.GetComponent<Door>() };
        TouchDoor touch = door.AddComponent<TouchDoor>();
        Run("wait 0.1");
        Assert.True(Shows("Tile (3, 3) trigger sprite none alpha 0"));
        Run("tap Tile", "tap DestroyTile");
        Assert.True(Shows("Tile (3, 3) solid sprite none alpha 1") && !Find("DestroyTile") && Count("sound click") == 1);
        // The touch door opens while pressed and shuts on release; null event data is passed.
        touch.OnPointerDown(null);
        Assert.True(Shows("Door (6, -3) open state [open]"));
        touch.OnPointerUp(null);
        Assert.True(Shows("Door (6, -3) solid state []"));
    }

    [Fact]
    public void MenuDoorOpensOnceAfterTheLevelsButton()
    {
        Run("tap Level1");
        Assert.Null(Find("MenuDoorButton"));
        // Absent in Level1 at first, the button is there once MenuDoor has been tapped in the
        // menu.
        Run("tap Menu", "tap MenuDoor", "tap Level1", "tap MenuDoorButton");
        Assert.True(Shows("MenuDoorButton (-5, 0) state [pressed]"));
        Run("tap Menu");
        Assert.True(Shows("Door (6, -3) open state [open]"));
        Host.Load("Menu");
        Assert.True(Shows("Door (6, -3) solid state []"));
    }

    [Fact]
    public void MarioBlockGivesOnePrize()
    {
        Run("tap Level1");
        MarioTrigger mario = Box("Mario", -3f, 2f).AddComponent<MarioTrigger>();
        // SetParent with true keeps the world position, so the trigger stays at (-3, 2) under
        // Block.
        mario.transform.SetParent(new GameObject("Block").transform, true);
        mario.prizePrefab = Host.Prefab(Box("Prize", 0f, 0f));
        mario.prizePrefab.GetComponent<BoxCollider2D>().enabled = false;
        mario.prizePosTransform = new GameObject("PrizePos").transform;
        // Entering twice, 2 s apart, still yields one prize; the block stays put and the prize
        // gets its collider back.
        Run("move Player -3 2", "wait 2", "move Player 0 0.5", "move Player -3 2");
        Transform prize = Find("Prize").transform;
        Assert.True(Shows("Block (0, 0)") && Count("sound mario") == 1 && prize.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Vector3(30f, 30f, 1f), prize.localScale);
        Assert.InRange(prize.position.magnitude, 0f, 0.11f);
    }

    [Fact]
    public void TeleportsMirrorOrSendToAnExit()
    {
        Box("Mirror", 3f, 0f).AddComponent<TeleportTrigger>().exits = new TeleportTrigger[0];
        TeleportTrigger portal = Box("Portal", -3f, 0f).AddComponent<TeleportTrigger>();
        portal.reflective = false;
        portal.exits = new TeleportTrigger[] { Box("Exit", -6f, 4f).AddComponent<TeleportTrigger>() };
        Box("Ball", 0f, 0f).tag = "Player";
        Find("Ball").AddComponent<Rigidbody2D>();
        // Moving the ball into the mirror at x = 3 lands it at x = -3, inside the portal, which on
        // the next step sends it to the exit at (-6, 4).
        Run("wait 0.1", "move Ball 3 0");
        Assert.True(Shows("Ball (-3, 0) trigger velocity (10, 0) mass 1"));
        Run("wait 0.1");
        Assert.True(Shows("Ball (-6, 4) trigger velocity (10, 0) mass 1"));
    }

    [Fact]
    public void WaterDrownsAndBubblesAddAirUpToFull()
    {
        Run("tap Level1");
        // Scaled by 4, the water spans -7 to -3 and 3 to 7, so the bubble and both player
        // positions below lie inside it.
        Box("Water", -5f, 5f).transform.localScale = new Vector3(4f, 4f, 1f);
        Find("Water").AddComponent<Water>().airTime = 1f;
        Box("Bubble", -5f, 6f).AddComponent<Oxygen>();
        Run("wait 0.1", "move Player -5 6", "move Player -5 5", "wait 0.5");
        // With 1 s of air, 0.5 s spent and 0.1 added, 0.6 s remain: alive after 0.55 more, drowned
        // after another 0.1.
        Water.AddAir(0.1f);
        Run("wait 0.55");
        Assert.True(PlayerControls.player);
        Run("wait 0.1");
        Assert.False(PlayerControls.player);
    }

    [Fact]
    public void CratesGrowHeavyOnMovingTilesAndAtTheirSides()
    {
        Box("Tile", -8f, 5f).AddComponent<Rigidbody2D>().velocity = Vector2.down;
        MovingTile moving = Find("Tile").AddComponent<MovingTile>();
        GameObject crate = Box("Crate", -6f, 5f);
        crate.AddComponent<Rigidbody2D>();
        Box("Side", -6.5f, 5f).AddComponent<SideTrigger>().transform.SetParent(crate.transform, true);
        crate.tag = Box("Other", 6f, 5f).tag = "Crate";
        // Other at -7.2 (box -7.7 to -6.7) overlaps the side trigger (-7 to -6), making the crate
        // heavy; moving it away restores mass 1.
        Run("wait 0.1", "move Other -7.2 5");
        Assert.True(moving.isFalling && Shows("Crate (-6, 5) trigger velocity (0, 0) mass 100000"));
        Run("move Other 6 5");
        Assert.True(Shows("Crate (-6, 5) trigger velocity (0, 0) mass 1"));
        // At -7.5 the crate's box (-8 to -7) overlaps the falling tile's (-8.5 to -7.5), and both
        // get mass 10000000.
        Run("move Crate -7.5 5");
        Assert.True(Shows("Tile (-8, 5) trigger velocity (0, -1) mass 10000000", "Crate (-7.5, 5) trigger velocity (0, 0) mass 10000000"));
    }

    [Fact]
    public void SpawnersDropCopiesAndRotatorsTurn()
    {
        GameObject rock = Host.Prefab(new GameObject("Rock"));
        rock.AddComponent<Rigidbody2D>();
        ObjectSpawner once = Box("Once", 0f, 9f).AddComponent<ObjectSpawner>();
        once.objPrefab = rock;
        once.random = false;
        once.onlyOnce = true;
        new GameObject("Random").AddComponent<ObjectSpawner>().objPrefab = rock;
        Transform rotator = new GameObject("Rotator").AddComponent<Rotator>().transform;
        // After 9 s of 0.02 s steps there are five rocks, each at a whole x from -8 to 7 and y 0
        // or 9; the Once spawner has dropped its rock at (0, 9) and is gone, and the rotator has
        // turned about 45°.
        Run("wait 9");
        string[] rocks = Host.Show().Split(Environment.NewLine).Where(line => line.StartsWith("Rock")).ToArray();
        Assert.True(rocks.Length == 5 && rocks.Contains("Rock (0, 9) velocity (0, -0.02) mass 1") && !Find("Once"));
        Assert.All(rocks, line => Assert.Matches(@"^Rock \((-[1-8]|[0-7]), [09]\)", line));
        Assert.InRange(rotator.localEulerAngles.z, 44.9f, 45f);
    }

    [Fact]
    public void ParallaxLayersMoveAgainstThePlayer()
    {
        Run("tap Level1");
        ParallaxObject hills = new ParallaxObject { objTransform = new GameObject("Hills").transform, maxX = 10f };
        ParallaxObject clouds = new ParallaxObject { objTransform = new GameObject("Clouds").transform, maxX = 10f, randomMove = true };
        new GameObject("Parallax").AddComponent<Parallax>().parObjects = new ParallaxObject[] { hills, clouds };
        // The player's 3-unit move shifts the hills 1 to 1.33 units the other way; the clouds only
        // need to have moved.
        Run("wait 1", "move Player 3 0.5", "wait 2");
        Assert.InRange(hills.objTransform.position.x, -1.33f, -1f);
        Assert.NotEqual(0f, clouds.objTransform.position.x);
    }

    [Fact]
    public void PopupsQueueOneOfEachKindAndShowOneAtATime()
    {
        PopupMaster.ShowHintPopup(new Sprite { name = "hint" }, "HINT", "JUMP");
        PopupMaster.ShowHintPopup(null, "HINT", "AGAIN");
        PopupMaster.ShowFailurePopup("OOPS..", "NO");
        PopupMaster.ShowBuyPremiumPopup("PREMIUM", "BUY");
        // By 1.9 s both hint requests and the premium one have been reported, but no hint popup is
        // up yet.
        Run("wait 1.9");
        Assert.True(Count("event ShowHint {") == 2 && Count("event ShowBuyPremiumPopup {") == 1 && !Find("HintPopup"));
        Run("wait 1.1");
        Assert.True(Shows("Message (960, 540) text \"JUMP\"", "Image (960, 540) sprite hint") && !Find("FailurePopup"));
        Run("tap Close", "wait 2.3");
        Assert.True(!Find("HintPopup") && !Find("FailurePopup") && Count("sound click") == 1);
        Run("wait 0.5");
        Assert.True(Find("FailurePopup").transform.localPosition.y > 1f);
    }

    [Fact]
    public void WatchingAnAdHidesThePopupOnlyWhenReady()
    {
        PopupMaster.ShowHintPopup(null, "HINT", "JUMP");
        // An ad tapped at 3 s is reported but the popup stays; tapped at 120 s it closes the
        // popup.
        Run("wait 3", "tap WatchAds", "wait 1");
        Assert.True(Count("event WatchSkipableAds {") == 1 && Find("HintPopup"));
        Run("wait 116", "tap WatchAds", "wait 1");
        Assert.Null(Find("HintPopup"));
        int[] calls = new int[3];
        // GetValues yields Failed, Skipped, Finished, each shown after 121 s of waiting, so the
        // loop leaves result at the stub's default Finished.
        foreach (ShowResult result in Enum.GetValues<ShowResult>())
        {
            Advertisement.result = result;
            Run("wait 121");
            AdsMaster.instance.ShowRewardedVideo(() => calls[0]++, () => calls[1]++, () => calls[2]++);
        }
        AdsMaster.instance.ShowRewardedVideo(() => calls[0]++, () => calls[1]++, null);
        Run("wait 121");
        // The previous call follows the last ad with no wait; this one runs with ads
        // uninitialized, and the flag is then restored.
        Advertisement.isInitialized = false;
        AdsMaster.instance.ShowSkipableVideo(null, () => calls[1]++, null);
        Advertisement.isInitialized = true;
        Assert.Equal(new int[] { 1, 3, 1 }, calls);
    }

    [Fact]
    public void SkipLevelKillsThePlayerHalfASecondLater()
    {
        Run("tap Level1");
        PopupMaster.ShowHintPopup(null, "HINT", "JUMP");
        // The player is still alive 0.4 s after SkipLevel and gone by 0.6 s.
        Run("wait 3", "tap SkipLevel", "wait 0.4");
        Assert.True(PlayerControls.player);
        Run("wait 0.2");
        Assert.True(!PlayerControls.player && !Find("HintPopup"));
    }

    [Fact]
    public void LanguageButtonsSwitchTheLanguageAndTheFlag()
    {
        Assert.True(Shows("Text (1600, 900) text \"РУССКИЙ\"", "Flag (1800, 1000) sprite usa"));
        Run("tap РУССКИЙ");
        Assert.True(Shows("Flag (1800, 1000) sprite rus"));
        // A known text is translated; HINT comes back unchanged.
        Assert.Equal("ЧТО-ТО ПОШЛО НЕ ТАК! HINT", TranslateMaster.Translate("SOMETHING WENT WRONG!") + " " + TranslateMaster.Translate("HINT"));
        Run("tap ENGLISH");
        Assert.True(Shows("Flag (1800, 1000) sprite usa") && TranslateMaster.Translate("OOPS..") == "OOPS..");
    }

    [Fact]
    public void PurchasesFailInTheLanguageOrSetPremium()
    {
        // The Premium tap fails, since the stub store never completes a purchase, and the failure
        // popup's title is in Russian.
        Run("tap РУССКИЙ", "tap Premium", "wait 3");
        Assert.True(Shows("Title (960, 540) text \"УПС..\""));
        Run("tap Close", "wait 1");
        PopupMaster.ShowBuyPremiumPopup("PREMIUM", "BUY");
        Run("wait 3");
        Find("Buy").GetComponent<BuyPremiumButton>().BuyPremium();
        Host.Step();
        Assert.True(PlayerPrefs.GetInt("PREMIUM", 0) == 1 && Count("event BuyPremium {") == 1 && !Find("BuyPremiumPopup"));
    }
}
