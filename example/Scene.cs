// The host's part: builds the game's scene in place of the engine's scene files, which are not
// written. Every script of src/ sits on objects laid out as its fields and GetChild paths expect,
// with blank placeholder sprites, clips and materials named after what they stand for.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;

public static class Scene
{
    /// <summary>
    /// Every object made without a parent, in creation order. Build destroys them on a rebuild, and
    /// Host's pause and resume walk them.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    public static IEnumerable<GameObject> Roots
    {
        get { return roots; }
    }

    /// <summary>
    /// Destroys the scene built before, if any, builds the scene anew and runs its first frame.
    /// The screens that other screens open (fish collection, treasures, cats, rate prompt, events)
    /// start hidden: `active PATH 1` opens them once the save is set.
    /// </summary>
    public static void Build()
    {
        foreach (GameObject root in roots)
            Object.Destroy(root);
        roots.Clear();
        // These statics outlive the objects, so without this reset a rebuilt scene would open on
        // the last page, fish or tank.
        ArrowsFishDescription.currentFish = 0;
        ArrowsFishCollection.pagesSection = 0;
        TanksButton.isTank = false;
        TanksButton.currentTank = 0;
        string[] products = { "promo1_id", "pack2_id", "promo2_id", "pack3_id", "promo3_id", "pack7_id", "promo4_id" };
        // Index i gets "$" + (i + 1) + ".99", so promo1_id is $1.99, pack7_id (index 5) is $6.99
        // and promo4_id is $7.99.
        for (int i = 0; i < products.Length; i++)
            StandardPurchasingModule.prices[products[i]] = "$" + (i + 1) + ".99";

        GameObject camera = Node("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0, 0, -10);
        // Six audio sources are added to the camera.
        for (int i = 0; i < 6; i++)
            camera.AddComponent<AudioSource>();

        GameLogic gameLogic = Node("GameLogic").AddComponent<GameLogic>();
        // Fish i lives in climate i % 7 + 1: fish 0 in climate 1, fish 6 in climate 7, fish 7 back
        // in climate 1. Of the 165 fish, climates 1 to 4 get 24 each and 5 to 7 get 23 each.
        // GameLogic.Awake sizes the FishNumbers save from this count: 165 + 9 = 174 characters.
        gameLogic.fishes = Enumerable.Range(0, 165).Select(i => new Fish { climateNumber = i % 7 + 1 }).ToList();
        // 28 treasures with sprites Treasure1 to Treasure28. GameLogic.Awake sizes the Treasures
        // save to one character each.
        gameLogic.treasures = Enumerable.Range(0, 28).Select(i => new Treasure { img = Asset<Sprite>("Treasure" + (i + 1)) }).ToList();
        Node("Store").AddComponent<IAPManager>();
        Node("Ads").AddComponent<AdsController>();
        Sounds(Node("Sounds"), Enumerable.Range(0, 10).Select(i => "Sound" + i).ToArray());

        GameObject aquarium = Node("Aquarium");
        Node("Scroll", aquarium).AddComponent<AquariumScroll>();
        GameObject aquariumFishes = Node("Fishes", aquarium);
        for (int i = 0; i < 5; i++)
            Node("Fish" + (i + 1), aquariumFishes, typeof(CircleCollider2D)).transform.localPosition = new Vector3(i - 2, i % 2, 0);
        Node("Rock", aquarium, typeof(BoxCollider2D)).transform.localPosition = new Vector3(3, -4, 0);
        GameObject bubbles = Node("Bubbles", aquarium, typeof(ParticleSystem), typeof(BubbleAquarium));
        Node("TanksButton", aquarium, typeof(TanksButton));

        GameObject backGrounds = Node("Backgrounds");
        Node("Sky", backGrounds);
        Node("Sea", backGrounds);
        // Three tanks, each with a Water child and a Fishes child holding three tappable fish.
        for (int t = 0; t < 3; t++)
        {
            GameObject tank = Node("Tank" + (t + 1), backGrounds);
            Node("Water", tank);
            GameObject tankFishes = Node("Fishes", tank);
            for (int i = 0; i < 3; i++)
                Node("Fish" + (i + 1), tankFishes, typeof(CircleCollider2D));
        }

        GameObject climates = Node("Climates");
        ClimateLogic climateLogic = climates.AddComponent<ClimateLogic>();
        // Created in order Climate1 to Climate8, so climates[0] is climate 1, as ClimateLogic
        // expects. Only Climate1 is left shown.
        climateLogic.climates = Enumerable.Range(1, 8).Select(i => Node("Climate" + i, climates)).ToArray();
        for (int i = 1; i < 8; i++)
            climateLogic.climates[i].SetActive(false);

        GameObject menu = Node("Menu");
        GameObject promo = Node("PromoButton", menu, typeof(CircleCollider2D));
        Sounds(promo, "Tap");
        PromoButton promoButton = promo.AddComponent<PromoButton>();
        Node("Notif", promo, typeof(SpriteRenderer));
        Node("Timer", promo, typeof(EasyFontTextMesh));
        WeatherButton weatherButton = Node("WeatherButton", menu, typeof(CircleCollider2D)).AddComponent<WeatherButton>();
        GameObject daily = Node("DailyRewards", menu, typeof(CircleCollider2D));
        Node("Notif", daily, typeof(SpriteRenderer));
        GameObject settings = Node("Settings", menu, typeof(CircleCollider2D));
        GameObject store = Node("StoreButton", menu, typeof(BoxCollider2D));
        SpriteRenderer plus = Node("Plus", store, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        GameObject level = Node("LevelButton", menu, typeof(BoxCollider2D));
        SpriteRenderer levelNotif = Node("Notif", level, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        // The level notification dot starts off. AchievementVerifier, given this renderer below,
        // decides when it lights.
        levelNotif.enabled = false;
        GameObject envelope = Node("RedEnvelope", Node("Envelope", menu), typeof(BoxCollider2D), typeof(Animator));
        // The envelope starts untappable, its collider off and its Animator's "Stay" flag set.
        envelope.GetComponent<BoxCollider2D>().enabled = false;
        envelope.GetComponent<Animator>().SetBool("Stay", true);
        Sounds(envelope, "Envelope");
        Children(envelope, "Flap", "Letter", "Glow");
        Node("Particles", envelope, typeof(ParticleSystem));

        GameObject promos = Node("Promos");
        Animator fadePromos = Node("Fade", promos, typeof(Animator)).GetComponent<Animator>();
        GameObject promosBanner = Node("Banner", promos, typeof(Animator));
        Node("Close", promosBanner, typeof(CircleCollider2D));
        // Offer1 has one Buy button. Offers 2 to 4 each have BuyPack and BuyPromo buttons plus
        // pack and promo texts. The Quantity children must exist because the Label calls below
        // throw when a name is missing.
        Children(Node("Offer1", promosBanner), "Buy", "Title", "Icon", "Quantity", "Discount", "Ribbon", "Frame", "Price");
        for (int i = 2; i < 5; i++)
            Children(Node("Offer" + i, promosBanner), "BuyPack", "Title", "Icon", "Quantity", "Pack", "PackPrice", "BuyPromo", "PromoTitle", "PromoIcon", "Discount", "PromoPrice");
        promoButton.climateLogic = climateLogic;
        promoButton.weatherButton = weatherButton;
        promoButton.dailyRewards = daily.AddComponent<DailyRewardsButton>();
        promoButton.promosBanner = promosBanner;
        promoButton.QuantityText1 = Label(promosBanner, "Offer1/Quantity");
        promoButton.QuantityText2 = Label(promosBanner, "Offer2/Quantity");
        promoButton.QuantityText3 = Label(promosBanner, "Offer3/Quantity");
        promoButton.QuantityText4 = Label(promosBanner, "Offer4/Quantity");
        promoButton.storePlusSprite = plus;
        promoButton.fadePromos = fadePromos;

        GameObject weather = Node("Weather");
        weatherButton.fadeWeather = Node("Fade", weather, typeof(Animator)).GetComponent<Animator>();
        // One banner object is shared by the weather button and the promo button.
        weatherButton.weatherBanner = promoButton.weatherBanner = Node("Banner", weather, typeof(Animator));
        Node("Close", weatherButton.weatherBanner, typeof(CircleCollider2D));
        Children(weatherButton.weatherBanner, "Forecast", "Sky", "Title", "Description", "Icon", "BuyOk", "Frame", "Sunset");

        GameObject rate = Node("Rate");
        Animator fadeRate = Node("Fade", rate, typeof(Animator)).GetComponent<Animator>();
        GameObject prompt = Node("Prompt", rate, typeof(Animator));
        string[] rateButtons = { "Later", "No", "Rate" };
        // Buttons are numbered 1 to 3 in the order Later, No, Rate. Each shares the menu, fade and
        // store plus sprite.
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Node(rateButtons[i], prompt, typeof(BoxCollider2D));
            Sounds(button, "Tap");
            RateButtons rateButton = button.AddComponent<RateButtons>();
            rateButton.buttonNumber = i + 1;
            rateButton.mainMenu = menu;
            rateButton.fadeRate = fadeRate;
            rateButton.plusStore = plus;
        }
        for (int i = 0; i < 5; i++)
            Node("Star" + (i + 1), prompt, typeof(Animator));

        GameObject events = Node("Events");
        Animator fadeEvent = Node("Fade", events, typeof(Animator)).GetComponent<Animator>();
        GameObject eventsBanner = Node("Banner", events, typeof(Animator));
        Node("Close", eventsBanner, typeof(CircleCollider2D));
        Children(Node("Page1", eventsBanner), "BuyEvent1", "BuyEvent2", "BuyEvent3", "BotTag1", "BotTag2", "Title");
        Node("Page2", eventsBanner);
        Node("Page3", eventsBanner);
        BoxCollider2D eventStore = Node("Store", eventsBanner, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
        // The event store button starts with its collider off, and the red envelope holds it.
        eventStore.enabled = false;
        RedEnvelopeButton redEnvelope = envelope.AddComponent<RedEnvelopeButton>();
        redEnvelope.mainMenu = menu;
        redEnvelope.allEventsBanner = eventsBanner;
        redEnvelope.botTag1 = Label(eventsBanner, "Page1/BotTag1");
        redEnvelope.botTag2 = Label(eventsBanner, "Page1/BotTag2");
        redEnvelope.storeButton = eventStore;
        redEnvelope.settingsButton = settings.GetComponent<CircleCollider2D>();
        redEnvelope.fadeEvent = fadeEvent;
        redEnvelope.bgImages = new[] { Asset<Sprite>("EventBackground1"), Asset<Sprite>("EventBackground2") };

        GameObject achievements = Node("Achievements");
        AchievementVerifier verifier = achievements.AddComponent<AchievementVerifier>();
        verifier.pixelPerfect = Asset<Material>("PixelPerfect");
        verifier.blackWhite = Asset<Material>("BlackWhite");
        verifier.notifLevelButton = levelNotif;
        verifier.achievementButtons = new GameObject[8];
        // Eight achievement buttons, Button1 to Button8, also stored in order in the verifier's
        // array.
        for (int i = 0; i < 8; i++)
        {
            GameObject button = verifier.achievementButtons[i] = Node("Button" + (i + 1), achievements, typeof(BoxCollider2D), typeof(AchievementButton));
            // Children returns the Bar itself, so GetChild(0) is "Fill", scaled to 7 by 0.55.
            Children(Node("Bar", button), "Fill", "Label").transform.GetChild(0).localScale = new Vector3(7, 0.55f, 1);
            GameObject tiers = Children(Node("Tiers", button), "Tier1", "Tier2", "Tier3", "Tier4", "Tier5");
            // Passing true includes inactive renderers, so all five tiers start greyed.
            foreach (SpriteRenderer tier in tiers.GetComponentsInChildren<SpriteRenderer>(true))
                tier.color = new Color(0.3f, 0.3f, 0.3f, 1);
            // Frame, Icon and Shine become sprites and Label a text, per Children's naming rule.
            GameObject claim = Children(Node("Claim", button, typeof(Animator)), "Frame", "Icon", "Shine", "Label");
            Children(Node("Reward", claim), "Label");
        }

        BuildFishCollection(aquarium, aquariumFishes, bubbles, backGrounds);
        BuildTreasures();
        BuildCats();

        // Only these ten roots are activated, in this order. FishCollection, Treasures, Cats,
        // Promos, Weather, Rate and Events stay hidden until a command opens them. First throws if
        // one of these names was never built.
        foreach (string name in new[] { "Main Camera", "GameLogic", "Store", "Ads", "Sounds", "Aquarium", "Backgrounds", "Climates", "Achievements", "Menu" })
            roots.First(root => root.name == name).SetActive(true);
        // The first frame runs only after activation, so it sees the full layout.
        Time.Pass(0);
    }

    static void BuildFishCollection(GameObject aquarium, GameObject aquariumFishes, GameObject bubbles, GameObject backGrounds)
    {
        GameObject collection = Node("FishCollection");
        Animator fade = Node("Fade", collection, typeof(Animator)).GetComponent<Animator>();
        GameObject banner = Node("Banner", collection, typeof(Animator));
        GameObject close = Node("Close", banner, typeof(CircleCollider2D));
        Sounds(close, "Tap");
        CancelFishCollection cancel = close.AddComponent<CancelFishCollection>();

        GameObject common = Node("CommonFishes", banner);
        for (int i = 0; i < 15; i++)
        {
            // Slot i starts on fish i, which is page 0 of ArrowsFishCollection's numbering.
            GameObject button = Node("Slot" + (i + 1), common, typeof(BoxCollider2D));
            button.AddComponent<FishButton>().fishNumber = i;
            // Frame is child 0 and Puppet child 1 of every slot, an order the description setup
            // below relies on.
            Node("Frame", button, typeof(SpriteRenderer));
            Children(Node("Puppet", button, typeof(Animator)), "Body", "Fin");
        }
        GameObject legends = Node("LegendaryFishes", banner);
        GameObject legends2 = Node("LegendaryFishes2", banner);
        for (int i = 0; i < 9; i++)
        {
            // Legends 1 to 7 go under LegendaryFishes, and 8 and 9 under LegendaryFishes2.
            GameObject button = Node("Legend" + (i + 1), i < 7 ? legends : legends2, typeof(BoxCollider2D));
            button.AddComponent<FishButton>().climateSprites = new[] { Asset<Sprite>("LegendClimate") };
            Node("Frame", button, typeof(SpriteRenderer));
            GameObject body = Node("Body", Node("Fish", Node("Puppet", button), typeof(Animator)), typeof(SpriteRenderer));
            Node("Shape", body, typeof(SpriteRenderer));
            Children(Node("Glow", body), "Spark1", "Spark2", "Spark3", "Spark4");
            Children(button, "Star1", "Star2", "Star3", "Name", "Lock", "Shadow");
        }
        // Pages Page1 to Page13. Child index i is the page that ArrowsFishCollection lights when
        // pagesSection is i.
        GameObject pages = Children(Node("CirclePages", banner), Enumerable.Range(1, 13).Select(i => "Page" + i).ToArray());
        ArrowsFishCollection arrowCollection = Node("PageArrows", banner).AddComponent<ArrowsFishCollection>();
        arrowCollection.commonFishesButtons = common;
        arrowCollection.circlePages = pages;

        GameObject description = Node("Description", banner);
        GameObject puppetParent = Node("PuppetParent", description);
        GameObject arrows = Node("Arrows", description);
        GameObject stars = Children(Node("Stars", description), "Star1", "Star2", "Star3");
        GameObject texts = Children(Node("Texts", description, typeof(Animator)), "Type", "Name", "Description");
        CancelFishDescription cancelDescription = description.AddComponent<CancelFishDescription>();
        // False then true creates Left as child 0 and Right as child 1 under Arrows. Both arrows
        // get the same references.
        foreach (bool leftRight in new[] { false, true })
        {
            ArrowsFishDescription arrowDescription = Arrow(arrows, leftRight).AddComponent<ArrowsFishDescription>();
            arrowDescription.leftRight = leftRight;
            arrowDescription.puppetFishParent = puppetParent;
            arrowDescription.commonFishesButtons = common;
            arrowDescription.legendaryFishesButtons = legends;
            arrowDescription.legendaryFishesButtons2 = legends2;
            arrowDescription.stars = stars;
            arrowDescription.circlePages = pages;
            arrowDescription.arrowCollection = arrowCollection;
            arrowDescription.cancelFishDescription = cancelDescription;
            // Child 0 of Texts is "Type". Children makes it a sprite because "Type" is not among
            // its text names, so this renderer exists.
            arrowDescription.typeFishImage = texts.transform.GetChild(0).GetComponent<SpriteRenderer>();
            arrowDescription.nameFish = Label(texts, "Name");
            arrowDescription.descriptionFish = Label(texts, "Description");
            arrowDescription.poings = new[] { texts.GetComponent<Animator>() };
            arrowDescription.climateSprites = Enumerable.Range(1, 7).Select(i => Asset<Sprite>("Climate" + i)).ToArray();
        }

        // The description opens on fish 0: its puppet is lifted out of its slot, as its button does.
        Transform puppet = common.transform.GetChild(0).GetChild(1);
        // After the move, Slot1 keeps only its Frame. The enlarged puppet is drawn 12 sorting
        // orders higher, including its inactive renderers.
        puppet.parent = puppetParent.transform;
        puppet.localScale = new Vector3(1.5f, 1.5f, 1);
        foreach (SpriteRenderer renderer in puppet.GetComponentsInChildren<SpriteRenderer>(true))
            renderer.sortingOrder += 12;

        cancel.backGrounds = backGrounds.transform;
        cancel.aquarium = aquarium;
        cancel.touchParticles = bubbles;
        cancel.fishDescriptionBanner = description;
        cancel.fadeFishColllection = fade;
        cancel.aquariumFishesParent = aquariumFishes.transform;
    }

    static void BuildTreasures()
    {
        GameObject banner = Node("Banner", Node("Treasures"));
        GameObject slots = Node("Slots", banner);
        // Fifteen treasure slots, each with an Animator and a SpriteRenderer, and two circle
        // pages.
        for (int i = 0; i < 15; i++)
            Node("Slot" + (i + 1), slots, typeof(Animator), typeof(SpriteRenderer));
        GameObject pages = Children(Node("CirclePages", banner), "Page1", "Page2");
        GameObject arrows = Node("Arrows", banner);
        // As in the fish description, Left is created first and so becomes child 0.
        foreach (bool leftRight in new[] { false, true })
        {
            ArrowsTreasure arrowTreasure = Arrow(arrows, leftRight).AddComponent<ArrowsTreasure>();
            arrowTreasure.leftRight = leftRight;
            arrowTreasure.treasureComponents = slots;
            arrowTreasure.circlePages = pages;
        }
    }

    static void BuildCats()
    {
        GameObject cats = Node("Cats");
        MiniGame1 miniGame = Node("MiniGame", cats).AddComponent<MiniGame1>();
        // One mini-game is shared by all three cats.
        miniGame.jumping = true;
        // Three puppets, CatPuppet1 to CatPuppet3. Each CatConstructor is given the slot number 1
        // to 3 as catBuild.
        for (int slot = 1; slot < 4; slot++)
        {
            GameObject cat = Node("Cat", Node("CatPuppet" + slot, cats));
            GameObject body = Node("Body", cat, typeof(SpriteRenderer));
            GameObject rod = Node("Rod", Node("Arm", body), typeof(SpriteRenderer));
            Node("Reel", rod, typeof(SpriteRenderer));
            Node("Line", rod, typeof(LineRenderer)).SetActive(false);
            Children(body, "FaceEyeLeft", "FaceEyeRight", "FaceMouth", "Collar", "Belly", "Whiskers", "Shadow", "Bell");
            // Head's child 3 is HeldRod, and its sprite starts hidden.
            Children(Node("Head", body), "Hat", "Bow", "Scarf", "HeldRod").transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = false;
            MissedTapCat face = body.AddComponent<MissedTapCat>();
            face.eyes = new[] { Renderer(body, "FaceEyeLeft"), Renderer(body, "FaceEyeRight") };
            face.mouth = Renderer(body, "FaceMouth");
            face.eyeSprites = new[] { Asset<Sprite>("o"), Asset<Sprite>("Ò") };
            face.mouthSprites = new[] { Asset<Sprite>("D"), Asset<Sprite>("c") };

            CatConstructor constructor = cat.AddComponent<CatConstructor>();
            constructor.catBuild = slot;
            // The body's own renderer comes first, then Part1 to Part32, giving 33 renderers in
            // this order.
            constructor.actualCatBody = new[] { body.GetComponent<SpriteRenderer>() }.Concat(Enumerable.Range(1, 32).Select(i => Node("Part" + i, cat, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>())).ToArray();
            for (int i = 1; i < 4; i++)
            {
                Cats sprites = new Cats();
                // Every public field of Cats gets a sprite named after the look and the field,
                // such as "Cat2 leftEar". Three looks are added per cat.
                foreach (FieldInfo field in typeof(Cats).GetFields())
                    field.SetValue(sprites, Asset<Sprite>("Cat" + i + " " + field.Name));
                constructor.cats.Add(sprites);
            }
            // Six rods, reels and line gradients, numbered 1 to 6 in each array.
            constructor.rodSprites = Enumerable.Range(1, 6).Select(i => Asset<Sprite>("Rod" + i)).ToArray();
            constructor.reelSprites = Enumerable.Range(1, 6).Select(i => Asset<Sprite>("Reel" + i)).ToArray();
            constructor.lineColors = Enumerable.Range(1, 6).Select(i => Asset<Gradient>("Line" + i)).ToArray();
            constructor.miniGame = miniGame;
        }
    }

    /// <summary>
    /// A new object under parent, or a new hidden root, with the given components.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null, params System.Type[] components)
    {
        GameObject node = new GameObject(name);
        // A child keeps the default active state and shows only as far as its root does. A root is
        // created hidden and listed so Build can activate or destroy it.
        if (parent != null)
            node.transform.parent = parent.transform;
        else
        {
            node.SetActive(false);
            roots.Add(node);
        }
        // The generic AddComponent is built for each type by reflection, adding components in the
        // order given.
        MethodInfo add = typeof(GameObject).GetMethod("AddComponent");
        foreach (System.Type component in components)
            add.MakeGenericMethod(component).Invoke(node, null);
        return node;
    }

    /// <summary>
    /// Children named for what they are: Buy... a button; Title, Quantity, Label, Name,
    /// Description, ...Price and BotTag... a text; others a sprite.
    /// </summary>
    static GameObject Children(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            // Checks run in this order: "BuyPack" is a button before any other rule is tried, and
            // "PackPrice" is a text because it ends in Price. "PromoTitle" is not exactly "Title",
            // so it becomes a sprite. The parent is returned so calls can chain.
            if (name.StartsWith("Buy"))
                Node(name, parent, typeof(BoxCollider2D));
            else if (name.EndsWith("Price") || name.StartsWith("BotTag") || new[] { "Title", "Quantity", "Label", "Name", "Description" }.Contains(name))
                Node(name, parent, typeof(EasyFontTextMesh));
            else
                Node(name, parent, typeof(SpriteRenderer));
        }
        return parent;
    }

    /// <summary>
    /// An arrow under arrows: child 0 goes back (Left), child 1 forward (Right).
    /// </summary>
    static GameObject Arrow(GameObject arrows, bool leftRight)
    {
        // Arrows are added in call order, so the first call's arrow is child 0.
        GameObject arrow = Node(leftRight ? "Right" : "Left", arrows, typeof(SpriteRenderer), typeof(BoxCollider2D));
        Sounds(arrow, "Tap");
        return arrow;
    }

    static EasyFontTextMesh Label(GameObject parent, string path)
    {
        return Find(parent, path).GetComponent<EasyFontTextMesh>();
    }

    static SpriteRenderer Renderer(GameObject parent, string path)
    {
        return Find(parent, path).GetComponent<SpriteRenderer>();
    }

    static GameObject Find(GameObject parent, string path)
    {
        Transform found = parent.transform;
        foreach (string name in path.Split('/'))
            found = Enumerable.Range(0, found.childCount).Select(found.GetChild).First(child => child.name == name);
        return found.gameObject;
    }

    static void Sounds(GameObject node, params string[] clips)
    {
        // Clips keep their argument order. Each is a new empty clip carrying only its name.
        node.AddComponent<AudioFromAnim>().sound = clips.Select(Asset<AudioClip>).ToArray();
    }

    static T Asset<T>(string name) where T : Object, new()
    {
        // The new asset has only its name set.
        return new T { name = name };
    }
}
