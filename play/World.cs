/*
 * Builds the game's content in code. Register fills the prefabs dictionary through MakePrefabs
 * while Engine.makingPrefabs is raised. It then gives Engine one builder delegate per scene index
 * and name. The small helpers make an object, a box collider, a renderer, a text, an image or a
 * wired copy of the Button prefab. Enemies, items, recipes, sprites and sounds are also registered
 * with Engine under path-like keys. Base and Forest both begin with Common, which makes the floor,
 * the player and gun, the managers and the UIManager with its panels. Anything that looks those up
 * must come after Common.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using DigitalRuby.LightningBolt;

/// <summary>
/// The prefabs the scripts load or the inspector holds, and the scenes, built in code in place of the
/// engine's scene files: 0 MainMenu, 1 Base, 2 Forest. Art and sound are blank placeholders.
/// </summary>
public static class World
{
    /// <summary>
    /// Keys are "Button", the four effect names, "BlasterBullet", the enemy kinds and every item
    /// and potion name. Press and the scene builders index it directly, so a missing key throws
    /// KeyNotFoundException.
    /// </summary>
    static Dictionary<string, GameObject> prefabs;

    public static void Register()
    {
        // A fresh dictionary on each call, so calling Register again replaces the earlier prefabs.
        prefabs = new Dictionary<string, GameObject>();
        // The flag is up only while the prefab objects are made. It is down again before the
        // scenes are registered, so everything the scene builders make is created with it off.
        Engine.makingPrefabs = true;
        MakePrefabs();
        Engine.makingPrefabs = false;
        // Only the builder delegates are stored here. The scenes themselves are not built at this
        // point.
        Engine.RegisterScene(0, "MainMenu", MainMenuScene);
        Engine.RegisterScene(1, "Base", BaseScene);
        Engine.RegisterScene(2, "Forest", ForestScene);
    }

    /// <summary>
    /// Parenting keeps local values, and the position is set afterwards, so x, y and z are offsets
    /// from the parent, or world coordinates when there is none. Head at (0, 1.7, 0) sits 1.7 above
    /// its enemy root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform, false);
        }
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// centerY shifts the box vertically within its object. The floor's 1-high box with centerY
    /// -0.5 spans y -1 to 0.
    /// </summary>
    static BoxCollider Box(GameObject g, float x, float y, float z, float centerY = 0)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.center = new Vector3(0, centerY, 0);
        return box;
    }

    /// <summary>
    /// One material per name, in the order given, so sharedMaterials[0] is the first name.
    /// </summary>
    static Renderer Look(GameObject g, params string[] materials)
    {
        Renderer r = g.AddComponent<Renderer>();
        r.sharedMaterials = Array.ConvertAll(materials, m => new Material(m));
        return r;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

    /// <summary>
    /// The copy's object and its child Text both take the label, which is the text Host's press
    /// command matches. The listener goes on the copy only, leaving the prefab untouched.
    /// </summary>
    static Button Press(string label, GameObject parent, UnityEngine.Events.UnityAction click)
    {
        GameObject b = UnityEngine.Object.Instantiate(prefabs["Button"], parent.transform, false);
        b.name = label;
        b.GetComponentInChildren<Text>().text = label;
        b.GetComponent<Button>().onClick.AddListener(click);
        return b.GetComponent<Button>();
    }

    static void MakePrefabs()
    {
        // The template is a root with Image and Button, plus an Image child and a Text child.
        // Dispenser, FarmingControl and the UI copy it and write the label through
        // GetComponentInChildren<Text>, so the Text child must stay.
        GameObject button = Obj("Button");
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        Picture("Image", button);
        Label("Button", button);
        prefabs["Button"] = button;

        // Empty placeholders. ShockField gains a lightning script, the teleport and scanner causes
        // remove themselves after one second, and PotionEffect stays bare.
        foreach (string e in new[] { "ShockField", "TeleportEffectCause", "ScannerEffectCause", "PotionEffect" })
        {
            prefabs[e] = Obj(e);
        }
        prefabs["ShockField"].AddComponent<LightningBoltScript>();
        // seconds is set right after AddComponent, before AutoKill's Start reads it. Copies made
        // from the prefab carry the same value.
        prefabs["TeleportEffectCause"].AddComponent<AutoKill>().seconds = 1f;
        prefabs["ScannerEffectCause"].AddComponent<AutoKill>().seconds = 1f;

        // A small sphere that ignores gravity and is removed 3 seconds after it starts.
        GameObject bullet = Obj("BlasterBullet");
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bullet.AddComponent<AutoKill>().seconds = 3f;
        prefabs["BlasterBullet"] = bullet;

        Enemy<Zombie>("Zombie", "skin", "shirt", "pants", "bootsEyes", "white");
        Enemy<Fatty>("Fatty", "skin", "shirt", "pants", "bootsEyes", "white");
        Enemy<Mummy>("Mummy", "mummy", "mouth", "eyes", "nails");
        Enemy<Werewolf>("Werewolf", "fur1", "fur2", "mouth", "black", "nails");
        // Both moan clips are registered under the same path, just as all four enemies share
        // "Enemies".
        Engine.Register("Audio/SFX/ZombieMoan", new AudioClip("Moan1", 1.5f));
        Engine.Register("Audio/SFX/ZombieMoan", new AudioClip("Moan2", 2f));

        // Carrot and Wheat can be planted and Apple cannot. FarmingControl lists only plantable
        // items held, so at most those two appear there, and the tree below drops Apple.
        Item carrot = Item<ItemPickup>("Carrot", "A root that grows in soil.", 5, 2, true);
        Item wheat = Item<ItemPickup>("Wheat", "A grain that grows in soil.", 4, 2, true);
        Item apple = Item<ItemPickup>("Apple", "Fruit from the tree.", 6, 3, false);
        // The counts are carrot, wheat and apple in that order. ExploderPotion needs 2 + 2 + 2 = 6
        // ingredients, and RevivalPotion needs 3 carrots.
        Potion<CalmingPotion>("CalmingPotion", "Stops an enemy chasing for a while.", carrot, 1, wheat, 1, apple, 1);
        Potion<ClonePotion>("ClonePotion", "Makes a copy of an enemy.", carrot, 2, wheat, 1, apple, 1);
        Potion<ColoringPotion>("ColoringPotion", "Gives an enemy new colours.", carrot, 1, wheat, 2, apple, 1);
        Potion<ExploderPotion>("ExploderPotion", "Kills every enemy near the blast.", carrot, 2, wheat, 2, apple, 2);
        Potion<LovePotion>("LovePotion", "Two adults of a kind in love make a baby.", carrot, 1, wheat, 1, apple, 2);
        Potion<RevivalPotion>("RevivalPotion", "Stands a dead enemy up again.", carrot, 3, wheat, 1, apple, 1);
    }

    /// <summary>
    /// The root carries the enemy script and its movement, animation, ragdoll and sound parts. Hips
    /// and Head children hold the ragdoll colliders, and a Body child holds the renderer.
    /// </summary>
    static void Enemy<T>(string kind, params string[] materials) where T : Enemy
    {
        GameObject root = Obj(kind);
        T enemy = root.AddComponent<T>();
        root.AddComponent<Animator>();
        // The root's Rigidbody is kinematic, while the Hips and Head Rigidbodies added below are
        // not.
        root.AddComponent<Rigidbody>().isKinematic = true;
        CharacterController controller = root.AddComponent<CharacterController>();
        // The capsule's centre is lifted 1 unit so it rises from the root's feet.
        controller.center = new Vector3(0, 1, 0);
        controller.radius = 0.4f;
        Ragdoll ragdoll = root.AddComponent<Ragdoll>();
        root.AddComponent<AudioSource>();
        root.AddComponent<EnemyAudio>();
        GameObject hips = Obj("Hips", root, 0, 1, 0);
        GameObject head = Obj("Head", root, 0, 1.7f, 0);
        // Box returns the collider it adds, so cols holds the hips collider then the head
        // collider.
        ragdoll.cols = new Collider[] { Box(hips, 0.6f, 0.6f, 0.4f), Box(head, 0.3f, 0.3f, 0.3f) };
        hips.AddComponent<Rigidbody>();
        head.AddComponent<Rigidbody>();
        enemy.mainTransform = root.transform;
        enemy.bodyTransform = hips.transform;
        enemy.body = Obj("Body", root);
        Look(enemy.body, materials);
        // Kept locally for ForestScene's copies and also registered under "Enemies".
        prefabs[kind] = root;
        Engine.Register("Enemies", root);
    }

    /// <summary>
    /// Generic so potions reuse it. Every item gets a 0.5 box collider, is registered under
    /// "Items", and has a blank Sprite named after it registered under "Images/Items".
    /// </summary>
    static T Item<T>(string name, string description, float buyPrice, int sellPrice, bool canPlant) where T : Item
    {
        GameObject g = Obj(name);
        T item = g.AddComponent<T>();
        item.itemName = name;
        item.itemDescription = description;
        item.buyPrice = buyPrice;
        item.sellPrice = sellPrice;
        item.canPlant = canPlant;
        Box(g, 0.5f, 0.5f, 0.5f);
        prefabs[name] = g;
        Engine.Register("Items", g);
        Engine.Register("Images/Items", new Sprite(name));
        return item;
    }

    /// <summary>
    /// A throwable potion, its effect, and the recipe that makes it.
    /// </summary>
    static void Potion<T>(string name, string description, Item a, int aAmount, Item b, int bAmount, Item c, int cAmount) where T : UsableItem
    {
        // Every potion costs 30, sells for 15, cannot be planted, is throwable and shares the
        // PotionEffect prefab.
        T potion = Item<T>(name, description, 30, 15, false);
        potion.throwable = true;
        potion.effect = prefabs["PotionEffect"];
        // Only the exploder gets a trigger sphere of radius 4, added beside the box collider Item
        // already gave it and stored as explosionRadius.
        if (potion is ExploderPotion exploder)
        {
            exploder.explosionRadius = potion.gameObject.AddComponent<SphereCollider>();
            exploder.explosionRadius.radius = 4f;
            exploder.explosionRadius.isTrigger = true;
        }
        // The recipe sits on its own object, such as "LovePotionRecipe". It is registered under
        // "Recipes" but not put in the prefabs dictionary.
        Recipe recipe = Obj(name + "Recipe").AddComponent<Recipe>();
        recipe.item1 = a;
        recipe.item1Amount = aAmount;
        recipe.item2 = b;
        recipe.item2Amount = bAmount;
        recipe.item3 = c;
        recipe.item3Amount = cAmount;
        recipe.itemResult = potion;
        recipe.itemResultAmount = 1;
        Engine.Register("Recipes", recipe.gameObject);
    }

    static void MainMenuScene()
    {
        // The canvas buttons call this MainMenu's methods, so Host's "press Start" reaches
        // ButtonStart.
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        GameObject canvas = Obj("Canvas");
        Label("Title", canvas, "Zombie hunting, caging and breeding");
        Press("Start", canvas, menu.ButtonStart);
        Press("Quit", canvas, menu.ButtonQuit);
    }

    static void BaseScene()
    {
        // Must come first: the UIManager found on the next lines and its marketPanel are created
        // by Common.
        Common();
        Building<Synthesizer>("Synthesizer", 0, 8);
        Market market = Building<Market>("Market", -8, 8);
        UIManager ui = UnityEngine.Object.FindObjectOfType<UIManager>();
        // Buy passes true and Sell passes false to the same market method. Both buttons are stored
        // on the UIManager.
        ui.buttonBuy = Press("Buy", ui.marketPanel, () => market.ButtonPopulateBuySell(true)).gameObject;
        ui.buttonSell = Press("Sell", ui.marketPanel, () => market.ButtonPopulateBuySell(false)).gameObject;
        Building<LevelTraveler>("LevelTraveler", -8, -8);
        Building<ResearchPod>("ResearchPod", 8, -14);

        GameObject cage = Obj("Cage", null, 20, 0, 0);
        // The cage's trigger box is 3 high with its centre 1 up, so it spans y -0.5 to 2.5 around
        // the cage at x 20.
        Box(cage, 8, 3, 8, 1).isTrigger = true;
        Building<ZombieCellControlPanel>("ZombieCellControlPanel", 12, 6).cage = cage;
        // The spawn point is a child of the cage, 0.1 above it at world (20, 0.1, 0), so released
        // zombies appear inside the cage's trigger box.
        Building<Dispenser>("Dispenser", 12, -6).spawnPoint = Obj("SpawnPoint", cage, 0, 0.1f, 0).transform;

        Soil soil = Obj("Soil", null, -24, 0, 0).AddComponent<Soil>();
        // The soil starts with the Carrot prefab. FarmingControl replaces growingPlant whenever
        // something is planted.
        soil.growingPlant = prefabs["Carrot"];
        Building<FarmingControl>("FarmingControl", -14, 0).soil = soil;

        Tree tree = Obj("Tree", null, 0, 0, -20).AddComponent<Tree>();
        tree.fruit = prefabs["Apple"];
        // Offsets are local to the tree at (0, 0, -20), so the apples grow at (-1, 2, -20), (1,
        // 2.5, -20) and (0, 3, -19.5).
        tree.growthPoints = new[] { Obj("GrowthPoint", tree.gameObject, -1, 2, 0).transform, Obj("GrowthPoint", tree.gameObject, 1, 2.5f, 0).transform, Obj("GrowthPoint", tree.gameObject, 0, 3, 0.5f).transform };
    }

    static void ForestScene()
    {
        // Forest has only the traveler as a building. One enemy of each kind stands 30 units out
        // on both axes, one per corner.
        Common();
        Building<LevelTraveler>("LevelTraveler", -8, -8);
        foreach ((string kind, float x, float z) in new[] { ("Zombie", 30f, 30f), ("Fatty", -30f, 30f), ("Mummy", 30f, -30f), ("Werewolf", -30f, -30f) })
        {
            // Renaming drops Unity's "(Clone)" suffix, so each copy carries its kind's plain name.
            UnityEngine.Object.Instantiate(prefabs[kind], new Vector3(x, 0, z), Quaternion.identity).name = kind;
        }
    }

    /// <summary>
    /// A building is a tall box, sunk into the floor, that carries its script.
    /// </summary>
    static T Building<T>(string name, float x, float z) where T : Component
    {
        // The object sits at y 1 and its 4-high box is centred on it, spanning y -1 to 3, one unit
        // below the floor's top at 0. T is returned so callers can set its fields.
        GameObject g = Obj(name, null, x, 1, z);
        Box(g, 2, 4, 2);
        return g.AddComponent<T>();
    }

    /// <summary>
    /// What the base and every area share: the floor, the player with the gun, the managers and the UI.
    /// </summary>
    static void Common()
    {
        // 200 by 200 around the origin, with its top face at y 0.
        Box(Obj("Floor"), 200, 1, 200, -0.5f);

        // With the controller centred 0.8 below and 1.8 high, the capsule spans y 0 to 1.8, so the
        // player stands on the floor with its origin at eye height 1.7. Host's goto adds 1.7 for
        // the same reason.
        GameObject player = Obj("Player", null, 0, 1.7f, 0);
        CharacterController body = player.AddComponent<CharacterController>();
        body.center = new Vector3(0, -0.8f, 0);
        body.radius = 0.3f;
        body.height = 1.8f;
        player.AddComponent<FirstPersonController>();
        player.AddComponent<Player>().pickUpSound = new AudioClip("PickUp", 0.3f);
        GameObject camera = Obj("Camera", player);
        // The tag is what makes this the Camera.main that Host's look command turns.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // Children of the camera follow the view. The carry point is 2.5 ahead of and 0.8 below
        // the eye.
        GameObject gunObject = Obj("Gun", camera, 0.3f, -0.3f, 0.5f);
        gunObject.AddComponent<AudioSource>();
        Gun gun = gunObject.AddComponent<Gun>();
        gun.carryPoint = Obj("CarryPoint", camera, 0, -0.8f, 2.5f);
        gun.shootPoint = Obj("ShootPoint", gunObject, -0.3f, 0.3f, 0.5f).transform;
        gun.gunModelObject = Obj("GunModel", gunObject);
        gun.gunModelObject.AddComponent<GunModel>();
        Look(gun.gunModelObject, "gunBody", "gunGlow");
        gun.shockEffect = Obj("ShockEffect", gunObject);
        gun.teleportEffect = Obj("TeleportEffect", gunObject);
        gun.blasterEffect = Obj("BlasterEffect", gunObject);
        gun.scannerEffect = Obj("ScannerEffect", gunObject);
        ScannerEffect shimmer = gun.scannerEffect.AddComponent<ScannerEffect>();
        // The scanner's renderer has one material, so element 0 is the scan-lines material the
        // effect animates.
        shimmer.mat = Look(gun.scannerEffect, "scanLines").sharedMaterials[0];
        shimmer.minYTiling = 1f;
        shimmer.maxYTiling = 3f;
        shimmer.speed = 0.1f;
        // The effect objects above are children of the gun, while these four are prefabs taken
        // from the dictionary.
        gun.shockField = prefabs["ShockField"];
        gun.teleportEffectCause = prefabs["TeleportEffectCause"];
        gun.scannerEffectCause = prefabs["ScannerEffectCause"];
        gun.blasterBullet = prefabs["BlasterBullet"];
        gun.weaponChangeSound = new AudioClip("WeaponChange", 0.2f);
        gun.shockSound = new AudioClip("Shock", 1f);
        gun.teleportSound = new AudioClip("Teleport", 1f);
        gun.scannerSound = new AudioClip("Scanner", 1f);
        gun.scannerConfirmSound = new AudioClip("ScannerConfirm", 0.3f);
        gun.blasterSound = new AudioClip("Blaster", 0.3f);

        Obj("GameManager").AddComponent<GameManager>();
        Obj("Inventory").AddComponent<Inventory>();
        Obj("InventoryDrag").AddComponent<InventoryDrag>();
        // PauseMenu has to exist before the pause panel's Quit button looks it up at the end of
        // Common.
        Obj("PauseMenu").AddComponent<PauseMenu>();
        Obj("HealthAndEnergy").AddComponent<HealthAndEnergy>();
        Obj("ResearchData").AddComponent<ResearchData>();
        LevelSelect levelSelect = Obj("LevelSelect").AddComponent<LevelSelect>();
        AreaManager areas = Obj("AreaManager").AddComponent<AreaManager>();
        // The area names match the registered scene names Base and Forest. The level-select
        // buttons further down are built from this list.
        areas.areas.Add(new Area { areaName = "Base", details = "Home: the cage, the lab, the market and the farm.", areaImage = new Sprite("Base") });
        areas.areas.Add(new Area { areaName = "Forest", details = "A hunting ground where all four kinds roam.", areaImage = new Sprite("Forest") });

        GameObject canvas = Obj("Canvas");
        UIManager ui = canvas.AddComponent<UIManager>();
        // One delegate is made here and reused for every Close button.
        UnityEngine.Events.UnityAction close = ui.CloseUiButton;

        ui.statsPanel = Obj("statsPanel", canvas);
        ui.zombiesTeleportedTxt = Label("zombiesTeleportedTxt", ui.statsPanel);
        ui.moneyTxt = Label("moneyTxt", ui.statsPanel);
        ui.itemPickUpTxt = Label("itemPickUpTxt", canvas);
        ui.healthAndEnergyPanel = Obj("healthAndEnergyPanel", canvas);
        ui.healthBar = Picture("healthBar", ui.healthAndEnergyPanel);
        ui.healthText = Label("healthText", ui.healthAndEnergyPanel);
        ui.energyBar = Picture("energyBar", ui.healthAndEnergyPanel);
        ui.energyText = Label("energyText", ui.healthAndEnergyPanel);

        ui.dispenserPanel = Obj("dispenserPanel", canvas);
        ui.dispenserScrollContent = Obj("dispenserScrollContent", ui.dispenserPanel);
        ui.prefabButtonZombieDispenser = prefabs["Button"];
        Press("Close", ui.dispenserPanel, close);

        ui.synthesizerPanel = Obj("synthesizerPanel", canvas);
        ui.synthesizerScrollContent = Obj("synthesizerScrollContent", ui.synthesizerPanel);
        RecipeManager recipes = Obj("RecipeManager").AddComponent<RecipeManager>();
        recipes.recipeButtonPrefab = prefabs["Button"];
        recipes.recipeScrollViewContent = ui.synthesizerScrollContent;
        recipes.itemToCreateImg = Picture("itemToCreateImg", ui.synthesizerPanel);
        recipes.itemToCreateText = Label("itemToCreateText", ui.synthesizerPanel);
        recipes.itemToCreateDesc = Label("itemToCreateDesc", ui.synthesizerPanel);
        recipes.item1Img = Picture("item1Img", ui.synthesizerPanel);
        recipes.item1ImgNameText = Label("item1ImgNameText", ui.synthesizerPanel);
        recipes.item1ImgAmountText = Label("item1ImgAmountText", ui.synthesizerPanel);
        recipes.item2Img = Picture("item2Img", ui.synthesizerPanel);
        recipes.item2ImgNameText = Label("item2ImgNameText", ui.synthesizerPanel);
        recipes.item2ImgAmountText = Label("item2ImgAmountText", ui.synthesizerPanel);
        recipes.item3Img = Picture("item3Img", ui.synthesizerPanel);
        recipes.item3ImgNameText = Label("item3ImgNameText", ui.synthesizerPanel);
        recipes.item3ImgAmountText = Label("item3ImgAmountText", ui.synthesizerPanel);
        SynthesizerItems synthItems = Obj("SynthesizerItems").AddComponent<SynthesizerItems>();
        synthItems.slots = new GameObject[3];
        // Three synthesizer slots, each an image with a name label under it.
        for (int i = 0; i < 3; i++)
        {
            synthItems.slots[i] = Picture("synthesizerSlot" + i, ui.synthesizerPanel).gameObject;
            Label("synthesizerSlot" + i + "Name", synthItems.slots[i]);
        }
        Press("Synthesize", ui.synthesizerPanel, recipes.ClickSynthesizeButton);
        Press("Close", ui.synthesizerPanel, close);

        ui.zombieCellPanel = Obj("zombieCellPanel", canvas);
        ui.zombieCellScrollContent = Obj("zombieCellScrollContent", ui.zombieCellPanel);
        ui.zombieCellButtonPrefab = prefabs["Button"];
        ui.zombieCellName = Label("zombieCellName", ui.zombieCellPanel);
        ui.zombieCellType = Label("zombieCellType", ui.zombieCellPanel);
        ui.zombieCellAge = Label("zombieCellAge", ui.zombieCellPanel);
        ui.zombieCellWeight = Label("zombieCellWeight", ui.zombieCellPanel);
        ui.zombieCellSize = Label("zombieCellSize", ui.zombieCellPanel);
        ui.zombieCellImage = Picture("zombieCellImage", ui.zombieCellPanel);
        Press("Close", ui.zombieCellPanel, close);

        ui.marketPanel = Obj("marketPanel", canvas);
        ui.marketPanelBuySellScrollContent = Obj("marketPanelBuySellScrollContent", ui.marketPanel);
        ui.buttonSellPrefab = prefabs["Button"];
        Press("Close", ui.marketPanel, close);

        ui.levelSelectPanel = Obj("levelSelectPanel", canvas);
        foreach (Area area in areas.areas)
        {
            // Copying the name means each button's lambda holds the string as it was at build
            // time, not the Area object.
            string areaName = area.areaName;
            Press(areaName, ui.levelSelectPanel, () => levelSelect.SetSelectedLevel(areaName));
        }
        ui.levelName = Label("levelName", ui.levelSelectPanel);
        ui.levelDetails = Label("levelDetails", ui.levelSelectPanel);
        ui.levelImage = Picture("levelImage", ui.levelSelectPanel);
        Press("Go", ui.levelSelectPanel, levelSelect.ButtonGo);
        Press("Close", ui.levelSelectPanel, close);

        ui.researchPodPanel = Obj("researchPodPanel", canvas);
        ui.researchPodScrollContent = Obj("researchPodScrollContent", ui.researchPodPanel);
        ui.prefabButtonResearchPod = prefabs["Button"];
        ui.researchPodZombieCellName = Label("researchPodZombieCellName", ui.researchPodPanel);
        ui.researchPodZombieCellType = Label("researchPodZombieCellType", ui.researchPodPanel);
        ui.researchPodZombieCellAge = Label("researchPodZombieCellAge", ui.researchPodPanel);
        ui.researchPodZombieCellWeight = Label("researchPodZombieCellWeight", ui.researchPodPanel);
        ui.researchPodZombieCellSize = Label("researchPodZombieCellSize", ui.researchPodPanel);
        ui.researchPodZombieCellImage = Picture("researchPodZombieCellImage", ui.researchPodPanel);
        ui.researchPodProgressBar = Picture("researchPodProgressBar", ui.researchPodPanel);
        // The research progress bar starts empty.
        ui.researchPodProgressBar.fillAmount = 0f;
        Press("Close", ui.researchPodPanel, close);

        ui.researchDataPanel = Obj("researchDataPanel", canvas);
        ui.researchDataPanelTextReseachAmount = Label("researchDataPanelTextReseachAmount", ui.researchDataPanel);
        ui.researchDataPanelTextReseachTime = Label("researchDataPanelTextReseachTime", ui.researchDataPanel);
        ui.researchDataPanelDropDown = Obj("researchDataPanelDropDown", ui.researchDataPanel).AddComponent<Dropdown>();
        // Fatty has no option. Each button sets the dropdown to its own option's index: Zombie 0,
        // Mummy 1, Werewolf 2.
        foreach (string kind in new[] { "Zombie", "Mummy", "Werewolf" })
        {
            ui.researchDataPanelDropDown.options.Add(new Dropdown.OptionData(kind));
            int value = ui.researchDataPanelDropDown.options.Count - 1;
            Press(kind, ui.researchDataPanel, () => ui.researchDataPanelDropDown.value = value);
        }
        ui.researchDataPanelTextUnlockAt = Label("researchDataPanelTextUnlockAt", ui.researchDataPanel);
        ui.researchDataPanelTextDescription = Label("researchDataPanelTextDescription", ui.researchDataPanel);
        ui.researchDataPanelItemImage = Picture("researchDataPanelItemImage", ui.researchDataPanel);

        ui.scanPanel = Obj("scanPanel", canvas);
        ui.scanPanelTextName = Label("scanPanelTextName", ui.scanPanel);
        ui.scanPanelTextType = Label("scanPanelTextType", ui.scanPanel);
        ui.scanPanelTextAge = Label("scanPanelTextAge", ui.scanPanel);
        ui.scanPanelTextWeight = Label("scanPanelTextWeight", ui.scanPanel);
        ui.scanPanelTextSize = Label("scanPanelTextSize", ui.scanPanel);

        ui.inventoryParent = Obj("inventoryParent", canvas);
        ui.hotbarPanel = Obj("hotbarPanel", ui.inventoryParent);
        // Five hotbar slots, each tagged "inventorySlot" with icon, frame, name and amount
        // children. They are added to inventorySlots in order, the list Host's drag command
        // indexes.
        for (int i = 0; i < 5; i++)
        {
            GameObject slot = Obj("slot" + i, ui.hotbarPanel);
            slot.tag = "inventorySlot";
            slot.AddComponent<Image>();
            slot.AddComponent<InventorySlot>();
            Picture("slot" + i + "Icon", slot);
            Picture("slot" + i + "Frame", slot);
            Label("slot" + i + "Name", slot);
            Label("slot" + i + "Amount", slot);
            ui.inventorySlots.Add(slot);
        }
        ui.inventoryPanel = Obj("inventoryPanel", ui.inventoryParent);
        Label("inventoryTitle", ui.inventoryPanel, "INVENTORY");

        ui.farmingPanel = Obj("farmingPanel", canvas);
        ui.farmingImage = Obj("farmingImage", ui.farmingPanel);
        ui.farmingContent = Obj("farmingContent", ui.farmingPanel);
        ui.farmingCropButtonsPrefab = prefabs["Button"];
        ui.farmingCropImage = Picture("farmingCropImage", ui.farmingPanel);
        ui.farmingCropName = Label("farmingCropName", ui.farmingPanel);
        Press("Close", ui.farmingPanel, close);

        ui.pausePanel = Obj("pausePanel", canvas);
        Label("pauseTitle", ui.pausePanel, "PAUSED");
        // This Quit button is wired to the PauseMenu created earlier in Common.
        Press("Quit", ui.pausePanel, UnityEngine.Object.FindObjectOfType<PauseMenu>().ButtonQuit);
    }
}
