using System;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;

/// <summary>Boss maps: the boss of the chosen difficulty, the buy-buff offer, buffs and debuffs,
/// the victory and its rewards, the boss record.</summary>
public class BossTests : Play
{
    BuyBuffManager Offer { get { return BuyBuffManager.Instance; } }
    PlayerMove[] Party { get { return new[] { Heroes.hero1, Heroes.hero2, Heroes.hero3 }; } }

    /// <summary>Starts the game, walks to the world map in the town and picks boss 0 at the
    /// difficulty n (0 normal, 1 hard, 2 hell).</summary>
    void Pick(int n)
    {
        WorldMap();
        Do("call WordMapMnager.ClikeBossUI 0");
        Do("call WordMapMnager.ChangeNandu " + n);
    }

    void WorldMap()
    {
        Town();
        Do("stick 1 0");
        Do("wait " + (23.8f / (Heroes.xuanzehero.moveSpeed * 0.01f)).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Do("stick 0 0");
        Do("call UI_Manager.OpenGongnengUI");
        Do("call WordMapMnager.XuanZeMu");
    }

    /// <summary>The level map's portal: boss 0's map (build index 9).</summary>
    void EnterBoss()
    {
        Do("call UI_Manager.Closed_UI");
        Do("call MapQieHuan.QiehuanMap 9 Boss");
        Do("wait 2");
    }

    MonsterMove Boss { get { return Engine.Live<MonsterMove>().Single(m => m.db != null && m.db.Isboss); } }

    [Fact]
    public void BossMapSetsUpTheBossOfTheDifficultyAndSellsTheBonus()
    {
        Pick(1);
        EnterBoss();
        Assert.Equal(HeroManager.SenceType.Boss, Heroes.sencetype);
        Assert.Equal(30002, Boss.db.ID);
        Assert.Equal(6000, Boss.Hp);
        Assert.Contains(Boss, MonsterListBySence.Instance.monsterListBysence);
        Assert.True(Offer.UI.activeSelf);
        Assert.NotEmpty(Offer.ggao.text);
        Assert.Contains(Offer.ggao.text, Screen());
        // 10 diamonds, or a refusal.
        U.Zuanshi = 9;
        Do("call BuyBuffManager.BuyBuff 2");
        Assert.Contains(Other(30006), Screen());
        Assert.All(Party, h => Assert.Equal(1f, h.damagerBili));
        U.Zuanshi = 10;
        Do("call BuyBuffManager.BuyBuff 2");
        Assert.Equal(0, U.Zuanshi);
        Assert.False(Offer.UI.activeSelf);
        Assert.Equal("10%", Offer.show1.text);
        Assert.All(Party, h => Assert.Equal(1.1f, h.damagerBili, 3));
        Assert.All(Party, h => Assert.Equal(0.1f, h.shanghaijianmian, 3));
        // A second press while it is on buys nothing more.
        U.Zuanshi = 10;
        Do("call BuyBuffManager.BuyBuff 2");
        Assert.Equal(10, U.Zuanshi);
        // Off with the map change, once: the next boss map sells it again by an ad.
        Do("call MapQieHuan.QiehuanMap 2 Zhucheng");
        Do("wait 2");
        Assert.All(Party, h => Assert.Equal(1f, h.damagerBili));
        Assert.All(Party, h => Assert.Equal(0f, h.shanghaijianmian));
        Assert.False(Offer.buffshow.activeSelf);
        EnterBoss();
        Assert.True(Offer.UI.activeSelf);
        Do("call BuyBuffManager.BuyBuff 0");
        Assert.All(Party, h => Assert.Equal(1.1f, h.damagerBili, 3));
        Assert.All(Party, h => Assert.Equal(0.1f, h.shanghaijianmian, 3));
        NoErrors();
    }

    [Fact]
    public void ClearedDifficultyHasNoOfferNorNewRecordAndNoAdNoBonus()
    {
        Pick(0);
        U.KillBoss.Boss1_1SkillType = KillBossData.KillBossType.Kuannan;
        Do("call WordMapMnager.ClikeBossUI 0");
        EnterBoss();
        Assert.Equal(30001, Boss.db.ID);
        Assert.False(Offer.UI.activeSelf);
        UnityEngine.Advertisements.Advertisement.ready = false;
        Do("call BuyBuffManager.BuyBuff 0");
        Assert.Contains(Other(40052), Screen());
        Assert.All(Party, h => Assert.Equal(1f, h.damagerBili));
        // A win below the record leaves it.
        KillBoss();
        Assert.Equal(MonsterMove.MonsterStat.Die, Boss.statType);
        Assert.Equal(KillBossData.KillBossType.Kuannan, U.KillBoss.Boss1_1SkillType);
        NoErrors();
    }

    /// <summary>The warrior strikes the boss, set to its last hit point.</summary>
    void KillBoss()
    {
        Boss.Hp = 1;
        for (int n = 0; n < 10 && Boss.Hp > 0; n++)
        {
            Do("key J");
            Do("wait 0.5");
            Do("call ZhanshiSkillModelEvent.Attack");
            Do("wait 0.5");
        }
    }

    [Fact]
    public void BossKillOpensTheVictoryWritesTheRecordAndOpensTheNextBoss()
    {
        UnityEngine.Random.rng = new System.Random(3);
        Pick(0);
        EnterBoss();
        Do("call BuyBuffManager.Closed");
        U.Zuanshi = 0;
        KillBoss();
        Assert.Equal(MonsterMove.MonsterStat.Die, Boss.statType);
        Assert.Equal(KillBossData.KillBossType.Putong, U.KillBoss.Boss1_1SkillType);
        Assert.Empty(Engine.Live<BossShengLiUI>());
        Do("wait 6");
        BossShengLiUI sl = Engine.Live<BossShengLiUI>().Single();
        Assert.Equal(Other(40053), sl.shengli.text);
        // Drops 280001 and 280002: gold from the second, 2-3 diamonds for normal.
        Do("wait 1");
        Assert.InRange(U.Gold, 500, 800);
        Assert.Equal(":  " + U.Gold, sl.glodText.text);
        Assert.InRange(U.Zuanshi, 2, 3);
        Do("wait 4");
        Item[] got = sl.jlList.Where(c => c.item != null).Select(c => c.item).ToArray();
        Assert.InRange(got.Length, 2, 3);
        Assert.All(got, it => Assert.Contains(it, U.UserItemList));
        Assert.True(sl.hcbutton.gameObject.activeSelf);
        Do("press BossShengLiUI.hcbutton");
        Do("wait 2");
        Assert.Equal(2, Engine.active.index);
        // The saved record opens boss 1 on the world map.
        WorldMap();
        Assert.Equal(KillBossData.KillBossType.Putong, U.KillBoss.Boss1_1SkillType);
        Do("call WordMapMnager.ClikeBossUI 1");
        Do("call WordMapMnager.StartTiaoZhan");
        Do("wait 1");
        Assert.Equal(5, Engine.active.index);
        NoErrors();
    }

    [Fact]
    public void BuffsShowTheirTimersWorkWhileTheyLastAndEndUndone()
    {
        Pick(0);
        EnterBoss();
        Do("call BuyBuffManager.Closed");
        BuffManager bm = BuffManager.Instance;
        // The warrior's shield wall: 20% less damage for 6 s, its icon in his row.
        Do("key J");
        Do("wait 1");
        Do("key U");
        Do("wait 0.1");
        BuffImae icon = Heroes.hero1.buffList.Single();
        Assert.Same(bm.zsparent.transform, icon.transform.parent);
        Assert.Equal(0.2f, Heroes.hero1.shanghaijianmian, 3);
        Do("wait 2");
        Assert.Equal("4", icon.daojishi.text);
        Assert.Contains("4", Screen());
        // The crossbow's poison on the boss: its icon on the target panel, the boss bleeds each second.
        Do("call HeroXuanzeUi.ChengHeroByUI 1");
        Do("call SkillUIBottonManager.SNskill2");
        Do("call ShuangnuSkillEvent.Skill2");
        Do("trigger Boss skill4effect(Clone)");
        BuffImae du = Boss.buffList.Single();
        Assert.Same(bm.mubiaoparent.transform, du.transform.parent);
        int hp = Boss.Hp;
        Do("wait 2");
        Assert.True(Boss.Hp < hp);
        // Both end undone.
        Do("wait 4");
        Assert.Empty(Heroes.hero1.buffList);
        Assert.Equal(0f, Heroes.hero1.shanghaijianmian);
        Assert.True(icon == null);
        Do("wait 10");
        Assert.Empty(Boss.buffList);
        Assert.True(du == null);
        hp = Boss.Hp;
        Do("wait 2");
        Assert.Equal(hp, Boss.Hp);
        NoErrors();
    }

    [Fact]
    public void FightCountdownClearedAndStartedAgainCountsOneSecondAtATime()
    {
        Town();
        EnterBoss();
        Do("call BuyBuffManager.Closed");
        DaoJiShiManager dj = DaoJiShiManager.Instance;
        Until(() => dj.daojishi.gameObject.activeSelf, 5);
        // A map change clears it and the next fight starts it within the same second.
        Do("call DaoJiShiManager.ClerJishi");
        Do("call DaoJiShiManager.Jishikaishi 300");
        Do("wait 2.5");
        Assert.Equal("297", dj.daojishi.text);
        NoErrors();
    }

    [Fact]
    public void TestVictoryPaysDrop280007AndDiamondsByTheDifficulty()
    {
        Pick(2);
        Do("call UI_Manager.Closed_UI");
        U.Zuanshi = 0;
        Do("call GmManager.TextBoss");
        Do("wait 7");
        // Drop 280008 pays 500-800 gold; hell pays 5-9 diamonds.
        Assert.InRange(U.Gold, 500, 800);
        Assert.InRange(U.Zuanshi, 5, 9);
        Do("wait 4");
        BossShengLiUI sl = Engine.Live<BossShengLiUI>().Single();
        // One item of 280007 and two of 280008.
        Assert.Equal(3, sl.jlList.Count(c => c.item != null));
        Assert.True(sl.hcbutton.gameObject.activeSelf);
        NoErrors();
    }
}
