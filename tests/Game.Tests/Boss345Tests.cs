using System;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;

/// <summary>Bosses 1_3, 1_4 and 1_5: their fights through the host's build settings.</summary>
public class Boss345Tests : Play
{
    MonsterMove Boss { get { return Heroes.hero1.mapmanager.boss; } }

    /// <summary>Walks into the town, then into boss map 11 + n at the given difficulty.</summary>
    void Enter(int n, KillBossData.KillBossType nandu)
    {
        UnityEngine.Random.rng = new System.Random(5);
        Town();
        Heroes.bossNandu = nandu;
        Do("call MapQieHuan.QiehuanMap " + (11 + n) + " Boss");
        Do("wait 1");
    }

    int Hp(PlayerMove pm) { return pm.hero.Shuxing["10224"]; }

    /// <summary>The warrior strikes the boss once for about damage (no crit).</summary>
    void Strike(int damage)
    {
        U.Zhanshi.Damger = damage;
        U.Zhanshi.Shuxing["10007"] = -1;
        Do("key J");
        Do("wait 0.5");
        Do("call ZhanshiSkillModelEvent.Attack");
    }

    [Fact]
    public void ConsoleTeleportOpensMap11WithItsBoss()
    {
        Town();
        Do("call GmManager.Chuansong");
        Do("wait 1");
        Assert.Equal(11, Engine.active.index);
        Assert.Equal(30007, Boss.db.ID);
        Assert.Contains(YuYanChange.Instanc.Y_Monster[62005] + "  6000 / 6000", Screen());
        Until(() => Boss.statType == MonsterMove.MonsterStat.Attacking, 10);
        NoErrors();
    }

    [Fact]
    public void Boss1_3BurrowsWithMinionsSpraysAndSendsRedAndGreenCrawlers()
    {
        Enter(0, KillBossData.KillBossType.Kuannan);
        Assert.Equal(30008, Boss.db.ID);
        Assert.Equal(12000, Boss.Hp);
        // The red crawler runs at the DPS or the healer; its blast marks the one it reaches.
        Until(() => Engine.Live<Boss1_3_XiaozhizhuHuixue>().Any());
        PlayerMove pm = Live<Boss1_3_XiaozhizhuHuixue>().pm;
        int hp = Hp(pm);
        Do("trigger zhaxiaozhizhu(Clone) " + pm.name);
        Assert.True(Hp(pm) < hp);
        Assert.Contains(pm.buffList, b => b.buff.ID == 50013);
        // The mark: 5 s of charging, then the spray hits whom it touches.
        Until(() => Boss.statType == MonsterMove.MonsterStat.Skilling);
        Until(() => Engine.Find("Pengzhuang") != null, 6);
        hp = Hp(Heroes.hero1);
        Do("trigger Pengzhuang hero1");
        Assert.True(Hp(Heroes.hero1) < hp);
        // Above normal the green crawler heals the boss by 30 % of its health when it gets there.
        Until(() => Engine.Find("hpxiaozhizhu(Clone)") != null);
        Strike(6000);
        hp = Boss.Hp;
        Assert.InRange(hp, 4000, 8500);
        Do("trigger hpxiaozhizhu(Clone) Boss");
        Assert.Equal(hp + 3600, Boss.Hp);
        // Under 75 % (once the spray is over) it walks to the middle, goes under and the quakes
        // bring five spiderlings of the difficulty's row; 20 s later it comes back up.
        Until(() => Boss.statType == MonsterMove.MonsterStat.Attacking);
        Strike(Boss.Hp - 7500);
        Assert.InRange(Boss.Hp, 6001, 8999);
        Until(() => Boss.statType == MonsterMove.MonsterStat.Skill2, 12);
        Assert.False(Boss.isKebeiAttack);
        // Where it went down, J targets the first spiderling: the buried boss is out of the search.
        Do("stick 0 1");
        Until(() => Heroes.hero1.transform.position.x > 8.5f, 5);
        Do("stick 0 0");
        Until(() => Engine.Live<MonsterMove>().Any(m => m.ID == 20031), 2);
        Do("key J");
        Do("wait 0.1");
        Assert.Equal(20031, Heroes.hero1.target.ID);
        Do("wait 6");
        MonsterMove[] xiao = Engine.Live<MonsterMove>().Where(m => m.ID == 20031).ToArray();
        Assert.Equal(5, xiao.Length);
        Assert.All(xiao, m => Assert.Equal(20032, m.db.ID));
        Until(() => Boss.statType == MonsterMove.MonsterStat.Attack, 30);
        Assert.True(Boss.isKebeiAttack);
        NoErrors();
    }

