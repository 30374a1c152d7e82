using System;
using System.IO;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;

/// <summary>The adventure: world map, sweeps, level maps, the heroes in combat, defeat and the way
/// back to town.</summary>
public class AdventureTests : Play
{
    System.Collections.Generic.List<MonsterMove> Monsters { get { return MonsterListBySence.Instance.monsterListBysence; } }

    /// <summary>Holds the stick until the selected hero has walked dx along x.</summary>
    void Walk(float dx)
    {
        Do("stick " + Math.Sign(dx) + " 0");
        Do("wait " + (Math.Abs(dx) / (Heroes.xuanzehero.moveSpeed * 0.01f)).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Do("stick 0 0");
    }

    /// <summary>Walks to the world map's spot in the town and opens it.</summary>
    void WorldMap()
    {
        Town();
        Walk(23.8f);
        Do("call UI_Manager.OpenGongnengUI");
    }

    WordMapMnager Map { get { return Live<WordMapMnager>(); } }

    [Fact]
    public void WorldMapShowsBossesAndEntersByTheRecord()
    {
        WorldMap();
        Do("call WordMapMnager.XuanZeMu");
        Assert.True(Map.bossui.activeSelf && !Map.minamap.activeSelf);
        Assert.Equal(YuYanChange.Instanc.Y_Monster[62001], Map.bossname.text);
        Assert.Equal("3000", Map.bosshp.text);
        Do("call WordMapMnager.ClikeBossUI 2");
        Do("call WordMapMnager.ChangeNandu 2");
        Assert.Equal("24000", Map.bosshp.text);
        Assert.Equal(KillBossData.KillBossType.Diyu, Heroes.bossNandu);
        // The drop list of the Diyu spider queen: chests 4, 5 and 6 in three slots.
        Do("call WordMapMnager.ChakanDiaoluo");
        Assert.Equal(YuYanChange.Instanc.Y_Monster[62006], Map.diaoluoshow.shuoming.text);
        Assert.Equal(new[] { "Baoxiang4(Clone)", "Baoxiang5(Clone)", "Baoxiang6(Clone)" },
            Map.diaoluoshow.diaoluoParentList.Select(p => p.transform.GetChild(0).name));
        Do("call BossDiaoluoShow.Closd");
        Do("wait 1");
        Assert.False(Map.diaoluoshow.gameObject.activeSelf);
        Assert.All(Map.diaoluoshow.diaoluoParentList, p => Assert.Equal(0, p.transform.childCount));
        // A later boss waits for the one before it, a harder difficulty for the easier one.
        Do("call WordMapMnager.ChangeNandu 0");
        Do("call WordMapMnager.StartTiaoZhan");
        Assert.Contains(Other(40013), Screen());
        Do("call WordMapMnager.ClikeBossUI 0");
        Do("call WordMapMnager.ChangeNandu 1");
        Do("call WordMapMnager.StartTiaoZhan");
        Assert.Contains(Other(40012), Screen());
        // Boss 1 on hard waits for boss 0 on hard, not on normal.
        U.KillBoss.Boss1_1SkillType = KillBossData.KillBossType.Putong;
        Do("call WordMapMnager.ClikeBossUI 1");
        Do("call WordMapMnager.StartTiaoZhan");
        Do("wait 1");
        Assert.Equal(1, Engine.active.index);
        U.KillBoss.Boss1_1SkillType = KillBossData.KillBossType.Kuannan;
        U.KillBoss.Boss1_2SkillType = KillBossData.KillBossType.Putong;
        Do("call WordMapMnager.ClikeBossUI 1");
        Do("call WordMapMnager.StartTiaoZhan");
        Do("wait 1");
        Assert.Equal(5, Engine.active.index);
        Assert.Equal(25, U.Tili);
        Assert.Equal(12, Heroes.bossBianhao);
        Assert.Equal(KillBossData.KillBossType.Kuannan, Heroes.bossNandu);
        NoErrors();
    }

    [Fact]
    public void ChallengeNeedsFiveStamina()
    {
        WorldMap();
        U.Tili = 4;
        Do("call WordMapMnager.XuanZeMu");
        Do("call WordMapMnager.StartTiaoZhan");
        Do("wait 1");
        Assert.True(ShoppingManger.Instance.buyTiliUI.activeSelf);
        Assert.Equal(1, Engine.active.index);
        Assert.Equal(4, U.Tili);
        NoErrors();
    }

    [Fact]
    public void SweepPaysFiveStaminaARunAndHandsOutTheRewards()
    {
        UnityEngine.Random.rng = new System.Random(4);
        WorldMap();
        U.KillBoss.Boss1_1SkillType = KillBossData.KillBossType.Putong;
        Do("call WordMapMnager.XuanZeMu");
        Assert.True(Map.saodangButton.activeSelf);
        Do("call WordMapMnager.SaodangButton");
        Do("call WordMapMnager.Jiacishu");
        Do("call WordMapMnager.Jiacishu");
        Do("call WordMapMnager.Jiancishu");
        Assert.Equal("2", Map.saodangCishuText.text);
        Do("call WordMapMnager.MaxCishu");
        Assert.Equal("6", Map.saodangCishuText.text);
        Do("call WordMapMnager.Jiacishu");
        Assert.Equal("6", Map.saodangCishuText.text);
        for (int i = 0; i < 4; i++) Do("call WordMapMnager.Jiancishu");
        Assert.Equal("2", Map.saodangCishuText.text);
        Do("call WordMapMnager.SaoDangByCont");
        Assert.Equal(20, U.Tili);
        Assert.True(Map.saodangeffectShowUI.activeSelf && !Map.saodangcishuUI.activeSelf);
        // The bar fills in three ticks, then the gold (60% of 500-800 a run) and the items follow.
        Do("wait 3");
        Assert.True(Map.saodangjlUI.activeSelf);
        Assert.InRange(U.Gold, 600, 960);
        Assert.Equal(": +" + U.Gold, Map.jinbi.text);
        Do("wait 0.8");
        Assert.Equal(1, Map.itemcaseList.Count(c => c.item != null));
        Do("wait 5");
        Item[] got = Map.itemcaseList.Where(c => c.item != null).Select(c => c.item).ToArray();
        Assert.True(got.Length > 1 && Map.guanbiButton.activeSelf);
        Assert.All(got, it => Assert.Contains(it, U.UserItemList));
        Do("call WordMapMnager.ClosedSaodangUI");
        Assert.False(Map.saodangjlUI.activeSelf || Map.guanbiButton.activeSelf);
        NoErrors();
    }

    [Fact]
    public void EveryBossSecondDropGivesAnItemTheSweepKeeps()
    {
        Launch();
        // The sweep keeps a drop of the second table when 70 % of its count is at least 1.
        foreach (MonsterDB mo in GameText.Instance.MonsterDict.Values.Where(m => m.Isboss))
            for (int i = 0; i < 100; i++)
                Assert.Contains(Assets.Scripts.GameManager.JiangliManager.GetJiangli_ButongByCount(mo.JiangliID + 1).Values,
                    n => (int)(n * 0.7f) > 0);
        NoErrors();
    }

    /// <summary>Enters level map 4 (boss 0, normal) from the world map.</summary>
    void LevelMap()
    {
        WorldMap();
        Do("call WordMapMnager.XuanZeMu");
        Do("call WordMapMnager.StartTiaoZhan");
        Do("wait 1");
    }

    /// <summary>The warrior strikes (J) until every monster is dead, the engine reporting each
    /// swing's animation event.</summary>
    void KillAll()
    {
        for (int n = 0; n < 40 && Monsters.Count > 0; n++)
        {
            Do("key J");
            Do("wait 0.5");
            Do("call ZhanshiSkillModelEvent.Attack");
            Do("wait 0.5");
        }
    }

    [Fact]
    public void LevelMapSpawnsWavesAndOpensThePortalWhenCleared()
    {
        LevelMap();
        Assert.Equal(4, Engine.active.index);
        Assert.Equal(HeroManager.SenceType.Xiao, Heroes.sencetype);
        Assert.Equal(25, U.Tili);
        // Wave 0 of map 4 from the spawn table, at once.
        Assert.Equal(new[] { 20001, 20004 }, Monsters.Select(m => m.ID));
        Assert.Equal(new Vector3(8, 0, 0), Monsters[0].transform.position);
        Assert.Equal(150, Monsters[0].Hp);
        // The goblin 8 units away runs at the warrior and hits him (8 less his armour).
        U.Zhanshi.Fangyu = 0;
        // The healer heals him back, so the lowest health is what shows the blow.
        int lowest = Hp(U.Zhanshi);
        for (int n = 0; n < 100 && lowest == U.Zhanshi.Hp; n++)
        {
            Do("wait 0.1");
            lowest = Math.Min(lowest, Hp(U.Zhanshi));
        }
        Assert.Equal(Heroes.hero1, Monsters[0].target);
        Assert.Equal(MonsterMove.MonsterStat.Attacking, Monsters[0].statType);
        Assert.True(lowest < U.Zhanshi.Hp);
        // A kill pays the goblin's reward list 1: 10-20 gold.
        U.Zhanshi.Damger = 1000;
        KillAll();
        Assert.InRange(U.Gold, 20, 40);
        // The zone at x 15 spawns wave 1 once.
        Walk(15);
        Do("trigger Chufa1 hero1");
        Assert.Equal(new[] { 20001, 20004, 20001 }, Monsters.Select(m => m.ID));
        Assert.Null(Engine.Find("Chufa1"));
        KillAll();
        Walk(15);
        Do("trigger Chufa2 hero1");
        Assert.Equal(3, Monsters.Count);
        // Past x 45.5 with monsters alive the portal refuses.
        Walk(17);
        Do("wait 1");
        Assert.Contains(Other(40008), Screen());
        Assert.Equal(4, Engine.active.index);
        KillAll();
        Walk(47 - Heroes.xuanzehero.transform.position.x);
        Do("wait 2");
        Assert.Equal(9, Engine.active.index);
        Assert.Equal(HeroManager.SenceType.Boss, Heroes.sencetype);
        Assert.Equal(25, U.Tili);
        NoErrors();
    }

    int Mp(Hero h) { return h.Shuxing["10226"]; }
    int Hp(Hero h) { return h.Shuxing["10224"]; }
    bool Shown(string clone) { return Engine.Find(clone + "(Clone)") != null; }

    [Fact]
    public void WarriorStrikesAndCastsFromTheKeys()
    {
        LevelMap();
        Do("wait 3");
        // J: he charges the goblin; the swing's event deals his attack, shown as a number.
        Do("key J");
        Do("wait 1");
        MonsterMove goblin = Heroes.hero1.target;
        Assert.Equal(20001, goblin.ID);
        Do("call ZhanshiSkillModelEvent.Attack");
        Assert.InRange(150 - goblin.Hp, 15, 37);
        Assert.Contains("-" + (150 - goblin.Hp), Screen());
        // K: the slam (1 energy) stuns the monsters near him on its event.
        Do("wait 1");
        Do("key K");
        Assert.Equal(4, Mp(U.Zhanshi));
        Do("call ZhanshiSkillModelEvent.Jianta");
        Assert.Equal(MonsterMove.MonsterStat.Yun, goblin.statType);
        // L: the whirlwind (1 energy) locks the skills for 5 s, the cooldown shows; every second
        // event hits.
        Do("wait 1");
        Do("key L");
        Assert.Equal(3, Mp(U.Zhanshi));
        Assert.True(SkillUIBottonManager.Instance.button.activeSelf);
        int hp = goblin.Hp;
        Do("call ZhanshiSkillModelEvent.XuanfengzhanDamager");
        Assert.Equal(hp, goblin.Hp);
        Do("call ZhanshiSkillModelEvent.XuanfengzhanDamager");
        Assert.True(goblin.Hp < hp);
        Do("key U");
        Assert.Equal(3, Mp(U.Zhanshi));
        Do("wait 5");
        Assert.False(SkillUIBottonManager.Instance.button.activeSelf);
        // U: the shield (3 energy); then the slam is refused for want of energy.
        Do("key U");
        Assert.Equal(0, Mp(U.Zhanshi));
        Do("wait 1");
        Do("call SkillUIBottonManager.ZSskill1");
        Assert.Equal(0, Mp(U.Zhanshi));
        Assert.Contains(Other(40007), Screen());
        NoErrors();
    }

    [Fact]
    public void ASlamThatKillsStunsNoMonsterOutOfItsReach()
    {
        LevelMap();
        // The goblin comes to the warrior; the wolf waits 11 units off.
        Until(() => Monsters[0].statType == MonsterMove.MonsterStat.Attacking);
        U.Zhanshi.Damger = 1000;
        Do("key K");
        Do("call ZhanshiSkillModelEvent.Jianta");
        Assert.Equal(new[] { 20004 }, Monsters.Select(m => m.ID));
        Assert.Equal(MonsterMove.MonsterStat.Idle, Monsters[0].statType);
        NoErrors();
    }

    [Fact]
    public void TheWarriorTakesTheNearestMonsterThatCanBeHit()
    {
        LevelMap();
        // The nearest, the goblin, can't be hit (as a burrowing boss); the wolf farther off is taken.
        Monsters[0].isKebeiAttack = false;
        Do("key J");
        Assert.Equal(Monsters[1], Heroes.hero1.target);
        NoErrors();
    }

    [Fact]
    public void CrossbowShootsBoltsFromTheButtons()
    {
        LevelMap();
        Do("wait 3");
        Do("call HeroXuanzeUi.ChengHeroByUI 1");
        // The poison bolt (2 energy) flies from its event; the engine reports its contact.
        Do("call SkillUIBottonManager.SNskill2");
        Assert.Equal(3, Mp(U.Shuangnu));
        MonsterMove goblin = Heroes.hero2.target;
        Do("call ShuangnuSkillEvent.Skill2");
        Do("trigger Monster20001(Clone) skill4effect(Clone)");
        Assert.True(goblin.Hp < 150);
        Assert.False(Shown("skill4effect"));
        // A plain shot gains one energy.
        Do("wait 1");
        int hp = goblin.Hp;
        Do("call SkillUIBottonManager.SNptattack");
        Do("call ShuangnuSkillEvent.Skill1 0");
        Assert.Equal(4, Mp(U.Shuangnu));
        Do("trigger Monster20001(Clone) texiao1(Clone)");
        Assert.True(goblin.Hp < hp);
        // The volley (3 energy) looses six bolts.
        Do("wait 1");
        Do("call SkillUIBottonManager.SNskill1");
        Assert.Equal(1, Mp(U.Shuangnu));
        Do("wait 1");
        Assert.Equal(6, Engine.Scene().Count(g => g.name == "skill2effect(Clone)"));
        // The charged shot wants 2.
        Do("call SkillUIBottonManager.SNskill3");
        Assert.Equal(1, Mp(U.Shuangnu));
        NoErrors();
    }

    [Fact]
    public void HealerHealsHerTargetAndQSwitchesIt()
    {
        LevelMap();
        Do("key Alpha3");
        Assert.Equal(Heroes.hero3, Heroes.xuanzehero);
        Assert.True(XuetiaoManager.Instance.ZhiliaoMubiaoImage.gameObject.activeSelf);
        U.Zhanshi.Shuxing["10224"] = 100;
        U.Shuangnu.Shuxing["10224"] = 100;
        Do("key J");
        Do("call JinglingSkillEvent.Skill");
        Assert.True(Hp(U.Zhanshi) > 100);
        Assert.Equal(100, Hp(U.Shuangnu));
        Assert.Contains((Hp(U.Zhanshi) - 100).ToString(), Screen());
        // Q: the DPS is her target, the marker moves over its bar.
        Do("key Q");
        Assert.Equal(Heroes.hero2, Heroes.jlskillmanager.target);
        Assert.Equal(-10f, XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition.x);
        Do("wait 1");
        Do("key J");
        Do("call JinglingSkillEvent.Skill");
        Assert.True(Hp(U.Shuangnu) > 100);
        Do("call SkillUIBottonManager.QiehuanMubiao");
        Assert.Equal(Heroes.hero3, Heroes.jlskillmanager.target);
        // The shield (3 energy) covers the party; the field (2) is then refused.
        Do("wait 1");
        Do("call SkillUIBottonManager.JLskill3");
        Do("call JinglingSkillEvent.Skill");
        Assert.Equal(2, Mp(U.Jingling));
        Assert.Contains(Heroes.hero1.buffList, b => b != null);
        Do("wait 1");
        Do("call SkillUIBottonManager.JLskill1");
        Do("call SkillUIBottonManager.JLskill2");
        Assert.Equal(1, Mp(U.Jingling));
        Assert.Contains(Other(40007), Screen());
        // With 2 energy the field heals the hurt on it (here the healer, with no regeneration).
        U.Jingling.Shuxing["10226"] = 2;
        U.Jingling.Shuxing["10224"] = 100;
        U.Jingling.Shuxing["10011"] = 0;
        Do("call SkillUIBottonManager.JLskill2");
        Do("call JinglingSkillEvent.Skill");
        Assert.Equal(0, Mp(U.Jingling));
        Do("wait 1.5");
        Assert.True(Hp(U.Jingling) > 100);
        NoErrors();
    }

    [Fact]
    public void DamageFollowsAttackAndCrits()
    {
        LevelMap();
        Do("wait 3");
        Do("key J");
        Do("wait 1");
        MonsterMove goblin = Heroes.hero1.target;
        // A certain crit: 21 x 150% = 31, +-(15% + 3).
        U.Zhanshi.Shuxing["10007"] = 100;
        Do("call ZhanshiSkillModelEvent.Attack");
        Assert.InRange(150 - goblin.Hp, 24, 37);
        Assert.True(Shown("baojitextperfab"));
        // No crit: 21 +-(15% + 3).
        U.Zhanshi.Shuxing["10007"] = -1;
        int hp = goblin.Hp;
        Do("wait 1.5");
        Do("call ZhanshiSkillModelEvent.Attack");
        Assert.InRange(hp - goblin.Hp, 15, 26);
        // A hit of another hero's kind takes off its own amount.
        hp = goblin.Hp;
        goblin.BeigongjiDamager(10, Hero.HeroNameEnum.Jingling);
        Assert.Equal(hp - 10, goblin.Hp);
        NoErrors();
    }

    [Fact]
    public void AMonsterStunnedBeforeItHasATargetWakesIdleAndKeepsLooking()
    {
        LevelMap();
        MonsterMove wolf = Monsters[1];
        Assert.Null(wolf.target);
        wolf.Yun(1);
        Do("wait 1.5");
        Assert.Equal(MonsterMove.MonsterStat.Idle, wolf.statType);
        // The warrior comes within its 10 units: it spots him.
        Walk(3);
        Assert.Equal(Heroes.hero1, wolf.target);
        NoErrors();
    }

    [Fact]
    public void AWarriorBlowOnAKilledMonsterPaysNothingMore()
    {
        LevelMap();
        MonsterMove wolf = Monsters[1];
        // A crossbow poison tick kills the wolf: it turns on the DPS and pays its gold.
        wolf.BeigongjiDamager(1000, Hero.HeroNameEnum.Shuangnu);
        int gold = U.Gold;
        Assert.True(gold > 0);
        // A warrior blow landing on it afterwards neither wakes it nor pays again.
        wolf.BeigongjiDamager(10, Hero.HeroNameEnum.Zhanshi);
        Assert.Equal(MonsterMove.MonsterStat.Die, wolf.statType);
        Assert.Equal(gold, U.Gold);
        NoErrors();
    }

    [Fact]
    public void SwitchingHeroesMovesControlAndTheBars()
    {
        LevelMap();
        Do("key Alpha2");
        Assert.Equal(Heroes.hero2, Heroes.xuanzehero);
        Assert.Equal(PlayerMove.StartType.AutoRun, Heroes.hero1.starttype);
        Assert.True(SkillUIBottonManager.Instance.snButton.activeSelf && !SkillUIBottonManager.Instance.zsButton.activeSelf);
        Assert.True(HeroXuanzeUi.Instacn.dps.color.a > HeroXuanzeUi.Instacn.tanke.color.a);
        // Only the controlled hero walks by the stick; the others follow.
        Walk(3);
        Assert.Equal(3, Heroes.hero2.transform.position.x, 1);
        Do("call HeroXuanzeUi.ChengHeroByUI 2");
        Assert.Equal(Heroes.hero3, Heroes.xuanzehero);
        Assert.True(SkillUIBottonManager.Instance.jlButton.activeSelf);
        Do("key Alpha1");
        Assert.Equal(Heroes.hero1, Heroes.xuanzehero);
        Assert.False(XuetiaoManager.Instance.ZhiliaoMubiaoImage.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void DeadHeroesHandOverUntilTheWipeOpensTheDefeat()
    {
        LevelMap();
        foreach (MonsterMove m in Monsters) m.db.Damager = 1000;
        // The warrior falls first: the DPS, still alive, takes over.
        for (int n = 0; n < 300 && Heroes.hero1.starttype != PlayerMove.StartType.Die; n++) Do("wait 0.1");
        Assert.Equal(Heroes.hero2, Heroes.xuanzehero);
        Assert.Equal("0%", XuetiaoManager.Instance.tankexuetiaotext.text);
        for (int n = 0; n < 300 && Heroes.hero2.starttype != PlayerMove.StartType.Die; n++) Do("wait 0.1");
        Assert.Equal(Heroes.hero3, Heroes.xuanzehero);
        Do("key Alpha1");
        Assert.Equal(Heroes.hero3, Heroes.xuanzehero);
        for (int n = 0; n < 300 && Heroes.hero3.starttype != PlayerMove.StartType.Die; n++) Do("wait 0.1");
        Assert.Empty(Engine.Live<ShibaiUI>());
        Do("wait 3");
        Assert.Single(Engine.Live<ShibaiUI>());
        // Only a boss fight is retried: here the retry goes back to town, for free.
        Do("call ShibaiUI.Chonglai");
        Do("wait 1");
        Assert.Equal(2, Engine.active.index);
        Assert.Equal(HeroManager.SenceType.Zhucheng, Heroes.sencetype);
        Assert.Equal(25, U.Tili);
        Assert.True(Heroes.hero1.starttype != PlayerMove.StartType.Die && Hp(U.Zhanshi) > 0);
        NoErrors();
    }

    [Fact]
    public void BossWipeRetriesForFiveStaminaOrOpensTheStaminaShop()
    {
        Town();
        Do("call MapQieHuan.QiehuanMap 9 Boss");
        Do("wait 2");
        void Wipe()
        {
            // The boss's blows, as the engine reports them.
            for (int i = 0; i < 3; i++) Do("call PlayerMove#" + i + ".BeiAttack 100000");
            Do("wait 4");
            Assert.Single(Engine.Live<ShibaiUI>());
        }
        Wipe();
        Do("call ShibaiUI.Chonglai");
        Do("wait 2");
        Assert.Equal(9, Engine.active.index);
        Assert.Equal(25, U.Tili);
        Assert.True(Hp(U.Zhanshi) > 0 && Hp(U.Jingling) > 0);
        Wipe();
        U.Tili = 4;
        Do("call ShibaiUI.Chonglai");
        Assert.True(ShoppingManger.Instance.buyTiliUI.activeSelf);
        Assert.Single(Engine.Live<ShibaiUI>());
        Assert.Equal(4, U.Tili);
        NoErrors();
    }

    [Fact]
    public void HealthAndEnergyComeBackByThemselves()
    {
        Town();
        U.Zhanshi.Shuxing["10224"] = 100;
        U.Zhanshi.Shuxing["10226"] = 0;
        // 3 x regen 2 every 3 s; one energy every 80 x 0.1 s.
        Do("wait 8.1");
        Assert.InRange(Hp(U.Zhanshi), 112, 118);
        Assert.Equal(1, Mp(U.Zhanshi));
        NoErrors();
    }

    [Fact]
    public void ReturnToTownRevivesTheHeroesForFree()
    {
        LevelMap();
        foreach (MonsterMove m in Monsters) m.db.Damager = 1000;
        for (int n = 0; n < 300 && Heroes.hero1.starttype != PlayerMove.StartType.Die; n++) Do("wait 0.1");
        Do("call UI_Manager.ZantingGame");
        Do("call UI_Manager.HuiCheng");
        Do("wait 1");
        Assert.Equal(2, Engine.active.index);
        Assert.Equal(HeroManager.SenceType.Zhucheng, Heroes.sencetype);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(UI_Manager.Instanc.beibaoButton.activeSelf);
        Assert.Equal(PlayerMove.StartType.Idle, Heroes.hero1.starttype);
        Assert.Equal(U.Zhanshi.Hp / 2, Hp(U.Zhanshi));
        Assert.Equal(Heroes.hero1, Heroes.xuanzehero);
        Assert.Equal(25, U.Tili);
        Assert.Empty(Monsters);
        // In town the way back is refused.
        Do("call UI_Manager.HuiCheng");
        Assert.Contains(Other(40029), Screen());
        NoErrors();
    }

    [Fact]
    public void AStunEndsInTownForTheHeroesWhoFellOrLeftWithIt()
    {
        LevelMap();
        // Stuns (3 s, as a boss's blow gives them): the warrior falls stunned, the healer is
        // still stunned as the party goes back to town.
        Heroes.hero1.Xuanyun(3);
        Heroes.hero3.Xuanyun(3);
        Heroes.hero1.BeiAttack(100000);
        Do("call UI_Manager.HuiCheng");
        Do("wait 3.5");
        Assert.False(Heroes.hero1.PlayerAim.GetBool("yun"));
        Assert.False(Heroes.hero3.PlayerAim.GetBool("yun"));
        NoErrors();
    }

    [Fact]
    public void TheTownRecheckRunsOnceEveryTwoSeconds()
    {
        Town();
        int resets = 0;
        Application.LogCallback count = (s, st, t) => { if (s == "Zhucheng") resets++; };
        Application.logMessageReceived += count;
        // A hero still at 0 health in town (and no regeneration): every 2 s the check resets the
        // town, once.
        U.Jingling.Shuxing["10224"] = 0;
        U.Jingling.Shuxing["10011"] = 0;
        Do("call HeroManager.Huicheng");
        Do("wait 6.1");
        Application.logMessageReceived -= count;
        Assert.Equal(3, resets);
        NoErrors();
    }
}
