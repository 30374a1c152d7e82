/*
 * Drives the mine run and the mine menu through the Play host's script commands: stick and key
 * input, timed waits, method calls, triggers, quits and relaunches. The tests then check
 * KuangdongManager's run state, the HUD and the saved profile. Walk and Menu reach the mine spot
 * in the town. Run seeds UnityEngine.Random, starts a run and holds the DPS running right. Next,
 * Touch and Hit wait for a spawned object and fire its contact. Pick forces the roll of a "?". The
 * treasure route tests add pickaxes through the GM field and move saved start times back before
 * quitting.
 */
using System;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using Xunit;
using ZhangAi = KuangdongManager.KuangDongZhangAiType;

/// <summary>The mine run (scene 3), the mine skills and the treasure routes of the mine menu.</summary>
public class MineTests : Play
{
    // What a "?" rolls (KuangdongManager.GetDaoju).
    const int Jiansu = 0, Jiasu = 1, Wudi = 2, Xijinbi = 3, Zhadan = 4;

    /// <summary>
    /// Run state read by the tests: tili is the health shown as "n / 100", plus level, coin taken,
    /// distance and the live obstacle list.
    /// </summary>
    KuangdongManager K { get { return KuangdongManager.Instance; } }
    KuangdongUImanager Hud { get { return HeroManager.Instance.kuangdongui; } }
    PlayerMove Dps { get { return HeroManager.Instance.hero2; } }

    /// <summary>Starts the game in the town and opens the mine menu.</summary>
    void Menu()
    {
        Town();
        Walk();
    }

    /// <summary>Walks the tank from the town's start to the mine's spot and opens the menu there.</summary>
    void Walk()
    {
        // The walk is timed, not steered: 7.5 s right, then 2.8 s down, so any change to move
        // speed or the town layout misses the spot.
        Do("stick 1 0");
        Do("wait 7.5");
        Do("stick 0 -1");
        Do("wait 2.8");
        Do("stick 0 0");
        // Opening the function UI at the spot is what shows the mine menu.
        Do("call UI_Manager.OpenGongnengUI");
    }

    /// <summary>Starts a run from the menu, the item time skill at that level; the DPS runs
    /// on.</summary>
    void Run(int skillTime = 90001)
    {
        // Seeding before Menu makes the spawn order repeatable; the starting health of 78-79 and
        // the order of chests and mines in these tests come from seed 1.
        UnityEngine.Random.rng = new System.Random(1);
        Menu();
        // Written before the start button so the run reads that level; 90005 gives items 2 s more.
        U.KuangDongData.Skill5ID_SkillTime = skillTime;
        Do("call KupaoManager.StartKupaoButton");
        Do("wait 1");
        // The stick stays held, so the DPS keeps running and the later waits can reach new spawns.
        Do("stick 1 0");
    }

    /// <summary>Runs on until an object of that name is on the field and its Start has run.</summary>
    void Next(string name)
    {
        // The second wait after 0.1 s means the object found has had its Start run; if the first
        // one has left the field, it waits for the next one.
        Until(() => Engine.Find(name) != null);
        Do("wait 0.1");
        Until(() => Engine.Find(name) != null);
    }

    /// <summary>Runs on to the next object of that name and touches it.</summary>
    void Touch(string name)
    {
        Next(name);
        Do("trigger " + name + " hero2");
    }

    /// <summary>The health lost when other touches the next object of that name, besides the
    /// second's tick of that frame.</summary>
    int Hit(string name, string other = "hero2")
    {
        Next(name);
        // The sum is taken on both sides, so health that moves from tili to kdtime in the same
        // frame does not count as a hit. Example: a sum of 60 before, and a chest heals 30 to 90,
        // returns 60 - 90 = -30.
        int tili = K.tili + K.kdtime;
        Do("trigger " + name + " " + other);
        return tili - K.tili - K.kdtime;
    }

    /// <summary>Touches the next "?", its roll being r.</summary>
    void Pick(int r)
    {
        Next("Wenhao(Clone)");
        // Looks for the first seed whose first Next(0, 5) equals r, then installs that generator.
        // This works only if the pickup's roll is the next draw and uses the same range.
        int s = 0;
        while (new System.Random(s).Next(0, 5) != r) s++;
        UnityEngine.Random.rng = new System.Random(s);
        Do("trigger Wenhao(Clone) hero2");
    }

