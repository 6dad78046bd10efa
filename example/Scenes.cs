/*
 * Builds the game's object hierarchies in code. Boot maps the two scene names to the Home and
 * GamePlay builders and creates the loading, message and sound objects; each builder creates one
 * scene's objects and wires the game's components together by setting their public fields. The
 * private helpers make named objects under a parent, cameras, labels, box colliders, rigidbodies,
 * animators with one end event, inactive model sets, pooled bodies and one effect template per
 * EffectCategory member. Panels, templates, pooled objects and models are built inactive, so
 * AddComponent does not wake their scripts until they are first shown.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of the scenes: builds the objects kept across scenes, Home and GamePlay
/// from the game's own classes. Art and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Boot()
    {
        // Only registers the builders under the scene names that Program and the scripts load by;
        // nothing in either scene is built yet.
        Engine.Scenes[Constraints.SCENE_HOME] = Home;
        Engine.Scenes[Constraints.SCENE_GAMEPLAY] = GamePlay;

        // Every panel below is a child of this root, so whatever keeps or destroys the root takes
        // them with it.
        GameObject root = Obj("LoadingControl");
        LoadingControl loading = root.AddComponent<LoadingControl>();
        loading.graphicRaycaster = root.AddComponent<GraphicRaycaster>();
        loading.graphicRaycaster.enabled = false;
        loading.panelLoading = Obj("PanelLoading", root, active: false);
        loading.sliderLoading = Obj("SliderLoading", loading.panelLoading).AddComponent<Slider>();

        // Built inactive, so PanelMessage's Awake and OnEnable wait until the panel is first
        // shown.
        GameObject message = Obj("PanelMessage", root, active: false);
        loading.panelMsg = message.AddComponent<PanelMessage>();
        loading.panelMsg.loadingControl = loading;
        loading.panelMsg.txtMsg = Label("MessageText", message);
        // The third argument makes the end event fire on the PanelMessage state instead of the
        // default closing state.
        loading.panelMsg.myAnim = Anim(message, "EventHide", "PanelMessage");

        GameObject yesNo = Obj("PanelYesNo", root, active: false);
        loading.panelYesNo = yesNo.AddComponent<PanelConfigYesNo>();
        loading.panelYesNo.loadingControl = loading;
        loading.panelYesNo.txtInfo = Label("YesNoText", yesNo);
        loading.panelYesNo.mAnimator = Anim(yesNo, "EventEnd");

        GameObject ok = Obj("PanelOk", root, active: false);
        PanelConfigOk panelOk = ok.AddComponent<PanelConfigOk>();
        panelOk.txtInfo = Label("OkText", ok);
        panelOk.mAnimator = Anim(ok, "EventEnd");

        GameObject sound = Obj("SoundControl");
        SoundControl soundControl = sound.AddComponent<SoundControl>();
        // Source 0 is the effect channel in SoundControl, so source 1 is the only one left for
        // music.
        soundControl.lstAudioSource = new[] { sound.AddComponent<AudioSource>(), sound.AddComponent<AudioSource>() };
        // One blank clip per CATEGORYSOUND name in declaration order, 23 in all, so (int)category
        // picks the clip of that member.
        soundControl.lstAudioClip = Enum.GetNames(typeof(CATEGORYSOUND)).Select(n => new AudioClip { name = n }).ToArray();
    }

    public static void Home()
    {
        GameObject center = Obj("YardCenter");
        // The camera stands 10 up and 12 back and is turned toward YardCenter at the origin, so it
        // looks down onto the yard.
        GameObject cam = Camera(new Vector3(0, 10, -12));
        cam.transform.LookAt(center.transform.position);
        cam.AddComponent<CameraMenu>().posMid = center.transform;

        GameObject yard = Obj("Yard", pos: new Vector3(0, -0.5f, 0));
        // Layer 8 is the bit that the mask 1 << 8 = 256 given to layerGround below selects; here
        // no other object is on that layer.
        yard.layer = 8;
        // A 20 by 1 by 20 box centred at y -0.5, so its top face is the ground at y 0.
        Box(yard, new Vector3(20, 1, 20));

        PathMove path = Obj("PathMove").AddComponent<PathMove>();
        // Five points, at the centre and at the four corners (±5, ±5), each raised 0.5 above the
        // yard's top.
        path.lstPath = new[] { Vector3.zero, new Vector3(5, 0, 5), new Vector3(5, 0, -5), new Vector3(-5, 0, 5), new Vector3(-5, 0, -5) }
            .Select((p, i) => Obj("Point" + i, path.gameObject, p + new Vector3(0, 0.5f, 0)).transform).ToArray();

        PlayerMenu playerMenu = Obj("PlayerMenu").AddComponent<PlayerMenu>();
        playerMenu.speedMove = 5;
        // The pet starts inactive, and so do its 13 models, one for each pet id from 0 to 12 sold
        // in the shop below.
        GameObject pet = Obj("Pet", playerMenu.gameObject, active: false);
        playerMenu.playerObject = pet.AddComponent<PlayerMenuObject>();
        playerMenu.playerObject.playerMenu = playerMenu;
        playerMenu.playerObject.lstModel = Models(pet, 13, true);
        // No gravity, so the pet stays at the height it is given.
        playerMenu.playerObject.myRigibody = Body(pet, false);
        Box(pet, Vector3.one);

        BarHPControl barHPControl = Obj("BarHPControl").AddComponent<BarHPControl>();
        // An inactive template bar with a Fill child; its LookatToCamera and BarHPItem scripts do
        // not wake while it is inactive.
        barHPControl.barHPitem = Obj("BarHP", barHPControl.gameObject, active: false);
        LookatToCamera look = barHPControl.barHPitem.AddComponent<LookatToCamera>();
        look.barHPItem = barHPControl.barHPitem.AddComponent<BarHPItem>();
        look.barHPItem.barHPControl = barHPControl;
        Obj("Fill", barHPControl.barHPitem);

        FoodControl foodControl = Obj("FoodControl").AddComponent<FoodControl>();
        GameObject food = Obj("Food", foodControl.gameObject, active: false);
        // The "Food" tag and the trigger box let other colliders recognise the food without being
        // blocked by it.
        food.tag = "Food";
        Box(food, Vector3.one, true);
        foodControl.foodItem = food.AddComponent<FoodItemObject>();
        // Three models, one for each food: the three sprites below and the three drag slots with
        // IDFoodItem 0 to 2.
        foodControl.foodItem.lstModel = Models(food, 3, false);

        GameMenuManager manager = Obj("GameMenuManager").AddComponent<GameMenuManager>();
        manager.playerMenu = playerMenu;
        manager.barHpControl = barHPControl;
        manager.layerGround = 1 << 8;
        manager.lstSpriteFood = new[] { new Sprite(), new Sprite(), new Sprite() };
        // Each scene builds its own EffectController and templates.
        Effects();

        UI_Home ui = Obj("UI_Home").AddComponent<UI_Home>();
        PanelMain panelMain = Obj("PanelMain").AddComponent<PanelMain>();
        // The same PanelMain is given to both UI_Home and GameMenuManager.
        ui.panelMain = manager.mPanelMain = panelMain;
        panelMain.txtPetPoint = Label("PetPoint", panelMain.gameObject);
        // Slots take their IDs from this order: FoodApple 0, FoodBread 1, FoodCheese 2.
        panelMain.lstFoodObject = new[] { "FoodApple", "FoodBread", "FoodCheese" }.Select((n, i) =>
        {
            FoodDragObject slot = Obj(n, panelMain.gameObject).AddComponent<FoodDragObject>();
            slot.IDFoodItem = i;
            slot.txtValue = slot.gameObject.AddComponent<Text>();
            return slot;
        }).ToArray();
        panelMain.mImageDrag = Obj("ImageDrag", panelMain.gameObject, active: false).AddComponent<Image>();

        ui.panelShopPet = Obj("PanelShopPet", active: false).AddComponent<ShopPetPanel>();
        ui.panelShopPet.myAnimator = Anim(ui.panelShopPet.gameObject, "EventEndHide");
        for (int i = 0; i < 13; i++)
        {
            // Pet i costs 100 * (i + 1): pet 0 costs 100, pet 12 costs 1300.
            ui.panelShopPet.lstPetData[i] = new ShopPetDTO { name = "Pet " + i, id = i, price = 100 * (i + 1), sprite = new Sprite() };
            ShopPetItem tile = Obj("ShopPet" + i, ui.panelShopPet.gameObject).AddComponent<ShopPetItem>();
            tile.shopPetPanel = ui.panelShopPet;
            tile.txtPrice = tile.gameObject.AddComponent<Text>();
            tile.avatar = Obj("Avatar", tile.gameObject).AddComponent<Image>();
            ui.panelShopPet.lstPetItemShop[i] = tile;
        }

        PanelOption option = Obj("PanelOption", active: false).AddComponent<PanelOption>();
        // The string names the method the closing clip calls, so it must be spelled exactly as
        // PanelOption's method is.
        option.myAnimator = Anim(option.gameObject, "EveneEndAnim");
        option.sliderSound = Obj("OptionSound", option.gameObject).AddComponent<Slider>();
        option.sliderMusic = Obj("OptionMusic", option.gameObject).AddComponent<Slider>();
    }

    public static void GamePlay()
    {
        // The runners start 5 behind the camera's x (new ones within 1 of the first), so the camera with its
        // offset of 4 starts no further on than it stands and the score starts at 0.
        GameObject cam = Camera(new Vector3(0, 2, -15));
        CameraGamePlay cameraGamePlay = cam.AddComponent<CameraGamePlay>();
        cameraGamePlay.offset = new Vector3(4, 2, 0);
        // As a child of the camera at (0, 2, -15), this trigger sits at world (-14, 2, 0), in the
        // runners' plane, and moves with the camera; at 50 tall it covers any height a runner left
        // behind can reach.
        GameObject dieCollider = Obj("DieCollider", cam, new Vector3(-14, 0, 15));
        dieCollider.tag = "DieCollider";
        Box(dieCollider, new Vector3(1, 50, 10), true);

        Obj("GamePlayManager").AddComponent<GamePlayManager>();
        PlayerControl playerControl = Obj("PlayerControl").AddComponent<PlayerControl>();
        playerControl.SpeedRun = 300;
        playerControl.SpeedJump = 250;
        playerControl.cameraGamePlayer = cameraGamePlay;
        // These markers also ride with the camera; at the start they are at world x 2 and x -12 in
        // the plane z = 0, and 8 above the camera.
        playerControl.posBeginCreate = Obj("PosBeginCreate", cam, new Vector3(2, 0, 15)).transform;
        playerControl.posEndCreate = Obj("PosEndCreate", cam, new Vector3(-12, 0, 15)).transform;
        playerControl.posTopCamera = Obj("PosTopCamera", cam, new Vector3(0, 8, 15)).transform;
        for (int i = 0; i < 13; i++)
        {
            // Runners start 3 above the ground top at y 0 and fall onto it under gravity once
            // switched on.
            GameObject runner = Obj("Player" + i, pos: new Vector3(-5, 3, 0), active: false);
            runner.tag = "Player";
            PlayerObject player = runner.AddComponent<PlayerObject>();
            // One model per pet id, 13 in all, matching the shop.
            player.lstPlayerModel = Models(runner, 13, true);
            player.myRigibody = Body(runner, true);
            player.posCamera = runner.transform;
            player.wingModel = Obj("Wings", runner, active: false);
            player.shieldModel = Obj("Shield", runner, active: false);
            Box(runner, Vector3.one);
            playerControl.lstPlayerLink.Add(player);
        }

        // Each tile is 27 long on a 30 step, so a gap of 3 ends it.
        GroundControl groundControl = Obj("GroundControl").AddComponent<GroundControl>();
        groundControl.distanceX = 30;
        groundControl.lstGround = new GroundObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each tile is centred at y -0.5 like the yard, so its top is at y 0 and its ends at
            // local x ±13.5.
            GameObject tile = Obj("Ground" + i, pos: new Vector3(0, -0.5f, 0), active: false);
            tile.tag = "Ground";
            Box(tile, new Vector3(27, 1, 4));
            GroundObject ground = groundControl.lstGround[i] = tile.AddComponent<GroundObject>();
            ground.groundControl = groundControl;
            // A trigger at local x 10, 3.5 before the tile's far end; centred at world y 9.5 and
            // 20 tall, it spans from the tile's centre height to 19.5.
            ground.colliderLoadNextGround = Obj("LoadNext", tile, new Vector3(10, 10, 0));
            Box(ground.colliderLoadNextGround, new Vector3(1, 20, 4), true);
            ground.colliderLoadNextGround.AddComponent<GroundObjectCollider>().groundObject = ground;
            // At local x 28 this trigger lies past the tile's end, inside the next tile's span of
            // 16.5 to 43.5 when tiles are 30 apart.
            GameObject hide = Obj("HideGround", tile, new Vector3(28, 10, 0));
            Box(hide, new Vector3(1, 20, 4), true);
            hide.AddComponent<GroundObjectColliderHide>().groundObject = ground;
            // 3 wide from local x 13.5 to 16.5, exactly the gap before the next tile, and spanning
            // world y -5.5 to -1.5, below the ground top, so only a runner falling through the gap
            // touches it.
            GameObject fall = Obj("FallZone", tile, new Vector3(15, -3, 0));
            Box(fall, new Vector3(3, 4, 4), true);
            fall.AddComponent<GroundObjectColliderPlayerDie>();
            // Three spawn points at x -8, 0 and 8, centred at world y 1, one above the ground top.
            ground.lstPosObject = new[] { -8, 0, 8 }.Select(x => Obj("SpawnPoint", tile, new Vector3(x, 1.5f, 0)).transform).ToArray();
        }

        EnviromentControl enviromentControl = Obj("EnviromentControl").AddComponent<EnviromentControl>();
        for (int i = 0; i < 3; i++)
        {
            // Blocks stand at x 0, 120 and 240, and each edge trigger is at local x 60, halfway to
            // the next block.
            EnviromentObject block = Obj("Enviroment" + i, pos: new Vector3(120 * i, 0, 0)).AddComponent<EnviromentObject>();
            GameObject edge = Obj("EnviromentCollider", block.gameObject, new Vector3(60, 0, 0));
            Box(edge, new Vector3(1, 40, 10), true);
            edge.AddComponent<EnviromentCollider>().enviromentObject = block;
            enviromentControl.lstEnviromentObj.Add(block);
        }

        ItemCollectControl itemControl = Obj("ItemCollectControl").AddComponent<ItemCollectControl>();
        SpikeBomerControl spikeControl = Obj("SpikeBomerControl").AddComponent<SpikeBomerControl>();
        ZombiesPlayerControl zombieControl = Obj("ZombiesPlayerControl").AddComponent<ZombiesPlayerControl>();
        for (int i = 0; i < 10; i++)
        {
            // Ten inactive items that fall under gravity, each with 5 inactive models.
            GameObject item = Pooled("Item" + i, true);
            ItemCollectObject collect = item.AddComponent<ItemCollectObject>();
            collect.lstModel = Models(item, 5, false);
            // Returns the Rigidbody that Pooled already added.
            collect.rigibody = item.GetComponent<Rigidbody>();
            itemControl.lstPool.Add(collect);
        }
        // One loop builds 5 spikes and 5 zombies; both are gravity-free and inactive.
        for (int i = 0; i < 5; i++)
        {
            GameObject spike = Pooled("Spike" + i, false);
            SpikeBomerObject bomb = spike.AddComponent<SpikeBomerObject>();
            bomb.modelSpikeBomer = Obj("Model", spike).transform;
            spikeControl.lstPool.Add(bomb);
            GameObject zombie = Pooled("Zombie" + i, false);
            ZombiesPlayerObject waiting = zombie.AddComponent<ZombiesPlayerObject>();
            // One model per pet id, 13 in all.
            waiting.lstModel = Models(zombie, 13, false);
            zombieControl.lstZombiesPlayer.Add(waiting);
        }

        RocketControl rocketControl = Obj("RocketControl").AddComponent<RocketControl>();
        rocketControl.speedMove = 10;
        rocketControl.timeStoneLava = 30;
        // Inactive, a trigger, and with no gravity, so it moves only as its scripts move it.
        GameObject rocket = Obj("Rocket", active: false);
        Box(rocket, new Vector3(1, 1.5f, 1), true);
        Body(rocket, false);
        rocketControl.rocketObj = rocket.AddComponent<RocketObject>();
        Effects();

        UI_GamePlay ui = Obj("UI_GamePlay").AddComponent<UI_GamePlay>();
        ui.panelGameMain = Obj("PanelGameMain").AddComponent<PanelGameMain>();
        ui.panelGameMain.txtCheese = Label("Cheese", ui.panelGameMain.gameObject);
        ui.panelGameMain.txtApple = Label("Apple", ui.panelGameMain.gameObject);
        ui.panelGameMain.txtBread = Label("Bread", ui.panelGameMain.gameObject);
        ui.panelGameMain.txtHighScore = Label("Score", ui.panelGameMain.gameObject);
        // Starts at the score the runners' start position gives, as noted at the top of this
        // method.
        ui.panelGameMain.txtHighScore.text = "Score: 0";
        ui.panelGameOver = Obj("PanelGameOver", active: false).AddComponent<PanelGameOver>();
        ui.panelGameOver.myAnimator = Anim(ui.panelGameOver.gameObject, "EndEventAnim");
        ui.panelGameOver.txtScore = Label("GameOverScore", ui.panelGameOver.gameObject);
        ui.panelGameOver.txtHightScore = Label("GameOverHighScore", ui.panelGameOver.gameObject);
        ui.panelPauseGame = Obj("PanelPause", active: false).AddComponent<PanelPause>();
        ui.panelPauseGame.myAnimator = Anim(ui.panelPauseGame.gameObject, "EndEventAnim");
        ui.panelPauseGame.sliderMusic = Obj("PauseMusic", ui.panelPauseGame.gameObject).AddComponent<Slider>();
        ui.panelPauseGame.sliderSound = Obj("PauseSound", ui.panelPauseGame.gameObject).AddComponent<Slider>();
        PanelVictory victory = Obj("PanelVictory", active: false).AddComponent<PanelVictory>();
        victory.myAnimator = Anim(victory.gameObject, "EndEventAnim");
    }

    /// <summary>
    /// The position is local to the parent. SetActive comes last: a new object is already active,
    /// so SetActive(true) changes nothing, and SetActive(false) makes later AddComponent calls
    /// leave scripts asleep.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, Vector3 pos = default, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        obj.transform.localPosition = pos;
        obj.SetActive(active);
        return obj;
    }

    static GameObject Camera(Vector3 pos)
    {
        GameObject cam = Obj("Main Camera", pos: pos);
        cam.tag = "MainCamera";
        // Fully qualified, because the helper method Camera hides the type name inside this class.
        cam.AddComponent<UnityEngine.Camera>();
        return cam;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static void Box(GameObject obj, Vector3 size, bool trigger = false)
    {
        Collider box = obj.AddComponent<Collider>();
        box.size = size;
        // A trigger collider reports overlaps instead of blocking movement.
        box.isTrigger = trigger;
    }

    static Rigidbody Body(GameObject obj, bool gravity)
    {
        Rigidbody body = obj.AddComponent<Rigidbody>();
        body.useGravity = gravity;
        return body;
    }

    // The clip that closes the panel (or plays the named state) ends by calling method.
    static Animator Anim(GameObject obj, string method, string state = Constraints.STATE_ANIM + "=False")
    {
        Animator animator = obj.AddComponent<Animator>();
        animator.events[state] = method;
        return animator;
    }

    /// <summary>
    /// Count inactive children named Model0 onward; pets and runners get an Animator on each model,
    /// food and items do not.
    /// </summary>
    static GameObject[] Models(GameObject parent, int count, bool animator) => Enumerable.Range(0, count).Select(i =>
    {
        GameObject model = Obj("Model" + i, parent, active: false);
        if (animator) model.AddComponent<Animator>();
        return model;
    }).ToArray();

    /// <summary>
    /// An inactive root object with a rigidbody and a unit box.
    /// </summary>
    static GameObject Pooled(string name, bool gravity)
    {
        GameObject obj = Obj(name, active: false);
        Body(obj, gravity);
        Box(obj, Vector3.one);
        return obj;
    }

    /// <summary>
    /// One inactive child per EffectCategory name in declaration order, 7 in all, so
    /// lstEffect[(int)category] finds that category's template for PlayEffect to copy.
    /// </summary>
    static void Effects()
    {
        GameObject effects = Obj("EffectController");
        effects.AddComponent<EffectController>().lstEffect = Enum.GetNames(typeof(EffectCategory))
            .Select(n => Obj(n, effects, active: false)).ToArray();
    }
}
