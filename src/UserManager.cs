/*
 * Keeps the single player profile for a Unity game. Awake publishes the instance and either loads
 * the profile from LitJson text in PlayerPrefs or builds a fresh one. Start then picks the active
 * hero, seeds per-role stats, raises the stat-change events and grants a one-time gift. Each of
 * the three heroes carries a string-keyed Shuxing table of integer stats, and Hp, Damger,
 * Baojishanghai, NnengLhuifu and Fangyu are derived from it by per-hero formulas. Equipping takes
 * an item out of U.UserItemList into one of the active hero's six slots, unequipping hands it back
 * through ItemCaseManager.AddNewItem, and both adjust Shuxing, recompute the derived values and
 * refresh UI_Manager panels.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using LitJson;
using System;

public class UserManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so Instance reads as null until this component's Awake has run.
    /// </summary>
    private static UserManager _instance;
    public static UserManager Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// The whole profile: SaveUser serializes it in one piece and LaodeUser replaces it on load.
    /// </summary>
    public User U { get; set; }
    /// <summary>
    /// Hero that equip, unequip and stat recomputation act on; it is null until Start sets it to
    /// U.Zhanshi, and ChangeHeroByUI switches it afterwards.
    /// </summary>
    public Hero Dhero { get; set; }
    public UserDanxiangshuxing danxiangshuxing { get; set; }

    void Awake()
    {
        Application.targetFrameRate = 30;
        _instance = this;
        LaodeUser();
        // Dividing by the float 854f keeps the fraction: a width of 1708 gives 2.0 and 427 gives
        // 0.5, where integer division would have given 2 and 0.
        Bili = Screen.width / 854f;
    }

    void Start()
    {
        InitUserSkill();
        Dhero = U.Zhanshi;
        // Keeps this object, and with it the profile and event subscriptions, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);
        ItemCaseManager.Inctanse.ZhuangbeiCaseShow();
        // Runs on every launch, loaded profiles included: key "10224" is reset to the role's Hp
        // (280 for a new Zhanshi in the tank role) and "10226" to 5 before the events go out, so
        // listeners read both new values.
        U.Tanke.Shuxing["10224"] =   U.Tanke.Hp;
        U.Tanke.Shuxing["10226"] = 5;    
        HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Hp);
        HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Nengliang);
        U.Dps.Shuxing["10224"] = U.Dps.Hp;
        U.Dps.Shuxing["10226"] = 5;
        HeroChangeShuxingByEvent(Hero.HeroType.DPS, GameEunm.UpdataShuxing.Hp);
        HeroChangeShuxingByEvent(Hero.HeroType.DPS, GameEunm.UpdataShuxing.Nengliang);
        U.Zhiliao.Shuxing["10224"] = U.Zhiliao.Hp;
        U.Zhiliao.Shuxing["10226"] = 5;
        HeroChangeShuxingByEvent(Hero.HeroType.Zhiliao, GameEunm.UpdataShuxing.Hp);
        HeroChangeShuxingByEvent(Hero.HeroType.Zhiliao, GameEunm.UpdataShuxing.Nengliang);
        // GetInt returns 0 for a missing key, so only the first launch grants item 1010106 and 30
        // Zuanshi; the flag is set to 1 afterwards so later launches skip the grant.
        if (PlayerPrefs.GetInt("song") == 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010106, 1));
            AddZuanshi(30);
            PlayerPrefs.SetInt("song", 1);
        }
    }

    #region 事件

    #region 顶级事件

    /// <summary>
    /// The three delegate types share one signature; HeroChangeShuxingByEvent picks which event to
    /// raise from the hero's role.
    /// </summary>
    public delegate void OnTankeShuxingChangeEvent(GameEunm.UpdataShuxing type);
    public delegate void OnDpsShuxingChangeEvent(GameEunm.UpdataShuxing type);
    public delegate void OnZhiliaoShuxingChangeEvent(GameEunm.UpdataShuxing type);

    public event OnTankeShuxingChangeEvent OnTankeShuxingChange;

    public event OnDpsShuxingChangeEvent OnDpsShuxingChange;

    public event OnZhiliaoShuxingChangeEvent OnZhiliaoshuxingChange;



    #endregion



    #endregion

    /// <summary>
    /// Ratio of Screen.width to 854, computed once in Awake.
    /// </summary>
    public static float Bili { get; set; }

    #region 角色数据保存

    public void SaveUser()
    {

        // Writes the entire profile as one JSON string under key "User", the same key LaodeUser
        // reads.
        PlayerPrefs.SetString("User", JsonMapper.ToJson(U));
    }

    private void LaodeUser()
    {
        // GetString returns an empty string for a missing key, so a first run takes the NewUser
        // branch.
        string gameinput = PlayerPrefs.GetString("User");
        if (gameinput == null || gameinput == string.Empty)
        {
            NewUser();
            Danxiangshuxing();         
        }
        else
        {
           
            U = JsonMapper.ToObject<User>(gameinput);
            // Rebinds the role properties to the named hero objects after deserialization, so
            // writes through U.Tanke, U.Dps and U.Zhiliao in Start and writes through Dhero land
            // on the same Hero instances.
            U.Tanke = U.Zhanshi;
            U.Dps = U.Shuangnu;
            U.Zhiliao = U.Jingling;
        }
    }

    #endregion

    #region 新建玩家

    private void NewUser()
    {  

        // Built in a local and assigned to U only at the end.
        User user = new User();

        user.KillBoss = new KillBossData();
        user.KillBoss.Boss1_1SkillType = KillBossData.KillBossType.Null;
        user.KillBoss.Boss1_2SkillType = KillBossData.KillBossType.Null;
        user.KillBoss.Boss1_3SkillType = KillBossData.KillBossType.Null;
        user.KillBoss.Boss1_4SkillType = KillBossData.KillBossType.Null;
        user.KillBoss.Boss1_5SkillType = KillBossData.KillBossType.Null;
        user.KuangDongData = new KuangDongDB();
        #region 点技能值
        user.KuangDongData.Skill1ID_Jinbi = 90021;
        user.KuangDongData.Skill2ID_Speed = 90006;
        user.KuangDongData.Skill3ID_XuanyunTime = 90011;
        user.KuangDongData.Skill4ID_FujiaTili = 90016;
        user.KuangDongData.Skill5ID_SkillTime = 90001;
        user.KuangDongData.Skill6ID_MeciTili = 90026;
        #endregion
        user.KuangDongData.MaxJinbi_Danci = 0;
        user.KuangDongData.MaxJuli_Danci = 0;
        user.KuangDongData.MaxBaoxiang_Danci = 0;
        user.KuangDongData.MaxBaoxiang_Quanbu = 0;
        user.KuangDongData.MaxJinbi_Quanbu = 0;
        user.playname = "HelloWorld";
        user.Level = 1;
        user.Exp = 0;
        user.Gold = 0;
        user.Zuanshi = 0;
        // Starts at 30, the same ceiling AddTili enforces.
        user.Tili = 30;
        user.UserItemList = new List<Item>();
        user.UserChuCunXiang = new List<Item>();
        // Each hero gets an empty Shuxing dictionary first because initNweHeroShuxing fills it
        // with Dictionary.Add, which throws if a key is already present.
        Hero zhanshi = new Hero();       
        zhanshi.HeroNameEnumType = Hero.HeroNameEnum.Zhanshi;
        zhanshi.Type = Hero.HeroType.Tanke;
        //初始化角色属性和装备栏位
        zhanshi.Shuxing = new Dictionary<string, int>();       
        zhanshi.Name = "战士";
        initNweHeroShuxing(ref zhanshi);
        zhanshi.Skill1 = 40001;
        zhanshi.Skill2 = 40011;
        zhanshi.Skill3 = 40021;
        user.Zhanshi = zhanshi;

        Hero shuangnu = new Hero();
        shuangnu.HeroNameEnumType = Hero.HeroNameEnum.Shuangnu;
        shuangnu.Type = Hero.HeroType.DPS;
        shuangnu.Shuxing = new Dictionary<string, int>();
        shuangnu.Name = "双弩";
        initNweHeroShuxing(ref shuangnu);
        shuangnu.Skill1 = 40101;
        shuangnu.Skill2 = 40111;
        shuangnu.Skill3 = 40121;
        user.Shuangnu = shuangnu;

        Hero jingling = new Hero();       
        jingling.HeroNameEnumType = Hero.HeroNameEnum.Jingling;
        jingling.Type = Hero.HeroType.Zhiliao;
        jingling.Shuxing = new Dictionary<string, int>();
        jingling.Name = "精灵";
        initNweHeroShuxing(ref jingling);
        jingling.Skill1 = 40201;
        jingling.Skill2 = 40211;
        jingling.Skill3 = 40221;
        user.Jingling = jingling;
        // Default roles: Zhanshi is the tank, Shuangnu the DPS and Jingling the Zhiliao, each role
        // referring to the same object as the named hero.
        user.Tanke = user.Zhanshi;
        user.Dps = user.Shuangnu;
        user.Zhiliao = user.Jingling;

        // Of the three routes, only route 1 starts with IsJiesuo true, and none start with IsWorke
        // true.
        user.Xunbaoxianlu1 = new XunBaoXianlu();
        user.Xunbaoxianlu1.IsJiesuo = true;
        user.Xunbaoxianlu1.XianluNumber = 1;
        user.Xunbaoxianlu1.IsWorke = false;
        user.Xunbaoxianlu2 = new XunBaoXianlu();
        user.Xunbaoxianlu2.IsJiesuo = false;
        user.Xunbaoxianlu2.XianluNumber = 2;
        user.Xunbaoxianlu2.IsWorke = false;
        user.Xunbaoxianlu3 = new XunBaoXianlu();
        user.Xunbaoxianlu3.IsJiesuo = false;
        user.Xunbaoxianlu3.XianluNumber = 3;
        user.Xunbaoxianlu3.IsWorke = false;

        U = user;

    }



    /// <summary>
    /// Empties all six slots, adds the 15 base stats every hero shares, then derives combat values
    /// with the same formulas as ChangeShuxingBySSshuxing; any stat ID an item carries must be one
    /// of these keys, since the equip methods index Shuxing directly.
    /// </summary>
    private void initNweHeroShuxing(ref Hero h)
    {
        h.Toukui = null;
        h.Yifu = null;
        h.Wuqi = null;
        h.Xianglian = null;
        h.JieZhi = null;
        h.Fushou = null;
        h.Shuxing.Add("10223", 120);
        h.Shuxing.Add("10224", 100);
        h.Shuxing.Add("10225", 5);
        h.Shuxing.Add("10010", 80);
        h.Shuxing.Add("10226", 0); ;
        h.Shuxing.Add("10002", 10);
        h.Shuxing.Add("10003", 10);
        h.Shuxing.Add("10004", 10);
        h.Shuxing.Add("10001", 15);
        h.Shuxing.Add("10007", 10);
        h.Shuxing.Add("10008", 150);
        h.Shuxing.Add("10006", 10);
        h.Shuxing.Add("10009", 255);
        h.Shuxing.Add("10174", 0);
        h.Shuxing.Add("10011", 2);
        // Zhanshi overrides "10006" to 30 and "10223" to 180, giving Hp 180+10*10=280, Damger
        // 15+(int)6.0=21, NnengLhuifu 80-0=80 and Fangyu 30+(int)8.0=38.
        if (h.HeroNameEnumType == Hero.HeroNameEnum.Zhanshi)
        {
            h.Shuxing["10006"] = 30;
            h.Hp = h.Shuxing["10223"] = 180;
            h.Hp = h.Shuxing["10223"] + (int)(h.Shuxing["10002"] * 10);//hp
            h.Damger = h.Shuxing["10001"] + (int)(h.Shuxing["10002"] * 0.6f);//damge
            h.Baojishanghai = h.Shuxing["10008"];//baoji
            h.NnengLhuifu = h.Shuxing["10010"] - (int)(h.Shuxing["10174"] * 0.2f); ;//huifu                      
            h.Fangyu = h.Shuxing["10006"] + (int)(h.Shuxing["10002"] * 0.8f);//fangyu 
        }
        // Shuangnu with the shared bases: Hp 120+10*8=200, Damger 15+12=27, Fangyu 10+6=16, and
        // NnengLhuifu fixed at 0.
        if (h.HeroNameEnumType == Hero.HeroNameEnum.Shuangnu)
        {
            h.Hp = h.Shuxing["10223"] + (int)(h.Shuxing["10004"] * 8);//hp
            h.Damger = h.Shuxing["10001"] + (int)(h.Shuxing["10004"] * 1.2f);//damge
            h.Baojishanghai = h.Shuxing["10008"];//baoji
            h.NnengLhuifu =  0;//huifu      
            h.Fangyu = h.Shuxing["10006"] + (int)(h.Shuxing["10004"] * 0.6f);//fangyu        
        }
        // Jingling with the shared bases: Hp 120+(int)75.0=195, Damger 15+10=25, NnengLhuifu 80
        // and Fangyu 10+6=16.
        if (h.HeroNameEnumType == Hero.HeroNameEnum.Jingling)
        {
            h.Hp = h.Shuxing["10223"] + (int)(h.Shuxing["10003"] * 7.5f);//hp
            h.Damger = h.Shuxing["10001"] + (int)(h.Shuxing["10003"] * 1);//damge
            h.Baojishanghai = h.Shuxing["10008"];//baoji
            h.NnengLhuifu = h.Shuxing["10010"] - (int)(h.Shuxing["10174"] * 0.2f); ;//huifu             
            h.Fangyu = h.Shuxing["10006"] + (int)(h.Shuxing["10003"] * 0.6f);//fangyu             
        }
    }
    #endregion
    #region 单线属性

    private void Danxiangshuxing()
    {
    }
    #endregion
    #region 角色技能加载
    private void InitUserSkill()
    {


       
    }


    #endregion

    #region 角色更换装备和卸下装备         
    /// <summary>
    /// Puts the item on Dhero in the slot given by its Equiptype; it does not consult
    /// PutOnEquipPanduan itself.
    /// </summary>
    public void PutOnEquit(Item it)
    {
        U.UserItemList.Remove(it);
        it.ItemPos = -1;
        switch (it.Equiptype)
        {
            case GameEunm.EquipType.Toukui:
                // Any item already in the slot goes through PutOffEquit first, so its stats are
                // subtracted before AddShuxing adds the new item's stats and the hero never counts
                // both.
                if (Dhero.Toukui != null)
                {
                    PutOffEquit(Dhero.Toukui);
                }
                Dhero.Toukui = it;
                break;
            case GameEunm.EquipType.Yifu:
                if (Dhero.Yifu != null)
                {
                    PutOffEquit(Dhero.Yifu);
                }
                Dhero.Yifu = it;
                break;
            case GameEunm.EquipType.Wuqi:
                if (Dhero.Wuqi != null)
                {
                    PutOffEquit(Dhero.Wuqi);                    
                    Dhero.Wuqi = it;
                }
                else
                    Dhero.Wuqi = it;
                break;
            case GameEunm.EquipType.Xianglian:
                if (Dhero.Xianglian != null)
                {
                    PutOffEquit(Dhero.Xianglian);
                }
                Dhero.Xianglian = it;
                break;
            case GameEunm.EquipType.Jiezhi:
                if (Dhero.JieZhi != null)
                {
                    PutOffEquit(Dhero.JieZhi);
                }
                Dhero.JieZhi = it;
                break;
            case GameEunm.EquipType.Fushou:
                if (Dhero.Fushou != null)
                {
                    PutOffEquit(Dhero.Fushou);
                }
                Dhero.Fushou = it;
                break;
        }
        // Runs once after the switch, whichever slot was filled, so the derived values and the
        // stat panel reflect the new item.
        AddShuxing(it);
        ItemCaseManager.Inctanse.ZhuangbeiCaseShow(it.Equiptype, true);  //onequit usericonupdate    
    }
    /// <summary>
    /// True only if the current hero's class may wear this item type. All is allowed for all
    /// three heroes.
    /// </summary>
    public bool PutOnEquipPanduan(GameEunm.ItemEquipTypeByHero type)
    {
        bool ret = false;
        // A hero whose name type is none of the three cases leaves ret false.
        switch (Dhero.HeroNameEnumType)
        {
            case Hero.HeroNameEnum.Zhanshi:
                if (type == GameEunm.ItemEquipTypeByHero.All || type == GameEunm.ItemEquipTypeByHero.Banjia || type == GameEunm.ItemEquipTypeByHero.Jian || type == GameEunm.ItemEquipTypeByHero.Dun)
                {
                    ret = true;
                }
                break;
            case Hero.HeroNameEnum.Shuangnu:
                if (type == GameEunm.ItemEquipTypeByHero.Pijia || type == GameEunm.ItemEquipTypeByHero.Nu || type == GameEunm.ItemEquipTypeByHero.All || type == GameEunm.ItemEquipTypeByHero.FushouNu)
                {
                    ret = true;
                }
                break;
            case Hero.HeroNameEnum.Jingling:
                if (type == GameEunm.ItemEquipTypeByHero.Bujia || type == GameEunm.ItemEquipTypeByHero.All || type == GameEunm.ItemEquipTypeByHero.Zhang || type == GameEunm.ItemEquipTypeByHero.MofaFushou)
                {
                    ret = true;
                }
                break;
        }
        return ret;
    }
    /// <summary>
    /// Returns the item to the bag and removes its stats but leaves the slot as it is; PutOnEquit
    /// overwrites the slot straight after.
    /// </summary>
    public void PutOffEquit(Item it)
    {
        ItemCaseManager.Inctanse.AddNewItem(it);
        JianShuxing(it);
    }
    /// <summary>
    /// Full unequip: clears the matching slot, subtracts the item's stats, returns the item to the
    /// bag and refreshes that slot's display.
    /// </summary>
    public void XieXiaEquip(Item it)
    {
        switch (it.Equiptype)
        {
            case GameEunm.EquipType.Toukui:
                Dhero.Toukui = null;
                break;
            case GameEunm.EquipType.Yifu:
                Dhero.Yifu = null;
                break;
            case GameEunm.EquipType.Wuqi:
                Dhero.Wuqi = null;
                break;
            case GameEunm.EquipType.Xianglian:
                Dhero.Xianglian = null;
                break;
            case GameEunm.EquipType.Jiezhi:
                Dhero.JieZhi = null;
                break;
            case GameEunm.EquipType.Fushou:
                Dhero.Fushou = null;
                break;
        }
        JianShuxing(it);
        ItemCaseManager.Inctanse.AddNewItem(it);
        ItemCaseManager.Inctanse.ZhuangbeiCaseShow(it.Equiptype, false);
    }

    /// <summary>
    /// Routes a stat-change notice to the event of the given role; a role outside the three cases
    /// raises nothing.
    /// </summary>
    public void HeroChangeShuxingByEvent(Hero.HeroType heroType, GameEunm.UpdataShuxing shuxing)
    {
        switch (heroType)
        {
            case Hero.HeroType.Tanke:
                OnTankeShuxingChange(shuxing);
                break;
            case Hero.HeroType.DPS:
                OnDpsShuxingChange(shuxing);
                break;
            case Hero.HeroType.Zhiliao:
                OnZhiliaoshuxingChange(shuxing);
                break;
        }
    }

    /// <summary>
    /// Adds an item's stats to Dhero by stat ID; each ShuxigID.ToString() must already be a key in
    /// Shuxing, because reading a missing key throws KeyNotFoundException.
    /// </summary>
    public void AddShuxing(Item it)
    {
          for (int i = 0; i < it.JichuShuxing.Count; i++)
          {
              // Base entries add both ShuxingZhi and FujiaShuxingzhi: a base 10002 entry of 4 plus
              // 2 moves a Zhanshi's 10002 from 10 to 16 and its Hp from 280 to 180+160=340.
              Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] = Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] + it.JichuShuxing[i].ShuxingZhi;

              Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] = Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] +it.JichuShuxing[i].FujiaShuxingzhi ;
          }    
          // Enchant entries add only ShuxingZhi.
          for (int j = 0; j < it.FumoShuxing.Count; j++)
          {
              Dhero.Shuxing[it.FumoShuxing[j].ShuxigID.ToString()] = Dhero.Shuxing[it.FumoShuxing[j].ShuxigID.ToString()] + it.FumoShuxing[j].ShuxingZhi;
          }

          // Recomputes only after every stat has been added, so the derived values come from the
          // final totals.
          ChangeShuxingBySSshuxing();//调整一起属性
          UI_Manager.Instanc.shuxingshow.Show();
    }



    /// <summary>
    /// Rebuilds Dhero's derived values from its Shuxing table, leaving the other two heroes
    /// untouched. The int casts truncate, so a 10002 of 10 and one of 11 both give Zhanshi a Damger
    /// bonus of 6.
    /// </summary>
    public void ChangeShuxingBySSshuxing()//调整一起属性
    {
        if (Dhero.HeroNameEnumType == Hero.HeroNameEnum.Zhanshi)
        {
            Dhero.Hp = Dhero.Shuxing["10223"] + (int)(Dhero.Shuxing["10002"] * 10);//hp
            Dhero.Damger = Dhero.Shuxing["10001"] + (int)(Dhero.Shuxing["10002"] * 0.6f);//damge
            Dhero.Baojishanghai = Dhero.Shuxing["10008"];//baoji
            Dhero.NnengLhuifu = Dhero.Shuxing["10010"] - (int)(Dhero.Shuxing["10174"] * 0.2f); ;//huifu                      
            Dhero.Fangyu = Dhero.Shuxing["10006"] + (int)(Dhero.Shuxing["10002"] * 0.8f);//fangyu            
        }
        else if (Dhero.HeroNameEnumType == Hero.HeroNameEnum.Shuangnu)
        {
            Dhero.Hp = Dhero.Shuxing["10223"] + (int)(Dhero.Shuxing["10004"] * 8);//hp
            Dhero.Damger = Dhero.Shuxing["10001"] + (int)(Dhero.Shuxing["10004"] * 1.2f);//damge
            Dhero.Baojishanghai = Dhero.Shuxing["10008"];//baoji
            Dhero.NnengLhuifu = 0;//huifu                   
            Dhero.Fangyu = Dhero.Shuxing["10006"] + (int)(Dhero.Shuxing["10004"] * 0.6f);//fangyu            
        }
        else if (Dhero.HeroNameEnumType == Hero.HeroNameEnum.Jingling)
        {
            Dhero.Hp = Dhero.Shuxing["10223"] + (int)(Dhero.Shuxing["10003"] * 7.5f);//hp
            Dhero.Damger = Dhero.Shuxing["10001"] + (int)(Dhero.Shuxing["10003"] * 1);//damge
            Dhero.Baojishanghai = Dhero.Shuxing["10008"];//baoji
            Dhero.NnengLhuifu = Dhero.Shuxing["10010"] - (int)(Dhero.Shuxing["10174"] * 0.2f); ;//huifu                      
            Dhero.Fangyu = Dhero.Shuxing["10006"] + (int)(Dhero.Shuxing["10003"] * 0.6f);//fangyu            
        }
        // Key "10224" is lowered to the new Hp when Hp drops but never raised: if Hp falls from
        // 340 to 280 after unequipping, a "10224" of 340 becomes 280.
        if(Dhero.Shuxing["10224"]>Dhero.Hp)
        {
            Dhero.Shuxing["10224"] = Dhero.Hp;
        }
    }



    /// <summary>
    /// Mirror of AddShuxing that subtracts the same three kinds of values; it must see the same
    /// item stats that were added, or the hero's totals drift.
    /// </summary>
    public void JianShuxing(Item it)
    {
        for (int i = 0; i < it.JichuShuxing.Count; i++)
        {
            Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] = Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] - it.JichuShuxing[i].ShuxingZhi;

            Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()] = Dhero.Shuxing[it.JichuShuxing[i].ShuxigID.ToString()]-it.JichuShuxing[i].FujiaShuxingzhi;
        }

        for (int j = 0; j < it.FumoShuxing.Count; j++)
        {
            Dhero.Shuxing[it.FumoShuxing[j].ShuxigID.ToString()] = Dhero.Shuxing[it.FumoShuxing[j].ShuxigID.ToString()] - it.FumoShuxing[j].ShuxingZhi;
        }
        ChangeShuxingBySSshuxing();//调整一起属性
        UI_Manager.Instanc.shuxingshow.Show();
    }
    #endregion

    #region 用户修改
    /// <summary>
    /// Index 0, 1 and 2 select Zhanshi, Shuangnu and Jingling; any other value keeps the current
    /// Dhero but still plays the sound and refreshes both panels.
    /// </summary>
    public void ChangeHeroByUI(int i)
    {
        UI_Manager.Instanc.PlayAudio();
        switch (i)
        {
            case 0:
                Dhero = U.Zhanshi;
                break;
            case 1:
                Dhero = U.Shuangnu;
                break;
            case 2:
                Dhero = U.Jingling;
                break;
        }
        UI_Manager.Instanc.shuxingshow.Show();
        ItemCaseManager.Inctanse.ZhuangbeiCaseShow();
    }//修改用户默认英雄

        /// <summary>
        /// Shows the localized text Y_Other[40010] with the amount: 50 appears as "  +50", while
        /// -50 and 0 fall to the second branch and appear as "   -50" and "   0".
        /// </summary>
        public void AddMoney(int number)
        {
             if(number>0)
             {
                 UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40010] + "  +" + number);
             }else
             {
                 UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40010] + "   "+ number);
             }
            // Unlike AddZuanshi, this changes the gold total without calling SaveUser.
            U.Gold += number;
            UI_Manager.Instanc.jbzstlshow.Show(false);    
        }


        /// <summary>
        /// Same prompt pattern as AddMoney using Y_Other[40011], then saves the whole profile, so a
        /// Zuanshi change is persisted at once.
        /// </summary>
        public void AddZuanshi(int number)
        {
          if (number > 0)
          {
              UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40011] + "  +" + number);
          }
          else
          {
              UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40011] + "   " + number);
          }     
            U.Zuanshi += number;
            UI_Manager.Instanc.jbzstlshow.Show(false);    
            SaveUser();
        }

        /// <summary>
        /// Adds to Tili and caps the result at 30, so 25 plus 10 ends at 30; a negative amount can
        /// take it below zero, as there is no lower bound.
        /// </summary>
        public void AddTili(int number)
        {
            U.Tili+=number;
            if(U.Tili>30)
            {
                U.Tili = 30;
            }
            UI_Manager.Instanc.jbzstlshow.Show(true);
        }


        #endregion
}