    /// <summary>The name of a water or fire mine on the field.</summary>
    string Shiqiu()
    {
        // Water and fire mines are the obstacle types up to Shiqiu2 in enum order.
        Until(() => K.zhangaiList.Any(z => z.zhangaiType <= ZhangAi.Shiqiu2));
        return K.zhangaiList.First(z => z.zhangaiType <= ZhangAi.Shiqiu2).name;
    }

    [Fact]
    public void ARunStartsWithTheDpsAndGoesOnFasterEvery30s()
    {
        Run();
        Assert.Equal(3, Engine.active.index);
        Assert.Same(Dps, HeroManager.Instance.xuanzehero);
        Assert.False(HeroManager.Instance.hero1.gameObject.activeSelf);
        int tili = K.tili;
        // The starting health with seed 1; after that it falls by one each second.
        Assert.InRange(tili, 78, 79);
        Do("wait 10");
        Assert.Equal(tili - 10, K.tili);
        Assert.Contains(tili - 10 + " / 100", Screen());
        Assert.Equal(1, K.level);
        Do("wait 23");
        Assert.True(K.qianjinJuli > 75);
        // The distance threshold is 37.6 + 3 × 18.8 = 94.0.
        Assert.True(K.mapnumber > 37.6f + 3 * 18.8f);
        Assert.NotEmpty(Engine.Live<KuangdongJinbiList>());
        // The second step at 30 s: lightning then comes at 3 instead of 2.5.
        Assert.Equal(2, K.level);
        Assert.Contains(K.zhangaiList, z => z.moveSpeed == 3f);
        NoErrors();
    }

    [Fact]
    public void JumpCoinChestMineShockAndFire()
    {
        Run();
        Do("key Space");
        Assert.Equal(PlayerMove.StartType.Jump, Dps.starttype);
        Do("wait 1");
        // The HUD jump button pressed in mid-air leaves the state at Jump.
        Do("call KuangdongUImanager.PlayerJump");
        Assert.Equal(PlayerMove.StartType.Jump, Dps.starttype);

        Touch("Jinbi");
        Assert.Equal(20, K.huodeJinbi);
        Assert.Contains("X 20", Screen());
        int items = U.UserItemList.Sum(i => i.Count);
        // A negative result is a gain: the chest heals 30, and the coin goes from 20 to 620, 600
        // per chest.
        Assert.Equal(-30, Hit("Baoxiang(Clone)"));
        Assert.Equal(620, K.huodeJinbi);
        Assert.True(U.UserItemList.Sum(i => i.Count) > items);
        // From the sixth chest on, diamonds too.
        Next("Baoxiang(Clone)");
        // Setting the reward id to 5 makes this chest count as the sixth, which adds 3 diamonds.
        Engine.Find("Baoxiang(Clone)").GetComponent<Kuangdong_Baoxiang>().jiangliID = 5;
        int zuanshi = U.Zuanshi;
        Do("trigger Baoxiang(Clone) hero2");
        Assert.Equal(zuanshi + 3, U.Zuanshi);

        // A mine and lightning each cost 3. The mine sets the "yun" animator flag, lightning drops
        // the mesh to -4, and fire costs nothing but sets jiasuSpeed to 0.5.
        Assert.Equal(3, Hit(Shiqiu()));
        Assert.True(Dps.PlayerAim.GetBool("yun"));
        Assert.Equal(3, Hit("Shandian"));
        Assert.Equal(-4f, Dps.jueseMesh.transform.localPosition.y);
        Assert.Equal(0, Hit("Huoyan"));
        Assert.Equal(0.5f, Dps.jiasuSpeed);
        NoErrors();
    }

    [Fact]
    public void PowerUpSlotsHoldThreeOfAKindAndRefuseWhileTheEffectLasts()
    {
        Run();
        // Three invincibilities fill the first slot, and the fourth is dropped rather than taking
        // a new slot. Speed-up and slow-down take slots 2 and 3, so the magnet has none.
        for (int i = 0; i < 4; i++) Pick(Wudi);
        Pick(Jiasu);
        Pick(Jiansu);
        Pick(Xijinbi); // no slot left: dropped
        Assert.Equal(new[] { "3", "1", "1" }, new[] { Hud.skill1text.text, Hud.skill2text.text, Hud.skill3text.text });

        Do("call KuangdongUImanager.ClikeSkill 0");
        Assert.True(K.iswudu);
        // A second use while invincible is refused with message 40016, so the count drops only
        // once, from 3 to 2.
        Do("call KuangdongUImanager.ClikeSkill 0");
        Assert.Contains(Other(40016), Screen());
        Assert.Equal("2", Hud.skill1text.text);
        Assert.Equal(0, Hit(Shiqiu()));
        Assert.Equal(0, Hit("Shandian"));
        Assert.False(Dps.PlayerAim.GetBool("yun"));
        NoErrors();
    }

