// The engine's part: builds the game's scene and assets as the Unity scene and asset files would
// hold them, then activates the scene. Art and sounds are blank placeholders named for what they are.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Build makes every object through Obj, so parentless roots start inactive while their components
/// are filled in. Fields are written by reflection through Set, and the roots that should run are
/// switched on together at the end of Build.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Assigned partway through Build, before the first button is made. Click reads it for every
    /// button, so a button created before the UISfxManager exists would fail with a null reference.
    /// Each Build replaces it.
    /// </summary>
    static UISfxManager sfx;

    /// <summary>
    /// Name and value pairs, in the order Set expects, that Icing puts ahead of each
    /// IcingDistributor's own fields. The primary pink, green and blue equal the tints given to
    /// DonutBehaviour.
    /// </summary>
    static readonly object[] icingColours =
    {
        "primaryPink", new Color(1f, 0.4f, 0.7f), "secondaryPink", new Color(0.8f, 0.2f, 0.5f),
        "primaryGreen", new Color(0.4f, 0.9f, 0.4f), "secondaryGreen", new Color(0.2f, 0.6f, 0.2f),
        "primaryBlue", new Color(0.4f, 0.6f, 1f), "secondaryBlue", new Color(0.2f, 0.3f, 0.8f),
    };

    public static void Build(bool debug)
    {
        // A scene built before (each test builds its own) is unloaded first.
        foreach (GameObject old in SceneManager.GetActiveScene().GetRootGameObjects()) Object.Destroy(old);
        Host.Step();
        // Registered before the donut prefab looks the layer up through LayerMask.NameToLayer.
        Host.layers["Player"] = 8;

        // Assets
        DonutType plain = Donut("Plain Donut", DONUT_ICING.NONE, DONUT_MISC.NONE);
        DonutType pink = Donut("Pink Donut", DONUT_ICING.PINK, DONUT_MISC.NONE);
        DonutType green = Donut("Green Donut", DONUT_ICING.GREEN, DONUT_MISC.NONE);
        DonutType blue = Donut("Blue Donut", DONUT_ICING.BLUE, DONUT_MISC.NONE);
        DonutType sprinkled = Donut("Pink Sprinkled Donut", DONUT_ICING.PINK, DONUT_MISC.SPRINKLES);
        // Handed to GameFlowManager as donutPack near the end of Build.
        DonutPack donutPack = ScriptableObject.CreateInstance<DonutPack>();
        donutPack.donutList = new List<DonutType> { plain, pink, green, blue, sprinkled };

        // Prefabs, kept under an inactive root
        GameObject prefabs = Obj("Prefabs");
        GameObject starParticles = Particles(prefabs, "Star Particles");
        GameObject donut = Obj("Donut", prefabs);
        donut.layer = LayerMask.NameToLayer("Player");
        // The field name must exist on the component's type or one of its base types, or Set
        // throws.
        Add<Rigidbody>(donut, "drag", 2f);
        Add<Collider>(donut);
        Add<Renderer>(donut);
        Add<AudioSource>(donut);
        GameObject trail = Obj("Trail", donut);
        Add<Renderer>(trail);
        GameObject topping = Obj("Sprinkles", donut);
        Add<Renderer>(topping);
        // Hidden from the start; DonutBehaviour receives it as miscVisual.
        topping.SetActive(false);
        // The pink, green and blue tints equal the primary colours in icingColours. The two
        // particle prefabs are made inline here, also under the prefabs root.
        Add<DonutBehaviour>(donut, "stopSpeed", 0.5f, "speedDivider", 50f, "maxSpeed", 10f,
            "pink", new Color(1f, 0.4f, 0.7f), "green", new Color(0.4f, 0.9f, 0.4f), "blue", new Color(0.4f, 0.6f, 1f), "none", new Color(0.9f, 0.7f, 0.4f),
            "wallHitParticles", Particles(prefabs, "Wall Hit Particles"), "splashParticles", Particles(prefabs, "Splash Particles"), "trail", trail,
            "splashSound", Clip("splash"), "wallHitSound", Clip("wall hit"), "miscVisual", topping);
        GameObject summaryLine = Obj("Summary Line", prefabs);
        // The icon starts with no sprite and the count with empty text.
        Add<SummarySet>(summaryLine, "icon", Img(summaryLine, "Icon", null), "numberRequirement", Text(summaryLine, "Count", ""));
        GameObject conditionLine = Obj("Condition Line", prefabs);
        Add<ConditionLineSet>(conditionLine, "icon", Img(conditionLine, "Icon", null), "donutTitle", Text(conditionLine, "Name", ""),
            "numberRequirement", Text(conditionLine, "Count", ""));

        // Level pieces
        GameObject walls = Obj("Walls", prefabs);
        // Passing false makes these solid colliders, which the hit command answers with collisions
        // on both sides rather than trigger messages.
        Element(walls, "Left Wall", -5f, 0f, false);
        Element(walls, "Right Wall", 5f, 0f, false);
        Element(walls, "Top Wall", 0f, 9f, false);
        GameObject background = Obj("Background", prefabs);
        Add<Renderer>(background);
        GameObject outerBackground = Obj("Outer Background", prefabs);
        Add<Renderer>(outerBackground);

        // Each logic root holds one level's pieces at positions local to it.
        GameObject logic1 = Obj("Level 1 Logic", prefabs);
        Icing(logic1, "Pink Icing", DONUT_ICING.PINK, 0f, 2f);
        // The dispenser and the mud are triggers, while the bumper is solid.
        Add<MiscDistributor>(Element(logic1, "Sprinkles Dispenser", -2f, 4f, true), "miscType", DONUT_MISC.SPRINKLES);
        Add<SlowTrap>(Element(logic1, "Mud", 2f, 4f, true), "slowFactor", 5f);
        Add<BouncyTrap>(Element(logic1, "Bumper", 0f, 6f, false), "bouncinessFactor", 1.5f);
        // Given a Rigidbody2D and an initialMagnitude of 100 along +x.
        GameObject projectile = Element(logic1, "Projectile", -3f, 7f, false);
        Add<Rigidbody2D>(projectile);
        Add<ProjectileBehaviour>(projectile, "initialMagnitude", 100f, "movementDirection", new Vector2(1f, 0f));
        Add<RotateAround>(Element(logic1, "Spinner", 3f, 7f, false), "rotationSpeed", 3f, "rotationAngle", 30f);
        GameObject logic2 = Obj("Level 2 Logic", prefabs);
        Icing(logic2, "Green Icing", DONUT_ICING.GREEN, -2f, 3f);
        Icing(logic2, "Blue Icing", DONUT_ICING.BLUE, 2f, 3f);
        Add<BouncyTrap>(Element(logic2, "Soft Bumper", 0f, 6f, false), "bouncinessFactor", 0.5f);
        GameObject logic3 = Obj("Level 3 Logic", prefabs);
        Icing(logic3, "Pink Icing", DONUT_ICING.PINK, 0f, 2f);
        Add<MiscDistributor>(Element(logic3, "Sprinkles Dispenser", 2f, 4f, true), "miscType", DONUT_MISC.SPRINKLES);
        // Given randomRotation and a speed range instead of the fixed speed and angle of the level
        // 1 spinner.
        Add<RotateAround>(Element(logic3, "Spinner", -2f, 6f, false), "randomRotation", true, "randomSpeedRange", new Vector2(20f, 60f));

        // Only level 1 starts as UNFINISHED; levels 2 and 3 start LOCKED. Each tuple becomes one
        // WinCondition, so level 1 asks for one pink and one plain donut. The int list goes to
        // nbShotForStars.
        Level level1 = Level(1, LevelState.UNFINISHED, walls, background, outerBackground, logic1, new List<int> { 2, 3, 4 }, (pink, 1), (plain, 1));
        Level level2 = Level(2, LevelState.LOCKED, walls, background, outerBackground, logic2, new List<int> { 2, 3, 5 }, (green, 1), (blue, 1));
        // A single condition: two pink sprinkled donuts.
        Level level3 = Level(3, LevelState.LOCKED, walls, background, outerBackground, logic3, new List<int> { 3, 4, 6 }, (sprinkled, 2));
        LevelPack levelPack = ScriptableObject.CreateInstance<LevelPack>();
        levelPack.levels = new List<Level> { level1, level2, level3 };

        // Managers
        GameObject camera = Obj("Main Camera");
        // A z of -10 puts the camera in front of the z 0 plane that the level pieces are laid on.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Add<ScreenShake>(camera, "shakingIntensity", new Vector2(0.05f, 0.3f));
        GameObject managers = Obj("Managers");
        // Must come before the first Button call below, since every button's click sound reads
        // this field.
        sfx = Add<UISfxManager>(Obj("UI Sfx Manager", managers), "buttonClick", Clip("click"), "starPickup", Clip("star pickup"), "popup", Clip("pop-up"),
            "victory", Clip("victory"), "defeat", Clip("defeat"), "progressionDeleted", Clip("progression deleted"));
        // Field names are passed exactly as spelled on the component. Set fails with a null
        // reference if one is not found.
        LevelManager levelManager = Add<LevelManager>(Obj("Level Manager", managers), "currenPack", levelPack);
        GameFlowManager gameFlow = Add<GameFlowManager>(Obj("Game Flow Manager", managers));
        GameObject predictionObject = Obj("Physics Prediction", managers);
        // The line starts disabled, so Look prints no line for it.
        Add<LineRenderer>(predictionObject, "enabled", false);
        // The donut prefab itself serves as the dummy.
        PhysicsPrediction prediction = Add<PhysicsPrediction>(predictionObject, "maxIterations", 8, "donutDummy", donut, "zOffset", -0.1f, "simulationStepFactor", 1f);
        GameObject loaderObject = Obj("Level Loader", managers);
        GameObject backgroundHolder = Obj("Background Holder", loaderObject);
        GameObject wallHolder = Obj("Wall Holder", backgroundHolder);
        GameObject logicHolder = Obj("Logic Holder", loaderObject);
        GameObject playerHolder = Obj("Player Holder", loaderObject);
        // The spawn sits 6 below the origin, under the side walls at x -5 and 5 and the top wall
        // at y 9.
        playerHolder.transform.position = new Vector3(0f, -6f, 0f);
        // These two are public fields, so they are set directly rather than through Set.
        prediction.wallHolder = wallHolder;
        prediction.logicHolder = logicHolder;
        // debugLoadLevel is level 1 only in debug mode; otherwise it is null.
        Add<LevelLoader>(loaderObject, "wallHolder", wallHolder, "backgroundHolder", backgroundHolder, "logicHolder", logicHolder,
            "playerHolder", playerHolder, "debugLoadLevel", debug ? level1 : null);

        // The state machine and its screens
        GameObject screens = Obj("State Machine");
        Add<AudioSource>(screens, "clip", Clip("menu music"), "loop", true);
        // Debug mode starts in the GAME state instead of INIT.
        StateMachine stateMachine = Add<StateMachine>(screens, "currentState", debug ? StateMachine.STATE.GAME : StateMachine.STATE.INIT,
            "debugMode", debug, "normalMusic", Clip("menu music"), "gameMusic", Clip("game music"), "sfxVolume", 1f);

        // Each screen is a child of the state machine with a Canvas and its Process component.
        // That component's state field holds the state it stands for.
        StateInit init = Screen<StateInit>(screens, "Start Screen", StateMachine.STATE.INIT);
        GameObject logo = Img(init.gameObject, "Logo", "logo").gameObject;
        logo.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 20f));
        Add<RotationAnim>(logo, "rotationSpeed", 2f, "rotationForce", 10f);
        // The method group binds to the component just added, so the listener runs on this
        // StateInit.
        Button(init.gameObject, "Start", init.OnClickStart);

        StateMenu menu = Screen<StateMenu>(screens, "Menu Screen", StateMachine.STATE.MENU);
        GameObject menuButtons = Obj("Buttons", menu.gameObject);
        menuButtons.transform.localPosition = new Vector3(0f, -300f, 0f);
        Add<Translate>(menuButtons, "startingOffset", new Vector3(0f, -1000f, 0f), "translationDuration", 0.5f, "animationStartOffset", 0.2f);
        Button(menuButtons, "Play", menu.OnClickPlayMenu);
        Button(menuButtons, "Settings", menu.OnClickSettings);
        Button(menuButtons, "Credits", menu.OnClickCredits);

        StatePlayMenu playMenu = Screen<StatePlayMenu>(screens, "Play Menu Screen", StateMachine.STATE.PLAY_MENU);
        Button(playMenu.gameObject, "Back", playMenu.OnClickMenu);
        Button(playMenu.gameObject, "Levels", playMenu.OnClickLVLSelection);
        Add<MoveRandom>(Img(playMenu.gameObject, "Drifting Sprinkle", "sprinkle").gameObject, "moveSpeedRange", new Vector2(50f, 150f));

        StateSettings settings = Screen<StateSettings>(screens, "Settings Screen", StateMachine.STATE.SETTINGS);
        Button(settings.gameObject, "Back", settings.OnClickMenu);
        // Both sliders start at their maximum of 10; see Slider.
        Slider(settings.gameObject, "Music", stateMachine.SetMusicVolume);
        Slider(settings.gameObject, "Sfx", stateMachine.SetSFXVolume);
        // Listeners run in the order added: click sound, then the reset, then the
        // progression-deleted sound.
        Button(settings.gameObject, "Reset", levelManager.ResetLevelProgression, sfx.OnProgressionDeletedSfx);

        StateCredits credits = Screen<StateCredits>(screens, "Credits Screen", StateMachine.STATE.CREDITS);
        Text(credits.gameObject, "Credits Text", "Made by the donut team");
        Add<RandomSprite>(Img(credits.gameObject, "Random Donut", null).gameObject, "spritesList", Sprites("pink donut art", "green donut art", "blue donut art"),
            "randomScale", true, "randomScaleRange", new Vector2(0.8f, 1.2f));
        Button(credits.gameObject, "Back", credits.OnClickMenu);

        StateLVLSelection selection = Screen<StateLVLSelection>(screens, "Level Selection Screen", StateMachine.STATE.LVL_SELECTION);
        Button(selection.gameObject, "Back", selection.OnClickPlayMenu);
        GameObject cells = Obj("Level Cells", selection.gameObject);
        // Creates one cell more than the pack has levels: four cells for three levels.
        for (int i = 1; i <= levelPack.levels.Count + 1; i++) Cell(cells, "Cell " + i);
        Add<LevelCells>(cells, "levelPack", levelPack);
        GameObject popUpObject = Obj("Level Pop-up", selection.gameObject);
        PopUpLevel popUp = Add<PopUpLevel>(popUpObject, "levelText", Text(popUpObject, "Pop-up Title", ""), "conditionHolder", Obj("Conditions", popUpObject),
            "conditionLine", conditionLine);
        Add<ScaleAnim>(popUpObject, "scaler", new Vector2(0f, 1f), "scaleDuration", 0.3f, "animationStartOffset", 0.1f);
        Button(popUpObject, "Go", selection.OnClickGame);
        Button(popUpObject, "Close", popUp.HidePopUp);
        // Hidden only after its buttons are attached. LevelManager gets it only now because
        // LevelManager was made earlier.
        popUpObject.SetActive(false);
        Set(levelManager, "popUp", popUp);

        StateGame game = Screen<StateGame>(screens, "Game Screen", StateMachine.STATE.GAME);
        Button(game.gameObject, "Quit", game.OnClickLVLSelection);
        GameObject summary = Obj("Summary", game.gameObject);
        List<GameObject> goalStars = new List<GameObject>();
        // Three goal stars, each with an empty Shots text under it. Because i counts from 1, the
        // list index is i - 1.
        for (int i = 1; i <= 3; i++)
        {
            goalStars.Add(Img(game.gameObject, "Goal Star " + i, "star").gameObject);
            Text(goalStars[i - 1].gameObject, "Shots", "");
        }
        GameObject winObject = Obj("Win Pop-up", game.gameObject);
        GameWinPopUp winPopUp = Add<GameWinPopUp>(winObject, "starsWaitTime", 0.5f, "winIcon", Img(winObject, "Win Icon", null),
            "starsIcon", new List<Image> { Img(winObject, "Win Star 1", null), Img(winObject, "Win Star 2", null), Img(winObject, "Win Star 3", null) },
            "levelText", Text(winObject, "Win Title", ""), "winIconList", Sprites("one star icon", "two stars icon", "three stars icon"),
            "winStarIcon", new Sprite { name = "full star" }, "blanckStarIcon", new Sprite { name = "blank star" }, "starFillParticles", starParticles,
            "debug", debug, "debugLevel", debug ? level1 : null);
        // Next plays the click, returns to level selection, then calls LoadNextLevel. Set stores
        // the button's object as nextLevelButton.
        Set(winPopUp, "nextLevelButton", Button(winObject, "Next", game.OnClickLVLSelection, winPopUp.LoadNextLevel));
        Button(winObject, "Leave", game.OnClickLVLSelection);
        winObject.SetActive(false);
        GameObject loseObject = Obj("Lose Pop-up", game.gameObject);
        GameLosePopUp losePopUp = Add<GameLosePopUp>(loseObject, "loseIcon", Img(loseObject, "Lose Icon", null), "levelText", Text(loseObject, "Lose Title", ""),
            "loseIconList", Sprites("crumbs icon", "burnt donut icon"));
        Button(loseObject, "Retry", losePopUp.ReloadLevel);
        Button(loseObject, "Give up", game.OnClickLVLSelection);
        loseObject.SetActive(false);

        stateMachine.processList = new List<Process> { init, menu, playMenu, settings, credits, selection, game };
        // Done last because these fields point at the spawn, summary holder, goal stars, pop-ups
        // and prefabs created above.
        Set(gameFlow, "playerSpawn", playerHolder.transform, "summaryHolder", summary, "donutPack", donutPack, "starsHolder", goalStars,
            "winPopUp", winPopUp, "losePopUp", losePopUp, "playerPrefab", donut, "summaryPrefab", summaryLine);

        GameObject dropdownSample = Obj("Dropdown Sample");
        DropdownSample sample = Add<DropdownSample>(dropdownSample, "text", Text(dropdownSample, "Dropdown Text", ""),
            "dropdownWithoutPlaceholder", Add<TMP_Dropdown>(Obj("Dropdown", dropdownSample)),
            "dropdownWithPlaceholder", Add<TMP_Dropdown>(Obj("Placeholder Dropdown", dropdownSample), "value", -1));
        Button(dropdownSample, "Show", sample.OnButtonClick);

        // The screens come first, so the game screen is shown before the debug level loads into it.
        foreach (GameObject root in new[] { screens, camera, managers, dropdownSample }) root.SetActive(true);
    }

    /// <summary>
    /// A child keeps its own active flag and follows its root. A parentless object is deactivated,
    /// so nothing under it is woken until Build activates that root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform);
        else go.SetActive(false);
        return go;
    }

    // Sets serialized fields as the inspector would.
    static void Set(object target, params object[] fields)
    {
        // The fields array alternates names and values, so it needs an even length: a name at each
        // even index, with its value right after.
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            // Searches the runtime type and then each base type, so fields declared on a base
            // class such as Behaviour are found too. A name found nowhere runs t to null and
            // throws NullReferenceException.
            for (Type t = target.GetType(); field == null; t = t.BaseType)
            {
                field = t.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            // The value must be assignable to the field's type, or SetValue throws
            // ArgumentException.
            field.SetValue(target, fields[i + 1]);
        }
    }

    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        // AddComponent wakes a component at once only when its object is active in hierarchy.
        // Build's objects are all under inactive roots at this point, so fields are always set
        // before any wake.
        T component = go.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    static T Screen<T>(GameObject parent, string name, StateMachine.STATE state) where T : Process
    {
        GameObject go = Obj(name, parent);
        Add<Canvas>(go);
        // The state field is set on the new Process component.
        return Add<T>(go, "state", state);
    }

    static GameObject Button(GameObject parent, string name, params Action[] calls) => Click(Obj(name, parent), calls);

    // Every button also plays the click sound first.
    static GameObject Click(GameObject go, params Action[] calls)
    {
        // The click sound is the first listener, so it plays before the screen's own calls.
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(sfx.OnButtonClickSfx);
        foreach (Action call in calls) button.onClick.AddListener(call);
        return go;
    }

    static void Slider(GameObject parent, string name, Action<float> call)
    {
        // maxValue is set through Set, and value is set before the listener is attached, so the
        // starting 10 never reaches the callback.
        Slider slider = Add<Slider>(Obj(name, parent), "maxValue", 10f);
        slider.value = 10f;
        slider.onValueChanged.AddListener(call);
    }

    static void Cell(GameObject parent, string name)
    {
        GameObject cell = Obj(name, parent);
        List<GameObject> stars = new List<GameObject>();
        // Every star, and every state image below, starts hidden.
        for (int i = 1; i <= 3; i++) stars.Add(Hidden(Img(cell, "Star " + i, "star")).gameObject);
        Cells cellScript = Add<Cells>(cell, "stars", stars, "levelText", Text(cell, "Text", ""), "victoryImage", Hidden(Img(cell, "Won", "victory")),
            "availableImage", Hidden(Img(cell, "Available", "available")), "lockedImage", Hidden(Img(cell, "Locked", "padlock")),
            "blankImage", Hidden(Img(cell, "Blank", "blank")));
        // The cell object itself gets the Button, so tapping "Cell 1" reaches
        // cellScript.OnClickLoadLvl.
        Click(cell, cellScript.OnClickLoadLvl);
    }

    static T Hidden<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }

    static TextMeshProUGUI Text(GameObject parent, string name, string text) => Add<TextMeshProUGUI>(Obj(name, parent), "text", text);
    /// <summary>
    /// A null name leaves the Image without a sprite. Otherwise a new Sprite carries only the name
    /// that Look prints.
    /// </summary>
    static Image Img(GameObject parent, string name, string sprite) => Add<Image>(Obj(name, parent), "sprite", sprite == null ? null : new Sprite { name = sprite });
    static List<Sprite> Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToList();
    /// <summary>
    /// 22050 samples at 44100 Hz on one channel make a half-second clip for each name.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);

    static GameObject Particles(GameObject parent, string name)
    {
        GameObject go = Obj(name, parent);
        Add<ParticleSystem>(go);
        // Particle objects also get a Renderer.
        Add<Renderer>(go);
        return go;
    }

    /// <summary>
    /// x and y are local to the parent. With trigger true, the hit command sends OnTriggerEnter to
    /// the piece instead of a collision.
    /// </summary>
    static GameObject Element(GameObject parent, string name, float x, float y, bool trigger)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = new Vector3(x, y, 0f);
        Add<Collider>(go, "isTrigger", trigger);
        Add<Renderer>(go);
        return go;
    }

    static void Icing(GameObject parent, string name, DONUT_ICING icing, float x, float y)
    {
        GameObject go = Element(parent, name, x, y, true);
        Renderer visual = Add<Renderer>(Obj("Icing Visual", go));
        ParticleSystem drops = Particles(go, "Drops").GetComponent<ParticleSystem>();
        // The shared colour pairs come first, then the icing type, the visual renderer and the
        // list holding the drops particles, all written in one Set.
        Add<IcingDistributor>(go, icingColours.Concat(new object[] { "icingType", icing, "visualIcing", visual, "subSystem", new List<ParticleSystem> { drops } }).ToArray());
    }

    static DonutType Donut(string name, DONUT_ICING icing, DONUT_MISC misc)
    {
        DonutType type = ScriptableObject.CreateInstance<DonutType>();
        type.name = type.donutName = name;
        // For example, "Pink Sprinkled Donut" gets the icon "pink sprinkled donut icon".
        type.icon = new Sprite { name = name.ToLower() + " icon" };
        type.icing = icing;
        type.misc = misc;
        return type;
    }

    static Level Level(int number, LevelState state, GameObject wall, GameObject background, GameObject outerBackground, GameObject logic,
        List<int> stars, params (DonutType type, int number)[] conditions)
    {
        Level level = ScriptableObject.CreateInstance<Level>();
        // Number 2 gives an asset named "Level 2".
        level.name = "Level " + number;
        level.level = number;
        level.completion = state;
        level.wall = wall;
        level.background = background;
        level.outerBackground = outerBackground;
        level.logicElements = logic;
        level.nbShotForStars = stars;
        // Makes a new WinCondition for each tuple. WinCondition equality is by reference, so each
        // one is a distinct key even when two have equal contents.
        level.conditions = conditions.Select(c => new WinCondition { type = c.type, number = c.number }).ToList();
        return level;
    }
}
