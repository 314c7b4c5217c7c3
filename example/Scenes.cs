/*
 * Builds the four scenes of the game in code. Register gives Engine one builder per build index,
 * and Engine.LoadScene runs the chosen builder after clearing the previous scene, then wakes what
 * it made. Present, Past and Future each start from MakeRoom, which lays out the shared room and
 * returns its parts in a Room. Each then adds its own props, calls Manager to create a GameManager
 * wired to those parts, and sets the GameManager's scene-specific fields. Helpers that end in
 * Prefab build a small object tree and pass it to Engine.Prefab, which takes the tree out of the
 * running scene so that only the field holding it reaches it. The remaining helpers each make one
 * object or add one kind of component with its size, sprite, clip or text set.
 */
using UnityEngine;

/// <summary>
/// Does the host's part that Unity's scenes and prefabs do in the editor: registers the four
/// scenes by build index and builds each from the real classes of src/, with every field that the
/// Inspector would set. Objects are named after the field that refers to them, sprites and clips
/// after the field that holds them; all are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Only stores each builder under its index; nothing is created until Engine.LoadScene runs it,
    /// and a second AddScene with the same index would replace the first.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene(0, "title", Title);
        Engine.AddScene(1, "present", Present);
        Engine.AddScene(2, "past", Past);
        Engine.AddScene(3, "future", Future);
    }

    static void Title()
    {
        AddCamera();
        GameObject managerObject = Make("TitleManager", 0f, 0f);
        TitleManager manager = managerObject.AddComponent<TitleManager>();
        // The manager object carries a music source, so loading the title plays a clip named
        // TitleManager unless music is muted.
        Audio(managerObject, true);
        GameObject timeScreen = Make("timeScreen", 0f, 0f);
        // timeScreen starts hidden, and its own source, with a clip named timeScreen, does not
        // play on awake.
        Renderer(timeScreen).enabled = false;
        Audio(timeScreen);
        manager.timeScreen = timeScreen;
        // The start prompt is the one text visible when the title loads, centred below the middle
        // of the view at y = -3.
        manager.startText = Text("startText", 0f, -3f, "Press any key", true);
        manager.getSomeWorkDone = new Sprite("getSomeWorkDone");

        GameObject titleObject = Make("TitleText", 0f, 2f);
        TitleText title = titleObject.AddComponent<TitleText>();
        // Sprites and Clips name each entry after the field plus its index, so this gives sprites0
        // to sprites3 and clips0 and clips1; the renderer and the source start on the first of
        // each.
        title.sprites = Sprites("sprites", 4);
        title.clips = Clips("clips", 2);
        title.titleManager = manager;
        Renderer(titleObject, title.sprites[0]);
        Audio(titleObject).clip = title.clips[0];
    }

    static void Present()
    {
        Room room = MakeRoom();
        Guy guy = room.guy;

        GameObject phoneObject = Make("phone", -3.5f, -0.8f);
        Phone phone = phoneObject.AddComponent<Phone>();
        // Renderer without a sprite argument shows a new sprite named normal; phone.normal below
        // is a separate Sprite object with the same name, not the renderer's one.
        Renderer(phoneObject);
        // Box centres the collider on the object's position, so the phone is hit for x from -3.9
        // to -3.1 and y from -1.1 to -0.5.
        Box(phoneObject, 0.8f, 0.6f);
        Audio(phoneObject);
        phone.highlighted = new Sprite("highlighted");
        phone.sprites = Sprites("sprites", 4);
        phone.spritesHighlighted = Sprites("spritesHighlighted", 4);
        phone.glitchSprite = new Sprite("glitchSprite");
        phone.normal = new Sprite("normal");
        phone.dialogueSystem = room.dialogueSystem;

        GameObject lightObject = Make("lightbulb", -1f, 4f);
        Lightbulb lightbulb = lightObject.AddComponent<Lightbulb>();
        Renderer(lightObject);
        Box(lightObject, 1f, 1f);
        // Make sets the world position after parenting, so the light sits 1.5 units below the bulb
        // at (-1, 2.5) and broken sits exactly on the bulb, hidden from the start.
        Renderer(Make("light", -1f, 2.5f, lightObject));
        Renderer(Make("broken", -1f, 4f, lightObject)).enabled = false;
        lightbulb.offSprite = new Sprite("offSprite");
        lightbulb.highlighted = new Sprite("highlighted");
        lightbulb.glitchSprite = new Sprite("glitchSprite");

        GameObject paintingObject = Make("painting", 2f, 1.5f);
        Painting painting = paintingObject.AddComponent<Painting>();
        Renderer(paintingObject);
        Box(paintingObject, 1f, 1f);
        painting.highlighted = new Sprite("highlighted");
        painting.glitchSprite = new Sprite("glitchSprite");

        GameObject radiatorObject = Make("radiator", 7.6f, -1.5f);
        Radiator radiator = radiatorObject.AddComponent<Radiator>();
        Renderer(radiatorObject);
        Box(radiatorObject, 1f, 1f);
        radiator.highlighted = new Sprite("highlighted");

        // The socket comes from the same helper as in the future scene, so both scenes have it at
        // the same place with the same hit box.
        Socket socket = MakeSocket();

        GameObject chairObject = Make("Chair", -6f, -2f);
        // The chair, the window and the animated object get a renderer but no collider, so the
        // pointer never hovers them.
        chairObject.AddComponent<Chair>().glitchSprite = new Sprite("glitchSprite");
        Renderer(chairObject);

        GameObject windowObject = Make("Window", -3f, 2f);
        windowObject.AddComponent<Window>().glitchSprite = new Sprite("glitchSprite");
        Renderer(windowObject);

        GameObject animatedObject = Make("AnimatedObject", 0.5f, -2.5f);
        animatedObject.AddComponent<AnimatedObject>().sprites = Sprites("sprites", 4);
        Renderer(animatedObject);

        // Manager runs once every prop of this scene exists, and the props are then wired into the
        // GameManager it returns.
        GameManager manager = Manager(room);
        manager.phone = phone;
        manager.lightbulb = lightbulb;
        manager.painting = painting;
        manager.radiator = radiator;
        manager.socket = socket;
        // The monitor, bulb and radiator-knob prefabs are built after the GameManager and leave
        // the scene at once, so only these fields reach them.
        manager.monitor = MonitorPrefab();
        manager.bulb = BulbPrefab();
        manager.radiatorKnob = RadiatorKnobPrefab();
        // manager.character is the Room's character; this scene gives it 15 sprite sets, named
        // spriteSets0 to spriteSets14, while the past has 12 and the future 3.
        manager.character.spriteSets = Sprites("spriteSets", 15);
    }

    static void Past()
    {
        Room room = MakeRoom();
        room.character.spriteSets = Sprites("spriteSets", 12);
        // flicker is a child of the character whose renderer has a null sprite, so it has nothing
        // to show until a sprite is set.
        Renderer(Make("flicker", 0f, 0f, room.character.gameObject), null);

        GameObject flickerObject = Make("flickerManager", 0f, 0f);
        FlickerManager flickerManager = flickerObject.AddComponent<FlickerManager>();
        flickerManager.sprites = Sprites("sprites", 3);
        Renderer(flickerObject);
        Renderer(Make("flickerOverlay", 0f, 0f, flickerObject));
        // Two masks at x = -4 + 8i, so one at -4 and one at 4, both at y = 0, with renderers but
        // no colliders.
        for (int i = 0; i < 2; i++) {
            GameObject mask = Make("FlickerMask", -4f + 8f * i, 0f);
            mask.AddComponent<FlickerMask>();
            Renderer(mask);
        }

        GameManager manager = Manager(room);
        // Only the past scene sets flickerManager; in the present and the future it stays null.
        manager.flickerManager = flickerManager;
    }

    static void Future()
    {
        Room room = MakeRoom();
        room.character.spriteSets = Sprites("spriteSets", 3);
        // The future reuses the socket and the monitor prefab of the present, with a Portal at the
        // painting's place (2, 1.5).
        Socket socket = MakeSocket();

        GameObject portal = Make("Portal", 2f, 1.5f);
        portal.AddComponent<Portal>();
        Renderer(portal);

        GameManager manager = Manager(room);
        manager.socket = socket;
        manager.monitor = MonitorPrefab();
    }

    /// <summary>What every scene but the title holds before its own props.</summary>
    class Room
    {
        /// <summary>
        /// Filled by MakeRoom and read by Manager and the scene builders; a Room is used only while
        /// a scene is being built.
        /// </summary>
        public Guy guy;
        public Door door;
        public Character character;
        public Computer computer;
        public DialogueSystem dialogueSystem;
    }

    static Room MakeRoom()
    {
        // Order matters where a later part refers to an earlier one: the dialogue system is made
        // before the door, which keeps a reference to it.
        AddCamera();
        Audio(Make("music", 0f, 0f), true);
        Room room = new Room();

        GameObject guyObject = Make("guy", -6.5f, -1f);
        room.guy = guyObject.AddComponent<Guy>();
        GameObject body = Make("guyAnimation", -6.5f, -1f, guyObject);
        GuyAnimation guyAnimation = body.AddComponent<GuyAnimation>();
        Renderer(body);
        // Tick walks these transitions in list order and takes the first whose from-state is
        // current and whose bool has the given value, one step a frame. From standing with both
        // walking and sitting true, standing to walking wins because it is listed first. No
        // transition leads into walkingWithObject, so only Animator.Play can reach it.
        body.AddComponent<Animator>().controller = new AnimatorController("sitting")
            .Transition("sitting", "standing", "standing", true)
            .Transition("standing", "walking", "walking", true)
            .Transition("walking", "standing", "walking", false)
            .Transition("walkingWithObject", "standing", "standing", true)
            .Transition("standing", "sitting", "sitting", true)
            .Transition("walkingWithObject", "sitting", "sitting", true);
        // The cup is a child of the animated body, not of the guy root, and guyAnimation.cup holds
        // its GameObject.
        GameObject cupObject = Make("cup", -7.25f, 0.5f, body);
        Cup cup = cupObject.AddComponent<Cup>();
        cup.glitchSprite = new Sprite("glitchSprite");
        Renderer(cupObject);
        guyAnimation.cup = cupObject;
        // Two extra body parts under the guy, half a unit apart at y = -1 and y = -0.5.
        room.guy.extraBodyParts = new GameObject[2];
        for (int i = 0; i < 2; i++) {
            room.guy.extraBodyParts[i] = Make("extraBodyParts" + i, -6.5f, -1f + 0.5f * i, guyObject);
            Renderer(room.guy.extraBodyParts[i]);
        }
        room.guy.forwardSprite = new Sprite("forwardSprite");
        room.guy.backwardSprite = new Sprite("backwardSprite");
        room.guy.phoneSprite = new Sprite("phoneSprite");
        room.guy.bulbSprite = new Sprite("bulbSprite");
        room.guy.crouchSprite = new Sprite("crouchSprite");

        GameObject dialogueObject = Make("dialogueSystem", 0f, 0f);
        room.dialogueSystem = dialogueObject.AddComponent<DialogueSystem>();
        // Two speech lines, 0.6 apart above the middle of the view, both empty and hidden until
        // the dialogue system fills them.
        room.dialogueSystem.speechText = new GUIText[] {
            Text("speechText0", 0f, 3f, "", false), Text("speechText1", 0f, 3.6f, "", false) };
        room.dialogueSystem.choiceText = new chooseText[3];
        // Three choice lines at y = -3, -3.5 and -4; each gets a 3 by 0.4 box so the pointer can
        // hover it, and its chooseText highlight colour is yellow.
        for (int i = 0; i < 3; i++) {
            GUIText text = Text("choiceText" + i, -4.5f, -3f - 0.5f * i, "", false);
            Box(text.gameObject, 3f, 0.4f);
            room.dialogueSystem.choiceText[i] = text.gameObject.AddComponent<chooseText>();
            room.dialogueSystem.choiceText[i].high = Color.yellow;
        }

        GameObject doorObject = Make("door", 5.5f, -0.5f);
        room.door = doorObject.AddComponent<Door>();
        Renderer(doorObject);
        Box(doorObject, 1.2f, 2.5f);
        Audio(doorObject);
        room.door.glitchSprite = new Sprite("glitchSprite");
        room.door.highlighted = new Sprite("highlighted");
        room.door.openDoor = new Sprite("openDoor");
        // The door's own source plays a clip named door, while bellSound and closeSound are
        // separate clips held for the door to use.
        room.door.bellSound = new AudioClip("bellSound");
        room.door.closeSound = new AudioClip("closeSound");
        room.door.dialogueSystem = room.dialogueSystem;

        GameObject characterObject = Make("character", 6.5f, -1f);
        room.character = characterObject.AddComponent<Character>();
        Renderer(characterObject, null);
        // The character starts in Standing and has no transitions, only events. After 2 seconds of
        // Animator time in NPCWalking or Floating (Tick adds 0.02 a frame, so about 100 frames),
        // Ring_Doorbell is sent to the character's behaviours, once per entry into that state.
        characterObject.AddComponent<Animator>().controller = new AnimatorController("Standing")
            .Event("NPCWalking", 2f, "Ring_Doorbell")
            .Event("Floating", 2f, "Ring_Doorbell");
        // The arm is a hidden child with no sprite.
        Renderer(Make("arm", 6.5f, -1f, characterObject), null).enabled = false;

        GameObject computerObject = Make("computer", -6.5f, 0.5f);
        room.computer = computerObject.AddComponent<Computer>();
        Renderer(computerObject);
        Box(computerObject, 1.2f, 1f);
        room.computer.high = new Sprite("high");
        room.computer.glitchSprite = new Sprite("glitchSprite");
        return room;
    }

    /// <summary>The tooltip, the players, the texts, the prefabs and the GameManager, last of all.</summary>
    static GameManager Manager(Room room)
    {
        // The tooltip starts hidden and holds four sprites, sprites0 to sprites3.
        GameObject tooltipObject = Make("tooltip", -2f, 1f);
        Tooltip tooltip = tooltipObject.AddComponent<Tooltip>();
        tooltip.sprites = Sprites("sprites", 4);
        Renderer(tooltipObject).enabled = false;

        // Both objects carry GlitchPlayer and differ only in name, and so in the clip that Audio
        // names after the object: glitchPlayer or boomPlayer.
        GameObject glitchObject = Make("glitchPlayer", 0f, 0f);
        GlitchPlayer glitchPlayer = glitchObject.AddComponent<GlitchPlayer>();
        Audio(glitchObject);
        GameObject boomObject = Make("boomPlayer", 0f, 0f);
        GlitchPlayer boomPlayer = boomObject.AddComponent<GlitchPlayer>();
        Audio(boomObject);

        // The GameManager is made after every other object of its scene, once each part assigned
        // below exists.
        GameManager manager = Make("GameManager", 0f, 0f).AddComponent<GameManager>();
        manager.guy = room.guy;
        manager.door = room.door;
        manager.character = room.character;
        manager.computer = room.computer;
        manager.dialogueSystem = room.dialogueSystem;
        manager.tooltip = tooltip;
        manager.glitchPlayer = glitchPlayer;
        manager.boomPlayer = boomPlayer;
        // The clock starts at 0 in the top right corner; the mood and warmth texts sit top left,
        // half a unit apart.
        manager.gameClock = Text("gameClock", 7f, 4.5f, "0", true);
        manager.moodText = Text("moodText", -7f, 4.5f, "", true);
        manager.warmthText = Text("warmthText", -7f, 4f, "", true);
        // Each Prefab helper's tree leaves the scene, so these four are templates the GameManager
        // holds, not objects that run.
        manager.knob = KnobPrefab();
        manager.menu = MenuPrefab();
        manager.failMenu = FailMenuPrefab();
        manager.areYouSure = AreYouSurePrefab();
        return manager;
    }

    static Socket MakeSocket()
    {
        GameObject socketObject = Make("socket", 3.5f, -3f);
        Socket socket = socketObject.AddComponent<Socket>();
        Renderer(socketObject);
        Box(socketObject, 0.6f, 0.6f);
        socket.highlighted = new Sprite("highlighted");
        return socket;
    }

    static Knob KnobPrefab()
    {
        GameObject knobObject = Make("knob", 0f, 0f);
        Knob knob = knobObject.AddComponent<Knob>();
        Renderer(knobObject);
        // Only the knob uses a circle collider: a point hits it when it lies within 0.6 units of
        // the knob's position.
        knobObject.AddComponent<CircleCollider2D>().radius = 0.6f;
        Audio(knobObject);
        knob.knobSounds = Clips("knobSounds", 2);
        // turnArrow and pullArrow are children of the knob, so when Engine.Copy copies the knob
        // tree, these fields in the copy point at the copy's own arrows.
        knob.turnArrow = Make("turnArrow", 0f, 1f, knobObject);
        knob.turnArrow.AddComponent<Arrow>();
        Renderer(knob.turnArrow);
        knob.pullArrow = Make("pullArrow", 1f, -1f, knobObject);
        knob.pullArrow.AddComponent<Arrow>();
        Renderer(knob.pullArrow);
        GameObject still = Make("NoMovement", 0f, 0f, knobObject);
        still.AddComponent<NoMovement>();
        Renderer(still);
        // Engine.Prefab takes the knob and all its children out of the scene's object list, so
        // they get no Awake, Start or Update and the pointer never hovers them.
        return Engine.Prefab(knob);
    }

    static Bulb BulbPrefab()
    {
        GameObject bulbObject = Make("bulb", 0f, 5.4f);
        Bulb bulb = bulbObject.AddComponent<Bulb>();
        bulb.screwSprites = Sprites("screwSprites", 4);
        bulb.onSprite = new Sprite("onSprite");
        bulb.screwText = new Sprite("screwText");
        bulb.unscrewText = new Sprite("unscrewText");
        // The renderer starts on screwSprites0; the 3 by 5 box around (0, 5.4) spans y from 2.9 to
        // 7.9.
        Renderer(bulbObject, bulb.screwSprites[0]);
        Box(bulbObject, 3f, 5f);
        // Three socket parts stacked at y = 5.4, 5.9 and 6.4.
        for (int i = 0; i < 3; i++) Renderer(Make("bulbSocket" + i, 0f, 5.4f + 0.5f * i, bulbObject));
        Renderer(Make("prompt", 2f, 4f, bulbObject));
        return Engine.Prefab(bulb);
    }

    static RadiatorKnob RadiatorKnobPrefab()
    {
        GameObject knobObject = Make("radiatorKnob", 0f, -4.5f);
        RadiatorKnob knob = knobObject.AddComponent<RadiatorKnob>();
        knob.sprites = Sprites("sprites", 4);
        Renderer(knobObject, knob.sprites[0]);
        Box(knobObject, 2.4f, 1f);
        Renderer(Make("radiatorValve", 0f, -4.5f, knobObject));
        Renderer(Make("radiatorArrows", 0f, -3.8f, knobObject));
        return Engine.Prefab(knob);
    }

    static Monitor MonitorPrefab()
    {
        GameObject monitorObject = Make("monitor", 0f, 0f);
        Monitor monitor = monitorObject.AddComponent<Monitor>();
        Renderer(monitorObject);
        monitor.loadingScreen = new Sprite("loadingScreen");
        monitor.winSprite = new Sprite("winSprite");
        // Every text of the monitor is its child; accessDenied starts hidden, while the login
        // prompt and both input fields are shown.
        monitor.loginText = Text("loginText", 0f, 1.2f, "Log in", true, monitorObject);
        monitor.usernameText = Writable("usernameText", 0.5f, monitorObject);
        monitor.passwordText = Writable("passwordText", -0.1f, monitorObject);
        monitor.accessDenied = Text("accessDenied", 0f, -1.4f, "Access denied", false, monitorObject);
        GameObject button = Make("loginButton", 0f, -0.8f, monitorObject);
        monitor.loginButton = button.AddComponent<Button>();
        Renderer(button);
        Box(button, 1.5f, 0.5f);
        GameObject bar = Make("loadingBar", -3.31f, 0.8f, monitorObject);
        monitor.loadingBar = bar.AddComponent<LoadingBar>();
        Renderer(bar).enabled = false;
        return Engine.Prefab(monitor);
    }

    static WritableText Writable(string name, float y, GameObject monitorObject)
    {
        // An input field is a visible, empty GUIText with a 3 by 0.4 box for the pointer and a
        // WritableText on the same object; the username field sits 0.6 above the password field.
        GUIText text = Text(name, 0f, y, "", true, monitorObject);
        Box(text.gameObject, 3f, 0.4f);
        return text.gameObject.AddComponent<WritableText>();
    }

    static Menu MenuPrefab()
    {
        GameObject menuObject = Make("menu", 0f, 0f);
        Menu menu = menuObject.AddComponent<Menu>();
        menu.spriteList = Sprites("spriteList", 5);
        menu.optionsSpriteList = Sprites("optionsSpriteList", 12);
        Renderer(menuObject, menu.spriteList[0]);
        // Four buttons in a column at x = 0 and y = 1.5, 0.5, -0.5 and -1.5; the menu first shows
        // spriteList0.
        menu.buttons = Buttons(menuObject, 4, 0f, 1.5f, 0f, -1f);
        return Engine.Prefab(menu);
    }

    static failMenu FailMenuPrefab()
    {
        GameObject menuObject = Make("failMenu", 0f, 0f);
        failMenu menu = menuObject.AddComponent<failMenu>();
        menu.spriteList = Sprites("spriteList", 3);
        menu.winSpriteList = Sprites("winSpriteList", 3);
        Renderer(menuObject, menu.spriteList[0]);
        // Two buttons side by side at (-1.5, -1) and (1.5, -1).
        menu.buttons = Buttons(menuObject, 2, -1.5f, -1f, 3f, 0f);
        return Engine.Prefab(menu);
    }

    static AreYouSure AreYouSurePrefab()
    {
        GameObject sureObject = Make("areYouSure", 0f, 0f);
        AreYouSure sure = sureObject.AddComponent<AreYouSure>();
        sure.spriteList = Sprites("spriteList", 3);
        Renderer(sureObject, sure.spriteList[0]);
        // Two buttons side by side at (-1.5, -2.5) and (1.5, -2.5).
        sure.buttons = Buttons(sureObject, 2, -1.5f, -2.5f, 3f, 0f);
        return Engine.Prefab(sure);
    }

    /// <summary>
    /// Button i goes to (x + dx * i, y + dy * i) under the given parent and gets a 1.4 by 0.8 box
    /// but no renderer; a count of 0 gives an empty array.
    /// </summary>
    static Button[] Buttons(GameObject menu, int count, float x, float y, float dx, float dy)
    {
        Button[] buttons = new Button[count];
        for (int i = 0; i < count; i++) {
            GameObject button = Make("buttons" + i, x + dx * i, y + dy * i, menu);
            buttons[i] = button.AddComponent<Button>();
            Box(button, 1.4f, 0.8f);
        }
        return buttons;
    }

    static void AddCamera()
    {
        GameObject camera = new GameObject("Camera");
        // Each scene gets one camera at z = -10 facing the origin; at the stub's 72 pixels a unit,
        // screen centre (640, 360) maps to world (0, 0), and the view spans about 8.9 units each
        // way across and 5 up and down.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        // The position is set after the parent and in world space, so every coordinate passed to
        // Make is a world coordinate, whatever the parent.
        g.transform.position = new Vector3(x, y, 0f);
        return g;
    }

    static SpriteRenderer Renderer(GameObject g)
    {
        // Every plain renderer gets its own new Sprite named normal.
        return Renderer(g, new Sprite("normal"));
    }

    static SpriteRenderer Renderer(GameObject g, Sprite sprite)
    {
        SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        return renderer;
    }

    static void Box(GameObject g, float width, float height)
    {
        // The box is centred on the object and spans width by height, so a size of 1.2 by 2.5
        // reaches 0.6 and 1.25 units from the position.
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    /// <summary>A source whose clip is named after its object, with its mute script.</summary>
    static AudioSource Audio(GameObject g, bool music = false)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        // A source on the door gets a clip named door. Music sources play on awake, and because
        // Engine.Awake plays them only after every Awake call, AudioMute's Awake has already set
        // the mute flag.
        source.clip = new AudioClip(g.name);
        source.playOnAwake = music;
        g.AddComponent<AudioMute>().music = music;
        return source;
    }

    static GUIText Text(string name, float x, float y, string text, bool enabled, GameObject parent = null)
    {
        GUIText guiText = Make(name, x, y, parent).AddComponent<GUIText>();
        guiText.text = text;
        guiText.enabled = enabled;
        return guiText;
    }

    static Sprite[] Sprites(string field, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // Entry i is named field plus i, so Sprites("spriteSets", 15) gives spriteSets0 to
        // spriteSets14; a count of 0 gives an empty array.
        for (int i = 0; i < count; i++) sprites[i] = new Sprite(field + i);
        return sprites;
    }

    static AudioClip[] Clips(string field, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        // Named like Sprites: Clips("knobSounds", 2) gives knobSounds0 and knobSounds1.
        for (int i = 0; i < count; i++) clips[i] = new AudioClip(field + i);
        return clips;
    }
}
