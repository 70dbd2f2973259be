// Scene 0, as Unity would load it: every object that a script's public field names, with the
// components the scripts get from it, wired as the inspector would wire it. Positions and sizes are
// plain choices; the camera is a child of the rocket, so that the view follows it.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene0
{
    /// <summary>
    /// Objects are made before anything refers to them: the sound object comes first so the rocket,
    /// helicopters, plane and boost can all be given it, and the rocket comes before every object
    /// that needs it.
    /// </summary>
    public static void Build()
    {
        GameObject soundObject = Make("Sound");
        soundObject.AddComponent<SoundScript>();

        GameObject rocketObject = Body(Make("Rocket"));
        rocketObject.tag = "Rocket";
        Box(rocketObject, 1, 2);
        // The two sources are added in this order, so GetComponent<AudioSource> gives the start
        // sound and GetComponents lists the start sound before the engine.
        rocketObject.AddComponent<AudioSource>().clipName = "Start Sound";
        rocketObject.AddComponent<AudioSource>().clipName = "Rocket Engine";
        MAINSCRIPT rocket = rocketObject.AddComponent<MAINSCRIPT>();
        rocket.soundObject = soundObject;
        // A child of the rocket, so its world position is the rocket's plus its local offset and
        // it moves with the rocket; it stays hidden until a script shows it.
        rocket.armor = Make("Armor", rocketObject);
        rocket.armor.tag = "Armor";
        Box(rocket.armor, 1.6f, 2.6f);
        rocket.armor.SetActive(false);
        // Three units above the rocket: the view's centre is the rocket's position plus (0, 3).
        // The MainCamera tag is what Camera.main looks for.
        rocket.theCamera = Make("Main Camera", rocketObject, 0, 3);
        rocket.theCamera.tag = "MainCamera";
        rocket.theCamera.AddComponent<Camera>();
        rocket.theCamera.AddComponent<Animation>();
        rocket.theParticleSystem = Make("Particle System", rocketObject, 0, -1.2f);
        rocket.theParticleSystem.AddComponent<ParticleSystem>();
        // Parented to the camera, so this 12 by 20 trigger box travels with the view; as a trigger
        // it gets OnTriggerEnter2D rather than a collision.
        rocket.startGameDetectorObject = Make("StartGameDetector", rocket.theCamera);
        Box(rocket.startGameDetectorObject, 12, 20).isTrigger = true;
        rocket.startGameDetectorObject.AddComponent<StartGameDetect>().rocket = rocketObject;

        Helicopter("Helicopter", 4, 12, false, rocketObject, soundObject);
        // The second helicopter is turned 180 degrees about y, so it faces the other way from the
        // first.
        Helicopter("Helicopter2", -4, 22, true, rocketObject, soundObject);
        GameObject planeObject = Body(Make("Plane", null, -3, 30));
        planeObject.tag = "AirVehicle";
        Box(planeObject, 3, 1);
        PlaneRotor plane = planeObject.AddComponent<PlaneRotor>();
        // The rotor is a body of its own, 1.6 units along the plane's x.
        plane.mainRotor = Body(Make("PlaneRotor", planeObject, 1.6f, 0));
        plane.rocket = rocketObject;
        plane.soundObject = soundObject;

        GameObject upObject = Make("UPBoost", null, 2, 9);
        Box(upObject, 1, 1).isTrigger = true;
        // The boost's own sprite starts off, and its border child starts hidden.
        upObject.AddComponent<SpriteRenderer>().enabled = false;
        upObject.AddComponent<Animation>();
        Make("UPBoostBorder", upObject).AddComponent<SpriteRenderer>();
        // Index 0 is UPBoostBorder, the only child given to this object.
        upObject.transform.GetChild(0).gameObject.SetActive(false);
        UPboost up = upObject.AddComponent<UPboost>();
        up.rocket = rocketObject;
        up.theCamera = rocket.theCamera;
        up.soundObject = soundObject;
        Body(Make("ParticleSpawner", null, 0, 12)).AddComponent<ParticleSpawn>().rocket = rocketObject;

        SkyEffectFollowRocket sky = Make("Sky", null, 0, 20).AddComponent<SkyEffectFollowRocket>();
        sky.rocket = rocketObject;
        sky.ground = Make("Ground", null, 0, -2);
        sky.back0 = Make("Back0", null, 0, 10);
        sky.back1 = Make("Back1", null, 0, 30);
        sky.back2 = Make("Back2", null, 0, 50);
        // The four backdrops stand 20 units apart, from 10 to 70 in y.
        sky.back3 = Make("Back3", null, 0, 70);

        // The out argument puts the new Canvas straight into rocket.canvas1.
        GameObject screen = CanvasObject("Canvas1", true, out rocket.canvas1);
        rocket.logo = Animated("Logo", screen);
        rocket.scoreText = Animated("Score", screen).AddComponent<Text>();
        // Hidden at start, so a slide command only notes it until a script shows it; its rectangle
        // covers pixels 90 to 990 across and 40 to 240 up.
        GameObject slider = UI("Slider", screen, false);
        ((RectTransform)slider.transform).screenMin = new Vector2(90, 40);
        ((RectTransform)slider.transform).screenMax = new Vector2(990, 240);
        rocket.slider = slider.AddComponent<Slider>();
        rocket.slider.onValueChanged.AddListener(rocket.SliderValueChanged);
        rocket.thumb = Animated("Thumb", screen);
        rocket.thumbSlider = UI("ThumbSlider", screen);
        rocket.fuelGauge = Animated("FuelGauge", screen);
        rocket.fuelGauge.transform.localScale = new Vector3(1, 3.1f, 1);
        rocket.fuelGaugeBackground = Animated("FuelGaugeBackground", screen);
        rocket.moneyObject = Labeled(Animated("Money", screen));
        rocket.highScoreObject = UI("HighScore", screen);
        rocket.highScoreObject.AddComponent<Text>();
        // Button gives back the GameObject, so the Button component is taken from it for this
        // field.
        rocket.replayButton = Button("Replay", screen, rocket.REPLAY).GetComponent<Button>();
        rocket.shopButton = Button("Shop", screen, rocket.SHOP).GetComponent<Button>();
        rocket.blackRectangle = Animated("BlackRectangle", screen, false);
        rocket.redCounter = Labeled(UI("RedCounter", screen, false));
        rocket.yellowCounter = Labeled(UI("YellowCounter", screen, false));
        rocket.greenCounter = Labeled(UI("GreenCounter", screen, false));
        rocket.shareButton = UI("Share", screen, false);
        // Unlike the other buttons, infoButton keeps the GameObject, and it starts hidden.
        rocket.infoButton = Button("Info", screen, rocket.InfoButtonPressed, false);
        rocket.scoreBackEffect1 = Body(UI("ScoreBackEffect1", screen, false));
        rocket.scoreBackEffect2 = Body(UI("ScoreBackEffect2", screen, false));
        rocket.scoreBackEffect1.AddComponent<ScoreEffectRotation>().scoreEffect2 = rocket.scoreBackEffect2;
        rocket.scoreBlackEffect = UI("ScoreBlackEffect", screen, false);
        rocket.blackImage = Animated("BlackImage", screen);

        // The shop starts hidden; Status reports shop while canvas2 is shown.
        GameObject shop = CanvasObject("ShopCanvas", false, out rocket.canvas2);
        rocket.fuelButton = Button("Fuel", shop, rocket.FUEL);
        rocket.topSpeedButton = Button("TopSpeed", shop, rocket.TOPSPEED);
        rocket.accelerationButton = Button("Acceleration", shop, rocket.ACCELERATION);
        rocket.fuelLevel = UI("FuelLevel", shop).AddComponent<Text>();
        rocket.topSpeedLevel = UI("TopSpeedLevel", shop).AddComponent<Text>();
        rocket.accelerationLevel = UI("AccelerationLevel", shop).AddComponent<Text>();
        rocket.moneyObject2 = Labeled(Animated("ShopMoney", shop));
        Button("ShopBack", shop, rocket.BACK);

        CanvasObject("EndGameCanvas", false, out rocket.endgameCanvas);
        Button("InfoBack", CanvasObject("InfoCanvas", false, out rocket.infoCanvas), rocket.BACK);
        // Only Canvas1 and this menu are shown at start, so the first status reads screen=menu.
        GameObject menu = CanvasObject("MainMenuButtons", true, out rocket.mainMenuButtonsCanvas);
        Button("MenuShop", menu, rocket.SHOP);
        Button("MenuInfo", menu, rocket.InfoButtonPressed);
    }

    // A helicopter is its body with the main and back rotor as children, each a body of its own.
    private static void Helicopter(string name, float x, float y, bool turned, GameObject rocket, GameObject soundObject)
    {
        GameObject body = Body(Make(name, null, x, y));
        body.tag = "AirVehicle";
        Box(body, 2.5f, 1.2f);
        if (turned)
        {
            // Euler(0, 180, 0) is a half turn about y.
            body.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        HelicopterRotors helicopter = body.AddComponent<HelicopterRotors>();
        // The rotors are bodies of their own under the helicopter, one at its top and one at its
        // back.
        helicopter.mainRotor = Body(Make("MainRotor", body, 0, 0.7f));
        helicopter.backRotor = Body(Make("BackRotor", body, -1.3f, 0.2f));
        helicopter.rocket = rocket;
        helicopter.soundObject = soundObject;
    }

    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        // Parent first, then position: the parent setter keeps the world point, so assigning
        // localPosition afterwards is what makes x and y an offset from the parent; the
        // MainRotor's (0, 0.7) lands 0.7 above its helicopter.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    // Bodies in the scene float: only the scripts' forces and the gravity they turn on move them.
    private static GameObject Body(GameObject target)
    {
        target.AddComponent<Rigidbody2D>().gravityScale = 0;
        return target;
    }

    private static Collider2D Box(GameObject target, float width, float height)
    {
        // Returned so that callers can set isTrigger on the same collider.
        Collider2D box = target.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    private static GameObject UI(string name, GameObject parent, bool active = true)
    {
        GameObject made = new GameObject(name);
        // The RectTransform is added before the parent is set, since it replaces the Transform;
        // with the parent set first, the parent's children would keep the discarded Transform.
        made.AddComponent<RectTransform>();
        made.transform.parent = parent?.transform;
        // UI objects keep position zero; only the slider is given a screen rectangle.
        made.SetActive(active);
        return made;
    }

    private static GameObject CanvasObject(string name, bool active, out Canvas canvas)
    {
        // Canvases are roots with no parent, shown or hidden as given.
        GameObject made = UI(name, null, active);
        canvas = made.AddComponent<Canvas>();
        return made;
    }

    private static GameObject Animated(string name, GameObject parent, bool active = true)
    {
        GameObject made = UI(name, parent, active);
        made.AddComponent<Animation>();
        return made;
    }

    // An object whose text is on a child, as on a button.
    private static GameObject Labeled(GameObject target)
    {
        // The child is named Text and holds the Text component, so GetComponentInChildren<Text> on
        // the parent finds it.
        UI("Text", target).AddComponent<Text>();
        return target;
    }

    private static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        GameObject made = Labeled(Animated(name, parent, active));
        // A button is animated and labeled, and gets the click action as its one listener.
        made.AddComponent<Button>().onClick.AddListener(onClick);
        return made;
    }
}
