/*
 * Plays the town's shop screens and help pages through the host's commands and checks what each
 * purchase charges, what it gives and when it is refused. Each test enters the town with a fresh
 * save, where U.Zuanshi and U.Tili both start at 30 and the bag holds the gift entry 1010106. A
 * test then moves these values with UserManager calls and reads the results from the profile, the
 * panels' activeSelf flags and the printed screen. Refusals are matched against the language
 * table's text for a notice id, so the tests don't depend on any one language.
 */
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The shop (stamina, gold, the bundle) and the help pages, played in the town.</summary>
public class ShopTests : Play
{
    ShoppingManger Shop { get { return ShoppingManger.Instance; } }

    /// <summary>Fills the bag with pieces of equipment (which never stack) up to n entries.</summary>
    void Bag(int n)
    {
        while (U.UserItemList.Count < n) Do("call ItemCaseManager.ShengchengZhuangbei");
    }

    [Fact]
    public void StaminaBoughtWithDiamondsUpToThirty()
    {
        Town();
        Do("call ShoppingManger.BuyTili");
        Assert.True(Shop.buyTiliUI.activeSelf);
        Assert.Contains("10 diamonds: +30 stamina", Screen());
        // Town leaves U.Tili at 30, so these two calls bring it to 20. ZStili then costs 10 of
        // U.Zuanshi (30 to 20), brings U.Tili back to 30 and closes buyTiliUI.
        Do("call UserManager.AddTili 30");
        Do("call UserManager.AddTili -10");
        Do("call ShoppingManger.ZStili");
        Assert.Equal(30, U.Tili);
        Assert.Equal(20, U.Zuanshi);
        Assert.False(Shop.buyTiliUI.activeSelf);
        NoErrors();
    }

    [Fact]
    public void StaminaForDiamondsRefusedAt25OrWithTooFewDiamonds()
    {
        Town();
        // These two calls leave U.Tili at 25, which the later 24 after one more -1 confirms. A
        // purchase at 25 is refused with notice 40051 and spends nothing.
        Do("call UserManager.AddTili 30");
        Do("call UserManager.AddTili -5");
        Do("call ShoppingManger.BuyTili");
        Do("call ShoppingManger.ZStili");
        Assert.Contains(Other(40051), Screen());
        Assert.Equal(30, U.Zuanshi);
        Do("call UserManager.AddTili -1");
        // 30 - 21 leaves 9, one short of the 10 the purchase costs, so ZStili shows 30006, keeps
        // U.Tili at 24 and leaves buyTiliUI open.
        Do("call UserManager.AddZuanshi -21");
        Do("call ShoppingManger.ZStili");
        Assert.Contains(Other(30006), Screen());
        Assert.Equal(24, U.Tili);
        Assert.Equal(9, U.Zuanshi);
        Assert.True(Shop.buyTiliUI.activeSelf);
        NoErrors();
    }

    [Fact]
    public void StaminaByAdOnlyWhenAnAdIsReady()
    {
        Town();
        Do("call UserManager.AddTili 30");
        Do("call UserManager.AddTili -25");
        Do("call ShoppingManger.BuyTili2");
        // U.Tili is 5 here. With no ad ready, GGtili shows 40052 and changes nothing.
        Advertisement.ready = false;
        Do("call ShoppingManger.GGtili");
        Assert.Contains(Other(40052), Screen());
        Assert.Equal(5, U.Tili);
        Assert.True(Shop.buyTiliUI2.activeSelf);
        Advertisement.ready = true;
        // A skipped ad gives nothing.
        Advertisement.result = ShowResult.Skipped;
        Do("call ShoppingManger.GGtili");
        Assert.Equal(5, U.Tili);
        Assert.True(Shop.buyTiliUI2.activeSelf);
        Advertisement.result = ShowResult.Finished;
        // Only a finished ad pays. It brings U.Tili from 5 to 30, costs no U.Zuanshi and closes
        // buyTiliUI2.
        Do("call ShoppingManger.GGtili");
        Assert.Equal(30, U.Tili);
        Assert.Equal(30, U.Zuanshi);
        Assert.False(Shop.buyTiliUI2.activeSelf);
        NoErrors();
    }

    [Fact]
    public void GoldBoughtWithDiamonds()
    {
        Town();
        // The 130 added to the starting 30 makes 160. The three packages use exactly that and give
        // 270000 gold in all, so the fourth purchase finds 0 and is refused.
        Do("call UserManager.AddZuanshi 130");
        Do("call ShoppingManger.OpenUI");
        Assert.True(Shop.buyUI.activeSelf);
        Do("call ShoppingManger.BuyJinbi1");
        Do("call ShoppingManger.BuyJinbi2");
        Do("call ShoppingManger.BuyJinbi3");
        Assert.Contains(Other(40050), Screen());
        Assert.Equal(270000, U.Gold);
        Assert.Equal(0, U.Zuanshi);
        Do("call ShoppingManger.BuyJinbi1");
        Assert.Contains(Other(30006), Screen());
        Assert.Equal(270000, U.Gold);
        Do("call ShoppingManger.ClosedJinbiUI");
        Assert.False(Shop.buyUI.activeSelf);
        NoErrors();
    }

