/*
 * Drives the game's panels through the Play helpers. Each test starts a game, fills bag slots,
 * moves the player into an area or taps UI paths with Do, and then checks slot contents, player
 * stats and which UI objects exist. Slots 0 to 11 form the bag and slot 12 holds the equipped
 * weapon, as the weapon swap and save tests show. An empty slot reads id 999 with isNone set. The
 * tests cover the bag and its operation panel, the chest, saving and loading, the shop, the forge
 * and dialogue.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class GamePanelTests : Play
{
    [Fact]
    public void BagUsesGoodsAndSwapsWeapons()
    {
        Game();
        Fill(0, 2, 3);
        Fill(1, 1, 1, BagId.GoodsType.武器);
        Do("tap Canvas/OpenBag");
        // Opening the bag freezes play: the player can't move, enemies are suspended and the
        // weapon controls are gone until CloseBag, which is checked at the end.
        Assert.False(Get<Move>("人物_0").canMove);
        Assert.True(Get<DRfather>("敌人父对象").suspend);
        Assert.Null(Find("Canvas/Weapon"));
        Do("tap Canvas/Bag/Slot0");
        Assert.StartsWith("名称：内力石\n增加经验", Text("Canvas/Operation/Content"));
        // The slider picks how many of the stack to use. Using two of the three leaves one and
        // closes the operation panel.
        Do("slide Canvas/Operation/Amount 2", "tap Canvas/Operation/Use");
        Assert.Equal((80, 1), (Player.Exp, Slot(0).num));
        Assert.Null(Find("Canvas/Operation"));
        // Using the weapon in slot 1 swaps it with the equipped one, so slot 12 takes id 1 and
        // slot 1 gets back id 0. The short wait lets the holder build the new weapon's child
        // object.
        Do("tap Canvas/Bag/Slot1", "tap Canvas/Operation/Use", "wait 0.02");
        Assert.Equal((0, 1, 1), (Slot(1).id, Slot(12).id, Find("人物_0/武器").GetComponent<WQSZ>().id));
        Assert.NotNull(Find("人物_0/武器/香肠枪"));
        Do("tap Canvas/Bag/CloseBag");
        Assert.True(Get<Move>("人物_0").canMove);
        Assert.False(Get<DRfather>("敌人父对象").suspend);
    }

    [Fact]
    public void OperationUsesOrDiscardsPartOrAllOfAStack()
    {
        Game();
        Fill(0, 0, 5);
        Do("tap Canvas/OpenBag", "tap Canvas/Bag/Slot0", "slide Canvas/Operation/Amount 2", "tap Canvas/Operation/Use");
        Assert.Equal((3, 20), (Slot(0).num, Player.Hp));
        Do("tap Canvas/Bag/Slot0", "slide Canvas/Operation/Amount 2", "tap Canvas/Operation/Discard");
        Assert.Equal(2, Slot(0).num);
        Do("tap Canvas/Bag/Slot0", "tap Canvas/Operation/Cancel");
        Assert.Equal(2, Slot(0).num);
        // The stack has gone 5, then 3 after using two, then 2 after discarding two, and Cancel
        // changed nothing. Discarding the remaining two now empties the slot.
        Do("tap Canvas/Bag/Slot0", "slide Canvas/Operation/Amount 2", "tap Canvas/Operation/Discard");
        Assert.Equal((999, true, 0), (Slot(0).id, Slot(0).isNone, Slot(0).num));
        Fill(0, 0, 2);
        Do("tap Canvas/Bag/Slot0", "slide Canvas/Operation/Amount 2", "tap Canvas/Operation/Use");
        // Using a whole stack also empties the slot, and this use of two raises Hp from 20 to 30.
        Assert.Equal((true, 30), (Slot(0).isNone, Player.Hp));
    }

    [Fact]
    public void ChestTakesAndGivesBack()
    {
        Game();
        Fill(0, 2, 3);
        // Moving the player to (4, -3) and waiting lets the chest area open its panel.
        Put(4, -3);
        Do("wait 0.1", "tap Canvas/Chest/Deposit/Slot0");
        CaseId box = Get<CaseId>("Canvas/Chest/Cases/Case0");
        // Depositing moves the whole stack of three into the first case and empties the bag slot.
        Assert.Equal((2, 3, true), (box.id, box.num, Slot(0).isNone));
        Fill(1, 2, 2);
        Do("tap Canvas/Chest/Deposit/Slot1");
        // A second stack of the same id joins the same case: 3 + 2 = 5.
        Assert.Equal((5, true), (box.num, Slot(1).isNone));
        Do("tap Canvas/Chest/Cases/Case0");
        Assert.Equal((2, 5, true), (Slot(0).id, Slot(0).num, box.isNone));
    }

    [Fact]
    public void ChestKeepsItsItemWhenTheBagIsFull()
    {
        Game();
        Fill(0, 0, 1);
        Put(4, -3);
        Do("wait 0.1", "tap Canvas/Chest/Deposit/Slot0");
        // With every bag slot from 0 to 11 taken, taking from the case is refused and the case
        // keeps its single id-0 item.
        for (int i = 0; i < 12; i++) Fill(i, 3, 1);
        Do("tap Canvas/Chest/Cases/Case0");
        Assert.Equal((0, false), (Get<CaseId>("Canvas/Chest/Cases/Case0").id, Get<CaseId>("Canvas/Chest/Cases/Case0").isNone));
    }

    [Fact]
    public void SaveThenContinueRestoresTheGame()
    {
        PlayerPrefs.SetInt("Money", 0);
        Open("Main");
        Do("tap Canvas/NewGame");
        WaitFor("Game");
        Player.Hp = 7;
        Player.Lv = 3;
        Player.Dice = 4;
        Put(2, 1);
        Fill(0, 2, 5);
        Fill(12, 1, 1, BagId.GoodsType.武器);
        Find("人物_0/武器").GetComponent<WQSZ>().id = 1;
        // The rock count and the raw grid are recorded before saving so that the reloaded map can
        // be compared cell by cell.
        int rocks = Get<RandomFloor>("map").father_rock.childCount, monsters = Enemies.childCount;
        int[,] laid = Get<RandomFloor>("map").map.map;
        Do("tap Canvas/Save", "tap Canvas/Back", "tap Canvas/Continue");
        WaitFor("Game");
        Assert.Equal((7, 3, 4), (Player.Hp, Player.Lv, Player.Dice));
        Assert.Equal(new Vector2(2, 1), (Vector2)Find("人物_0").transform.position);
        Assert.Equal((2, 5, BagId.GoodsType.物品, "内力石"), (Slot(0).id, Slot(0).num, Slot(0).goodsType, Slot(0).sprite.name));
        Assert.NotNull(Find("人物_0/武器/香肠枪"));
        Assert.Equal(rocks, Get<RandomFloor>("map").father_rock.childCount);
        // Grass lies on every cell of the 40 by 40 grid that has no rock, so its count follows
        // from the restored rocks.
        Assert.Equal(40 * 40 - rocks, Get<RandomFloor>("map").father_grass.childCount);
        Assert.Equal(laid, Get<RandomFloor>("map").map.map);
        // The check is only "at least as many", since spawning can add monsters after the load.
        Assert.True(Enemies.childCount >= monsters);
    }

    [Fact]
    public void ReadRefusesAFileOfAnotherType()
    {
        Game();
        // A serialized Room written where the player data is read from must make Read throw
        // instead of loading it.
        using (FileStream file = File.Create(SaveFile("player.txt")))
            new BinaryFormatter().Serialize(file, new Room());
        Assert.Throws<SerializationException>(() => Get<SaveObject>("人物_0").Read());
    }

    [Fact]
    public void ShopSellsRandomOffersAndRestocks()
    {
        Game();
        PlayerPrefs.SetInt("Money", 0);
        Put(-4, 3);
        // With no money the purchase does nothing and slot 0 stays empty.
        Do("wait 0.1", "tap Canvas/Shop/Offers/Offer0/Buy");
        Assert.True(Slot(0).isNone);
        PlayerPrefs.SetInt("Money", 100);
        BuyId offer = Get<BuyId>("Canvas/Shop/Offers/Offer0");
        int price = offer.money, id = offer.id;
        Do("tap Canvas/Shop/Offers/Offer0/Buy");
        // A paid purchase takes the offer's price off the Money preference and puts the offer's id
        // and type into slot 0.
        Assert.Equal((100 - price, id, offer.goodsType), (PlayerPrefs.GetInt("Money"), Slot(0).id, Slot(0).goodsType));
        var weapons = new System.Collections.Generic.List<int>();
        // Twenty restocks check that each weapon offer shows the sprite for its id and that id 1
        // comes up at least once. That last check rests on chance.
        for (int i = 0; i < 20; i++)
        {
            Do("tap Canvas/Shop/ReBuy");
            foreach (Transform t in Find("Canvas/Shop/Offers").transform)
            {
                BuyId o = t.GetComponent<BuyId>();
                if (o.goodsType == BagId.GoodsType.武器)
                {
                    weapons.Add(o.id);
                    Assert.Equal(o.id == 0 ? "木剑" : "香肠枪", o.sprite.name);
                }
            }
        }
        Assert.Contains(1, weapons);
        // Restocking must reuse the offer's one BuyId instead of adding another.
        Assert.Single(Find("Canvas/Shop/Offers/Offer1").GetComponents<BuyId>());
        int money = PlayerPrefs.GetInt("Money");
        Do("tap Canvas/Shop/Offers/Offer1/Buy");
        Assert.Equal(money - Get<BuyId>("Canvas/Shop/Offers/Offer1").money, PlayerPrefs.GetInt("Money"));
        for (int i = 0; i < 12; i++) Fill(i, 3, 1);
        money = PlayerPrefs.GetInt("Money");
        Do("tap Canvas/Shop/Offers/Offer2/Buy");
        // With the bag full the purchase is refused: money is unchanged and the offer stays on
        // sale.
        Assert.Equal((money, false), (PlayerPrefs.GetInt("Money"), Get<BuyId>("Canvas/Shop/Offers/Offer2").isNull));
    }

    [Fact]
    public void ForgeListsRecipesAndForgesTwoMaterials()
    {
        Game();
        Put(-4, -3);
        Do("wait 0.1");
        Transform recipes = Find("Canvas/Forge/Furnace/Recipes").transform;
        Assert.Equal(new[] { "大力丸", "香肠枪" }, recipes.Cast<Transform>().Select(r => r.Find("名称").GetComponent<UnityEngine.UI.Text>().text));
        Do("tap Canvas/Forge/Furnace/Recipes/#1");
        Assert.StartsWith("名称：香肠枪", Text("Canvas/Forge/Furnace/Content"));
        Assert.Equal("x4", Text("Canvas/Forge/Furnace/Materials/Material/num"));
        Do("tap Canvas/Forge/Furnace/Recipes/#0");
        Assert.Equal(2, Find("Canvas/Forge/Furnace/Materials").transform.childCount);
        Fill(0, 2, 5);
        Fill(1, 3, 5);
        Do("tap Canvas/Forge/Furnace/Forge");
        // With five of id 2 and five of id 3, one forge takes 2 and 3 of them (5 to 3, 5 to 2) and
        // puts the product, id 4, into the empty slot 2.
        Assert.Equal((3, 2, 4, BagId.GoodsType.物品), (Slot(0).num, Slot(1).num, Slot(2).id, Slot(2).goodsType));
        Fill(0, 2, 1);
        Fill(1, 3, 3);
        Fill(3, 2, 5);
        Do("tap Canvas/Forge/Furnace/Forge");
        // Id 2 is now split between slot 0 (one) and slot 3 (five), so the two needed come one
        // from each. Slot 1's three of id 3 are all used, and the product lands in the freed slot
        // 0.
        Assert.Equal((4, true, 999, 4), (Slot(0).id, Slot(1).isNone, Slot(1).id, Slot(3).num));
    }

    [Fact]
    public void ForgingFailsWithoutEnoughMaterial()
    {
        Game();
        Put(-4, -3);
        Fill(0, 2, 1);
        Fill(1, 3, 5);
        Do("wait 0.1", "tap Canvas/Forge/Furnace/Forge");
        // One of id 2 is short of the two needed, so nothing is made or taken.
        Assert.DoesNotContain(Enumerable.Range(0, 12), i => Slot(i).id == 4);
        Assert.Equal((1, 5), (Slot(0).num, Slot(1).num));
        Fill(0, 2, 2);
        Fill(1, 3, 2);
        // Now id 3 is short, two of the three needed, and again both stacks stay as they were.
        Do("tap Canvas/Forge/Furnace/Forge");
        Assert.DoesNotContain(Enumerable.Range(0, 12), i => Slot(i).id == 4);
        Assert.Equal((2, 2), (Slot(0).num, Slot(1).num));
    }

    [Fact]
    public void DialogueStepsThroughTheLinesAndCloses()
    {
        Game();
        Put(0, -3.2f);
        Do("wait 0.1");
        Assert.Equal(("你好，这里是哪里？", "player"), (Text("Canvas/Dialog/Content"), Get<UnityEngine.UI.Image>("Canvas/Dialog/Face").sprite.name));
        Do("tap Canvas/Dialog/Next");
        Assert.Equal(("这是荒野，天黑以后怪物会越来越多。", "npc"), (Text("Canvas/Dialog/Content"), Get<UnityEngine.UI.Image>("Canvas/Dialog/Face").sprite.name));
        // The dialogue has five lines: the fifth shows after three more taps, and the next tap
        // closes the panel.
        Do("tap Canvas/Dialog/Next", "tap Canvas/Dialog/Next", "tap Canvas/Dialog/Next");
        Assert.Equal("谢谢你！", Text("Canvas/Dialog/Content"));
        Do("tap Canvas/Dialog/Next");
        Assert.Null(Find("Canvas/Dialog"));
    }
}
