// The host's build settings: for each scene's build index, the objects that scene holds with the
// inspector values the scripts need. Every other serialized field is blank scene content.
using System;
using System.IO;
using System.Linq;
using Assets.Scripts.Model_Scripts;
using UnityEngine;

public static class BuildSettings
{
    public static string TextFolder = Path.Combine(AppContext.BaseDirectory, "Text");

    /// <summary>Starts the player at scene 0.</summary>
    public static void Start()
    {
        Engine.BuildScene = Build;
        Engine.Start(0);
    }

    // Fields that the scenes leave None: references the scripts set while playing.
    static readonly string[] empty =
    {
        "PlayerMove.target", "PlayerMove.mapmanager", "MonsterMove.target", "XuetiaoManager.monster",
        "SkillEffect.target", "SkillEffect.pm", "SkillEffect.targetHero", "JinglingSkillManager.target",
        "BuffImae.mo", "BuffImae.pm", "UI_Manager.chucunUI", "HeroManager.kuangdongui",
        "Boss1_1SkillManager.target", "Boss1_1SkillManager.skilltarget", "Boss1_2Manager.skilltarget",
        "Boss1_3_XiaozhizhuHuixue.pm",
    };

    static void Build(int index)
    {
        Engine.Empty.UnionWith(empty);
        switch (index)
        {
            case 0:
                // The start screen starts first: its Start puts the saved language in the tables
                // before the root's scripts read them.
                StarGmaeUiManager s = StartScreen();
                Root();
                s.yuyanUI = Engine.Live<YuYanChange>().First();
                break;
            case 1:
            case 2:
                Map("Zhucheng", index, HeroManager.SenceType.Zhucheng);
                break;
            case 3:
                Mine();
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                LevelMap(index);
                break;
            case 9:
                Boss1_1(BossMap(index, typeof(Boss1_1SkillManager)));
                break;
            case 10:
                Boss1_2(BossMap(index, typeof(Boss1_2Manager)));
                break;
            case 11:
                Boss1_3(BossMap(index, typeof(Boss1_3Manager)));
                break;
            case 12:
                Boss1_4(BossMap(index, typeof(Boss1_4Manager)));
                break;
            case 13:
                Boss1_5(BossMap(index, typeof(Boss1_5Manager)));
                break;
        }
    }

    /// <summary>The boss map of boss number index - 9: its boss with that boss's manager on the
    /// same object.</summary>
    static MonsterMove BossMap(int index, Type manager)
    {
        // The map comes first: its Start sets up the boss (InitMapMonster) before the Start of the
        // boss's manager, which reads the boss's row.
        Map1_1Manager map = Map("BossMap", index, HeroManager.SenceType.Boss);
        MonsterMove boss = Make("Boss", null, typeof(MonsterMove), manager).GetComponent<MonsterMove>();
        boss.ID = 30001 + 3 * (index - 9);
        map.boss = boss;
        return boss;
    }

    // Each boss's scene content: the prefabs and inspector values its manager needs.
    /// <summary>Boss 1_1 in the middle of the arena, under the map's root where its runes go; the
    /// prefabs of its slam, sword stab, rolling stone, runes and spin. What reaches the heroes by
    /// contact is tagged as their OnTriggerEnter expects; the rolling stone homes on its hero.</summary>
    static void Boss1_1(MonsterMove boss)
    {
        boss.transform.SetParent(Make("Ditu", null).transform, false);
        boss.transform.position = new Vector3(10, 0, 2.5f);
        Boss1_1SkillManager m = boss.GetComponent<Boss1_1SkillManager>();
        m.mo = boss;
        m.skill1_zadiprefab = BossEffect("Zadi", 2, BossDimian, false);
        m.jiancishitou = BossEffect("Jiancishitou", 1, BossDimian, true);
        m.shiqiu = BossEffect("Shiqiu", 0, SkillEffect.SkillEffectType.Dandao, true);
        m.kunshitou = BossEffect("Kunshitou", 0, BossDimian, false);
        m.shitoubaozha = BossEffect("Shitoubaozha", 0, BossShoushang, false);
        m.dimianfuwen = BossEffect("Fuwen", 0, BossDimian, true);
        m.quanping = BossEffect("Quanping", 12, BossDimian, false);
    }

    /// <summary>Boss 1_2 between its three circles (their animators on it); the prefabs of its fire
    /// and ice balls, their landings and patches, the charges, the heal, the poison ring and the
    /// blast.</summary>
    static void Boss1_2(MonsterMove boss)
    {
        boss.transform.position = new Vector3(9.7f, 0, 2.5f);
        Boss1_2Manager m = boss.GetComponent<Boss1_2Manager>();
        m.mo = boss;
        m.huoqiuperfab = BossEffect("Huoqiu", 0, SkillEffect.SkillEffectType.Dandao, false);
        m.bingqiuperfab = BossEffect("Bingqiu", 0, SkillEffect.SkillEffectType.Dandao, false);
        m.xuli = BossEffect("Xuli", 0, BossShoushang, false);
        m.xuli2 = BossEffect("Xuli2", 0, BossShoushang, false);
        m.xuli3 = BossEffect("Xuli3", 0, BossShoushang, false);
        m.huoqiuluodi = BossEffect("Huoqiuluodi", 1, BossDimian, false);
        m.bingqiuluodi = BossEffect("Bingqiuluodi", 1, BossDimian, false);
        m.baozha = BossEffect("Baozha", 1, BossDimian, false);
        m.huifu = BossEffect("Huifu", 2, BossDimian, false);
        m.duhuan = BossEffect("Duhuan", 2, BossDimian, false);
        m.huodm = Prefab<Boss1_2DimianEffect>("Huodimian");
        m.huodm.ishuo = true;
        m.bingdm = Prefab<Boss1_2DimianEffect>("Bingdimian");
    }