    [Fact]
    public void BundleBoughtOnceAndItsButtonStaysHidden()
    {
        Town();
        Assert.True(Shop.libaoBut.activeSelf);
        Do("call ShoppingManger.LiBaoShow");
        Do("call ShoppingManger.LiBaoItemShow 0");
        Assert.Contains("Star Staff", Screen());
        // The bundle costs 20 (30 to 10) and gives 50000 gold and five ids in this order. Entry 0
        // counts 2 because the bundle's 1010106 stacks onto the gift one already in the bag.
        Do("call ShoppingManger.GoumaiLibao");
        Assert.Equal(50000, U.Gold);
        Assert.Equal(10, U.Zuanshi);
        int[] ids = { 1010106, 1010076, 1010044, 1010036, 1010105 };
        Assert.Equal(ids, U.UserItemList.Select(i => i.ID));
        Assert.Equal(2, U.UserItemList[0].Count);
        Assert.Equal(100, U.UserItemList[4].Count);
        Assert.False(Shop.libaoUI.activeSelf);
        Assert.False(Shop.libaoBut.activeSelf);
        // After a restart, libaoBut stays hidden and the bag keeps its five entries.
        Launch();
        Assert.False(Shop.libaoBut.activeSelf);
        Assert.Equal(5, U.UserItemList.Count);
        NoErrors();
    }

    [Fact]
    public void BundleNeedsRoomForFiveAndTwentyDiamonds()
    {
        Town();
        // The gift entry is already there, so Bag(16) adds 15 pieces. Sixteen entries leave too
        // little room, and notice 40030 refuses the bundle without charging.
        Bag(16);
        Do("call ShoppingManger.GoumaiLibao");
        Assert.Contains(Other(40030), Screen());
        Assert.Equal(30, U.Zuanshi);
        Assert.Equal(16, U.UserItemList.Count);
        // Clearing PlayerPrefs lets the next Town start as a new player again, with 30 of
        // U.Zuanshi and the gift entry.
        PlayerPrefs.DeleteAll();
        Town();
        Bag(15);
        // 30 - 11 = 19, below the 20 needed, so this attempt is refused. After the +1 the purchase
        // spends all 20. The 15 entries become 19, not 20, because 1010106 stacks.
        Do("call UserManager.AddZuanshi -11");
        Do("call ShoppingManger.GoumaiLibao");
        Assert.Contains(Other(30006), Screen());
        Assert.Equal(15, U.UserItemList.Count);
        Do("call UserManager.AddZuanshi 1");
        Do("call ShoppingManger.GoumaiLibao");
        Assert.Equal(0, U.Zuanshi);
        Assert.Equal(19, U.UserItemList.Count);
        // The saved "libao" flag of 1 is what keeps the bundle button hidden on later launches.
        Assert.Equal(1, PlayerPrefs.GetInt("libao"));
        NoErrors();
    }

    [Fact]
    public void HelpPagesInTheChosenLanguage()
    {
        Launch();
        // Language 1 is chosen before starting, so the help texts below come from that table.
        Do("call StarGmaeUiManager.XuanzeYuyan 1");
        Do("call StarGmaeUiManager.ChangeYuan");
        Do("call StarGmaeUiManager.KaishiGame");
        Do("wait 1");
        Do("call HelpUIManager.Open");
        Assert.Contains("查看帮助", Screen());
        // Opening a page replaces the index text, Fanhui goes back, and Guanbi removes every live
        // HelpUI.
        Do("call HelpUI.OpenTie");
        Assert.Contains("锻造", Screen());
        Assert.Contains("返回", Screen());
        Assert.DoesNotContain("查看帮助", Screen());
        Do("call HelpUI.Fanhui");
        Assert.DoesNotContain("锻造", Screen());
        Do("call HelpUI.OpenKuang");
        Assert.Contains("矿洞寻宝", Screen());
        Do("call HelpUI.Fanhui");
        Do("call HelpUI.OpenJieng");
        Assert.Contains("使用金币升级英雄技能", Screen());
        Do("call HelpUI.Fanhui");
        Do("call HelpUI.OpenChuan");
        Assert.Contains("扫荡", Screen());
        Do("call HelpUI.Guanbi");
        Assert.Empty(Engine.Live<HelpUI>());
        NoErrors();
    }
}
