// The engine's part: builds the game's scenes as the editor would hold them and wires their public
// fields. Each object is wired while its root is inactive, then the roots are activated, so Awake
// sees the wired fields. Used by the example and by the tests.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Top-level objects made since the last open; each stays inactive until open turns it on.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// A child joins its parent and stays active itself, yet it is inactive in the hierarchy while
    /// its root is; a root is made inactive and queued for open.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        else
        {
            // While the root is inactive, AddComponent does not run Awake, so the fields can be
            // filled in first.
            go.SetActive(false);
            roots.Add(go);
        }
        return go;
    }

    static Text label(string name, GameObject parent)
    {
        return make(name, parent).AddComponent<Text>();
    }

    static GameObject animated(string name, GameObject parent)
    {
        var go = make(name, parent);
        go.AddComponent<Animator>();
        return go;
    }

    /// <summary>
    /// Activates the roots in the order they were made, which is also the order their behaviours
    /// get Awake; each root also wakes its active children. Clearing the list means the next scene
    /// queues only its own roots.
    /// </summary>
    static void open()
    {
        foreach (var root in roots) root.SetActive(true);
        roots.Clear();
    }

    /// <summary>
    /// The fighting engine's data: a character for every index that the header uses, which
    /// carries the +10 offset.
    /// </summary>
    static void engineData()
    {
        // With four prices the array has 15 slots, 0 to 14, so the last character's offset index,
        // 4 + 10 = 14, is in range.
        var characters = new CharacterInfo[11 + GameConstants.itemPrice.Length];
        for (int i = 0; i < characters.Length; i++) characters[i] = new CharacterInfo { characterName = "Fighter " + i };
        // Each call replaces the whole config, so the menu and the fight each start from fresh
        // characters.
        UFE.config = new GlobalInfo { characters = characters, player1Character = new CharacterInfo { maxGaugePoints = 100 } };
    }

    public static void menu()
    {
        engineData();
        make("Main Camera", null, "MainCamera").transform.position = new Vector3(0, 5, -20);

        var header = make("Header", null, "Header").AddComponent<HeaderMenuListener>();
        header.coinsLabel = label("Coins", header.gameObject);
        header.playerName = label("PlayerName", header.gameObject);

        var profileMenu = make("PlayerProfileMenu");
        var profile = make("Profile", profileMenu).AddComponent<UserProfileData>();
        profile.nameLabel = label("NameLabel", profileMenu);
        profile.ageLabel = label("AgeLabel", profileMenu);
        profile.status = label("Status", profileMenu);
        profile.itemCost = label("ItemCost", profileMenu);
        profile.okButton = make("OkButton", profileMenu);
        profile.buyButton = make("BuyButton", profileMenu);
        profile.closeBtn = make("CloseButton", profileMenu);
        profile.PlayerPostion = make("PlayerPosition", profileMenu);
        profile.locks = new GameObject[GameConstants.itemPrice.Length];
        // For i = 0 this makes button 1 and Lock11, and for i = 3 button 4 and Lock14, which
        // matches the +10 offset.
        for (int i = 0; i < profile.locks.Length; i++)
        {
            // The character buttons are named by number, as ItemButtonClicked reads them.
            make("" + (i + 1), profileMenu);
            profile.locks[i] = make("Lock" + (i + 11), profileMenu);
        }
        profile.bg = new Material();
        profile.ground = new Material();

        make("MenuPlayer").AddComponent<MenuPlayerController>().player = make("Player");

        var target = make("AdTarget");
        var adCamera = make("AdCamera").AddComponent<AdCamera>();
        adCamera.target = target;
        // Ten units behind the target, which sits at the origin.
        adCamera.transform.position = new Vector3(0, 0, -10);
        adCamera.touchPad = make("TouchPad").AddComponent<SimpleTouchPad>();

        make("UIManager", null, "UI").AddComponent<AdManager>();
        open();
    }

    public static void fight()
    {
        engineData();
        var gui = make("BattleGUI").AddComponent<DefaultBattleGUI>();
        gui.player1GUI = new PlayerGUI { gaugeMeter = animated("GaugeMeter", gui.gameObject) };
        gui.player2GUI = new PlayerGUI { lifeBar = animated("LifeBar", gui.gameObject) };
        gui.TutorialMsg = label("TutorialMsg", gui.gameObject);
        gui.JoyStickArrow = make("JoyStickArrow", gui.gameObject);
        gui.ButtonsArrow = make("ButtonsArrow", gui.gameObject);
        gui.PointsArrow = make("PointsArrow", gui.gameObject);
        gui.StaminaArrow = make("StaminaArrow", gui.gameObject);

        // Twelve zones and one stick, each off until a script enables it.
        var controls = make("TouchControls", null, "GameController").AddComponent<TouchController>();
        controls.touchZones = new TouchControl[12];
        for (int i = 0; i < controls.touchZones.Length; i++) controls.touchZones[i] = new TouchControl();
        controls.sticks = new[] { new TouchControl() };

        // The example finds this object by name, so the name must stay Player2.
        make("Player2").AddComponent<ControlsScript>();

        var tutorial = make("Tutorial").AddComponent<TutorialManager>();
        tutorial.StaminaMsgBg = make("StaminaMsgBg", gui.gameObject);
        // These are set before open, so they are in place when the fight's behaviours wake.
        GameConstants.MapLevelNo = 1;
        UFE.gameMode = GameMode.MapMode;

        // Made last, so its Awake runs after the GUI's and the tutorial's.
        make("Opponent").AddComponent<EnemyInstantiationScript>();
        open();
    }

    public static CoinsAlertDialog coinsAlertDialog()
    {
        var dialog = make("CoinsAlertDialog");
        var body = make("Body", dialog).AddComponent<CoinsAlertDialog>();
        // The label is the body's sibling under the dialog root, not a child of the body.
        body.requiredCoinsLabel = label("RequiredCoins", dialog);
        open();
        // Returns the component, so the caller can read its label after the first frames.
        return body;
    }

    public static koFinalDialogueListener knockoutDialog()
    {
        var dialog = make("KnockoutFinalDialog");
        var body = make("Body", dialog).AddComponent<koFinalDialogueListener>();
        // The body points at its own object.
        body.alertBoxBody = body.gameObject;
        body.descriptionLabel = label("Description", dialog);
        body.coinLabel = label("Coins", dialog);
        body.closeButton = make("CloseButton", dialog);
        open();
        return body;
    }
}