    // The bosses' effects that stay where they are put: on the floor, or on whom they hit.
    const SkillEffect.SkillEffectType BossDimian = SkillEffect.SkillEffectType.DimianXiaoguoByAll;
    const SkillEffect.SkillEffectType BossShoushang = SkillEffect.SkillEffectType.Mubiaoshenshang;

    /// <summary>A boss's effect prefab of that type that lasts life seconds (0: its manager sets
    /// it), tagged "monstereffect" when it hits the heroes by contact.</summary>
    static SkillEffect BossEffect(string name, float life, SkillEffect.SkillEffectType type, bool hits)
    {
        SkillEffect e = Prefab<SkillEffect>(name);
        e.deleteTime = life;
        e.skillType = type;
        if (hits) e.tag = "monstereffect";
        return e;
    }

    static void Boss1_3(MonsterMove boss)
    {
        Boss1_3Manager m = boss.GetComponent<Boss1_3Manager>();
        m.mo = boss;
        boss.tag = "boss";
        boss.transform.position = new Vector3(9.5f, 0, 2.5f);
        m.xuanzhuanpos2 = Make("Zhongjian", null);
        m.xuanzhuanpos2.transform.position = boss.transform.position;
        // The underground point, below the heroes' 20-unit target search: the buried boss is out of it.
        m.xiapos = Make("Dixia", null);
        m.xiapos.transform.position = new Vector3(9.5f, -21, 2.5f);
        m.pentupengzhuang = Panel("Pengzhuang", null);
        m.pentupengzhuang.AddComponent<Boss1_3_Skill1_Pengzhuang>().boss = m;
        m.xiaozhizhu = Prefab<MonsterMove>("xiaozhizhu");
        m.xiaozhizhu.ID = 20031;
        m.zhaxiaozhizhu = Prefab<Boss1_3_XiaozhizhuHuixue>("zhaxiaozhizhu");
        m.hpxiaozhizhu = Prefab<Boss1_3_XiaozhizhuHuixue>("hpxiaozhizhu");
        m.hpxiaozhizhu.ismubiao = false;
        m.hongsebaozha = BossEffect("hongsebaozha", 1, BossShoushang, false);
        m.lvsebaozha = BossEffect("lvsebaozha", 1, BossShoushang, false);
        m.xuli = BossEffect("xuli", 0, BossShoushang, false);
        m.jinggao = BossEffect("jinggao", 0, BossShoushang, false);
    }

    /// <summary>Boss 1_4 at the far end, where it stays: its chains, the beam with its ground
    /// mark and its probe (closed), the two tornado walls' pivots, the two pickups (closed) and
    /// its effects.</summary>
    static void Boss1_4(MonsterMove boss)
    {
        Boss1_4Manager m = boss.GetComponent<Boss1_4Manager>();
        m.mo = boss;
        boss.transform.position = new Vector3(13, 0, 2.5f);
        m.suolian1 = Make<LineRenderer>("suolian1", boss.gameObject);
        m.suolian2 = Make<LineRenderer>("suolian2", boss.gameObject);
        m.suolian1.gameObject.SetActive(false);
        m.suolian2.gameObject.SetActive(false);
        m.shexian = Make<LineRenderer>("Shexian", boss.gameObject);
        m.shexian.gameObject.SetActive(false);
        m.shexiandimian = Panel("Shexiandimian", null);
        m.shejianpengzhuangjiance = Make("Shexianjiance", null, typeof(Boss1_4Shexianjiance));
        m.shejianpengzhuangjiance.GetComponent<Boss1_4Shexianjiance>().m = m;
        m.feng_zuo = Make<Animator>("feng_zuo", null);
        m.feng_zuo.transform.position = new Vector3(9, 0, -8);
        m.feng_you = Make<Animator>("feng_you", null);
        m.feng_you.transform.position = new Vector3(9, 0, 13);
        m.buff_zl = Panel("buff_zl", null);
        m.buff_zl.transform.position = new Vector3(4, 0, 7);
        m.buff_zs = Panel("buff_zs", null);
        m.buff_zs.transform.position = new Vector3(4, 0, -2);
        m.dianquantishi = BossEffect("dianquantishi", 0, BossShoushang, false);
        m.dianquan = BossEffect("dianquan", 0, BossShoushang, false);
        m.kbdianhuan = BossEffect("kbdianhuan", 1, BossShoushang, false);
        // The walls stand where they are put, the orb falls onto its point, the bolts fly ahead.
        m.longjuanfeng = BossEffect("longjuanfeng", 0, BossShoushang, false);
        m.longjuanfeng.tag = "monstereffect";
        m.dianqiu = BossEffect("dianqiu", 0, BossShoushang, false);
        m.dianqiu.skillType = SkillEffect.SkillEffectType.Dandao;
        m.diandao = BossEffect("diandao", 0, BossShoushang, false);
        m.diandao.skillType = SkillEffect.SkillEffectType.Zhengqianfang;
        m.diandao.tag = "monstereffect";
    }