    [Fact]
    public void PowerUpsSpeedUpSlowDownMagnetAndBomb()
    {
        Run(90005); // items +2 s
        Pick(Jiasu);
        Do("call KuangdongUImanager.ClikeSkill 0");
        Assert.True(Dps.isjiasu);
        Assert.Equal(1.5f, Dps.jiasuSpeed);
        Assert.Equal("0", Hud.skill1text.text);

        Pick(Jiansu);
        // Only an obstacle more than 5 units ahead is measured, so the DPS has not passed it
        // during the second that is timed.
        Func<KuangdongZhangAi> ahead = () => K.zhangaiList.FirstOrDefault(o => o.transform.position.x > Dps.transform.position.x + 5);
        Until(() => ahead() != null);
        Do("call KuangdongUImanager.ClikeSkill 0");
        KuangdongZhangAi z = ahead();
        float x = z.transform.position.x;
        Do("wait 1");
        // A slowed obstacle moves at about a fifth of its speed; at moveSpeed 3 that is 0.57 to
        // 0.63 units in one second.
        Assert.InRange(x - z.transform.position.x, z.moveSpeed * 0.19f, z.moveSpeed * 0.21f);
        // Still slow in its sixth second: 5 s and the skill's 2.
        Do("wait 4");
        x = z.transform.position.x;
        Do("wait 1");
        Assert.InRange(x - z.transform.position.x, z.moveSpeed * 0.19f, z.moveSpeed * 0.21f);

        Pick(Xijinbi);
        Do("call KuangdongUImanager.ClikeSkill 0");
        Assert.True(K.isXiJinbi);

        Pick(Zhadan);
        Do("call KuangdongUImanager.ClikeSkill 0");
        string mine = Shiqiu();
        KuangdongZhangAi m = Engine.Find(mine).GetComponent<KuangdongZhangAi>();
        // The bomb is the toucher here: the mine costs no health and is destroyed, and a destroyed
        // Unity object compares equal to null.
        Assert.Equal(0, Hit(mine, "Zhadan(Clone)"));
        Assert.True(m == null);
        NoErrors();
    }

    [Fact]
    public void RunsEndAtNoHealthOrByHandAndKeepTheBeatenRecords()
    {
        Run();
        Touch("Baoxiang(Clone)");
        Touch("Baoxiang(Clone)");
        // With the stick still held, two chests give 2 × 600 = 1200 gold, and the run ends when
        // health reaches 0.
        Until(() => Hud.jieshuUI.activeSelf);
        Assert.Equal(0, K.tili);
        Assert.Equal(1200, U.Gold);
        KuangDongDB r = U.KuangDongData;
        Assert.Equal(2, r.MaxBaoxiang_Danci);
        Assert.Equal(1200, r.MaxJinbi_Danci);
        int juli = (int)K.qianjinJuli;
        Assert.Equal(juli, r.MaxJuli_Danci);
        Do("stick 0 0");
        Do("call KuangdongUImanager.Huicheng");
        Do("wait 2");
        // Build index 2 is the town, where the tank is active again.
        Assert.Equal(2, Engine.active.index);
        Assert.True(HeroManager.Instance.hero1.gameObject.activeSelf);

        // A short run, paused and gone on, ended by hand: its coin is paid, no record is beaten.
        Walk();
        Do("call KupaoManager.StartKupaoButton");
        Do("wait 1");
        Do("stick 1 0");
        Touch("Jinbi");
        Do("call KuangdongUImanager.Zanting");
        int tili = K.tili;
        Do("wait 3");
        // Pausing freezes health; after resuming, it drains again.
        Assert.Equal(tili, K.tili);
        Do("call KuangdongUImanager.Jixu");
        Do("wait 3");
        Assert.True(K.tili < tili);
        Do("call KuangdongUImanager.Jieshu");
        // 1200 + 20 gold. With no run-gold skill the bonus is +0%, and a run below the records
        // leaves them unchanged.
        Assert.Equal(1220, U.Gold);
        Assert.Contains("20  (+0%)", Screen());
        Assert.Equal(new[] { 2, 1200, juli }, new[] { r.MaxBaoxiang_Danci, r.MaxJinbi_Danci, r.MaxJuli_Danci });
        NoErrors();
    }