    [Fact]
    public void Boss1_4FightsTheDpsAloneWithItsSkillLoopPickupsAndEnrage()
    {
        Enter(1, KillBossData.KillBossType.Putong);
        Assert.Equal(30010, Boss.db.ID);
        // It stands still until hit; the first hit chains the tank and the healer away and the DPS
        // fights alone, stunned 5 s, for 180 s.
        Do("wait 2");
        Strike(100);
        Do("wait 1");
        Assert.Equal(Heroes.hero2, Heroes.xuanzehero);
        Assert.Equal(PlayerMove.StartType.Die, Heroes.hero1.starttype);
        Assert.Equal(PlayerMove.StartType.Die, Heroes.hero3.starttype);
        Do("key Alpha1");
        Assert.Equal(Heroes.hero2, Heroes.xuanzehero);
        U.Shuangnu.Shuxing["10224"] = 100000;
        Do("wait 3");
        Assert.Equal(new Vector3(11.9f, 0.3f, 5.14f), Heroes.hero1.transform.position);
        // The pickup within 2: fighting spirit (+100 % on normal) and renew.
        float dmg = Heroes.hero2.damagerBili;
        Do("wait 2");
        Do("stick -1 0");
        Do("wait 1.5");
        Do("stick 0 0");
        Until(() => Engine.Find("buff_zl") == null, 1);
        Assert.Contains(Heroes.hero2.buffList, b => b.buff.ID == 50007);
        Assert.Contains(Heroes.hero2.buffList, b => b.buff.ID == 50003);
        Assert.Equal(dmg + 1, Heroes.hero2.damagerBili, 3);
        // Second 8: a circle marks the DPS's spot; from second 10 it hurts there every 1.5 s.
        int hp = Hp(Heroes.hero2);
        Until(() => Engine.Find("dianquan(Clone)") != null, 10);
        Do("wait 1.6");
        Assert.True(Hp(Heroes.hero2) < hp);
        // Second 10: a tornado wall, three of four slots; touching it shocks the DPS.
        Assert.Equal(3, Engine.Scene().Count(g => g.name == "longjuanfeng(Clone)"));
        hp = Hp(Heroes.hero2);
        Do("trigger hero2 longjuanfeng(Clone)");
        Assert.True(Hp(Heroes.hero2) < hp);
        // Second 30: the beam; its probe hits the DPS.
        Until(() => Engine.Find("Shexiandimian") != null, 25);
        hp = Hp(Heroes.hero2);
        Do("trigger Shexianjiance hero2");
        Assert.True(Hp(Heroes.hero2) < hp);
        // At 180 s the enrage: an electric ring every 2 s. The DPS holds out off the renewing pickup.
        Assert.Null(Engine.Find("kbdianhuan(Clone)"));
        Do("stick 1 0");
        Do("wait 1.5");
        Do("stick 0 0");
        U.Shuangnu.Shuxing["10224"] = 100000;
        Do("wait 148.5");
        Assert.NotNull(Engine.Find("kbdianhuan(Clone)"));
        // The kill ends the ring: stepped off the circles, the DPS takes no blow after it.
        Boss.Hp = 1;
        Do("key J");
        Do("call ShuangnuSkillEvent.Skill1 0");
        Do("trigger Boss texiao1(Clone)");
        Assert.Equal(MonsterMove.MonsterStat.Die, Boss.statType);
        Do("stick 1 0");
        Do("wait 1");
        Do("stick 0 0");
        hp = Hp(Heroes.hero2);
        Do("wait 6");
        Assert.Equal(hp, Hp(Heroes.hero2));
        NoErrors();
    }

    [Fact]
    public void Boss1_5GoesThroughItsThreePhasesWithTheMarkAndTheLightWaves()
    {
        Enter(2, KillBossData.KillBossType.Putong);
        Assert.Equal(30013, Boss.db.ID);
        foreach (Hero h in new[] { U.Zhanshi, U.Shuangnu, U.Jingling }) h.Shuxing["10224"] = 100000;
        // Its blow lands on the model's animation event.
        Until(() => Boss.statType == MonsterMove.MonsterStat.Attacking);
        int hp = Hp(Heroes.hero1);
        Do("call Boss1_5Event.Attack");
        Assert.True(Hp(Heroes.hero1) < hp);
        // P is no key of the player's: the light waves wait for phase 3.
        Do("key P");
        Do("wait 0.1");
        Assert.NotEqual(MonsterMove.MonsterStat.Skill, Boss.statType);
        // Phase 1: every 12 s the ground curse under its target hurts within 4.7 after 3 s.
        Until(() => Engine.Find("dimian(Clone)") != null, 15);
        hp = Hp(Heroes.hero1);
        Do("wait 4");
        Assert.True(Hp(Heroes.hero1) < hp);
        // Under 70 %: phase 2, the spin (hitting all within 4 on its event) and the mark, which
        // explodes when it runs out: heavily on the others within 7.
        Strike(4500);
        Assert.InRange(Boss.Hp, 4001, 6999);
        Until(() => Engine.Find("xuanfengzhaneffect(Clone)") != null, 17);
        hp = Hp(Heroes.hero3);
        Do("call Boss1_5Event.XFZattack");
        Assert.True(Hp(Heroes.hero3) < hp);
        PlayerMove marked = null;
        Until(() => (marked = new[] { Heroes.hero2, Heroes.hero3 }.FirstOrDefault(pm => pm.buffList.Any(b => b.buff.ID == 50014))) != null, 20);
        hp = Hp(Heroes.hero1);
        Until(() => !marked.buffList.Any(b => b.buff.ID == 50014), 11);
        Assert.NotNull(Engine.Find("guanghuan(Clone)"));
        Assert.True(Hp(Heroes.hero1) < hp);
        // Under 40 %: phase 3, it takes double damage from the DPS, goes to the middle and sends
        // light waves out from it.
        Strike(Boss.Hp - 3000);
        Assert.True(Boss.Hp < 4000);
        Do("wait 1");
        Assert.Equal(2f, Boss.beiDamagerBeishu);
        Assert.Equal(Vector3.zero, Boss.transform.position);
        Until(() => Engine.Find("guangbo(Clone)") != null, 4);
        hp = Hp(Heroes.hero2);
        Do("trigger guangbo(Clone) hero2");
        Assert.True(Hp(Heroes.hero2) < hp);
        NoErrors();
    }
}
