using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();
    static Sprite Art(string name) => art.TryGetValue(name, out Sprite s) ? s : art[name] = new Sprite(name);

    /// <summary>A world object at (x, y), under parent when one is given.</summary>
    static GameObject Thing(string name, GameObject parent, float x, float y, string sprite = null, string tag = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        if (sprite != null) g.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        if (tag != null) g.tag = tag;
        return g;
    }

    static T Shape<T>(GameObject g, bool trigger, float size) where T : Collider2D, new()
    {
        T c = g.AddComponent<T>();
        c.isTrigger = trigger;
        if (c is BoxCollider2D box) box.size = new Vector2(size, size);
        else (c as CircleCollider2D).radius = size;
        return c;
    }

    static GameObject Prefab(string name, string sprite, string tag = null)
    {
        GameObject g = GameObject.Prefab(name);
        g.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        if (tag != null) g.tag = tag;
        return g;
    }

    static GoodAllarile Good(int id, string name, int hp, int mp, int exp)
    {
        var good = ScriptableObject.CreateInstance<GoodAllarile>();
        good.id = id;
        good.name = name;
        good.sprite = Art(name);
        good.addHp = hp;
        good.addMp = mp;
        good.addExp = exp;
        return good;
    }

    static WeaponAllrabri Weapon(int id, string name, int hurt, float cd)
    {
        var weapon = ScriptableObject.CreateInstance<WeaponAllrabri>();
        weapon.id = id;
        weapon.name = name;
        weapon.sprite = Art(name);
        weapon.hurt = hurt;
        weapon.cd = cd;
        return weapon;
    }

    static forgingItem Recipe(forgingType type, WeaponAllrabri weapon, GoodAllarile good, params (GoodAllarile, int)[] materials)
    {
        var item = ScriptableObject.CreateInstance<forgingItem>();
        item.type = type;
        item.weapon = weapon;
        item.good = good;
        foreach (var (material, num) in materials)
        {
            item.goods.Add(material);
            item.num.Add(num);
        }
        return item;
    }

    /// <summary>A pickup that puts good id into the bag (LvRock).</summary>
    static GameObject Drop(GoodAllarile good)
    {
        GameObject drop = Prefab(good.name, good.name);
        drop.AddComponent<LvRock>().ID = good.id;
        Shape<CircleCollider2D>(drop, true, 0.3f);
        return drop;
    }

    static GameObject Slider(GameObject parent, string name, bool label = true)
    {
        GameObject g = UI(name, parent);
        g.AddComponent<Slider>();
        if (label) Label(g, "Text");
        return g;
    }

    static GameObject Panel(GameObject parent, string name, string title)
    {
        GameObject panel = UI(name, parent);
        Label(panel, "Title", title);
        Button(panel, "Close", "关闭", () => panel.SetActive(false));
        return panel;
    }

    /// <summary>
    /// The Game scene, built in the order its Start methods run: map, enemy parent, spawner, bullet
    /// parent, player, GameManner (which reads a save after the map is laid), then the HUD and areas.
    /// </summary>
    static void Game()
    {
        // Data: good and weapon ids are their indexes.
        GoodAllarile apple = Good(0, "苹果", 5, 0, 0), drink = Good(1, "能量饮料", 0, 30, 0);
        GoodAllarile stone = Good(2, "内力石", 0, 0, 40), wood = Good(3, "木头", 0, 0, 10), pill = Good(4, "大力丸", 5, 20, 60);
        var goodBooks = ScriptableObject.CreateInstance<GoodBooks>();
        goodBooks.goodAllariles = new List<GoodAllarile> { apple, drink, stone, wood, pill };
        WeaponAllrabri sword = Weapon(0, "木剑", 3, 0.5f), gun = Weapon(1, "香肠枪", 2, 0.3f);
        var weaponBooks = ScriptableObject.CreateInstance<WeaponBooks>();
        weaponBooks.weapons = new List<WeaponAllrabri> { sword, gun };
        var recipes = ScriptableObject.CreateInstance<forgingBag>();
        recipes.items.Add(Recipe(forgingType.Goods, null, pill, (stone, 2), (wood, 3)));
        recipes.items.Add(Recipe(forgingType.Weapon, gun, null, (wood, 4)));

        // Map.
        GameObject map = Thing("map", null, 0, 0);
        RandomFloor floor = map.AddComponent<RandomFloor>();
        floor.w = floor.h = 40;
        floor.StartPos = new Vector2Int(-20, -20);
        floor.father_grass = Thing("草地", map, 0, 0).transform;
        floor.father_rock = Thing("石头", map, 0, 0).transform;
        floor.father_tree = Thing("树木", map, 0, 0).transform;
        floor.grass = Prefab("草", "grass");
        floor.rock = Prefab("石", "rock", "地面");
        Shape<BoxCollider2D>(floor.rock, false, 1);
        floor.tree = Prefab("树", "tree", "树木");
        Tree tree = floor.tree.AddComponent<Tree>();
        tree.YesExist = Art("tree");
        tree.NoExist = Art("stump");
        tree.tree = Drop(wood);
        Shape<BoxCollider2D>(floor.tree, false, 1);
        SaveObject mapSave = map.AddComponent<SaveObject>();
        mapSave.name = "map";
        mapSave.saveMode = SaveMode.map;

        // Enemies.
        GameObject enemies = Thing("敌人父对象", null, 0, 0);
        enemies.AddComponent<DRfather>();
        SaveObject enemySave = enemies.AddComponent<SaveObject>();
        enemySave.name = "enemy";
        enemySave.saveMode = SaveMode.enemy;
        GameObject hurtText = GameObject.Prefab("hurtText");
        hurtText.AddComponent<RectTransform>();
        hurtText.AddComponent<Text>().color = new Color(1, 0, 0);
        hurtText.AddComponent<hurtText>();
        GameObject stoneDrop = Drop(stone);
        刷怪 spawner = Thing("刷怪机", null, 0, 0).AddComponent<刷怪>();
        spawner.Mouster = Monster("怪物", 6, 2, 1.5f, hurtText, stoneDrop);
        spawner.Parasite = Monster("寄生怪", 10, 3, 1f, hurtText, stoneDrop);
        spawner.MaxX = spawner.MaxY = -6;
        spawner.MinX = spawner.MinY = 6;
        spawner.MinMouster = 3;
        spawner.MaxMouster = 13;
        spawner.ParasiteNum = 70;
        spawner.ParasiteNum1 = 50;
        Thing("子弹父对象", null, 0, 0);

        // Player.
        GameObject player = Thing("人物_0", null, 0, 0, "player", "人物");
        属性 stats = player.AddComponent<属性>();
        stats.MaxHp = stats.Hp = 10;
        stats.MaxDf = stats.Df = 5;
        stats.MaxMp = stats.Mp = 100;
        stats.Lv = 1;
        stats.MaxExp = 100;
        Move move = player.AddComponent<Move>();
        move.rb = player.AddComponent<Rigidbody2D>();
        Shape<CircleCollider2D>(player, false, 0.4f);
        SaveObject playerSave = player.AddComponent<SaveObject>();
        playerSave.name = "player";
        playerSave.saveMode = SaveMode.player;
        playerSave.weapon = weaponBooks;
        playerSave.good = goodBooks;
        player.AddComponent<Over>();
        player.AddComponent<回盾>().time = 3;
        LvGL levels = player.AddComponent<LvGL>();
        levels.sx = stats;
        levels.rewards = new List<LvGL.Reward>();
        for (int lv = 2; lv <= 10; lv++) levels.rewards.Add((LvGL.Reward)(lv % 3));
        GameObject holder = Thing("武器", player, 0, 0);
        FZMZ aim = holder.AddComponent<FZMZ>();
        WQSZ wqsz = holder.AddComponent<WQSZ>();
        wqsz.WQlist = new List<GameObject> { Melee(sword), Ranged(gun) };
        Shape<CircleCollider2D>(holder, true, 5);
        Thing("衣服", player, 0, 0);

        // GameManner.
        GameObject managerObject = Thing("GameManner", null, 0, 0);
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.SceneName = "Game";
        for (int i = 0; i < 6; i++) manager.cloths.Add(Prefab("outfit" + i, "outfit" + i));
        manager.readList = new List<SaveObject> { playerSave, mapSave, enemySave };
        BagData bagData = manager.bag = managerObject.AddComponent<BagData>();
        floor.bagData = bagData;
        bagData.Bag = new List<BagId>();

        // HUD.
        GameObject canvas = UI("Canvas", null);
        move.joystick = Stick<FixedJoystick>(canvas);
        GameObject weaponPanel = UI("Weapon", canvas);
        EventTrigger attack = Picture(weaponPanel, "Attack", "attack").gameObject.AddComponent<EventTrigger>();
        attack.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerDown });
        attack.triggers[0].callback.AddListener(e => aim.Attack(true));
        attack.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerUp });
        attack.triggers[1].callback.AddListener(e => aim.Attack(false));
        Label(canvas, "Pos").gameObject.AddComponent<PosText>().player = player.transform;
        Label(canvas, "Money").gameObject.AddComponent<Money>();
        GameObject hud = UI("Stats", canvas);
        stats.HpSlider = Slider(hud, "Hp").GetComponent<Slider>();
        stats.HpText = stats.HpSlider.transform.GetChild(0).GetComponent<Text>();
        stats.DfSlider = Slider(hud, "Df").GetComponent<Slider>();
        stats.DfText = stats.DfSlider.transform.GetChild(0).GetComponent<Text>();
        stats.MpSlider = Slider(hud, "Mp").GetComponent<Slider>();
        stats.MpText = stats.MpSlider.transform.GetChild(0).GetComponent<Text>();
        stats.LvSlider = Slider(hud, "Exp").GetComponent<Slider>();
        stats.ExpText = stats.LvSlider.transform.GetChild(0).GetComponent<Text>();
        stats.LvPLayerSlider = Slider(hud, "PlayerExp", false).GetComponent<Slider>();
        stats.LvText = Label(hud, "Lv");
        stats.LvPlayer = Label(hud, "PlayerLv");
        stats.DiceText = Label(hud, "Kills");
        Button(canvas, "Goyd", "传送").AddComponent<Goyd>().man = player;
        Button(canvas, "Back", "主菜单").AddComponent<OpenGame>().sceneName = "Main";
        Button(canvas, "Save", "保存", () =>
        {
            playerSave.Save();
            mapSave.Save();
            enemySave.Save();
            manager.Save();
        });
        GameObject camera = Thing("Main Camera", null, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<GPS>().GPSobg = player.transform;

        // Bag: slots 0-11, then the equipped weapon at 12.
        GameObject bag = UI("Bag", canvas);
        GameObject operation = UI("Operation", canvas);
        var clicks = new List<isClickWQ>();
        for (int i = 0; i <= 12; i++)
        {
            GameObject slot = Picture(bag, i < 12 ? "Slot" + i : "WeaponSlot").gameObject;
            BagId id = slot.AddComponent<BagId>();
            id.numText = Label(slot, "num");
            bool weapon = i == 12;
            id.id = weapon ? 0 : 999;
            id.isNone = !weapon;
            id.goodsType = weapon ? BagId.GoodsType.武器 : BagId.GoodsType.无;
            id.num = weapon ? 1 : 0;
            id.sprite = weapon ? sword.sprite : null;
            slot.AddComponent<Button>();
            isClickWQ click = slot.AddComponent<isClickWQ>();
            clicks.Add(click);
            click.Use = operation;
            click.wQSZ = wqsz;
            click.man = stats;
            bagData.Bag.Add(id);
        }
        foreach (isClickWQ click in clicks) click.WQ = bagData.Bag[12];
        OpenCloseBag open = Button(canvas, "OpenBag", "背包").AddComponent<OpenCloseBag>();
        OpenCloseBag close = Button(bag, "CloseBag", "关闭").AddComponent<OpenCloseBag>();
        foreach (OpenCloseBag b in new[] { open, close })
        {
            b.bagData = bagData;
            b.Bag = bag;
            b.RGfather = enemies;
            b.WQfather = weaponPanel;
            b.move = move;
        }
        open.isOpen = true;
        bag.SetActive(false);

        Operation op = operation.AddComponent<Operation>();
        op.wQSZ = wqsz;
        op.arms = bagData.Bag[12];
        op.weaponBook = weaponBooks;
        op.goodBooks = goodBooks;
        op.man = stats;
        op.Use = Button(operation, "Use", "使用").GetComponent<Button>();
        op.Discard = Button(operation, "Discard", "丢弃").GetComponent<Button>();
        op.Cancel = Button(operation, "Cancel", "取消").GetComponent<Button>();
        op.num = Slider(operation, "Amount", false).GetComponent<Slider>();
        op.numText = Label(operation, "Count");
        op.Sprite = Picture(operation, "Sprite");
        op.Content = Label(operation, "Content");
        operation.SetActive(false);

        // Chest.
        GameObject chest = Panel(canvas, "Chest", "宝箱");
        CaseManager cases = UI("Cases", chest).AddComponent<CaseManager>();
        cases.bagData = bagData;
        cases.cases = new List<CaseId>();
        for (int i = 0; i < 6; i++) Button(cases.gameObject, "Case" + i, "");
        BagManager deposit = UI("Deposit", chest).AddComponent<BagManager>();
        deposit.bagData = bagData;
        deposit.manager = cases;
        deposit.BagCases = new List<BagCase>();
        for (int i = 0; i < 12; i++) Button(deposit.gameObject, "Slot" + i, "");
        chest.SetActive(false);

        // Shop.
        GameObject shop = Panel(canvas, "Shop", "商店");
        ProductManager products = UI("Offers", shop).AddComponent<ProductManager>();
        products.bagData = bagData;
        products.ShopWeapons = weaponBooks;
        products.ShopGoods = goodBooks;
        products.MinMoney = 5;
        products.MaxMoney = 20;
        for (int i = 0; i < 4; i++) Button(Picture(products.gameObject, "Offer" + i).gameObject, "Buy", "");
        Button(shop, "ReBuy", "刷新").AddComponent<ReBuy>().game = products.gameObject;
        shop.SetActive(false);

        // Forge.
        GameObject forge = Panel(canvas, "Forge", "熔炉");
        forgingManager forger = UI("Furnace", forge).AddComponent<forgingManager>();
        forger.bag = recipes;
        forger.ItemFather = UI("Recipes", forger.gameObject).transform;
        forger.ScienceFather = UI("Materials", forger.gameObject).transform;
        forger.ItemImg = Picture(forger.gameObject, "ItemImg");
        forger.ItemContent = Label(forger.gameObject, "Content");
        Button(forger.gameObject, "Forge", "锻造", forger.forging);
        forger.ItemButon = GameObject.Prefab("Recipe");
        forger.ItemButon.AddComponent<RectTransform>();
        forger.ItemButon.AddComponent<Button>().onClick.AddListener(forger.ItemButon.AddComponent<ClickItem>().OnClick);
        Label(forger.ItemButon, "名称");
        Picture(forger.ItemButon, "图标");
        forger.Science = GameObject.Prefab("Material");
        forger.Science.AddComponent<RectTransform>();
        Label(forger.Science, "num");
        Picture(forger.Science, "Image");
        forge.SetActive(false);

        // Dialogue.
        GameObject dialogPanel = UI("Dialog", canvas);
        DialogBox dialog = dialogPanel.AddComponent<DialogBox>();
        dialog.image = Picture(dialogPanel, "Face");
        dialog.Content = Label(dialogPanel, "Content");
        Button(dialogPanel, "Next", "下一句", dialog.OnClick);
        dialogPanel.SetActive(false);
        GameObject npc = Thing("村民", null, 0, -4, "npc");
        Shape<BoxCollider2D>(npc, false, 1);
        Plot plot = npc.AddComponent<Plot>();
        plot.text = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Dialogue.txt")));
        plot.You = Art("player");
        plot.Npc = Art("npc");
        plot.id = 1;
        plot.dialog = dialog;

        // Areas within a few seconds' walk.
        Shape<BoxCollider2D>(Thing("水", null, 3, 0, "water"), true, 2).gameObject.AddComponent<Water>();
        Shape<BoxCollider2D>(Thing("传送点", null, 0, 6, "exit"), true, 1).gameObject.AddComponent<ExitYd>();
        Shape<BoxCollider2D>(Thing("商店", null, -4, 3, "shop"), true, 1).gameObject.AddComponent<OpenDZ>().j = shop;
        Shape<BoxCollider2D>(Thing("熔炉", null, -4, -3, "furnace"), true, 1).gameObject.AddComponent<OpenDZ>().j = forge;
        Shape<BoxCollider2D>(Thing("宝箱", null, 4, -3, "chest"), true, 1).gameObject.AddComponent<OpenCasw>().gameObject = chest;
        GameObject notice = Panel(canvas, "Notice", "告示：小心夜晚的怪物");
        notice.SetActive(false);
        Shape<BoxCollider2D>(Thing("告示牌", null, -6, 0, "sign"), false, 1).gameObject.AddComponent<Rehandling>().show = notice;
        GameObject portal = Thing("传送门", null, 6, 6, "portal");
        Shape<BoxCollider2D>(portal, true, 1);
        portal.AddComponent<CollderEvent>();
        portal.AddComponent<Goloding>();
        GameObject wall = Thing("城墙", null, 8, 0, "wall");
        Wall wallHp = wall.AddComponent<Wall>();
        wallHp.WallHp = 100;
        wallHp.fill = Picture(canvas, "WallHp", "wallfill");
        wallHp.To80for100 = new Color(0, 1, 0);
        wallHp.To50for80 = new Color(1, 1, 0);
        wallHp.To30for50 = new Color(1, 0.5f, 0);
        wallHp.To0for30 = new Color(1, 0, 0);
        GameObject apples = Thing("苹果", null, 2, 2, "苹果");
        Getfloor pickup = apples.AddComponent<Getfloor>();
        pickup.ID = apple.id;
        pickup.bag = bagData;
        pickup.TagName = "人物";
        Shape<CircleCollider2D>(apples, true, 0.3f);
    }

    static GameObject Monster(string name, int hp, int att, float speed, GameObject hurtText, GameObject drop)
    {
        GameObject monster = Prefab(name, name, "敌人");
        AI ai = monster.AddComponent<AI>();
        ai.RunSpeed = speed;
        Attack attack = monster.AddComponent<Attack>();
        attack.Hp = hp;
        attack.att = att;
        attack.cd = 1;
        attack.NLS = drop;
        monster.AddComponent<Rigidbody2D>();
        Shape<CircleCollider2D>(monster, false, 0.4f);
        GameObject hurt = GameObject.Prefab("hurt");
        hurt.AddComponent<RectTransform>();
        hurt.AddComponent<hurtCanves>().game = hurtText;
        hurt.transform.SetParent(monster.transform, false);
        return monster;
    }

    /// <summary>A weapon prefab with the stats of its book entry.</summary>
    static 武器 Arm(WeaponAllrabri data, 武器.WQLX type)
    {
        武器 weapon = Prefab(data.name, data.name).AddComponent<武器>();
        weapon.武器名称 = data.name;
        weapon.武器类型 = type;
        weapon.CD = data.cd;
        weapon.武器伤害 = data.hurt;
        return weapon;
    }

    static GameObject Melee(WeaponAllrabri data)
    {
        GameObject sword = Arm(data, 武器.WQLX.近战).gameObject;
        sword.AddComponent<常规近战武器>().Speed = 350;
        Shape<BoxCollider2D>(sword, true, 1).offset = new Vector2(1, 0);
        return sword;
    }

    static GameObject Ranged(WeaponAllrabri data)
    {
        武器 weapon = Arm(data, 武器.WQLX.远战);
        GameObject gun = weapon.gameObject;
        weapon.消耗能量 = 5;
        常规远程武器 shooter = gun.AddComponent<常规远程武器>();
        shooter.Speed = 10;
        GameObject muzzle = GameObject.Prefab("枪口");
        muzzle.transform.SetParent(gun.transform, false);
        muzzle.transform.localPosition = new Vector3(0.6f, 0, 0);
        shooter.ZDFSD = muzzle.transform;
        GameObject bullet = Prefab("子弹", "bullet");
        bullet.AddComponent<香肠枪子弹>().XH = weapon;
        bullet.AddComponent<Rigidbody2D>();
        Shape<CircleCollider2D>(bullet, false, 0.15f);
        shooter.ZD = bullet;
        return gun;
    }
}