    [Fact]
    public void MineSkillsRiseToLevel4ForGoldAndTheNextRunUsesThem()
    {
        Menu();
        U.Gold = 15500;
        // Five clicks spend 15000 of the 15500 gold, leaving 500.
        for (int i = 0; i < 5; i++) Do("call KupaoSkillUiShow#4.Clike"); // starting health
        Assert.Equal(90020, U.KuangDongData.Skill4ID_FujiaTili);
        Assert.Equal(500, U.Gold);
        string s = Screen();
        Assert.Contains("Starting stamina +20", s);
        Assert.DoesNotContain("Next level: Starting stamina", s);
        Do("call KupaoSkillUiShow#0.Clike"); // run gold, 1000
        // With 500 gold the run-gold upgrade is refused and its level stays; with 1000 it rises
        // once and spends all of it.
        Assert.Contains(Other(30004), Screen());
        Assert.Equal(90021, U.KuangDongData.Skill1ID_Jinbi);
        U.Gold = 1000;
        Do("call KupaoSkillUiShow#0.Clike");
        Assert.Equal(90022, U.KuangDongData.Skill1ID_Jinbi);
        Assert.Contains("Next level: Run gold +10%", Screen());

        Do("call KupaoManager.StartKupaoButton");
        Do("wait 1");
        // The starting health skill at 90020 adds 20 to the start.
        Assert.InRange(K.tili, 98, 100);
        Do("stick 1 0");
        Touch("Jinbi");
        Do("call KuangdongUImanager.Jieshu");
        Assert.Equal(21, U.Gold);
        // 20 coins +5% = 21.
        Assert.Contains("21  (+5%)", Screen());
        NoErrors();
    }

    [Fact]
    public void RoutesTwoAndThreeUnlockForDiamonds()
    {
        Menu();
        Do("call KupaoManager.QieHuan_xunbao");
        Assert.Equal(30, U.Zuanshi);
        KDXuanbaoXianlu r2 = Live<KDXuanbaoXianlu>(1);
        Assert.True(r2.suodingUI.activeSelf);
        // Route 2 takes 5 of the 30 starting diamonds; route 3 is refused at 9, until the GM
        // command adds diamonds.
        Do("call KupaoManager.Xianlu2Jiesuo");
        Assert.True(U.Xunbaoxianlu2.IsJiesuo);
        Assert.Equal(25, U.Zuanshi);
        Assert.False(r2.suodingUI.activeSelf);
        Assert.True(r2.xianluUI.activeSelf);

        U.Zuanshi = 9;
        Do("call KupaoManager.Xianlu3Jiesuo");
        Assert.Contains(Other(30006), Screen());
        Assert.False(U.Xunbaoxianlu3.IsJiesuo);
        Assert.Equal(9, U.Zuanshi);
        Do("call GmManager.AddZuanshi");
        Do("call KupaoManager.Xianlu3Jiesuo");
        Assert.True(U.Xunbaoxianlu3.IsJiesuo);
        Assert.Equal(99, U.Zuanshi);
        // Leaving saves the unlock, made after the diamonds were saved.
        Do("quit");
        // Launch reloads the profile saved on quit.
        Launch();
        Assert.True(U.Xunbaoxianlu3.IsJiesuo);
        NoErrors();
    }

    /// <summary>From the mine menu: two pickaxes of the first kind into the bag, route r sent with
    /// one.</summary>
    void Send(int r = 0)
    {
        // Puts two of item 1010102 in the bag through the GM field, then opens the treasure tab,
        // picks route r, tool 0, and sends it.
        Do("type GmManager.text 1010102 2");
        Do("call GmManager.Clike");
        Do("call KupaoManager.QieHuan_xunbao");
        Do("call KDXuanbaoXianlu#" + r + ".ClikeIcon");
        Do("call KDXuanbaoXianlu#" + r + ".ClikeCliao 0");
        Do("call KDXuanbaoXianlu#" + r + ".ClikeButton");
    }

