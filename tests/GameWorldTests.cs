/*
 * Checks the world scene through the same Play helpers. It covers map generation, joystick
 * movement and terrain speed, teleports, monster waves and chasing, contact damage against the
 * shield, melee and ranged weapons and their aiming, felled trees, item pickups, levelling, death
 * and the special areas. Most tests start a game, place the player or monsters with Put and
 * Monster, let simulated time pass with wait, and check positions, stats, preferences and UI text.
 * One test builds its own scene holding only the spawner, so that waves can be counted exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameWorldTests : Play
{
    [Fact]
    public void OutfitBoughtInMainIsWorn()
    {
        PlayerPrefs.SetInt("Money", 150);
        Open("Main");
        Do("tap Canvas/Clothes/Outfit2/Use", "tap Canvas/NewGame");
        WaitFor("Game");
        Assert.Equal("outfit2", Find("人物_0").transform.GetChild(1).GetChild(0).name);
    }

    [Fact]
    public void MapIsLaidAndRecorded()
    {
        Open("Game");
        RandomFloor floor = Get<RandomFloor>("map");
        // Codes are counted per cell. A code outside 0 to 2 would throw here, so this also checks
        // that the grid holds only those three codes.
        int[] codes = new int[3];
        for (int j = 0; j < 40; j++)
            for (int i = 0; i < 40; i++) codes[floor.map.map[j, i]]++;
        // Every cell that is not rock (code 1) carries grass, and trees (code 2) get objects of
        // their own.
        Assert.Equal(1600 - codes[1], floor.father_grass.childCount);
        Assert.Equal(codes[1], floor.father_rock.childCount);
        Assert.Equal(codes[2], floor.father_tree.childCount);
        Assert.InRange(codes[1], 20, 160);
        Assert.InRange(codes[2], 20, 160);
        // Whichever parent cell [0, 0] went to, its first child sits at (-20, -20).
        Transform first = floor.map.map[0, 0] == 1 ? floor.father_rock.GetChild(0) : floor.father_grass.GetChild(0);
        Assert.Equal(new Vector2(-20, -20), (Vector2)first.position);
    }

    [Fact]
    public void JoystickWalksFlipsAndWaterSlows()
    {
        Game();
        Do("down Canvas/Joystick 50 150", "wait 0.4");
        // Pressing left of the stick's centre for 0.4 s at the speed of 5 checked below moves
        // about 5 × 0.4 = 2 units left, within a 0.2 margin.
        Assert.InRange(Find("人物_0").transform.position.x, -2.2f, -1.8f);
        Assert.True(Get<SpriteRenderer>("人物_0").flipX);
        Do("up Canvas/Joystick 50 150");
        Assert.False(Get<SpriteRenderer>("人物_0").flipX);
        Put(3, 0);
        Do("wait 0.1");
        // Speed drops from 5 to 3 at (3, 0) and is back to 5 at the origin, so the slow-down lasts
        // only while the player stands on that ground.
        Assert.Equal(3, Get<Move>("人物_0").Speed);
        Put(0, 0);
        Do("wait 0.1");
        Assert.Equal(5, Get<Move>("人物_0").Speed);
    }

    [Fact]
    public void TeleportsPositionTextAndCamera()
    {
        Game();
        Put(0, 6);
        Do("wait 0.1");
        // Walking onto (0, 6) sends the player back to the origin.
        Assert.Equal(Vector2.zero, (Vector2)Find("人物_0").transform.position);
        Do("tap Canvas/Goyd", "wait 0.1");
        // The Goyd button moves the player to (156, -103). The position label and the camera
        // follow, and the camera keeps its z of -10.
        Assert.Equal("坐标:(156,-103)", Text("Canvas/Pos"));
        Vector3 camera = Find("Main Camera").transform.position;
        Assert.Equal((156f, -103f, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void WaveSpawnsAndMonstersChase()
    {
        Open("Game");
        Assert.Equal(3, Enemies.childCount);
        Game();
        GameObject monster = Monster(3, 0);
        Do("wait 0.5");
        // A monster three units right of the player closes in by 0.4 to 1 unit in half a second
        // and faces left.
        Assert.InRange(monster.transform.position.x, 2, 2.6f);
        Assert.True(monster.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void MonstersStayOutsideTheirViewOrWhilePaused()
    {
        Game();
        GameObject far = Monster(6, 0), near = Monster(-3, 0);
        Do("tap Canvas/OpenBag", "wait 0.5");
        // While the bag is open enemies are suspended, so the near monster holds its place.
        Assert.Equal(-3, near.transform.position.x, 3);
        Do("tap Canvas/Bag/CloseBag", "wait 0.5");
        // The far monster at 6 is outside its view and stays put, while the near one at -3 has
        // moved toward the player.
        Assert.Equal(6, far.transform.position.x, 3);
        Assert.True(near.transform.position.x > -3);
    }

    [Fact]
    public void WavesGrowByFiveUpToTheMaximum()
    {
        刷怪 spawner = null;
        Engine.Scenes["Waves"] = () =>
        {
            new GameObject("敌人父对象");
            spawner = new GameObject("刷怪机").AddComponent<刷怪>();
            spawner.Mouster = GameObject.Prefab("monster");
            spawner.Parasite = GameObject.Prefab("parasite");
            spawner.ParasiteNum = 100;
            spawner.MinMouster = 3;
            spawner.MaxMouster = 10;
        };
        Engine.LoadNow("Waves");
        Engine.Frame();
        Assert.Equal(3, GameObject.Find("敌人父对象").transform.childCount);
        Assert.All(GameObject.Find("敌人父对象").transform.Cast<Transform>(), t => Assert.StartsWith("parasite", t.name));
        // The first wave spawns MinMouster monsters, which is three, all of them parasites here
        // since ParasiteNum is 100. It also raises the next wave's size by five, to 8.
        Assert.Equal(8, spawner.NowMouster);
        Engine.Run(61);
        // After 61 s one more wave of 8 has arrived (3 + 8 = 11), and the next size, 8 + 5 = 13,
        // is capped at MaxMouster 10.
        Assert.Equal(11, GameObject.Find("敌人父对象").transform.childCount);
        Assert.Equal(10, spawner.NowMouster);
    }

    [Fact]
    public void ContactHitsTheShieldFirstAndTheShieldComesBack()
    {
        Game();
        GameObject monster = Monster(0.5f, 0);
        Do("wait 1.1");
        // The shield takes the contact damage first: it falls from 5 to 3 while Hp stays at 10.
        Assert.Equal((3, 10), (Player.Df, Player.Hp));
        Assert.Equal("3 / 5", Text("Canvas/Stats/Df/Text"));
        Player.Df = 1;
        Do("wait 1.1");
        // With only 1 shield left, the shield absorbs what it can and the rest reaches Hp, which
        // goes from 10 to 9.
        Assert.Equal((0, 9), (Player.Df, Player.Hp));
        Object.Destroy(monster);
        Do("wait 3");
        // Once nothing touches the player, the shield regains one point within 3 s.
        Assert.Equal(1, Player.Df);
    }

    [Fact]
    public void MeleeSwingsKillAndShowHurtNumbers()
    {
        Game();
        GameObject tough = Monster(1, 0, 100);
        Do("down Canvas/Weapon/Attack 0 0", "wait 0.3");
        Assert.Contains(tough.transform.GetChild(0).Cast<Transform>(), t => t.GetComponent<Text>().text.StartsWith("-"));
        Do("up Canvas/Weapon/Attack 0 0", "wait 0.4");
        // 0.4 s after release the numbers are fading, with alpha between 0.2 and 0.8.
        Assert.All(tough.transform.GetChild(0).Cast<Transform>(), t => Assert.InRange(t.GetComponent<Text>().color.a, 0.2f, 0.8f));
        tough.GetComponent<Attack>().Hp = 1;
        Do("down Canvas/Weapon/Attack 0 0", "wait 0.5", "up Canvas/Weapon/Attack 0 0");
        // A destroyed object compares false. The kill counts as one on Dice and in the kills
        // label.
        Assert.False(tough);
        Assert.Equal(1, Player.Dice);
        Assert.Equal("击杀：1", Text("Canvas/Stats/Kills"));
    }

    [Fact]
    public void RangedWeaponSpendsEnergyOnBullets()
    {
        Game();
        RandomFloor floor = Get<RandomFloor>("map");
        // Rocks and trees are removed so that bullets have a clear path to the monster.
        foreach (Transform obstacle in floor.father_rock.Cast<Transform>().Concat(floor.father_tree.Cast<Transform>()))
            Object.Destroy(obstacle.gameObject);
        Find("人物_0/武器").GetComponent<WQSZ>().id = 1;
        GameObject monster = Monster(3, 0, 100);
        Do("wait 0.1", "down Canvas/Weapon/Attack 0 0", "wait 1", "up Canvas/Weapon/Attack 0 0");
        Assert.NotNull(Find("人物_0/武器/香肠枪"));
        // A second of firing leaves Mp at most 90, and the bullets lower the monster's Hp.
        Assert.InRange(Player.Mp, 0, 90);
        Assert.True(monster.GetComponent<Attack>().Hp < 100);
    }

    [Fact]
    public void WeaponTurnsToTheEnemyLeftAfterALowerOneDies()
    {
        Game();
        GameObject first = Monster(0, 3, 100), last = Monster(3, 0, 100);
        // Suspending enemies keeps both monsters where they were placed.
        Enemies.GetComponent<DRfather>().suspend = true;
        Do("wait 0.1");
        first.GetComponent<Attack>().Hp = 0;
        Do("wait 0.1");
        last.transform.position = new Vector3(-3, 0, 0);
        // After the first monster dies, moving the other one left must not throw, and the weapon
        // turns to point left at it.
        Assert.DoesNotContain("Exception", Output(() => Do("wait 0.3")));
        Assert.True(Find("人物_0/武器").transform.right.x < -0.9f);
    }

    [Fact]
    public void WeaponKeepsToTheEnemyInRangeAfterALowerOneDies()
    {
        Game();
        GameObject first = Monster(0, 3, 100);
        Monster(3, 0, 100);
        // A third monster 20 units away is out of range, so aiming stays on the one at (3, 0).
        Monster(-20, 0, 100);
        Enemies.GetComponent<DRfather>().suspend = true;
        Do("wait 0.1");
        first.GetComponent<Attack>().Hp = 0;
        Do("wait 0.1");
        Assert.True(Find("人物_0/武器").transform.right.x > 0.9f);
    }

    [Fact]
    public void FelledTreeDropsItsItem()
    {
        Game();
        Transform trees = Get<RandomFloor>("map").father_tree;
        Tree tree = trees.GetChild(0).GetComponent<Tree>();
        Put(tree.transform.position.x - 1, tree.transform.position.y);
        Do("down Canvas/Weapon/Attack 0 0", "wait 0.5", "up Canvas/Weapon/Attack 0 0");
        Assert.True(tree.Hp <= 0);
        Assert.Equal("stump", tree.GetComponent<SpriteRenderer>().sprite.name);
        // Felling swaps in the stump sprite and drops a root object named 木头 that carries LvRock.
        Assert.Contains(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects(), g => g.GetComponent<LvRock>() && g.name == "木头");
        Tree bare = trees.Cast<Transform>().Select(t => t.GetComponent<Tree>()).First(t => t.Hp > 0);
        // A tree without the fall animation is destroyed as soon as its Hp reaches 0.
        bare.isHasAnim = false;
        bare.Hp = 0;
        Do("wait 0.1");
        Assert.False(bare);
    }

    [Fact]
    public void DropsGoIntoTheBagAndStack()
    {
        Game();
        // The stone is the drop prefab set on the monster prefab's Attack. Spawning it on the
        // player picks it up.
        GameObject stone = Get<刷怪>("刷怪机").Mouster.GetComponent<Attack>().NLS;
        Spawn(stone, 0, 0);
        Do("wait 0.1");
        Assert.Equal((2, 1, BagId.GoodsType.物品), (Slot(0).id, Slot(0).num, Slot(0).goodsType));
        Spawn(stone, 0, 0);
        Do("wait 0.1");
        Assert.Equal(2, Slot(0).num);
        Slot(0).num = 32;
        Spawn(stone, 0, 0);
        Do("wait 0.1");
        // A stack holds at most 32, so the third stone, arriving at a full 32, starts a new stack
        // in slot 1.
        Assert.Equal((32, 2, 1), (Slot(0).num, Slot(1).id, Slot(1).num));
        Put(2, 2);
        Do("wait 0.1");
        // The item lying at (2, 2) is picked up as id 0 into the next empty slot, which is slot 2.
        Assert.Equal((0, 1, BagId.GoodsType.物品), (Slot(2).id, Slot(2).num, Slot(2).goodsType));
    }

    [Fact]
    public void FloorPickupStaysWhenTheFirstTwelveSlotsAreFull()
    {
        Game();
        for (int i = 0; i < 12; i++) Fill(i, 3, 1);
        Put(2, 2);
        Do("wait 0.1");
        Assert.NotNull(Find("苹果"));
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(3, Slot(i).id));
    }

    [Fact]
    public void LevelsUpWithEachRewardKind()
    {
        Game();
        Player.Exp = 120;
        Do("wait 0.02");
        // At level 1, 120 experience passes the threshold of 100. The player reaches level 2 with
        // 20 left over, and the shield cap rises from 5 to 6 and is refilled.
        Assert.Equal((2, 20, 6, 6), (Player.Lv, Player.Exp, Player.MaxDf, Player.Df));
        // The rewards list sets which caps the following level-ups raise.
        Get<LvGL>("人物_0").rewards = new() { LvGL.Reward.增加生命上限, LvGL.Reward.增加生命上限, LvGL.Reward.增加能量上限 };
        Player.Exp = 200;
        Do("wait 0.1");
        Assert.Equal((4, 11, 150), (Player.Lv, Player.MaxHp, Player.MaxMp));
        Player.Lv = 9;
        Get<LvGL>("人物_0").rewards = Enumerable.Repeat(LvGL.Reward.增加防御上限, 9).ToList();
        Player.Exp = 100;
        Do("wait 0.02");
        // From level 9, 100 experience reaches level 10, where the threshold becomes 99999.
        Assert.Equal((10, 99999), (Player.Lv, Player.MaxExp));
    }

    [Fact]
    public void DeathKeepsTheBestKillAndPaysKillsOverTwo()
    {
        PlayerPrefs.SetInt("Kill", 3);
        PlayerPrefs.SetInt("Money", 10);
        PlayerPrefs.SetInt("Save", 1);
        Game();
        Player.Dice = 7;
        Player.Hp = 0;
        Do("wait 0.1");
        Assert.Equal("Over", Scene);
        // Death keeps the higher kill count, 7 rather than 3. It adds 7 / 2 = 3 money by integer
        // division, taking Money from 10 to 13, and clears the Save flag.
        Assert.Equal((7, 13, 0), (PlayerPrefs.GetInt("Kill"), PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Save")));
        Assert.Equal("最高击杀：7", Text("Canvas/HighestKill"));
        Do("tap Canvas/Back");
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void AreasSignPortalAndWall()
    {
        Game();
        Put(-4, 3);
        Do("wait 0.1");
        Assert.NotNull(Find("Canvas/Shop"));
        Do("tap 告示牌");
        Assert.NotNull(Find("Canvas/Notice"));
        Wall wall = Get<Wall>("城墙");
        wall.WallHp = 60;
        Do("wait 0.02");
        // At 60 wall Hp the bar takes the wall's To50for80 colour, and at 0 the wall is destroyed.
        Assert.Equal(wall.To50for80, Get<Image>("Canvas/WallHp").color);
        wall.WallHp = 0;
        Do("wait 0.02");
        Assert.Null(Get<Wall>("城墙"));
        Put(6, 6);
        Do("wait 0.1");
        // The portal at (6, 6) switches to the Loding scene.
        Assert.Equal("Loding", Scene);
    }
}
