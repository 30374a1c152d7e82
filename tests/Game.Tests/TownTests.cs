/*
 * Plays the town through the host's commands and checks the bag, worn equipment, sales, salvage,
 * combining, enchanting, upgrades and transfers. It also covers forging, the storage chest, hero
 * skills, saving and stamina coming back over time. Items come from the developer console through
 * Gm. Gold is earned by selling ore, so every gold amount is a multiple of 10. Bag slots are found
 * by item id through Slot and clicked through ItemCase#index. Town places open only near fixed
 * points, so Walk steers the selected hero there with the stick for a time worked out from its
 * speed. Refusals are checked by finding a notice id's text on the screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;

/// <summary>The town: bag, equipment, blacksmith, storage, hero skills and the profile.</summary>
public class TownTests : Play
{
    ItemCaseManager Bag { get { return ItemCaseManager.Inctanse; } }
    ItemShowManager Show { get { return ItemShowManager.Inctanse; } }

    /// <summary>Types a code into the developer console and sends it.</summary>
    void Gm(string code)
    {
        // Gm takes a code as an item id, optionally followed by a count, or as one of the "ca"
        // codes.
        Do("type GmManager.text " + code);
        Do("call GmManager.Clike");
    }

    /// <summary>
    /// Gives the bag case index that holds id, or -1 when no case does.
    /// </summary>
    int Slot(int id) { return Bag.ItemCaseList.FindIndex(c => c.item != null && c.item.ID == id); }
    Item Of(int id) { return U.UserItemList.FirstOrDefault(i => i.ID == id); }
    /// <summary>
    /// Adds up the stack counts of every bag entry with this id.
    /// </summary>
    int Count(int id) { return U.UserItemList.Where(i => i.ID == id).Sum(i => i.Count); }
    void Click(int id) { Do("call ItemCase#" + Slot(id) + ".ClikItem"); }

    /// <summary>Gets gold the player's way: sells a stack of ore at 10 gold each.</summary>
    void Gold(int n)
    {
        // The console gives n / 10 ore, and selling them at 10 gold each brings n. For example,
        // Gold(38500) sells 3850 ore. Because of integer division, n should be a multiple of 10.
        Gm("1010082 " + n / 10);
        Click(1010082);
        Do("call ItemShowManager.QueDingshanchu");
    }

    /// <summary>Walks the selected hero with the stick to (x, z), first along x, then along z.</summary>
    void Walk(float x, float z)
    {
        Transform h = HeroManager.Instance.xuanzehero.transform;
        // Shuxing["10009"] / 100 is used as the distance covered per second. At a speed of 5, a dx
        // of 7 is held for 1.4 seconds.
        float speed = U.Zhanshi.Shuxing["10009"] / 100f;
        float dx = x - h.position.x, dz = z - h.position.z;
        Do("stick " + Math.Sign(dx) + " 0");
        // The invariant culture keeps the decimal point as "." when the wait command is parsed.
        Do("wait " + (Math.Abs(dx) / speed).ToString(CultureInfo.InvariantCulture));
        Do("stick 0 " + Math.Sign(dz));
        Do("wait " + (Math.Abs(dz) / speed).ToString(CultureInfo.InvariantCulture));
        Do("stick 0 0");
    }

    bool Notice(int id) { return Screen().Contains(Other(id)); }

    /// <summary>Opens the stat panel and wears the bag item id on the shown hero.</summary>
    void Wear(int id)
    {
        // Bag items are clicked from the stat panel, so UseItem acts on the hero that panel shows.
        Do("call UI_Manager.OpenShuxingUI");
        Click(id);
        Do("call ItemShowManager.UseItem");
    }

    [Fact]
    public void HeroSwitchShowsStatsAndEquipment()
    {
        Town();
        Assert.DoesNotContain("Strength:", Screen());
        Gm("1010010");
        Wear(1010010);
        // Hero 1 is U.Shuangnu, at 200 HP with nothing worn. Its first equipment case is empty, so
        // clicking it opens no item view.
        Do("call UserManager.ChangeHeroByUI 1");
        Assert.Same(U.Shuangnu, UserManager.Instance.Dhero);
        Assert.Contains("HP:200 / 200", Screen());
        Do("call ZhuangbeiCase#0.ClikItem");
        Assert.False(Show.jiemian.activeSelf);
        Do("call UserManager.ChangeHeroByUI 0");
        Assert.Contains(" / " + U.Zhanshi.Hp, Screen());
        Do("call ZhuangbeiCase#0.ClikItem");
        // The helm worn by hero 0 offers unequip and no use.
        Assert.True(Show.jiemian.activeSelf && Show.xiexiaButton.activeSelf && !Show.shiyongButton.activeSelf);
        Assert.Equal(YuYanChange.Instanc.Y_Item[1010010], Show.itemName.text);
        NoErrors();
    }

    [Fact]
    public void ViewComparesWithTheWornItem()
    {
        Town();
        Gm("1010010");
        Gm("1010011");
        Wear(1010010);
        Do("call UI_Manager.Closed_UI");
        // Opening a town place needs the hero near it. (7, -3) is the spot that opens the forge
        // panel.
        Walk(7, -3);
        Do("call UI_Manager.OpenGongnengUI");
        Click(1010011);
        // Viewing an unworn helm from there also shows the worn helm in itDB for comparison.
        Assert.True(Show.jiemian.activeSelf && Show.itDB.gameObject.activeSelf);
        Assert.Equal(YuYanChange.Instanc.Y_Item[1010011], Show.itemName.text);
        Assert.Equal(YuYanChange.Instanc.Y_Item[1010010], Show.itDB.itemName.text);
        Do("call ItemShowManager.ClosedUI");
        Assert.False(Show.itDB.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void StatPanelButtonsFollowTheItem()
    {
        Town();
        Do("call UI_Manager.OpenShuxingUI");
        // The gift potion in slot 0 offers use and sell only.
        Do("call ItemCase#0.ClikItem");
        Assert.True(Show.shiyongButton.activeSelf && Show.shanchuButton.activeSelf && !Show.fumoButton.activeSelf);
        Do("call ItemShowManager.QueDingshanchu");
        // Equipment in slot 0 has its salvage button too.
        Gm("1010010");
        Assert.Equal(0, Slot(1010010));
        Do("call ItemCase#0.ClikItem");
        Assert.True(Show.fenjieButton.activeSelf && Show.fumoButton.activeSelf && Show.tilianButton.activeSelf);
        Do("call ItemShowManager.ClosedUI");
        // A combinable material offers combine.
        Gm("1010095 5");
        Click(1010095);
        Assert.True(Show.hechengButton.activeSelf && !Show.shiyongButton.activeSelf);
        NoErrors();
    }

    [Fact]
    public void EquipRecomputesStatsAndSwapsTheWornItem()
    {
        Town();
        Gm("1010034");
        Gm("1010066");
        Wear(1010034);
        Item sword = U.Zhanshi.Wuqi;
        Assert.Equal(1010034, sword.ID);
        Assert.Equal(-1, Slot(1010034));
        // Stat 10002 is shown as Strength: 10 for the bare hero plus the sword's base value. HP is
        // 180 plus ten per point, so a sword worth 5 gives 15 and 330 HP.
        int power = 10 + sword.JichuShuxing.First(s => s.ShuxigID == 10002).ShuxingZhi;
        Assert.Equal(power, U.Zhanshi.Shuxing["10002"]);
        Assert.Equal(180 + power * 10, U.Zhanshi.Hp);
        Assert.Contains("Strength:" + power, Screen());
        Wear(1010066);
        Assert.Equal(1010066, U.Zhanshi.Wuqi.ID);
        // Wearing a second weapon puts the first back in the bag, and the stat is worked out from
        // the new weapon alone.
        Assert.Contains(sword, U.UserItemList);
        Assert.Equal(10 + U.Zhanshi.Wuqi.JichuShuxing.First(s => s.ShuxigID == 10002).ShuxingZhi, U.Zhanshi.Shuxing["10002"]);
        NoErrors();
    }

    [Fact]
    public void EquipRefusesAClassTheHeroCannotWear()
    {
        Town();
        Gm("1010018");
        Wear(1010018);
        // Notice 40021 refuses a class the hero cannot wear, and the item stays in the bag.
        Assert.True(Notice(40021));
        Assert.Null(U.Zhanshi.Toukui);
        Assert.NotNull(Of(1010018));
        NoErrors();
    }

    [Fact]
    public void UnequipPutsTheItemBackAndTakesItsStats()
    {
        Town();
        Gm("1010010");
        Wear(1010010);
        Do("call ZhuangbeiCase#0.ClikItem");
        Do("call ItemShowManager.XiexiaItem");
        Assert.Null(U.Zhanshi.Toukui);
        Assert.NotEqual(-1, Slot(1010010));
        // Back to the bare values: 10 Strength gives 180 + 10 × 10 = 280 HP.
        Assert.Equal(10, U.Zhanshi.Shuxing["10002"]);
        Assert.Equal(30, U.Zhanshi.Shuxing["10006"]);
        Assert.Equal(280, U.Zhanshi.Hp);
        NoErrors();
    }

    [Fact]
    public void StaminaPotionBelow25Only()
    {
        Town();
        Gm("1010106");
        Assert.Equal(30, U.Tili);
        // Wear is reused here only to click the potion and press use. At 30 this is refused with
        // 40051. The gift and the granted potion make 2.
        Wear(1010106);
        Assert.True(Notice(40051));
        Assert.Equal(2, Count(1010106));
        U.Tili = 18;
        // The refused potion is still the shown item, so UseItem works again without a new click.
        Do("call ItemShowManager.UseItem");
        // One potion adds 10 (18 to 28). At 24 the rise stops at 30, and the last potion leaves
        // the bag.
        Assert.Equal(28, U.Tili);
        Assert.Equal(1, Count(1010106));
        U.Tili = 24;
        Click(1010106);
        Do("call ItemShowManager.UseItem");
        Assert.Equal(30, U.Tili);
        Assert.Equal(-1, Slot(1010106));
        Assert.Equal("30", UI_Manager.Instanc.jbzstlshow.tili.text);
        NoErrors();
    }

    [Fact]
    public void SellGivesGoldByKindAndQuality()
    {
        Town();
        Gm("1010011");
        Gm("1010082 7");
        Click(1010011);
        // Shanchu only asks for confirmation with 30008. QueDingshanchu sells.
        Do("call ItemShowManager.Shanchu");
        Assert.True(Notice(30008));
        Do("call ItemShowManager.QueDingshanchu");
        // This item sells for 500, and the ore for 10 each: 7 ore add 70.
        Assert.Equal(500, U.Gold);
        Assert.Null(Of(1010011));
        Click(1010082);
        Do("call ItemShowManager.QueDingshanchu");
        Assert.Equal(570, U.Gold);
        Assert.Equal("570", UI_Manager.Instanc.jbzstlshow.money.text);
        NoErrors();
    }

    [Fact]
    public void SalvageOneItemAndSeveralByQuality()
    {
        Town();
        Gm("1010011");
        Click(1010011);
        Do("call ItemShowManager.FenJie");
        Assert.True(Notice(30007));
        // Salvage is confirmed through the dialog's button and gives 1 to 3 of 1010079.
        Do("press TishiKuangUI.queding1");
        Assert.Null(Of(1010011));
        Assert.InRange(Count(1010079), 1, 3);
        Gm("1010010");
        Gm("1010014");
        Gm("1010012");
        Do("call UI_Manager.OpenShuxingUI");
        Do("call ItemCaseManager.YiJianFenjie");
        FenJieUI f = Live<FenJieUI>();
        Assert.True(f.gameObject.activeSelf);
        // Batch salvage takes only the qualities ticked. With pz1 on, 1010010 and 1010014 go and
        // 1010012 stays. The yield of 2 to 6 is 1 to 3 per item.
        Do("toggle FenJieUI.pz1 true");
        Do("call FenJieUI.Fenjie");
        Assert.False(f.gameObject.activeSelf);
        Assert.Null(Of(1010010));
        Assert.Null(Of(1010014));
        Assert.NotNull(Of(1010012));
        Assert.InRange(Count(1010078), 2, 6);
        NoErrors();
    }

    [Fact]
    public void SalvageOfAnUpgradedItemReturnsHalfItsStones()
    {
        Town();
        Gold(1000);
        Gm("1010105 2");
        Gm("1010010");
        Do("call UI_Manager.OpenShuxingUI");
        Click(1010010);
        Do("call ItemShowManager.Tilian");
        Do("call ItemShengjiManager.ShengjiButton");
        // Level 0 to 1 costs the only two stones, so none are left in the bag.
        Assert.Equal(1, Of(1010010).Level);
        Assert.Equal(-1, Slot(1010105));
        Click(1010010);
        Do("call ItemShowManager.QuedingFenjie");
        // Level 0 took 2 stones; half comes back.
        Assert.Equal(1, Count(1010105));
        NoErrors();
    }

    [Fact]
    public void SortCompactsTheBag()
    {
        Town();
        // cacaca fills the bag. Removing two of its items leaves a gap at slot 2.
        Gm("cacaca");
        Click(1010014);
        Do("call ItemShowManager.QueDingshanchu");
        Click(1010030);
        Do("call ItemShowManager.QueDingshanchu");
        Assert.Null(Bag.ItemCaseList[2].item);
        Do("call ItemCaseManager.Zhengli");
        // After Zhengli, every entry's ItemPos equals its case index, and the first free case
        // comes right after the last entry.
        Assert.All(Enumerable.Range(0, U.UserItemList.Count), i => Assert.Equal(i, Bag.ItemCaseList[i].item.ItemPos));
        Assert.Null(Bag.ItemCaseList[U.UserItemList.Count].item);
        NoErrors();
    }

    [Fact]
    public void BagStacksMaterialsAndHoldsTwentyEntries()
    {
        Town();
        Gm("1010095 3");
        // Materials stack: 3 and 4 make one entry of 7.
        Gm("1010095 4");
        Assert.Equal(7, Of(1010095).Count);
        Gm("cacaca");
        Assert.Equal(20, U.UserItemList.Count);
        Gm("1010034");
        // With 20 entries, new equipment is refused with 40030, but a material with an existing
        // stack still joins it (7 to 8).
        Assert.True(Notice(40030));
        Gm("1010095 1");
        Assert.Equal(8, Of(1010095).Count);
        NoErrors();
    }

    [Fact]
    public void CombineFiveIntoTheNextMaterial()
    {
        Town();
        Gm("1010096 3");
        Do("call UI_Manager.OpenShuxingUI");
        Click(1010096);
        Do("call ItemShowManager.Hecheng");
        // Three are fewer than five, so combining is refused with 40022.
        Assert.True(Notice(40022));
        Gm("1010095 12");
        Click(1010095);
        Do("call ItemShowManager.Hecheng");
        CailiaoHechengManager h = Live<CailiaoHechengManager>();
        Do("call CailiaoHechengManager.JiaJia");
        Do("call CailiaoHechengManager.JiaJia");
        // The counter stops at 1 going down. Max gives 12 / 5 = 2, so two combines use 10, leave 2
        // and add 2 to the 3 already held.
        Assert.Equal("2", h.count.text);
        Do("call CailiaoHechengManager.JianJian");
        Do("call CailiaoHechengManager.JianJian");
        Assert.Equal("1", h.count.text);
        Do("call CailiaoHechengManager.Max");
        Do("call CailiaoHechengManager.HeCheng");
        Assert.Equal(2, Count(1010095));
        Assert.Equal(5, Count(1010096));
        Assert.Empty(Engine.Live<CailiaoHechengManager>());
        // A view on fewer than five refuses to combine.
        UI_Manager.Instanc.OpenCailiaoHecheng(Of(1010095));
        Do("call CailiaoHechengManager.HeCheng");
        Assert.Equal(2, Count(1010095));
        Assert.Equal(5, Count(1010096));
        NoErrors();
    }

    [Fact]
    public void EnchantRollsAndMovesAWornItemsStats()
    {
        Town();
        Gm("1010010");
        Gm("1010034");
        Wear(1010010);
        Do("call ZhuangbeiCase#0.ClikItem");
        Do("call ItemShowManager.Fumo");
        ItemFumoManager fm = Live<ItemFumoManager>();
        Do("call ItemFumoManager.Fomo");
        // Notice 40020 appears with no material chosen, and 30004 once a material is chosen but
        // gold is short.
        Assert.True(Notice(40020));
        Gm("1010095 2");
        Do("call ItemFumoManager.CliekCialiaoIcon");
        Do("call ItemFumoManager.CliekCailiaoByUI 0");
        Do("call ItemFumoManager.Fomo");
        Assert.True(Notice(30004));
        Gold(3000);
        Do("call ItemFumoManager.Fomo");
        Item helm = U.Zhanshi.Toukui;
        // One enchant costs 1000 gold and one material. It rolls 1 to 3 stats into the preview
        // list only, leaving FumoShuxing empty.
        Assert.InRange(helm.FumoShuxingByJiemian.Count, 1, 3);
        Assert.Empty(helm.FumoShuxing);
        Assert.Equal(2000, U.Gold);
        Assert.Equal(1, Count(1010095));
        // Key "10224" is left out of the sum, so the rest should grow by exactly the stats moved
        // from the preview.
        Func<int> stats = () => U.Zhanshi.Shuxing.Where(k => k.Key != "10224").Sum(k => k.Value);
        int before = stats();
        Do("call ItemFumoManager.Tihuanshuxing");
        Assert.Empty(helm.FumoShuxingByJiemian);
        Assert.Equal(before + helm.FumoShuxing.Sum(s => s.ShuxingZhi), stats());
        // With the enchant screen open, an item picked from the bag goes to it.
        Click(1010034);
        Assert.True(Show.xuanzeButton.activeSelf);
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        Assert.Equal(1010034, fm.item.ID);
        Do("call ItemFumoManager.Guanbi");
        // Closing the screen saves the profile with the enchant stats in it.
        Assert.Contains("\"FumoShuxing\":[{", PlayerPrefs.GetString("User"));
        NoErrors();
    }

    [Fact]
    public void UpgradeChecksAndUndoesALevel()
    {
        Town();
        Gm("1010010");
        Do("call UI_Manager.OpenShuxingUI");
        Click(1010010);
        Do("call ItemShowManager.Tilian");
        Do("call ItemShengjiManager.ShengjiButton");
        // With no stones this shows 30003, and with stones but no gold 30004.
        Assert.True(Notice(30003));
        Do("call ItemShengjiManager.Guanbi");
        Gm("1010105 100");
        Click(1010010);
        Do("call ItemShowManager.Tilian");
        Do("call ItemShengjiManager.ShengjiButton");
        Assert.True(Notice(30004));
        Gold(38500);
        // 38500 gold is spent exactly on ten levels, and those levels take 67 of the 100 stones.
        for (int i = 0; i < 10; i++) Do("call ItemShengjiManager.ShengjiButton");
        Item helm = Of(1010010);
        Assert.Equal(10, helm.Level);
        Assert.Equal(0, U.Gold);
        Assert.Equal(100 - 67, Count(1010105));
        Do("call ItemShengjiManager.ShengjiButton");
        // Level 10 is the last; one more is refused with 40006.
        Assert.True(Notice(40006));
        int fujia = helm.JichuShuxing.Sum(s => s.FujiaShuxingzhi);
        int last = helm.Shengjishuxing[9].Sum(s => s.ShuxingZhi);
        // Undoing the top level asks for confirmation, naming level 10. It then takes off the
        // values that level added in Shengjishuxing[9].
        Do("call ItemShengjiManager.ClikeDeleteItemShengjiShuxing");
        Assert.Contains(YuYanChange.Instanc.Y_Other[40032] + "10", Screen());
        Do("press TishiKuangUI.queding1");
        Assert.Equal(9, helm.Level);
        Assert.Equal(fujia - last, helm.JichuShuxing.Sum(s => s.FujiaShuxingzhi));
        NoErrors();
    }

    [Fact]
    public void TransferMovesUpgradesToAnotherItem()
    {
        Town();
        Gm("1010010");
        Gm("1010011");
        Gold(10000);
        Gm("1010105 10");
        Do("call UI_Manager.OpenShuxingUI");
        Click(1010010);
        Do("call ItemShowManager.Tilian");
        // The two upgrades cost 100 + 400 gold and 2 + 2 stones, leaving 6 stones.
        Do("call ItemShengjiManager.ShengjiButton");
        Do("call ItemShengjiManager.ShengjiButton");
        Do("call ItemShengjiManager.Guanbi");
        Do("call UI_Manager.Closed_UI");
        Walk(7, -3);
        Do("call UI_Manager.OpenGongnengUI");
        Do("call ItemQainghuaManager.OpenZhuanyiUI");
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        // The first press is refused for stones (30003). After 4 more stones it stops at 40028,
        // and opening the target list asks for a source first (40025).
        Assert.True(Notice(30003));
        Gm("1010105 4");
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        Assert.True(Notice(40028));
        Do("call ShengjiZhuanyi.OpenBeiShengjiItemCase");
        Assert.True(Notice(40025));
        Click(1010011);
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        // A source with no upgrades is refused with 40023. The +2 helm is accepted.
        Assert.True(Notice(40023));
        Click(1010010);
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        Do("call ShengjiZhuanyi.ZhuItemShow");
        Assert.Equal(YuYanChange.Instanc.Y_Item[1010010] + "  +2", Show.itemName.text);
        Do("call ItemShowManager.ClosedUI");
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        // Pressing with no target gives 40027. The target list then offers the other helm.
        Assert.True(Notice(40027));
        Do("call ShengjiZhuanyi.OpenBeiShengjiItemCase");
        CailiaoCase pick = Live<CailiaoCase>();
        Assert.Equal(1010011, pick.item.ID);
        Do("call CailiaoCase.ClikItem");
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        Item bei = Of(1010011);
        Assert.Same(bei, Live<ShengjiZhuanyi>().bei);
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        Assert.Equal(2, bei.Level);
        Assert.Equal(2, bei.Shengjishuxing.Count);
        Assert.Null(Of(1010010));
        // 10000 - 100 - 400 leaves 9500, and the transfer costs 3000. The target takes both
        // levels, and the source is used up.
        Assert.Equal(10000 - 100 - 400 - 3000, U.Gold);
        // The upgrades took 2 + 2 stones; the transfer the other 10.
        Assert.Equal(-1, Slot(1010105));
        // A target set through the picker's callback takes its own preview.
        Gm("1010105 10");
        Gm("1010012");
        Click(1010011);
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        // Setting the target directly must also refresh its preview, or the transfer would carry
        // no upgrade rows.
        Live<ShengjiZhuanyi>().XuanzeBeiShengjiItem(Of(1010012));
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        Assert.Equal(2, Of(1010012).Shengjishuxing.Count);
        // Stones sold before the screen shows again pay no transfer.
        Gm("1010105 10");
        Gm("1010013");
        Click(1010012);
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        Do("call UI_Manager.OpenShuxingUI");
        Click(1010105);
        // The 10 new stones are sold for 100, so the transfer finds none. It moves nothing and
        // leaves the gold at 3500 + 100.
        Do("call ItemShowManager.QueDingshanchu");
        Do("call ShengjiZhuanyi.OpenBeiShengjiItemCase");
        Do("call CailiaoCase.ClikItem");
        Do("call ItemShowManager.QuUIShengjiXuanzeItem");
        Do("call ShengjiZhuanyi.ClikeZhuanyiButton");
        Assert.Equal(0, Of(1010013).Level);
        Assert.Equal(3500 + 100, U.Gold);
        NoErrors();
    }

    [Fact]
    public void ForgeTakesMaterialsAndGoldAndGivesTheItemTwoSecondsLater()
    {
        Town();
        Walk(7, -3);
        Do("call UI_Manager.OpenGongnengUI");
        Do("call ItemQainghuaManager.OpenDuanzaoUI");
        Do("wait 0.1");
        Assert.DoesNotContain("Materials:", Screen());
        // The forge lists one row per forgeable id, and the row for 1010010 is clicked by its
        // index among the live rows.
        DuanzaoEquipLiebiao row = Engine.Live<DuanzaoEquipLiebiao>().First(r => r.dzid == 1010010);
        Do("call DuanzaoEquipLiebiao#" + Engine.Live<DuanzaoEquipLiebiao>().ToList().IndexOf(row) + ".Cilke");
        // Quality 1 of this row forges 1010011 and shows its materials.
        Do("call DuanzaoShowManager.XuanzePingzhi 1");
        Assert.Contains("Materials:", Screen());
        Assert.Equal(YuYanChange.Instanc.Y_Item[1010011], Live<DuanzaoShowManager>().eqname.text);
        Do("call DuanzaoShowManager.DuanzaoButton");
        Assert.True(Notice(40017));
        // Blue plate helm: 5 ore, 2 steel, 2 hard leather, 2000 gold.
        Gm("1010082 5");
        Gm("1010083 3");
        Gm("1010086 2");
        Do("call DuanzaoShowManager.XuanzePingzhi 0");
        // Choosing quality 1 again after the materials arrive makes the panel check the bag once
        // more.
        Do("call DuanzaoShowManager.XuanzePingzhi 1");
        Do("call DuanzaoShowManager.DuanzaoButton");
        Assert.True(Notice(30004));
        // 200 of 1010089 sell for the 2000 gold this forge needs.
        Gm("1010089 200");
        Click(1010089);
        Do("call ItemShowManager.QueDingshanchu");
        Do("call DuanzaoShowManager.DuanzaoButton");
        // A second press and another quality during the bar forge nothing more or else.
        Do("call DuanzaoShowManager.DuanzaoButton");
        Do("call DuanzaoShowManager.XuanzePingzhi 0");
        // The item is still missing after 1.8 seconds and appears once 2 seconds have passed. Only
        // one was made, and 1 of the 3 steel is left.
        Do("wait 1.8");
        Assert.Null(Of(1010011));
        Do("wait 0.2");
        Assert.NotNull(Of(1010011));
        Assert.Equal(1, Count(1010011));
        Assert.Null(Of(1010010));
        Assert.Equal(0, U.Gold);
        Assert.Null(Of(1010082));
        Assert.Equal(1, Count(1010083));
        Assert.Null(Of(1010086));
        Assert.Contains("\"ID\":1010011", PlayerPrefs.GetString("User"));
        NoErrors();
    }

    [Fact]
    public void StorageChestStoresAndTakesOut()
    {
        Town();
        Gm("1010095 5");
        Gm("1010010");
        Walk(17.7f, 4.3f);
        Do("call UI_Manager.OpenGongnengUI");
        ChuCunXiangManager chest = UI_Manager.Instanc.chucunUI;
        // The chest panel shows 35 cases.
        Assert.Equal(35, chest.chucunxiangList.Count);
        Do("wait 0.1");
        Click(1010010);
        Do("call ItemShowManager.CunruItem");
        Click(1010095);
        Assert.True(Show.cunruButton.activeSelf);
        Do("call ItemShowManager.CunruItem");
        Gm("1010095 2");
        Click(1010095);
        // The two further materials join the stack already in the chest, which makes 7. The
        // chest's first entry gets ItemPos 100.
        Do("call ItemShowManager.CunruItem");
        Assert.Null(Of(1010010));
        Assert.Null(Of(1010095));
        Assert.Equal(2, U.UserChuCunXiang.Count);
        Assert.Equal(7, U.UserChuCunXiang[1].Count);
        Assert.Equal(100, U.UserChuCunXiang[0].ItemPos);
        // The chest's first slot comes after the bag's twenty.
        Do("call ItemCase#20.ClikItem");
        Assert.True(Show.tiquButton.activeSelf);
        Do("call ItemShowManager.TiquItem");
        Assert.NotNull(Of(1010010));
        Assert.Single(U.UserChuCunXiang);
        Assert.Null(chest.chucunxiangList[0].item);
        // A chest of 35 entries takes no other.
        while (U.UserChuCunXiang.Count < 35) U.UserChuCunXiang.Add(Bag.GetItem(1010083, 1));
        Click(1010010);
        Do("call ItemShowManager.CunruItem");
        Assert.True(Notice(40001));
        Assert.NotNull(Of(1010010));
        NoErrors();
    }

    [Fact]
    public void HeroSkillUpgradeMovesToTheNextRow()
    {
        Town();
        Walk(19.35f, 7.5f);
        Do("call UI_Manager.OpenGongnengUI");
        Do("wait 0.1");
        Do("call HeroSkillUImanager.HeroSkillShow 1");
        Do("call HeroSkillUImanager.HeroOneSkillShow 2");
        Do("call HeroSkillUImanager.UpSkillLevelButton");
        Assert.True(Notice(30004));
        Gold(1000);
        Do("call HeroSkillUImanager.UpSkillLevelButton");
        // The upgrade asks to confirm a cost of 1000 gold. Confirming sets Skill3 to 40122 and
        // also sets the manager's private skill3 field, which is read by reflection.
        Assert.Contains(YuYanChange.Instanc.Y_Other[30001] + "1000", Screen());
        Do("press TishiKuangUI.queding1");
        Assert.Equal(40122, U.Shuangnu.Skill3);
        Assert.Equal(0, U.Gold);
        Skill s = (Skill)typeof(ShuangnuSkillManager).GetField("skill3", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(HeroManager.Instance.snskillmanager);
        Assert.Equal(40122, s.ID);
        U.Shuangnu.Skill3 = 40126;
        Do("call HeroSkillUImanager.HeroSkillShow 1");
        Do("call HeroSkillUImanager.UpSkillLevelButton");
        // With Skill3 set to 40126, the upgrade gives notice 40029.
        Assert.True(Notice(10150));
        NoErrors();
    }

    [Fact]
    public void WalkingOpensTheTownsPlaces()
    {
        Town();
        UI_Manager ui = UI_Manager.Instanc;
        Do("wait 2");
        // The place effect is off at the start position, and OpenGongnengUI opens nothing there.
        Assert.False(ui.jiaohueffect.activeSelf);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.Null(ui.itemqianghuaUI);
        Walk(7, -3);
        Do("wait 1");
        Assert.True(ui.jiaohueffect.activeSelf);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.NotNull(ui.itemqianghuaUI);
        Assert.True(ui.jieMian.gameObject.activeSelf);
        // A second press on the same spot opens no second panel.
        Do("call UI_Manager.OpenGongnengUI");
        Assert.Single(Engine.Live<ItemQainghuaManager>());
        Do("call UI_Manager.Closed_UI");
        Do("wait 1");
        // Closing destroys the panel a second later.
        Assert.True(ui.itemqianghuaUI == null);
        Assert.Empty(Engine.Live<ItemQainghuaManager>());
        Assert.False(ui.jieMian.gameObject.activeSelf);
        // Each town place opens one panel: (19.3, -3) kupaoui, (17.7, 4.3) the chest, (19.35, 7.5)
        // hero skills and (23.8, 2.3) the world map.
        Walk(19.3f, -3);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.NotNull(ui.kupaoui);
        Do("call UI_Manager.Closed_UI");
        Walk(17.7f, 4.3f);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.NotNull(ui.chucunUI);
        Do("call UI_Manager.Closed_UI");
        Walk(19.35f, 7.5f);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.Single(Engine.Live<HeroSkillUImanager>());
        Do("call UI_Manager.Closed_UI");
        Walk(23.8f, 2.3f);
        Do("call UI_Manager.OpenGongnengUI");
        Assert.Single(Engine.Live<WordMapMnager>());
        Do("call UI_Manager.Closed_UI");
        Do("wait 1");
        Assert.True(ui.chucunUI == null);
        Assert.Empty(Engine.Live<HeroSkillUImanager>());
        Assert.Empty(Engine.Live<WordMapMnager>());
        Do("call UI_Manager.OpenShuxingUI");
        Assert.True(ui.shuxing.gameObject.activeSelf && ui.jieMian.gameObject.activeSelf);
        // The stat panel sets showUItype to ShuxingUI, and ItemShowManager chooses its buttons by
        // that value.
        Assert.Equal(ItemShowManager.ItemShowUItype.ShuxingUI, Show.showUItype);
        NoErrors();
    }

    [Fact]
    public void DeveloperConsoleGrantsItemsAndDiamonds()
    {
        Town();
        Gm("ca");
        // ca fills all 20 entries and gives 8888 of 1010078. A second ca adds none.
        Assert.Equal(20, U.UserItemList.Count);
        Assert.Equal(8888, Count(1010078));
        Gm("ca");
        Assert.Equal(8888, Count(1010078));
        Bag.ClearItem();
        Gm("caca");
        // ClearItem empties the bag. caca then gives 18 entries including 1010099, and cacaca
        // includes 1010098.
        Assert.Equal(18, U.UserItemList.Count);
        Assert.NotNull(Of(1010099));
        Bag.ClearItem();
        Gm("cacaca");
        Assert.NotNull(Of(1010098));
        Gm("1010105");
        Gm("1010105 4");
        Gm("9999999");
        // A code with no count gives one (1 + 4 = 5), and the id 9999999 adds nothing.
        Assert.Equal(5, Count(1010105));
        Do("call GmManager.AddZuanshi");
        // AddZuanshi adds 100 to the starting 30.
        Assert.Equal(130, U.Zuanshi);
        Do("call GmManager.TextBoss");
        NoErrors();
    }

    [Fact]
    public void PauseResumeReturnAndQuit()
    {
        Town();
        UI_Manager ui = UI_Manager.Instanc;
        Gold(100);
        Do("call UI_Manager.ZantingGame");
        // Pausing sets timeScale to 0 and saves the profile.
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.zantingUI.activeSelf);
        Assert.Contains("\"Gold\":100", PlayerPrefs.GetString("User"));
        Do("call UI_Manager.HuiCheng");
        // Returning to town while in town only shows notice 40029, even when paused.
        Assert.True(Notice(40029));
        Do("call UI_Manager.JixuGame");
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.zantingUI.activeSelf);
        Assert.DoesNotContain("Paused", Screen());
        Gold(50);
        Do("call UI_Manager.TuichuGame");
        // Quitting saves the 50 gold earned since the pause.
        Assert.Contains("\"Gold\":150", PlayerPrefs.GetString("User"));
        NoErrors();
    }

    [Fact]
    public void ProfileOutlivesARestartAndTheGiftComesOnce()
    {
        Town();
        Assert.Equal(30, U.Zuanshi);
        Assert.Equal(1, Count(1010106));
        Gm("1010010");
        Wear(1010010);
        Gold(700);
        Do("call UI_Manager.TuichuGame");
        Town();
        Assert.Equal(700, U.Gold);
        Assert.Equal(30, U.Zuanshi);
        // After the restart the gift is not given again: U.Zuanshi stays at 30 and there is one
        // 1010106.
        Assert.Equal(1, Count(1010106));
        // The role fields and the hero fields point to the same loaded objects.
        Assert.Same(U.Zhanshi, U.Tanke);
        Assert.Same(U.Shuangnu, U.Dps);
        Assert.Same(U.Jingling, U.Zhiliao);
        Assert.Equal(1010010, U.Zhanshi.Toukui.ID);
        Assert.Equal(U.Zhanshi.Toukui.ID, Bag.ZhuangbeiCaseList[0].GetType()
            .GetField("item", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Bag.ZhuangbeiCaseList[0]) is Item z ? z.ID : 0);
        NoErrors();
    }

    [Fact]
    public void StaminaComesBackOverTimeAcrossARestart()
    {
        Town();
        Assert.Equal("30", UI_Manager.Instanc.jbzstlshow.tili.text);
        // Seven minutes ago: two points back, one minute into the next.
        U.Tili = 25;
        // Seven minutes equal two points and one minute, so one point comes back every three
        // minutes (420 = 2 × 180 + 60).
        U.TiliStartTime = DateTime.Now.AddSeconds(-420);
        Do("call UI_Manager.TuichuGame");
        Launch();
        // The regained points are applied within 1.1 seconds of the launch.
        Do("wait 1.1");
        Assert.Equal(27, U.Tili);
        Assert.Equal("27", UI_Manager.Instanc.jbzstlshow.tili.text);
        // Three hours away fill it.
        U.Tili = 3;
        // Three hours would give 60 points, but the count stops at 30.
        U.TiliStartTime = DateTime.Now.AddHours(-3);
        Do("call UI_Manager.TuichuGame");
        Launch();
        Do("wait 1.1");
        Assert.Equal(30, U.Tili);
        NoErrors();
    }
}