    [Fact]
    public void ARouteTakesAToolRollsItsDropAndCountsTheHourAcrossARestart()
    {
        Menu();
        Send();
        XunBaoXianlu x = U.Xunbaoxianlu1;
        Assert.True(x.IsWorke);
        Assert.Equal(1010102, x.ChutouID);
        Assert.Equal(3600, x.Time);
        Assert.InRange((DateTime.Now - x.StratTime).TotalSeconds, 0, 5);
        Assert.Equal(1, U.UserItemList.Single(i => i.ID == 1010102).Count);
        // Both rolled items must come from this drop list.
        int[] drop = GameText.Instance.JiangliListDict[51].Select(j => j.ItemID).ToArray(); // drop 270001
        Assert.Contains(x.Item1ID, drop);
        Assert.Contains(x.Item3ID, drop);
        Assert.Contains(Other(40044) + " 60:00", Screen());

        // Started 25 minutes ago, by the start time saved on quitting.
        x.StratTime = DateTime.Now.AddMinutes(-25);
        Do("call UI_Manager.TuichuGame");
        Menu();
        Do("call KupaoManager.QieHuan_xunbao");
        // 25 of 60 minutes gone leaves 35/60 ≈ 0.583 of the bar.
        Assert.InRange(Live<KDXuanbaoXianlu>().daojishitiao.fillAmount, 0.57f, 0.59f);
        Assert.Contains(Other(40042), Screen());
        NoErrors();
    }

    [Fact]
    public void ARouteSpeedsUpByAnAdOrFiveDiamonds()
    {
        Menu();
        Do("call KupaoManager.Xianlu2Jiesuo");
        Send(0);
        Send(1);
        Do("call KDXuanbaoXianlu#0.ClikeButton");
        XunbaoXianLuManager m = Live<XunbaoXianLuManager>();
        Assert.True(m.buttonUI.activeSelf);
        // The ad speed-up closes the panel and marks the route finished with text 40043.
        Do("call XunbaoXianLuManager.GGjiasu");
        Assert.False(m.buttonUI.activeSelf);
        Assert.Contains(Other(40043), Screen());

        U.Zuanshi = 4;
        Do("call KDXuanbaoXianlu#1.ClikeButton");
        // At 4 diamonds the speed-up is refused, the panel stays open and the time stays 3600; at
        // 5 it pays all five and the time drops to 0.
        Do("call XunbaoXianLuManager.ZSjiasu");
        Assert.Contains(Other(30006), Screen());
        Assert.True(m.buttonUI.activeSelf);
        Assert.Equal(3600, U.Xunbaoxianlu2.Time);
        U.Zuanshi = 5;
        Do("call XunbaoXianLuManager.ZSjiasu");
        Assert.Equal(0, U.Zuanshi);
        Assert.Equal(0, U.Xunbaoxianlu2.Time);
        Assert.Equal(Other(40043), Live<KDXuanbaoXianlu>(1).btText.text);
        NoErrors();
    }

    [Fact]
    public void AFinishedRouteIsCollectedIntoTheBagAndSaved()
    {
        Menu();
        Send();
        // Started 61 minutes ago, by the saved start time.
        U.Xunbaoxianlu1.StratTime = DateTime.Now.AddMinutes(-61);
        Do("call UI_Manager.TuichuGame");
        Menu();
        Do("call KupaoManager.QieHuan_xunbao");
        XunBaoXianlu x = U.Xunbaoxianlu1;
        Assert.Equal(Other(40043), Live<KDXuanbaoXianlu>().btText.text);
        int id = x.Item1ID, n = x.Item1Count;
        Do("call KDXuanbaoXianlu.ClikeButton");
        Assert.False(x.IsWorke);
        Assert.Equal(Other(40041), Live<KDXuanbaoXianlu>().btText.text);

        Launch(); // the saved profile
        Assert.False(U.Xunbaoxianlu1.IsWorke);
        Assert.Equal(0, U.Xunbaoxianlu1.Item1ID);
        // Count is checked with >=, since the bag may already hold some of that item.
        Assert.Contains(U.UserItemList, i => i.ID == id && i.Count >= n);
        NoErrors();
    }
}
