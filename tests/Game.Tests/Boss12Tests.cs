using System;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;

/// <summary>Bosses 1_1 and 1_2: their fights through the host's build settings.</summary>
public class Boss12Tests : Play
{
    MonsterMove Boss { get { return Heroes.hero1.mapmanager.boss; } }

    /// <summary>Walks into the town, then into boss map 9 + n at the given difficulty, the heroes
    /// made hardy enough to last the fight.</summary>
    void Enter(int n, KillBossData.KillBossType nandu)
    {
        Town();
        Heroes.bossNandu = nandu;
        Do("call MapQieHuan.QiehuanMap " + (9 + n) + " Boss");
        Do("wait 1");
        foreach (Hero h in new[] { U.Zhanshi, U.Shuangnu, U.Jingling }) h.Shuxing["10224"] = 100000;
    }

    int Hp(PlayerMove pm) { return pm.hero.Shuxing["10224"]; }
    int Count(string clone) { return Engine.Scene().Count(g => g.name == clone + "(Clone)"); }
    string Cast(int id) { return YuYanChange.Instanc.Y_Monster[id]; }
    bool Burns(PlayerMove pm, int buff) { return pm.buffList.Any(b => b.buff.ID == buff); }

    /// <summary>Steers the selected hero with the stick to (x, z): in a boss fight the stick is
    /// relative to the way the hero faces, turned toward the boss.</summary>
    void WalkTo(float x, float z)
    {
        Transform t = Heroes.xuanzehero.transform;
        for (int i = 0; i < 300 && Vector3.Distance(t.position, new Vector3(x, t.position.y, z)) > 0.3f; i++)
        {
            Vector3 d = Quaternion.Inverse(t.rotation) * (new Vector3(x, t.position.y, z) - t.position);
            Do("stick " + (Math.Abs(d.x) > 0.2f ? Math.Sign(d.x) : 0) + " " + (Math.Abs(d.z) > 0.2f ? Math.Sign(d.z) : 0));
            Do("wait 0.1");
        }
        Do("stick 0 0");
    }

    /// <summary>Waits for the boss 1_1's cast bar of that skill, then reports its animation's event.</summary>
    void Shifa(int cast, float max = 30)
    {
        Until(() => Boss.statType != MonsterMove.MonsterStat.Skill);
        Until(() => Boss.statType == MonsterMove.MonsterStat.Skill && Screen().Contains(Cast(cast)), max);
        Do("wait 1.2");
        Do("call Boss1_1SkillManager.ShifaByModel");
    }

    [Fact]
    public void Boss1_1SlamsStabsLaysRunesRollsAStoneAndSpins()
    {
        Enter(0, KillBossData.KillBossType.Kuannan);
        Assert.Equal(30002, Boss.db.ID);
        // The slam hits all three heroes, hardest those near the boss.
        int hp = Hp(Heroes.hero3);
        Shifa(60001);
        Assert.True(Hp(Heroes.hero3) < hp);
        Assert.Equal(1, Count("Zadi"));
        // The sword stab: stones run along the line to its target; one reaching the warrior hurts.
        Shifa(60002);
        Do("wait 0.3");
        Assert.True(Count("Jiancishitou") > 0);
        hp = Hp(Heroes.hero1);
        Do("trigger hero1 Jiancishitou(Clone)");
        Assert.True(Hp(Heroes.hero1) < hp);
        // The runes on hard: three on the floor; the hero who steps on one is rooted and hurt.
        Until(() => Count("Fuwen") == 3);
        hp = Hp(Heroes.hero2);
        Do("trigger hero2 Fuwen(Clone)");
        Assert.True(Hp(Heroes.hero2) < hp);
        Assert.Equal(1, Count("Kunshitou"));
        Assert.Equal(2, Count("Fuwen"));
        Shifa(60001);
        // The rolling stone homes on the DPS or the healer; with both others beside it, all three
        // share the blow, 2x to 3x.
        Shifa(60003);
        PlayerMove aim = Boss.GetComponent<Boss1_1SkillManager>().skilltarget;
        Assert.NotEqual(Heroes.hero1, aim);
        hp = Hp(Heroes.hero1);
        Do("trigger " + aim.name + " Shiqiu(Clone)");
        Assert.Equal(0, Count("Shiqiu"));
        Assert.Equal(1, Count("Shitoubaozha"));
        Assert.InRange(hp - Hp(Heroes.hero1), 2, 3 * 30);
        // Two more slams, then the spin: back to its spot, then every 1.5 s it hits all three.
        Shifa(60001);
        Shifa(60001);
        Until(() => Count("Quanping") == 1);
        hp = Hp(Heroes.hero3);
        Do("wait 3");
        Assert.True(Hp(Heroes.hero3) < hp);
        NoErrors();
    }