    /// <summary>Boss 1_5 off the arena's middle (the origin, where its light waves start): its
    /// model's animation events, the ground curse, the light wave, its effects and its death
    /// burst (closed).</summary>
    static void Boss1_5(MonsterMove boss)
    {
        Boss1_5Manager m = boss.GetComponent<Boss1_5Manager>();
        m.mo = boss;
        boss.transform.position = new Vector3(8, 0, 3);
        boss.gameObject.AddComponent<Boss1_5Event>().m = m;
        m.dimianPrefab = Prefab<Boss1_5Dimian>("dimian");
        m.guangbo = Prefab<Boss1_5Gungbo>("guangbo");
        m.guangboPos = Make("guangboPos", boss.gameObject);
        m.xuanfengzhaneffect = BossEffect("xuanfengzhaneffect", 0, BossShoushang, false);
        m.guangboeffect = BossEffect("guangboeffect", 0, BossShoushang, false);
        m.guanghuan = BossEffect("guanghuan", 1, BossShoushang, false);
        m.jingaokuang = BossEffect("jingaokuang", 0, BossShoushang, false);
        m.pt = Make<ParticleSystem>("Baozha", boss.gameObject);
        m.pt.gameObject.SetActive(false);
    }

    static GameObject Make(string name, GameObject parent, params Type[] scripts)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        foreach (Type t in scripts) g.AddComponent(t);
        return g;
    }

    static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    static TextAsset Text(string file)
    {
        string path = Path.Combine(TextFolder, file);
        return new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) };
    }

    /// <summary>The game's persistent root: the object of UserManager, which keeps itself with
    /// DontDestroyOnLoad, carries the managers, the UI and the heroes into later scenes.</summary>
    static void Root()
    {
        // UserManager is added last: its Awake runs first (it is on the root), its Start after
        // the slots' Start.
        GameObject root = Make("UserManager", null);

        GameText gt = Make<GameText>("GameText", root);
        gt.itemText = Text("itemText.txt");
        gt.skillText = Text("skillText.txt");
        gt.duanZaoText = Text("duanZaoText.txt");
        gt.monsterDB = Text("monsterDB.txt");
        gt.senceMonsterDB = Text("senceMonsterDB.txt");
        gt.diaoluoText = Text("diaoluoText.txt");
        gt.kuangdongskillText = Text("kuangdongskillText.txt");
        gt.buffText = Text("buffText.txt");
        gt.tilianshiCountText = Text("tilianshiCountText.txt");
        foreach (string f in Directory.GetFiles(Path.Combine(TextFolder, "Jiangli"), "*.txt").OrderBy(f => f))
            gt.jiangliTextList.Add(Text(Path.Combine("Jiangli", Path.GetFileName(f))));

        YuYanChange yy = Make<YuYanChange>("YuYanChange", root);
        yy.shuxingText = Text("Yuyan/shuxingText.txt");
        yy.monsterText = Text("Yuyan/monsterText.txt");
        yy.itemText = Text("Yuyan/itemText.txt");
        yy.otherText = Text("Yuyan/otherText.txt");
        yy.skillText = Text("Yuyan/skillText.txt");

        GameObject managers = Make("Managers", root, typeof(MonsterListBySence), typeof(SkillEffectListManager),
            typeof(AudioManager), typeof(UnityAdsExample), typeof(DaoJiShiManager));

        Make("Bgm", root, typeof(AudioSource), typeof(PlayBgmAduio));

        // The UI
        GameObject ui = Make("UI", root);
        UI_Manager um = Make<UI_Manager>("UI_Manager", ui);
        um.jbzstlshow = Make<JinbiZuanshiTiliShow>("JinbiZuanshiTili", ui);
        // The panel that UI_Show opens holds the bag, the stat panel (closed until OpenShuxingUI)
        // and the place of the town's screens.
        GameObject jiemian = Make("Jiemian", um.gameObject);
        um.jieMian = (RectTransform)jiemian.transform;
        GameObject bag = Make("Beibao", jiemian, typeof(ItemCaseManager));
        um.beibao = (RectTransform)bag.transform;
        um.uiparant = Make("uiparant", jiemian);
        ItemCaseManager icm = bag.GetComponent<ItemCaseManager>();
        Labels(yy, bag, "beibao_zhengli", "yijianfenjie");
        for (int i = 0; i < 20; i++) icm.ItemCaseList.Add(Make<ItemCase>("ItemCase" + i, bag));
        foreach (GameEunm.EquipType t in Enum.GetValues(typeof(GameEunm.EquipType)))
        {
            ZhuangbeiCase z = Make<ZhuangbeiCase>("Zhuangbei" + t, bag);
            z.type = t;
            Make<UnityEngine.UI.Image>("icon", z.gameObject);
            Make<UnityEngine.UI.Image>("pingzhi", z.gameObject);
            icm.ZhuangbeiCaseList.Add(z);
        }
        // The bulk-salvage panel starts closed.
        icm.fenjieUI = Panel("FenJie", bag);
        icm.fenjieUI.AddComponent<FenJieUI>();
        Labels(yy, icm.fenjieUI, "biaoti", "pz1text", "pz2text", "pz3text", "pz4text", "fenjie");
        // The item card, its comparison card and its buttons start closed, each label on its
        // button; so do the pause panel and the hint at the town's places.
        ItemShowManager ism = Make<ItemShowManager>("ItemShow", ui);
        Panels(ism, "jiemian", "tilianButton", "shiyongButton", "fumoButton", "xiexiaButton", "shanchuButton",
            "xuanzeButton", "cunruButton", "tiquButton", "hechengButton", "fenjieButton");
        Labels(ism, ism.jiemian, "itemName", "leixing");
        ism.shuxingUI = (RectTransform)Make("shuxingUI", ism.jiemian).transform;
        foreach (string b in new[] { "shiyong", "fumo", "xiexia", "shanchu", "xuanze", "tiqu", "hecheng", "fenjie" })
            Labels(yy, (GameObject)typeof(ItemShowManager).GetField(b + "Button").GetValue(ism), "itemshow_" + b);
        Labels(yy, ism.tilianButton, "itemshow_dazao");
        Labels(yy, ism.cunruButton, "itemshow_chucun");
        ism.itDB = Make<ItemDuibiShow>("ItemDuibi", ui);
        ism.itDB.gameObject.SetActive(false);
        Labels(yy, ism.itDB.gameObject, "itemshow_sszhuangbei");
        Panels(um, "zantingUI", "jiaohueffect");
        Labels(yy, um.zantingUI, "zanting_youxizanting", "zanting_jixuyouxi", "zanting_huicheng", "zanting_tuichuyouxi");
        // The dialog: each button's label on its button.
        um.tishiUI = Prefab<TishiKuangUI>("TishiKuang");
        Labels(um.tishiUI, um.tishiUI.queding1.gameObject, "queding1t");
        Labels(um.tishiUI, um.tishiUI.queding2.gameObject, "queding2t");
        Labels(um.tishiUI, um.tishiUI.quxiao.gameObject, "quxiaot");
        Labels(um.tishiUI, um.tishiUI.maitili.gameObject, "tilihuiman");
        TownPrefabs(um, ism, yy);
        um.worldMapUIprefab = WorldMapPrefab(yy);
        Make("Buff", ui, typeof(BuffManager));
        yy.buybuff_text = BuyBuff(ui);
        DamageNumbers(Make<DamegerNumberManager>("DamegerNumber", ui));
        Make<ShengliUIMnager>("Shengli", ui).slprefab = ShengliPrefab();
        // The shop: its panels start closed, each label on its panel, the bundle's button shown.
        ShoppingManger shop = Make<ShoppingManger>("Shop", ui);
        shop.buyTiliUI = Panel("BuyTili", shop.gameObject);
        shop.buyTiliUI2 = Panel("BuyTili2", shop.gameObject);
        shop.buyUI = Panel("BuyJinbi", shop.gameObject);
        shop.libaoUI = Panel("Libao", shop.gameObject);
        shop.libaoBut = Make("LibaoBut", shop.gameObject);
        Labels(shop, shop.buyTiliUI, "tili1_gg", "tili1_zs", "tili1_shuom");
        Labels(shop, shop.buyTiliUI2, "tili2_gg", "tili2_zs");
        Labels(shop, shop.buyUI, "buy1", "buy2", "buy3", "buy4", "buy5", "buy6");
        Labels(shop, shop.libaoUI, "buylibao");
        yy.shop_text = shop;
        Make("SkillButtons", ui, typeof(SkillUIBottonManager));
        Make("HeroXuanze", ui, typeof(HeroXuanzeUi));
        // The target's bar and cast bar, their texts on them.
        XuetiaoManager xt = Make<XuetiaoManager>("Xuetiao", ui);
        xt.targetxuetiao = Make<UnityEngine.UI.Image>("targetxuetiao", xt.gameObject);
        Labels(xt, xt.targetxuetiao.gameObject, "xuetiaoText");
        xt.jinengtiao = Make<UnityEngine.UI.Image>("jinengtiao", xt.gameObject);
        Labels(xt, xt.jinengtiao.gameObject, "jinengName", "jinengText");
        Make("Gm", ui, typeof(GmManager));
        Make<HelpUIManager>("Help", ui).helpUI = HelpPrefab(yy);
        Make("MapQieHuan", ui, typeof(MapQieHuan));
        ETCJoystick stick = Make<ETCJoystick>("Joystick", ui);

        // The three heroes and their cameras
        HeroManager hm = Make<HeroManager>("HeroManager", root);
        // One regeneration for the whole party.
        hm.gameObject.AddComponent<HeroZidongHuifu>();
        hm.hero1 = Hero("hero1", root, stick, typeof(ZhanshiSkillManager), typeof(ZhanshiSkillModelEvent));
        hm.hero2 = Hero("hero2", root, stick, typeof(ShuangnuSkillManager), typeof(ShuangnuSkillEvent));
        hm.hero3 = Hero("hero3", root, stick, typeof(JinglingSkillManager), typeof(JinglingSkillEvent));
        hm.hero1.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Zhanshi;
        hm.hero2.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Shuangnu;
        hm.hero3.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Jingling;
        hm.zsskillmanager = hm.hero1.GetComponent<ZhanshiSkillManager>();
        hm.snskillmanager = hm.hero2.GetComponent<ShuangnuSkillManager>();
        hm.jlskillmanager = hm.hero3.GetComponent<JinglingSkillManager>();
        hm.hero1.GetComponent<ZhanshiSkillModelEvent>().m = hm.zsskillmanager;
        hm.hero2.GetComponent<ShuangnuSkillEvent>().m = hm.snskillmanager;
        hm.hero3.GetComponent<JinglingSkillEvent>().m = hm.jlskillmanager;
        Bolts(hm.snskillmanager);
        // The healer's field heals the heroes on the ground around it.
        hm.jlskillmanager.zhiliaozhihuaneffect = Prefab<SkillEffect>("zhiliaozhihuan");
        hm.jlskillmanager.zhiliaozhihuaneffect.skillType = SkillEffect.SkillEffectType.DimianXiaoguoByPlay;
        hm.cam_xiao = Make("Camera_Xiao", root, typeof(Camera), typeof(CameraMove)).GetComponent<CameraMove>();
        hm.cam_boss = Make("Camera_Boss", root, typeof(Camera), typeof(CameraMove)).GetComponent<CameraMove>();
        hm.cam_xiao.cam = hm.cam_xiao.GetComponent<Camera>();
        hm.cam_boss.cam = hm.cam_boss.GetComponent<Camera>();
        hm.dangqiancame = hm.cam_xiao;
        hm.xuanzehero = hm.hero1;
        // The mine's HUD that InitKuangdong instantiates, and the mine menu of the town, their
        // labels set by YuYanChange in the chosen language.
        hm.kdui = KuangdongUI();
        yy.kdui_text = hm.kdui;
        um.kupaoPrefabs = Kupao(yy);
        root.AddComponent<UserManager>();
        // The stat panel shows UserManager's hero from its Start, its texts on it.
        um.shuxingshow = Make<ShuXingShowManager>("Shuxing", jiemian);
        um.shuxing = (RectTransform)um.shuxingshow.transform;
        um.shuxing.gameObject.SetActive(false);
        Labels(um.shuxingshow, um.shuxing.gameObject, "power", "zhili", "minjie", "damager", "Hp", "fangyu", "baoji",
            "baoshang", "speed", "nlhuifu", "hphuifu");
    }

    /// <summary>The buy-buff offer of the boss maps: the offer closed with its labels, the bonus
    /// shown on the heroes closed with its three values.</summary>
    static BuyBuffManager BuyBuff(GameObject ui)
    {
        BuyBuffManager b = Make<BuyBuffManager>("BuyBuff", ui);
        b.UI = Panel("BuyBuffUI", b.gameObject);
        b.buffshow = Panel("Buffshow", b.gameObject);
        Labels(b, b.UI, "ggao", "buff1t", "buff2t", "buff3t", "goumai1", "goumai2", "shuoming");
        Labels(b, b.buffshow, "show1", "show2", "show3");
        return b;
    }

    /// <summary>The boss victory screen prefab: its labels, six reward slots, the return button
    /// closed until the rewards are shown.</summary>
    static BossShengLiUI ShengliPrefab()
    {
        BossShengLiUI s = Prefab<BossShengLiUI>("BossShengli");
        s.hcbutton.gameObject.SetActive(false);
        s.huicheng.transform.SetParent(s.hcbutton.transform, false);
        for (int i = 0; i < 6; i++)
        {
            CailiaoCase c = Prefab<CailiaoCase>("CailiaoCase" + i, s.transform);
            s.jlList.Add(c);
        }
        return s;
    }

    static PlayerMove Hero(string name, GameObject root, ETCJoystick stick, Type skills, Type events)
    {
        GameObject g = Make(name, root, typeof(PlayerMove), skills, events, typeof(Animator), typeof(Rigidbody));
        PlayerMove pm = g.GetComponent<PlayerMove>();
        pm.moveInput = stick;
        pm.PlayerAim = g.GetComponent<Animator>();
        skills.GetField("pm").SetValue(g.GetComponent(skills), pm);
        g.tag = "Player";
        return pm;
    }

    static StarGmaeUiManager StartScreen()
    {
        GameObject g = Make("StartScreen", null, typeof(StarGmaeUiManager), typeof(MapQieHuanByDenglu));
        StarGmaeUiManager s = g.GetComponent<StarGmaeUiManager>();
        s.yuyanText = Text("Yuyan/yuyanText.txt");
        s.denglu = g.GetComponent<MapQieHuanByDenglu>();
        s.xuanzeyuyanUI = Panel("XuanzeYuyan", g);
        s.shanchuUI = Panel("ShanchuShuju", g);
        s.shezhiUI = Panel("Shezhi", g);
        Labels(s, s.shezhiUI, "xuanzeyuyan", "shanchushuju");
        Labels(s, s.shanchuUI, "queding", "quxiao");
        s.denglu.qiehuanUI = Panel("QiehuanUI", g);
        return s;
    }

    /// <summary>The help panel prefab: the main page open, the four topics and the back button
    /// closed, its texts on their pages and set by YuYanChange in the chosen language.</summary>
    static GameObject HelpPrefab(YuYanChange yy)
    {
        HelpUI h = Prefab<HelpUI>("HelpUI");
        foreach (GameObject p in new[] { h.tiejiangpu, h.kuangdong, h.jinengta, h.chuansongmen, h.fanhui }) p.SetActive(false);
        HelpYuanYanChange t = h.gameObject.AddComponent<HelpYuanYanChange>();
        Labels(t, h.gameObject, "guanbi");
        Labels(t, h.zhuUI, "chakanbangzhu");
        Labels(t, h.fanhui, "fanhui");
        Labels(t, h.tiejiangpu, "duanzao", "duanzaosm", "tilian", "tiliansm", "fumo", "fumpsm", "zhuanyi", "zhuanyism");
        Labels(t, h.kuangdong, "maoxian", "maoxiansm", "xunbao", "xunbaosm");
        Labels(t, h.jinengta, "jineng", "jinengsm");
        Labels(t, h.chuansongmen, "tiaozhan", "tiaozhansm", "saodang", "saodangsm");
        yy.help_text = t;
        return h.gameObject;
    }

    /// <summary>Text fields of a script, each a label on the given panel.</summary>
    static void Labels(Component script, GameObject panel, params string[] fields)
    {
        foreach (string f in fields) script.GetType().GetField(f).SetValue(script, Make<UnityEngine.UI.Text>(f, panel));
    }

    /// <summary>GameObject fields of a script, each a panel under it that starts closed.</summary>
    static void Panels(Component script, params string[] fields)
    {
        foreach (string f in fields) script.GetType().GetField(f).SetValue(script, Panel(f, script.gameObject));
    }

    /// <summary>The town's screens that UI_Manager and the item card instantiate, where a blank
    /// prefab lacks what the scripts look up: the forge's recipe list four levels under the forge
    /// (a row's Cilke climbs five parents to it) and the storage chest's 35 slots. The labels that
    /// YuYanChange sets sit on these prefabs: the blacksmith's on its menu, the forge's on the
    /// recipe's panel, the filter list and the progress bar (closed). The enchant screen's
    /// material list starts closed.</summary>
    static void TownPrefabs(UI_Manager um, ItemShowManager ism, YuYanChange yy)
    {
        ItemQainghuaManager qh = Prefab<ItemQainghuaManager>("Tiejiangpu");
        Labels(yy.tiejiangpu_text = qh.gameObject.AddComponent<Tiejiangpu_YuanChange>(), qh.xuanzeUI,
            "xuanzezhuangbei", "duanzao", "tilian", "zhuanyi", "fumo");
        DuanzaoShowManager d = qh.duanzaoUI;
        Transform t = d.transform;
        foreach (string n in new[] { "Liebiao", "Viewport", "Content" }) t = Prefab<GameObject>(n, t).transform;
        d.eqLiebiao.transform.SetParent(t, false);
        d.jinduUI.SetActive(false);
        Labels(d, d.duanZaojiemian, "eqname", "level", "cailiao1shu", "cailiao2shu", "cailiao3shu", "cailiao4shu", "gold", "zuanshi");
        Duanzao_YuyanChange dt = yy.duanzao_text = d.gameObject.AddComponent<Duanzao_YuyanChange>();
        Labels(dt, d.duanZaojiemian, "pt", "jl", "xiyou", "shishi", "chakanshuxing", "dazao", "xuyaocailiao");
        Labels(dt, d.xialacaidan, "quanbu", "wuqi", "fushou", "yifu", "xianglian", "jiezhi", "toukui");
        Labels(dt, d.jinduUI, "dazaozhong");
        yy.shengjizy_text = Prefab<ShengjiZY_YuanChange>("Wenzi", qh.zhuanyiUI.transform);
        um.itemqianghuaparfab = qh;
        ism.sjmanager = Prefab<ItemShengjiManager>("Tilian");
        yy.shengji_text = Prefab<Shengji_YuanChange>("Wenzi", ism.sjmanager.transform);
        ism.fmmanager = Prefab<ItemFumoManager>("Fumo");
        yy.fumo_text = Prefab<Fumo_YuyanChange>("Wenzi", ism.fmmanager.transform);
        ism.fmmanager.cailiaoUI.SetActive(false);
        Labels(ism.fmmanager, ism.fmmanager.cailiaoUI, "cailiaoCount1", "cailiaoCount2", "cailiaoCount3");
        yy.cailiaohecheng_text = um.cailiaohechengui = Prefab<CailiaoHechengManager>("Cailiaohecheng");

        ChuCunXiangManager cc = Prefab<ChuCunXiangManager>("Chucunxiang");
        for (int i = 0; i < 35; i++)
        {
            ItemCase c = Prefab<ItemCase>("ItemCase" + i, cc.transform);
            cc.chucunxiangList.Add(c);
        }
        um.chucunUIprefab = cc;
    }

    /// <summary>A prefab asset of type T: outside every scene, inert until Instantiate makes a
    /// live copy; under parent when given.</summary>
    static T Prefab<T>(string name, Transform parent = null) where T : UnityEngine.Object
    {
        T p = (T)Engine.Blank(typeof(T), name, null);
        if (parent != null) (p as GameObject ?? ((Component)(UnityEngine.Object)p).gameObject).transform.SetParent(parent, false);
        return p;
    }

    /// <summary>A panel that the scene holds closed.</summary>
    static GameObject Panel(string name, GameObject parent)
    {
        GameObject p = Make(name, parent);
        p.SetActive(false);
        return p;
    }

    static Map1_1Manager Map(string name, int index, HeroManager.SenceType type)
    {
        Map1_1Manager m = Make<Map1_1Manager>(name, null);
        m.MapID = index;
        m.type = type;
        return m;
    }

    /// <summary>The level map of boss index - 4: the prefabs of its two monsters (the ids of the
    /// normal difficulty), the zones at x 15 and 30 that spawn waves 1 and 2, and its boss map.</summary>
    static void LevelMap(int index)
    {
        Map1_1Manager m = Map("Xiao", index, HeroManager.SenceType.Xiao);
        m.mapid = index + 5;
        int id = 20001 + 6 * (index - 4);
        foreach (int i in new[] { id, id + 3 })
        {
            MonsterMove mo = Prefab<MonsterMove>("Monster" + i);
            mo.ID = i;
            m.MonstPrafab.Add(mo);
        }
        for (int b = 1; b <= 2; b++)
        {
            OnColliderChufa c = Make<OnColliderChufa>("Chufa" + b, null);
            c.Boshu = b;
            c.map = m;
            c.transform.position = new Vector3(15 * b, 0, 0);
        }
    }

    /// <summary>The damage numbers' prefabs: each shows for a second.</summary>
    static void DamageNumbers(DamegerNumberManager d)
    {
        foreach (string f in new[] { "textprfab", "baojitextperfab", "zhiliaoperfab", "beidamage" })
        {
            DmagerNumberText t = Prefab<DmagerNumberText>(f);
            t.delettime = 1;
            typeof(DamegerNumberManager).GetField(f).SetValue(d, t);
        }
    }

    /// <summary>The crossbow hero's bolts, tagged as the monsters' contacts expect; the skill-2
    /// bolt flies straight ahead.</summary>
    static void Bolts(ShuangnuSkillManager sn)
    {
        foreach (string f in new[] { "texiao1", "skill2effect", "skill3effect", "skill4effect" })
        {
            SkillEffect e = Prefab<SkillEffect>(f);
            e.tag = "playeffect";
            typeof(ShuangnuSkillManager).GetField(f).SetValue(sn, e);
        }
        sn.skill3effect.skillType = SkillEffect.SkillEffectType.Zhengqianfang;
    }

    /// <summary>The world map that UI_Manager instantiates in the town: the map page open; the boss
    /// page, its back button, the drop view and the sweep panels closed; the drop view's six
    /// chests and three slots, the sweep's 14 reward slots; its labels on their pages, set by
    /// YuYanChange.</summary>
    static WordMapMnager WorldMapPrefab(YuYanChange yy)
    {
        WordMapMnager w = Prefab<WordMapMnager>("WordMap");
        foreach (GameObject p in new[] { w.bossui, w.button, w.saodangcishuUI, w.saodangjlUI, w.saodangeffectShowUI, w.guanbiButton })
            p.SetActive(false);
        w.saodangButton.transform.SetParent(w.bossui.transform, false);
        w.guanbiButton.transform.SetParent(w.saodangjlUI.transform, false);
        Labels(w, w.bossui, "bossname", "bossnandu", "bossdamager", "bosshp");
        Labels(w, w.saodangcishuUI, "saodangCishuText", "bossNameText");
        Labels(w, w.saodangjlUI, "jinbi");
        BossDiaoluoShow d = Prefab<BossDiaoluoShow>("Diaoluo", w.transform);
        d.gameObject.SetActive(false);
        for (int i = 1; i <= 6; i++) d.diaoluoList.Add(Prefab<GameObject>("Baoxiang" + i));
        for (int i = 0; i < 3; i++) d.diaoluoParentList.Add(Make("DiaoluoCase" + i, d.gameObject));
        w.diaoluoshow = d;
        for (int i = 0; i < 14; i++)
        {
            CailiaoCase c = Prefab<CailiaoCase>("CailiaoCase" + i, w.saodangjlUI.transform);
            w.itemcaseList.Add(c);
        }
        WordMapChangeText t = w.gameObject.AddComponent<WordMapChangeText>();
        Labels(t, w.minamap, "shijieditu", "mu1", "mu2", "mu3", "mu4", "mu5", "mu6", "mu7");
        Labels(t, w.bossui, "boss", "nandu", "shanghai", "shengming", "xuanzenandu", "putong", "kunnan", "diyu",
            "chakanbossjiangli", "kaishitiaozhan", "xuanzeboss");
        Labels(t, w.saodangButton, "saodang1");
        Labels(t, w.button, "fanhui");
        Labels(t, w.saodangcishuUI, "saodang5diantili", "zuida", "shaoyudiaoluo", "saodang2");
        Labels(t, w.saodangeffectShowUI, "saodangzhong");
        Labels(t, w.saodangjlUI, "saodangjiangli");
        Labels(t, w.guanbiButton, "guanbi");
        yy.wordmap_text = t;
        return w;
    }

    /// <summary>The mine (scene 3). The map manager comes first: its Start picks the DPS and makes
    /// the HUD before the run's Start reads them. The KuangdongManager, the spawn point 25 ahead of
    /// the camera, holds the prefabs it spawns; the floor it starts on; the barrier shown at the end.</summary>
    static void Mine()
    {
        Map("Kuangdong", 3, HeroManager.SenceType.Kuangdong);
        KuangdongManager k = Make<KuangdongManager>("KuangdongManager", null);
        k.transform.position = new Vector3(21.7f, 0, 3);
        k.mapprent = Make("Ditu", null);
        for (int i = 0; i < 3; i++)
            Make("Ditu" + i, k.mapprent, typeof(KuangdongMap)).transform.localPosition = new Vector3(18.8f * i, 0, -0.3f);
        k.map = KdPrefab("Ditu", typeof(KuangdongMap));
        k.qianzudang = Panel("Qianzudang", null);
        k.guangbo = KdPrefab("Zhadan");
        k.guangbo.tag = "playeffect";
        k.WenhaoPrefab = KdPrefab("Wenhao", typeof(Kuangdong_Wenhao));
        k.baoxiangprefab = KdPrefab("Baoxiang", typeof(Kuangdong_Baoxiang)).GetComponent<Kuangdong_Baoxiang>();
        // A row of five coins.
        GameObject jinbi = KdPrefab("Jinbis", typeof(KuangdongJinbiList));
        for (int i = 0; i < 5; i++) Make("Jinbi", jinbi, typeof(Kuangdong_Jinbi)).transform.localPosition = new Vector3(i, 0, 0);
        k.jinbiprefab = jinbi.GetComponent<KuangdongJinbiList>();
        // The water mine is hit by its body, the fire mine also burns around it ("Huoyan").
        k.shiqiu1prefab = Zhangai("Shiqiu1", KuangdongManager.KuangDongZhangAiType.Shiqiu1);
        k.shiqiu2prefab = Zhangai("Shiqiu2", KuangdongManager.KuangDongZhangAiType.Shiqiu2);
        Tance(k.shiqiu2prefab, "Huoyan", KuangdongManager.KuangDongZhangAiType.ShiqiuHuo);
        // The six lines of lightning, each with its shock probe ("Shandian") and its animation off.
        KuangdongZhangAi[] dian = new KuangdongZhangAi[6];
        for (int i = 0; i < 6; i++)
        {
            dian[i] = Zhangai("Dian" + (i + 1), KuangdongManager.KuangDongZhangAiType.Dian_Heng + i);
            Tance(dian[i], "Shandian", KuangdongManager.KuangDongZhangAiType.Shandian);
            dian[i].donghua = dian[i].gameObject.AddComponent<Animator>();
            dian[i].donghua.enabled = false;
        }
        k.dian1prefab = dian[0];
        k.dian2prefab = dian[1];
        k.dian3prefab = dian[2];
        k.dian4prefab = dian[3];
        k.dian5prefab = dian[4];
        k.dian6prefab = dian[5];
    }

    /// <summary>A prefab asset with these scripts.</summary>
    static GameObject KdPrefab(string name, params Type[] scripts)
    {
        GameObject g = Prefab<GameObject>(name);
        foreach (Type t in scripts) g.AddComponent(t);
        return g;
    }

    static KuangdongZhangAi Zhangai(string name, KuangdongManager.KuangDongZhangAiType type)
    {
        KuangdongZhangAi z = KdPrefab(name, typeof(KuangdongZhangAi)).GetComponent<KuangdongZhangAi>();
        z.zhangaiType = type;
        return z;
    }

    /// <summary>A contact probe on an obstacle.</summary>
    static void Tance(KuangdongZhangAi z, string name, KuangdongManager.KuangDongZhangAiType type)
    {
        ShandianPZjiance p = Make<ShandianPZjiance>(name, z.gameObject);
        p.zhangai = z;
        p.type = type;
    }

    /// <summary>The mine's HUD prefab: its pause and results panels closed, with their labels.</summary>
    static KuangdongUImanager KuangdongUI()
    {
        KuangdongUImanager k = Prefab<KuangdongUImanager>("KuangdongUI");
        k.zantingUI.SetActive(false);
        k.jieshuUI.SetActive(false);
        Labels(k, k.zantingUI, "zantingzhong", "jixu", "jieshu");
        Labels(k, k.jieshuUI, "julibyjiesu", "jinbibyjieshu", "huicheng");
        return k;
    }

    /// <summary>The mine menu prefab: its tabs' labels, the run tab with the records and the six
    /// mine-skill rows, the treasure tab (closed) with the three routes and the speed-up buttons
    /// (closed), each label on what it labels.</summary>
    static KupaoManager Kupao(YuYanChange yy)
    {
        KupaoManager k = Prefab<KupaoManager>("Kupao");
        KuangdongUITextChange t = yy.kuangdongui_text = Prefab<KuangdongUITextChange>("Wenzi", k.transform);
        k.xunbaoUI.SetActive(false);
        Labels(k, k.kupaoUI, "maxjuli_danci", "maxbaoxiang_danci", "maxjinbi_danci", "maxbaoxiang_quanbu", "maxjinbi_quanbu");
        Labels(t, k.kupaoUI, "gerenjilu", "dancijuli", "dancibaoxiang", "dancijinbi", "zonghuodebaoxiang", "zonghuodejinbi",
            "kuangdongjineng", "kaishimaoxian");
        k.skill1_jinbi = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.Jinbi, t, 1);
        k.skill2_xuanyuntime = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.XuanyunTime, t, 2);
        k.skill3_bufftime = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.BuffTime, t, 3);
        k.skill4_speed = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.Speed, t, 4);
        k.skill5_fujiatili = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.Fujiatili, t, 5);
        k.skill6_meicitili = SkillRow(k.kupaoUI, KuangDongSkillDB.Kuangdong_SkillType.Meicitili, t, 6);
        XunbaoXianLuManager x = Prefab<XunbaoXianLuManager>("Xunbao", k.xunbaoUI.transform);
        x.buttonUI.SetActive(false);
        Labels(t, x.buttonUI, "xunbaojiasu", "guankanshiping", "zhijiewancheng");
        k.xunbaomanager = x;
        k.xianlu1 = x.xianlu1 = Xianlu(x, XunbaoXianLuManager.XianLu.Xianlu1, t, 1);
        k.xianlu2 = x.xianlu2 = Xianlu(x, XunbaoXianLuManager.XianLu.Xianlu2, t, 2);
        k.xianlu3 = x.xianlu3 = Xianlu(x, XunbaoXianLuManager.XianLu.Xianlu3, t, 3);
        return k;
    }

    /// <summary>The n-th mine-skill row: its four stars unlit, its name on it, "Upgrade" on its
    /// button.</summary>
    static KupaoSkillUiShow SkillRow(GameObject panel, KuangDongSkillDB.Kuangdong_SkillType type, KuangdongUITextChange t, int n)
    {
        KupaoSkillUiShow r = Prefab<KupaoSkillUiShow>("Skill" + type, panel.transform);
        r.Type = type;
        foreach (UnityEngine.UI.Image x in new[] { r.xingxing1, r.xingxing2, r.xingxing3, r.xingxing4 }) x.color = Color.black;
        Labels(t, r.gameObject, "skill" + n + "name");
        Labels(t, r.upBotton, "shengji" + n);
        return r;
    }

    /// <summary>The n-th treasure route beside the speed-up buttons: its tool list closed with the
    /// tools' counts, the time left on its countdown bar, its five reward slots on it.</summary>
    static KDXuanbaoXianlu Xianlu(XunbaoXianLuManager ma, XunbaoXianLuManager.XianLu type, KuangdongUITextChange t, int n)
    {
        KDXuanbaoXianlu r = Prefab<KDXuanbaoXianlu>(type.ToString(), ma.transform.parent);
        r.xianlutype = type;
        r.ma = ma;
        // Its name and preview on it, "Place pickaxe" on the open route, "Unlock" on the lock of
        // routes 2 and 3.
        Labels(t, r.gameObject, "xianlu" + n, "yulan" + n);
        Labels(t, r.xianluUI, "fangchutou" + n);
        if (n > 1) Labels(t, r.suodingUI, "jiesuo" + (n - 1));
        r.cailiaoUI.SetActive(false);
        Labels(r, r.cailiaoUI, "count1", "count2", "count3");
        Labels(r, r.daojishitiaoUI, "daojishiText");
        foreach (CailiaoCase c in new[] { r.case1, r.case2, r.case3, r.case4, r.case5 }) c.transform.SetParent(r.transform, false);
        return r;
    }
}
