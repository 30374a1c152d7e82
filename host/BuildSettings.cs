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
        "BuffImae.mo", "BuffImae.pm", "UI_Manager.chucunUI", "HeroManager.kdui", "HeroManager.kuangdongui",
        "Boss1_1SkillManager.target", "Boss1_1SkillManager.skilltarget", "Boss1_2Manager.skilltarget",
        "Boss1_3_XiaozhizhuHuixue.pm",
    };

    static void Build(int index)
    {
        Engine.Empty.UnionWith(empty);
        switch (index)
        {
            case 0:
                Root();
                StartScreen();
                break;
            case 1:
            case 2:
                Map("Zhucheng", index, HeroManager.SenceType.Zhucheng);
                break;
        }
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
        GameObject bag = Make("Beibao", ui, typeof(ItemCaseManager));
        ItemCaseManager icm = bag.GetComponent<ItemCaseManager>();
        for (int i = 0; i < 20; i++) icm.ItemCaseList.Add(Make<ItemCase>("ItemCase" + i, bag));
        foreach (GameEunm.EquipType t in Enum.GetValues(typeof(GameEunm.EquipType)))
        {
            ZhuangbeiCase z = Make<ZhuangbeiCase>("Zhuangbei" + t, bag);
            z.type = t;
            Make<UnityEngine.UI.Image>("icon", z.gameObject);
            Make<UnityEngine.UI.Image>("pingzhi", z.gameObject);
            icm.ZhuangbeiCaseList.Add(z);
        }
        Make("ItemShow", ui, typeof(ItemShowManager));
        Make("Buff", ui, typeof(BuffManager));
        Make("BuyBuff", ui, typeof(BuyBuffManager));
        Make("DamegerNumber", ui, typeof(DamegerNumberManager));
        Make("Shengli", ui, typeof(ShengliUIMnager));
        Make("Shop", ui, typeof(ShoppingManger));
        Make("SkillButtons", ui, typeof(SkillUIBottonManager));
        Make("HeroXuanze", ui, typeof(HeroXuanzeUi));
        Make("Xuetiao", ui, typeof(XuetiaoManager));
        Make("Gm", ui, typeof(GmManager));
        Make("Help", ui, typeof(HelpUIManager));
        Make("MapQieHuan", ui, typeof(MapQieHuan));
        ETCJoystick stick = Make<ETCJoystick>("Joystick", ui);

        // The three heroes and their cameras
        HeroManager hm = Make<HeroManager>("HeroManager", root);
        hm.hero1 = Hero("Zhanshi", root, stick, typeof(ZhanshiSkillManager), typeof(ZhanshiSkillModelEvent));
        hm.hero2 = Hero("Shuangnu", root, stick, typeof(ShuangnuSkillManager), typeof(ShuangnuSkillEvent));
        hm.hero3 = Hero("Jingling", root, stick, typeof(JinglingSkillManager), typeof(JinglingSkillEvent));
        hm.hero1.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Zhanshi;
        hm.hero2.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Shuangnu;
        hm.hero3.heronameType = Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Jingling;
        hm.zsskillmanager = hm.hero1.GetComponent<ZhanshiSkillManager>();
        hm.snskillmanager = hm.hero2.GetComponent<ShuangnuSkillManager>();
        hm.jlskillmanager = hm.hero3.GetComponent<JinglingSkillManager>();
        hm.hero1.GetComponent<ZhanshiSkillModelEvent>().m = hm.zsskillmanager;
        hm.hero2.GetComponent<ShuangnuSkillEvent>().m = hm.snskillmanager;
        hm.hero3.GetComponent<JinglingSkillEvent>().m = hm.jlskillmanager;
        hm.cam_xiao = Make("Camera_Xiao", root, typeof(Camera), typeof(CameraMove)).GetComponent<CameraMove>();
        hm.cam_boss = Make("Camera_Boss", root, typeof(Camera), typeof(CameraMove)).GetComponent<CameraMove>();
        hm.cam_xiao.cam = hm.cam_xiao.GetComponent<Camera>();
        hm.cam_boss.cam = hm.cam_boss.GetComponent<Camera>();
        hm.dangqiancame = hm.cam_xiao;
        hm.xuanzehero = hm.hero1;
        root.AddComponent<UserManager>();
        // The stat panel shows UserManager's hero from its Start.
        um.shuxingshow = Make<ShuXingShowManager>("Shuxing", ui);
    }

    static PlayerMove Hero(string name, GameObject root, ETCJoystick stick, Type skills, Type events)
    {
        GameObject g = Make(name, root, typeof(PlayerMove), skills, events, typeof(HeroZidongHuifu), typeof(Animator), typeof(Rigidbody));
        PlayerMove pm = g.GetComponent<PlayerMove>();
        pm.moveInput = stick;
        pm.PlayerAim = g.GetComponent<Animator>();
        skills.GetField("pm").SetValue(g.GetComponent(skills), pm);
        g.tag = "Player";
        return pm;
    }

    static void StartScreen()
    {
        GameObject g = Make("StartScreen", null, typeof(StarGmaeUiManager), typeof(MapQieHuanByDenglu));
        StarGmaeUiManager s = g.GetComponent<StarGmaeUiManager>();
        s.yuyanText = Text("Yuyan/yuyanText.txt");
        s.yuyanUI = Engine.Live<YuYanChange>().First();
        s.denglu = g.GetComponent<MapQieHuanByDenglu>();
        s.xuanzeyuyanUI = Panel("XuanzeYuyan", g);
        s.shanchuUI = Panel("ShanchuShuju", g);
        s.shezhiUI = Panel("Shezhi", g);
        s.denglu.qiehuanUI = Panel("QiehuanUI", g);
    }

    /// <summary>A panel that the scene holds closed.</summary>
    static GameObject Panel(string name, GameObject parent)
    {
        GameObject p = Make(name, parent);
        p.SetActive(false);
        return p;
    }

    static void Map(string name, int index, HeroManager.SenceType type)
    {
        Map1_1Manager m = Make<Map1_1Manager>(name, null);
        m.MapID = index;
        m.type = type;
    }
}