    [Fact]
    public void Boss1_1LaysNoRunesOnNormal()
    {
        Enter(0, KillBossData.KillBossType.Putong);
        Shifa(60001);
        Shifa(60002);
        // Second 20 passes without runes; the slam at 22 follows.
        Shifa(60001);
        Assert.Equal(0, Count("Fuwen"));
        NoErrors();
    }

    [Fact]
    public void Boss1_1TurnsOnTheDpsWhenTheWarriorFallsDuringTheSlam()
    {
        Enter(0, KillBossData.KillBossType.Putong);
        Until(() => Boss.statType == MonsterMove.MonsterStat.Skill && Screen().Contains(Cast(60001)));
        Heroes.hero1.BeiAttack(1000000);
        Do("wait 1.2");
        Do("call Boss1_1SkillManager.ShifaByModel");
        // The slam is lost with its target; the boss goes back to fighting, now the DPS.
        Until(() => Boss.target == Heroes.hero2, 10);
        NoErrors();
    }

    [Fact]
    public void Boss1_1EnragesAt300SecondsAndItsBlowsHitTenfold()
    {
        Enter(0, KillBossData.KillBossType.Putong);
        U.Zhanshi.Fangyu = 0;
        Until(() => Boss.statType == MonsterMove.MonsterStat.Attacking);
        int hp = Hp(Heroes.hero1);
        Do("call Boss1_1SkillManager.PTattackDamager");
        Assert.InRange(hp - Hp(Heroes.hero1), 20, 25);
        Do("wait 300");
        hp = Hp(Heroes.hero1);
        Do("call Boss1_1SkillManager.PTattackDamager");
        Assert.InRange(hp - Hp(Heroes.hero1), 200, 259);
        NoErrors();
    }

    [Fact]
    public void Boss1_2CastsFromItsCirclesLeavesFireAndIceAndBlasts()
    {
        Enter(1, KillBossData.KillBossType.Putong);
        Assert.Equal(30004, Boss.db.ID);
        // Nobody on a circle: all cast, and the blast hits all three every 2 s.
        Until(() => Count("Baozha") > 0, 5);
        // The red circle's fireball falls on the DPS, leaves a fire patch and hits all three.
        Until(() => Screen().Contains(Cast(60005)));
        int hp = Hp(Heroes.hero1);
        Until(() => Count("Huodimian") == 1);
        Assert.True(Hp(Heroes.hero1) < hp);
        // The blue circle's ice ball leaves an ice patch where it falls.
        Until(() => Count("Bingdimian") == 1);
        NoErrors();
    }

    [Fact]
    public void Boss1_2RedCircleBurnsTheOneOnItAndHitsHimWhileHeBurns()
    {
        Enter(1, KillBossData.KillBossType.Putong);
        UnityEngine.Random.rng = new System.Random(1);
        U.Zhanshi.Fangyu = 0;
        WalkTo(6.6f, 2.5f);
        // No blast while a circle fights, and the red circle casts no fireball.
        Until(() => Burns(Heroes.hero1, 50009), 10);
        Assert.Equal(0, Count("Baozha") + Count("Xuli"));
        // Each blow while he burns: 25 and 10 % a stack more.
        int hp = Hp(Heroes.hero1);
        Until(() => Hp(Heroes.hero1) < hp, 1.6f);
        Assert.InRange(hp - Hp(Heroes.hero1), 27, 40);
        NoErrors();
    }

    [Fact]
    public void Boss1_2GreenCircleSleepsOnNormalTillSteppedOn()
    {
        Enter(1, KillBossData.KillBossType.Putong);
        Do("wait 25");
        Assert.Equal(0, Count("Duhuan"));
        // Stepped on, it wakes; left again, it casts its ring: poison on all three.
        WalkTo(10.6f, -0.2f);
        Until(() => Burns(Heroes.hero1, 50010), 15);
        WalkTo(0, 4);
        Until(() => Count("Duhuan") == 1, 20);
        Assert.True(new[] { Heroes.hero1, Heroes.hero2, Heroes.hero3 }.All(h => Burns(h, 50012)));
        int hp = Hp(Heroes.hero3);
        Do("wait 2");
        Assert.True(Hp(Heroes.hero3) < hp);
        NoErrors();
    }
}
