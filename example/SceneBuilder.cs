// The host's part of Unity's scene loading: on sceneLoaded it builds the objects each scene of
// the game holds, with the names the scripts look up and their public fields set.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SceneBuilder
{
    /// <summary>
    /// Controller texts handed to Animate: the first line names the starting state, and each
    /// further line pairs a trigger with the state it leads to. CharacterController starts in
    /// character_walking, and IsJump, for example, moves it to character_jumping.
    /// </summary>
    private const string CharacterController = "character_walking\nIsWalk character_walking\nIsCastrope character_castrope\nIsJump character_jumping\nIsFall character_falling\nIsLand character_landing\nIsShake character_shake\nIsCollision character_collision\nIsFlyup character_flyup";
    private const string EnergyController = "play_energy_show\nto_hide play_energy_hide\nto_stop play_energy_stop";
    private const string EnergyEffectController = "play_lb_energy_effect_none\nto_up play_lb_energy_effect_up\nto_down play_lb_energy_effect_down";
    /// <summary>
    /// Collapse leads back to menu_setting_start, the same state the panel starts in, so Expand and
    /// Collapse switch between two states.
    /// </summary>
    private const string SettingController = "menu_setting_start\nExpand menu_setting_stop\nCollapse menu_setting_start";
    private const string PauseController = "play_pause_none\nIsAppear play_pause_appear\nIsDisappear play_pause_disappear";
    /// <summary>
    /// All six effect children of the character share this controller, so each of them answers the
    /// same bonus triggers.
    /// </summary>
    private const string BonusController = "bonus_none\nisswing_center bonus_swing_center\nisswing_near bonus_swing_near\nisswing bonus_swing\nisswing_danger bonus_swing_danger\niscenter bonus_center\nisnear bonus_near\nisdanger bonus_danger";

    /// <summary>Builds the objects of the scene just loaded.</summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        // The parameters match SceneManager.sceneLoaded. The mode is never read, so a scene loaded
        // additively, such as UnlockScene from LevelScene, is built the same way as a single load.
        // A scene name not listed here builds nothing.
        switch (scene.name)
        {
            case "SplashScene":
                BuildSplash();
                break;
            case "MenuScene":
                BuildMenu();
                break;
            case "HelpScene":
                BuildHelp();
                break;
            case "LevelScene":
                BuildLevel();
                break;
            case "PlayScene":
                BuildPlay();
                break;
            case "FinishScene":
                BuildFinish();
                break;
            case "UnlockScene":
                BuildUnlock();
                break;
            case "ShopScene":
                BuildShop();
                break;
        }
    }

    private static void BuildSplash()
    {
        Label(Canvas("cvs_Splash").transform, "lb_version", "1.0", 700, 20);
        new GameObject("GameDataManager", typeof(GameDataManager));
        // The AudioSource is passed as a constructor type, so it already exists when BGMController
        // is added on the next line.
        GameObject bgm = new GameObject("BGMController", typeof(AudioSource));
        BGMController controller = bgm.AddComponent<BGMController>();
        controller.au_Menu = new AudioClip("au_Menu");
        controller.au_Play = new AudioClip("au_Play");
        controller.au_Splash = new AudioClip("au_Splash");
        controller.au_BtnClick = new AudioClip("au_BtnClick");
        new GameObject("ADController", typeof(ADController));
        new GameObject("IAPHelper", typeof(IAPHelper));
        new GameObject("GameServicesManager", typeof(GameServicesManager));
        new GameObject("SplashScene", typeof(SplashScene));
    }

    private static void BuildMenu()
    {
        GameObject main = Canvas("cvs_Main");
        CanvasHelper helper = main.AddComponent<CanvasHelper>();
        main.AddComponent<CanvasScaler>();
        // IsSetScaler is turned on only after a CanvasScaler has been added to the same object.
        helper.IsSetScaler = true;
        // The three buttons start inactive: Play is centred at 400, with Restart and Continue 100
        // to either side, all at y 200.
        ButtonObject(main.transform, "btn_play", "Play", 400, 200).SetActive(false);
        ButtonObject(main.transform, "btn_restart", "Restart", 300, 200).SetActive(false);
        ButtonObject(main.transform, "btn_goon", "Continue", 500, 200).SetActive(false);
        // The setting panel is 100 × 100 at (60, 60), and its three buttons stack upward from its
        // anchor in steps of 60.
        GameObject setting = Child(main.transform, "setting", 60, 60, 100, 100);
        Animate(setting, SettingController);
        ButtonObject(setting.transform, "btn_music", "Music", 0, 60);
        ButtonObject(setting.transform, "btn_sound", "Sound", 0, 120);
        ButtonObject(setting.transform, "btn_vibrate", "Vibrate", 0, 180);
        // The panel is the helper's only RectTransform; the scale and hinge lists get empty arrays
        // rather than being left null.
        helper.RectTrans = new[] { (RectTransform)setting.transform };
        helper.RectScale = new RectTransform[0];
        helper.HingeJoints = new HingeJoint[0];

        GameObject rate = Canvas("cvs_Rate");
        Label(rate.transform, "lb_rate", "Rate us five stars?", 400, 300);
        Label(rate.transform, "lb_bonus", "Rate now for 3 energy balls", 400, 260);
        Label(Canvas("cvs_Alert").transform, "lb_alert", "Play the saved round?", 400, 300);
        Label(Canvas("cvs_Quit").transform, "lb_quit", "Quit the game?", 400, 300);

        MenuScene menu = new GameObject("MenuScene", typeof(MenuScene)).GetComponent<MenuScene>();
        // The MenuScene's Sprite fields are filled only after the script exists, since SetSprites
        // writes to the instance.
        SetSprites(menu);
    }

    private static void BuildHelp()
    {
        GameObject help = Canvas("cvs_Help");
        GameObject pages = Child(help.transform, "lyr_help", 0, 0, 800, 480);
        for (int i = 0; i < 5; i++)
        {
            // Page i is centred at 400 + 800 × i, one screen width apart: page 1 sits at 400 and
            // page 5 at 3600, so only the first page lies inside the layer's 800-wide rectangle.
            Label(pages.transform, "lb_page" + (i + 1), "Help page " + (i + 1), 400 + 800 * i, 240);
        }
        // HelpScene gets the layer through its field rather than by looking it up by name.
        new GameObject("HelpScene", typeof(HelpScene)).GetComponent<HelpScene>().lyr_help = pages;
    }

    private static void BuildLevel()
    {
        GameObject canvas = Canvas("cvs_Level");
        // The scroll canvas is five screens wide (4000). LevelScene finds it by the name
        // ScrollCanvas and moves its x, so the name must stay the same.
        GameObject scroll = Child(canvas.transform, "ScrollCanvas", 0, 0, 800 * 5, 480);
        for (int i = 0; i < Config.ModeCount; i++)
        {
            // Button i is named btn_stage plus i and labelled with the ModeCategory name of i; x =
            // 160 × i + 80 gives 80, 240, 400 and so on, all at y 240. A value with no
            // ModeCategory member prints as its number.
            ButtonObject(scroll.transform, "btn_stage" + i, ((ModeCategory)i).ToString(), 160 * i + 80, 240);
        }
        new GameObject("LevelScene", typeof(LevelScene));
    }

    private static void BuildPlay()
    {
        GameObject bg = Canvas("cvs_BG");
        foreach (string name in new[] { "bg_left", "bg_right" })
        {
            // Both halves fill one 800 × 480 screen with pivot (0, 0), so their anchored position
            // is their lower-left corner.
            GameObject image = Child(bg.transform, name, 0, 0, 800, 480, typeof(Image));
            ((RectTransform)image.transform).pivot = Vector2.zero;
        }
        bg.AddComponent<PlayBgController>();

        GameObject adornment = Canvas("cvs_Adornment");
        Child(adornment.transform, "lb_adornment", 0, 0, 60, 60, typeof(Image));
        Child(adornment.transform, "lb_moon", 700, 400, 60, 60, typeof(Image)).SetActive(false);
        GameObject newRecord = Label(adornment.transform, "lb_newrecord", "New record!", 400, 400);
        // A one-line text gives a controller with only its starting state and no triggers.
        Animate(newRecord, "play_newrecord");
        newRecord.SetActive(false);
        GameObject snow = Child(adornment.transform, "FX_Snow", 0, 0, 800, 480);
        // The single flake starts at (-100, -100) and is handed to SnowBase below as go_Snow.
        GameObject flake = Child(snow.transform, "snow", -100, -100, 10, 10, typeof(Image));
        flake.AddComponent<SnowThis>();
        snow.AddComponent<SnowBase>().go_Snow = flake;

        GameObject container = Canvas("cvs_Container");
        Child(container.transform, "lyr_container", 0, 0, 800, 480);
        Child(container.transform, "line", 0, 0, 2, 2, typeof(Image));
        GameObject character = Child(container.transform, "character", 0, 0, 30, 40, typeof(Image));
        // The 20 × 30 collider is smaller than the 30 × 40 image.
        character.AddComponent<BoxCollider2D>().size = new Vector2(20, 30);
        character.AddComponent<Rigidbody2D>();
        Animate(character, CharacterController);
        foreach (string name in new[] { "first_swing_bonus", "jump_center_bonus", "jump_center_near_bonus", "jump_danger_bonus", "dust", "effect" })
        {
            Animate(Child(character.transform, name, 0, 30, 40, 20, typeof(Image)), BonusController);
        }
        Label(character.transform, "jump_score", "+", 0, 30);
        CharacterBase characterBase = character.AddComponent<CharacterBase>();
        // GetFields with no flags returns only public fields, so each public AudioClip field gets
        // a clip carrying the field's own name, while private clip fields stay unset.
        foreach (System.Reflection.FieldInfo field in typeof(CharacterBase).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(characterBase, new AudioClip(field.Name));
            }
        }

        GameObject ui = Canvas("cvs_UI");
        // Of all the canvases built here, only cvs_UI gets a GraphicRaycaster.
        ui.AddComponent<GraphicRaycaster>();
        // The pause, save-me and need-more layers share one 400 × 300 rectangle at (400, 240), and
        // each is deactivated once its children are added.
        GameObject pause = Child(ui.transform, "lyr_pause", 400, 240, 400, 300, typeof(Image));
        Animate(pause, PauseController);
        GameObject pausePanel = Child(pause.transform, "im_pause", 0, 0, 300, 200);
        Label(pausePanel.transform, "lb_pause", "Paused", 0, 80);
        ButtonObject(pausePanel.transform, "btn_music", "Music", -80, 0);
        ButtonObject(pausePanel.transform, "btn_sound", "Sound", 0, 0);
        ButtonObject(pausePanel.transform, "btn_vibrate", "Vibrate", 80, 0);
        pause.SetActive(false);
        GameObject saveMe = Child(ui.transform, "lyr_saveme", 400, 240, 400, 300, typeof(Image));
        Label(saveMe.transform, "lb_title", "Save me?", 0, 80);
        Label(saveMe.transform, "lb_cost", string.Empty, 0, 20);
        Label(saveMe.transform, "lb_time", "3", 0, -40);
        saveMe.SetActive(false);
        GameObject needMore = Child(ui.transform, "lyr_needmore", 400, 240, 400, 300, typeof(Image));
        Label(needMore.transform, "lb_info", string.Empty, 0, 0);
        needMore.SetActive(false);
        // Each value label is a child placed 60 to the right of its caption, and the energy effect
        // label sits 30 further right of the energy value.
        GameObject score = Label(ui.transform, "lb_score", "Score", 60, 450);
        Label(score.transform, "lb_score_value", "0", 60, 0);
        GameObject energy = Label(ui.transform, "lb_energy", "Energy", 60, 410);
        GameObject energyValue = Label(energy.transform, "lb_energy_value", "0", 60, 0);
        GameObject energyEffect = Label(energyValue.transform, "lb_energy_effect", string.Empty, 30, 0);
        Animate(energyEffect, EnergyEffectController);
        // LbEnergyBase sits on the value label itself, the same transform that is later given to
        // the energy ball.
        energyValue.AddComponent<LbEnergyBase>();
        GameObject wind = Child(ui.transform, "wind", 700, 450, 40, 30, typeof(Image));
        Label(wind.transform, "lb_wind_value", "0", 30, 0);
        // Wind and gravity share one layout, at y 450 and y 410, and one four-state controller
        // pattern; each also gets forward and reverse sprites named after it.
        Animate(wind, "play_wind_hide\nto_hide play_wind_hide\nto_show play_wind_show\nto_shine play_wind_shine");
        WindBase windBase = wind.AddComponent<WindBase>();
        windBase.ForwardTexture = Sprite("wind_forward");
        windBase.ReverseTexture = Sprite("wind_reverse");
        GameObject gravity = Child(ui.transform, "gravity", 700, 410, 40, 30, typeof(Image));
        Label(gravity.transform, "lb_gravity_value", "0", 30, 0);
        Animate(gravity, "play_gravity_hide\nto_hide play_gravity_hide\nto_show play_gravity_show\nto_shine play_gravity_shine");
        GravityBase gravityBase = gravity.AddComponent<GravityBase>();
        gravityBase.ForwardTexture = Sprite("gravity_forward");
        gravityBase.ReverseTexture = Sprite("gravity_reverse");
        CanvasHelper helper = ui.AddComponent<CanvasHelper>();
        helper.RectTrans = new RectTransform[0];
        helper.RectScale = new[] { (RectTransform)pause.transform };
        helper.HingeJoints = new HingeJoint[0];

        // The ball is built after the UI because its script needs energyValue's transform. It
        // starts at (-100, -100) in the container canvas, with a 24 × 24 trigger collider that
        // matches its image.
        GameObject ball = Child(container.transform, "energy", -100, -100, 24, 24, typeof(Image));
        BoxCollider2D trigger = ball.AddComponent<BoxCollider2D>();
        trigger.size = new Vector2(24, 24);
        trigger.isTrigger = true;
        Animate(ball, EnergyController);
        EnergyBase energyBase = ball.AddComponent<EnergyBase>();
        energyBase.lb_energy_value = energyValue.transform;
        energyBase.character_getenergy = new AudioClip("character_getenergy");

        // PlayScene is created last, once every object above exists.
        PlayScene play = new GameObject("PlayScene", typeof(PlayScene)).GetComponent<PlayScene>();
        play.au_newrecord = new AudioClip("au_newrecord");
        SetSprites(play);
    }

    private static void BuildFinish()
    {
        // Unlike the other builders, this one creates the scene script before its canvases and
        // fills the canvas fields afterward.
        FinishScene finish = new GameObject("FinishScene", typeof(FinishScene)).GetComponent<FinishScene>();
        GameObject main = Canvas("cvs_Finish");
        Label(main.transform, "lb_high", string.Empty, 400, 320);
        Label(main.transform, "lb_your", string.Empty, 400, 280);
        Label(main.transform, "lb_jump", string.Empty, 400, 240);
        GameObject particle = Canvas("cvs_Particle");
        Child(particle.transform, "p_newrecord", 400, 400, 100, 100).SetActive(false);
        Label(particle.transform, "im_newrecord", "New record!", 400, 400).SetActive(false);
        GameObject flow = Canvas("cvs_Flow");
        Child(flow.transform, "im_line", 400, 100, 200, 2, typeof(Image)).SetActive(false);
        Child(flow.transform, "im_character", 400, 100, 30, 40, typeof(Image)).SetActive(false);
        // The script receives the three canvases as transforms rather than finding them by name.
        finish.MainCanvas = main.transform;
        finish.ParticleCanvas = particle.transform;
        finish.FlowCanvas = flow.transform;
        finish.au_newrecord = new AudioClip("au_newrecord");
        finish.au_castrope = new AudioClip("au_castrope");
        finish.au_jump = new AudioClip("au_jump");
        finish.au_unlock = new AudioClip("au_unlock");
    }

    private static void BuildUnlock()
    {
        // Like the shop's root, this root is a plain object with no Canvas; UnlockScene is added
        // last, once the layer and its buttons exist.
        GameObject root = new GameObject("UnlockScene");
        GameObject layer = Child(root.transform, "lyr_unlock", 400, 240, 400, 300, typeof(Image));
        Label(layer.transform, "lb_description", string.Empty, 0, 60);
        // Try it and Buy now sit 80 to either side of centre, while Unlock and Menu both sit at
        // the centre, 40 below it.
        ButtonObject(layer.transform, "btn_tryit", "Try it", -80, -40);
        ButtonObject(layer.transform, "btn_buynow", "Buy now", 80, -40);
        ButtonObject(layer.transform, "btn_unlock", "Unlock", 0, -40);
        ButtonObject(layer.transform, "btn_menu", "Menu", 0, -40);
        root.AddComponent<UnlockScene>();
    }

    private static void BuildShop()
    {
        GameObject root = new GameObject("ShopScene");
        // One button is made per entry in IAPHelper.EnergyCount: button i takes its name from the
        // buttons enum at i and its text from the count, at x = 120 + 140 × i (120, 260, 400 and
        // so on). A value with no enum member gives a numeric name.
        for (int i = 0; i < IAPHelper.EnergyCount.Length; i++)
        {
            ButtonObject(root.transform, ((buttons)i).ToString(), IAPHelper.EnergyCount[i] + " energy balls", 120 + 140 * i, 240);
        }
        ButtonObject(root.transform, "back", "Back", 700, 60);
        root.AddComponent<ShopScene>();
    }

    private static GameObject Canvas(string name)
    {
        // The canvas object is created at the scene root, with no parent.
        return new GameObject(name, typeof(Canvas));
    }

    private static GameObject Child(Transform parent, string name, float x, float y, float width, float height, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // Passing false keeps the local transform as it is instead of adjusting it to hold the
        // world placement, so the x and y set next are measured in the parent's space.
        go.transform.SetParent(parent, false);
        RectTransform rect = (RectTransform)go.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(width, height);
        return go;
    }

    private static GameObject Label(Transform parent, string name, string text, float x, float y)
    {
        // Every label is 120 × 30, whatever the length of its text.
        GameObject go = Child(parent, name, x, y, 120, 30, typeof(Text));
        go.GetComponent<Text>().text = text;
        return go;
    }

    private static GameObject ButtonObject(Transform parent, string name, string text, float x, float y)
    {
        // A button is 100 × 40 with an Image and a Button, and its caption is a child label named
        // Text at its centre.
        GameObject go = Child(parent, name, x, y, 100, 40, typeof(Image), typeof(Button));
        Label(go.transform, "Text", text, 0, 0);
        return go;
    }

    private static void Animate(GameObject go, string controller)
    {
        // Assigning the controller right after AddComponent starts the Animator in the
        // controller's starting state.
        go.AddComponent<Animator>().runtimeAnimatorController = RuntimeAnimatorController.Parse(controller);
    }

    private static Sprite Sprite(string name)
    {
        // A sprite that carries only the given name.
        return new Sprite { name = name };
    }

    /// <summary>Gives every public Sprite field a sprite of its own name.</summary>
    private static void SetSprites(MonoBehaviour script)
    {
        // Only public fields whose type is exactly Sprite are filled; private fields, fields of a
        // Sprite subclass and Sprite arrays are left as they are.
        foreach (System.Reflection.FieldInfo field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(script, Sprite(field.Name));
            }
        }
    }
}
