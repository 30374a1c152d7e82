/*
 * Loads tab-separated game tables from TextAsset fields set in the Inspector into dictionaries and
 * lists that other scripts read through the static Instance. Awake stores the instance and then
 * runs Init, which calls one loader per table. Each loader takes the rows Tools.GetTextArray
 * returns for its asset, splits every row on tabs, reads columns by fixed position and maps
 * numeric codes to enums. The collections are filled only from Awake and are never cleared here,
 * so the data is complete only after this component's Awake has finished. A parsed column with
 * non-numeric text, a row with too few fields, or an ID that was already added makes int.Parse,
 * indexing or Dictionary.Add throw, and loading stops at that row.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.GameEunm;
using static Assets.Scripts.Model_Scripts.Hero;

public class GameText : MonoBehaviour {
    /// <summary>
    /// Set only in Awake, so any script that reads Instance before then gets null; if two GameText
    /// components exist, the one that wakes last replaces the other.
    /// </summary>
    private static GameText _instance;
    public static GameText Instance
    {
        get
        {
            return _instance;
        }
    }

    //读取表格数据
    //道具文件 和  技能表
    public TextAsset itemText,skillText,duanZaoText,monsterDB,senceMonsterDB,diaoluoText,kuangdongskillText,buffText,tilianshiCountText;
    /// <summary>
    /// Each asset here is one reward table; InitJiangli turns each one into a list in
    /// JiangliListDict, keyed by the asset's name.
    /// </summary>
    public List<TextAsset> jiangliTextList = new List<TextAsset>();
    //道具Dictionary
    public Dictionary<int, ItemText> itemTextDict = new Dictionary<int, ItemText>();
    //技能Dictionary
    public Dictionary<int, Skill> skillTextDict = new Dictionary<int, Skill>();
    //道具打造
    public Dictionary<int, DuanZao> duanZaoDict = new Dictionary<int, DuanZao>();
    /// <summary>
    /// Holds only the forging entries whose quality code is "0" (Baise), in table order, while
    /// duanZaoDict holds every entry.
    /// </summary>
    public List<DuanZao> duanZaoList = new List<DuanZao>();
    //怪物数据库
    public Dictionary<int, MonsterDB> MonsterDict = new Dictionary<int, MonsterDB>();
    //战斗数据库
    public List<SenceMonsterDB> SenceMonstDBList = new List<SenceMonsterDB>();
    //奖励数据库
    public Dictionary<int,List<Jiangli>> JiangliListDict = new Dictionary<int, List<Jiangli>>();
    //掉落数据库
    public Dictionary<int, DiaoLuo> DiaoluoDict = new Dictionary<int, DiaoLuo>();
    //狂动技能
    public Dictionary<int, KuangDongSkillTextDB> KuangdongskilldbDict = new Dictionary<int, KuangDongSkillTextDB>();
    //buff管理器
    public Dictionary<int, Buff> BuffDict = new Dictionary<int, Buff>();
    //体炼石次数Dictory
    public Dictionary<int,int> TilianshiCountDict = new Dictionary<int, int>();


    private void Awake()
    {
        // The instance is published before any table is parsed, so Instance is non-null even if a
        // later loader throws partway through Init.
        _instance = this;
        Init();
    }

    /// <summary>
    /// No loader reads another's output, so this order only decides which tables are already filled
    /// when a later one throws.
    /// </summary>
    void Init()
    {
        InitItem();
        InitSkill();
        InitDuanzao();
        InitMonster();
        InitSenceMonsterDB();
        InitDiaoluo();
        InitJiangli();
        InitKuangDongSkillDB();
        InitBuff();
        InitTilianshiCount();
        

    }
    //初始化道具字典
    void InitItem()
    {
        // Every returned string is handled as one item row, and columns 0 to 24 are read by
        // position, so each row needs at least 25 tab-separated fields.
        string[] texts = Tools.GetTextArray(this.itemText);
        ItemText itemText;
        for (int i = 0; i < texts.Length; i++)
        {
            string[] itemStr = texts[i].Split('\t');
            itemText = new ItemText();
            itemText.ID = int.Parse(itemStr[0]);
            itemText.Name = itemStr[1];
            itemText.Icon = itemStr[2];
            // Column 3 gives the item kind: "0" is Equip, "1" Daoju, "2" Cailiao and "3" Chutou.
            // Any other text, including an empty field, becomes Other.
            switch (itemStr[3])
            {
                case "1":
                    itemText.Type = ItemType.Daoju;
                    break;
                case "0":
                    itemText.Type = ItemType.Equip;
                    break;
                case "2":
                    itemText.Type = ItemType.Cailiao;
                    break;
                case "3":
                    itemText.Type = ItemType.Chutou;
                    break;
                default:
                    itemText.Type = ItemType.Other;
                    break;
            }
            // The slot code in column 4 is read only for equipment rows; other rows leave
            // Equiptype unassigned, and equipment codes outside 0-5 do too.
            if (itemText.Type == ItemType.Equip)
            {
                switch (itemStr[4])
                {
                    case "0":
                        itemText.Equiptype = EquipType.Toukui;
                        break;
                    case "1":
                        itemText.Equiptype = EquipType.Yifu;
                        break;
                    case "2":
                        itemText.Equiptype = EquipType.Wuqi;
                        break;
                    case "3":
                        itemText.Equiptype = EquipType.Xianglian;
                        break;
                    case "4":
                        itemText.Equiptype = EquipType.Jiezhi;
                        break;
                    case "5":
                        itemText.Equiptype = EquipType.Fushou;
                        break;
                }
            }
            // Level, Jiage and the stat columns 8-22 are parsed for every item kind, so
            // non-equipment rows still need numbers in all of them.
            itemText.Level = int.Parse(itemStr[5]);
            itemText.Jiage = int.Parse(itemStr[6]);
            // Column 7 sets the quality together with two display strings, a name and a
            // comma-separated colour. For example, "1" gives Lanse, "pingzhi_lanse" and
            // "0,190,255". A code outside 0-4 leaves all three unassigned.
            switch (itemStr[7])
            {
                case "0":
                    itemText.Pingzhi = ItemPingzhi.Baise;
                    itemText.Pingzhistr = "kong";
                    itemText.PingzhiColor = "255,255,255";
                    break;
                case "1":
                    itemText.Pingzhi = ItemPingzhi.Lanse;
                    itemText.Pingzhistr = "pingzhi_lanse";
                    itemText.PingzhiColor = "0,190,255";
                    break;
                case "2":
                    itemText.Pingzhi = ItemPingzhi.Zise;
                    itemText.Pingzhistr = "pingzhi_zise";
                    itemText.PingzhiColor = "125, 0, 255";
                    break;
                case "3":
                    itemText.Pingzhi = ItemPingzhi.Chengse;
                    itemText.Pingzhistr = "pingzhi_chengse";
                    itemText.PingzhiColor = "255, 125, 0";
                    break;
                case "4":
                    itemText.Pingzhi = ItemPingzhi.Lvse;
                    itemText.Pingzhistr = "pingzhi_lvse";
                    itemText.PingzhiColor = "0, 255, 10";
                    break;
            }

            // Each stat is a min/max pair taken from adjacent columns. For example, columns 8 and
            // 9 holding 10 and 15 give DamagerMin 10 and DamagerMax 15; nothing here checks that
            // min <= max.
            itemText.DamagerMin = int.Parse(itemStr[8]);
            itemText.DamagerMax = int.Parse(itemStr[9]);
            itemText.PowerMin = int.Parse(itemStr[10]);
            itemText.PowerMax = int.Parse(itemStr[11]);
            itemText.ZhiliMin = int.Parse(itemStr[12]);
            itemText.ZhiliMax = int.Parse(itemStr[13]);
            itemText.MinjieMin = int.Parse(itemStr[14]);
            itemText.MinjieMax = int.Parse(itemStr[15]);
            itemText.BaojiMin = int.Parse(itemStr[16]);
            itemText.BaojiMax = int.Parse(itemStr[17]);
            itemText.FangyuMin = int.Parse(itemStr[18]);
            itemText.FangyuMax = int.Parse(itemStr[19]);
            itemText.BaoshangMin = int.Parse(itemStr[20]);
            itemText.BaoshangMax = int.Parse(itemStr[21]);
            itemText.UseNumber = int.Parse(itemStr[22]);
            itemText.Shuoming = itemStr[23];
            // Column 24 is parsed as an integer before the switch, so "01" matches case 1, while
            // values outside 0-9 leave TypeByHero unassigned.
            switch (int.Parse(itemStr[24]))
            {
                case 0:
                    itemText.TypeByHero = ItemEquipTypeByHero.All;
                    break;
                case 1:
                    itemText.TypeByHero = ItemEquipTypeByHero.Bujia;
                    break;
                case 2:
                    itemText.TypeByHero = ItemEquipTypeByHero.Pijia;
                    break;
                case 3:
                    itemText.TypeByHero = ItemEquipTypeByHero.Banjia;
                    break;
                case 4:
                    itemText.TypeByHero = ItemEquipTypeByHero.Zhang;
                    break;
                case 5:
                    itemText.TypeByHero = ItemEquipTypeByHero.Jian;
                    break;
                case 6:
                    itemText.TypeByHero = ItemEquipTypeByHero.Nu;
                    break;
                case 7:
                    itemText.TypeByHero = ItemEquipTypeByHero.MofaFushou;
                    break;
                case 8:
                    itemText.TypeByHero = ItemEquipTypeByHero.Dun;
                    break;
                case 9:
                    itemText.TypeByHero = ItemEquipTypeByHero.FushouNu;
                    break;
            }
            itemTextDict.Add(itemText.ID, itemText);
        }
    }

    //初始化技能数据库
    void InitSkill()
    {
        // Skill rows are read by position up to column 13, so every row needs at least 14 fields.
        string[] texts = Tools.GetTextArray(skillText);
        Skill skill;
        for (int i = 0; i < texts.Length; i++)
        {
            string[] skillInfo = texts[i].Split('\t');
            skill = new Skill();
            skill.ID = int.Parse(skillInfo[0]);
            // Column 1 gives the hero class: "0" Zhanshi, "1" Shuangnu, "2" Jingling. Other codes
            // leave Type unassigned.
            switch (skillInfo[1])
            {
                case "0":
                    skill.Type = HeroNameEnum.Zhanshi;
                    break;
                case "1":
                    skill.Type = HeroNameEnum.Shuangnu;
                    break;
                case "2":
                    skill.Type = HeroNameEnum.Jingling;
                    break;
            }
            skill.Icon = skillInfo[2];
            // Name, and Shuomig further down, are parsed as integers rather than kept as text, so
            // those columns must hold numbers.
            skill.Name = int.Parse(skillInfo[3]);
            skill.Levle = int.Parse(skillInfo[4]);
            skill.Damager = int.Parse(skillInfo[5]);
            skill.Fanwei = int.Parse(skillInfo[6]);
            skill.Xiaohao = int.Parse(skillInfo[7]);
            skill.CD = int.Parse(skillInfo[8]);
            switch (skillInfo[9])
            {
                case "0":
                    skill.EffackType = Skill.SkillEffactType.Putong;
                    break;
                case "1":
                    skill.EffackType = Skill.SkillEffactType.Dingshen;
                    break;
                case "2":
                    skill.EffackType = Skill.SkillEffactType.ChixuShanghai;
                    break;
                case "3":
                    skill.EffackType = Skill.SkillEffactType.Jitui;
                    break;
                case "4":
                    skill.EffackType = Skill.SkillEffactType.Jiansu;
                    break;
            }
            // Column 10 is parsed only for non-Putong effects, so Putong rows may hold non-numeric
            // text there. It must still exist, because column 11 is read for every row.
            if(skill.EffackType!=Skill.SkillEffactType.Putong)
            {
                skill.EffackTime = int.Parse(skillInfo[10]);
            }
            skill.EffectShuoming = skillInfo[11];
            skill.Shuomig = int.Parse(skillInfo[12]);
            skill.UpMoney = int.Parse(skillInfo[13]);
            skillTextDict.Add(skill.ID, skill);
        }
    }
    //初始化锻造基本数据
    void InitDuanzao()
    {
        string[] text = Tools.GetTextArray(duanZaoText);
        DuanZao duanzao;
        for (int i = 0; i < text.Length; i++)
        {
            string[] info = text[i].Split('\t');
            duanzao = new DuanZao();
            duanzao.ID = int.Parse(info[0]);
            duanzao.Icon = info[2];
            // Column 3 uses the same slot codes 0-5 as column 4 of the item table.
            switch (info[3])
            {
                case "0":
                    duanzao.Type = EquipType.Toukui;
                    break;
                case "1":
                    duanzao.Type = EquipType.Yifu;
                    break;
                case "2":
                    duanzao.Type = EquipType.Wuqi;
                    break;
                case "3":
                    duanzao.Type = EquipType.Xianglian;
                    break;
                case "4":
                    duanzao.Type = EquipType.Jiezhi;
                    break;
                case "5":
                    duanzao.Type = EquipType.Fushou;
                    break;
            }
            duanzao.Leixing = int.Parse(info[4]);
            // Column 5 uses the item table's quality codes but stores only the enum, without the
            // name and colour strings that InitItem adds.
            switch (info[5])
            {
                case "0":
                    duanzao.Pingzhi = ItemPingzhi.Baise;
                    break;
                case "1":
                    duanzao.Pingzhi = ItemPingzhi.Lanse;
                    break;
                case "2":
                    duanzao.Pingzhi = ItemPingzhi.Zise;
                    break;
                case "3":
                    duanzao.Pingzhi = ItemPingzhi.Chengse;
                    break;
                case "4":
                    duanzao.Pingzhi = ItemPingzhi.Lvse;
                    break;
            }
            // Columns 6-13 hold up to four material ID/count pairs, followed by the Gold and
            // Zuanshi costs in columns 14 and 15.
            duanzao.CliaoID_1 = int.Parse(info[6]);
            duanzao.CliaoNumber_1 = int.Parse(info[7]);
            duanzao.CliaoID_2 = int.Parse(info[8]);
            duanzao.CliaoNumber_2 = int.Parse(info[9]);
            duanzao.CliaoID_3 = int.Parse(info[10]);
            duanzao.CliaoNumber_3 = int.Parse(info[11]);
            duanzao.CliaoID_4 = int.Parse(info[12]);
            duanzao.CliaoNumber_4 = int.Parse(info[13]);
            duanzao.Gold = int.Parse(info[14]);
            duanzao.Zuanshi = int.Parse(info[15]);
            duanZaoDict.Add(duanzao.ID, duanzao);
            if (duanzao.Pingzhi == ItemPingzhi.Baise)
            {
                duanZaoList.Add(duanzao);
            }
        }
    }


    
    
    //初始化怪物数据库
    void InitMonster()
    {
        string[] texts = Tools.GetTextArray(monsterDB);
        for (int i = 0; i < texts.Length; i++)
        {
            string[] str = texts[i].Split('\t');
            MonsterDB instanceMonster = new MonsterDB();
            instanceMonster.ID = int.Parse(str[0]);
            instanceMonster.Name = str[1];
            // Column 3 equal to "0" means not a boss; any other text, including an empty field,
            // sets Isboss.
            if (str[3] == "0")
            {
                instanceMonster.Isboss = false;
            }
            else
            {
                instanceMonster.Isboss = true;
            }
            instanceMonster.ModleNumber = str[2];
            instanceMonster.HP = int.Parse(str[4]);
            instanceMonster.MP = int.Parse(str[5]);
            instanceMonster.Damager = int.Parse(str[6]);
            // The table stores speed scaled by 100, so "250" becomes 2.5f.
            instanceMonster.MoveSpeed =float.Parse(str[7])/100;
            instanceMonster.ZhuijiFanwei = int.Parse(str[8]);
            // Here "0" means true: "0" sets IsJianzhan and any other text clears it, the opposite
            // of how column 3 is read.
            if (str[9] == "0")
            {
                instanceMonster.IsJianzhan = true;
            }
            else
            {
                instanceMonster.IsJianzhan = false;
            }
            instanceMonster.AttaceEffectName = str[10];
            instanceMonster.AttaceFanwei = int.Parse(str[11]);
            instanceMonster.JiangliID = int.Parse(str[12]);
            // Column 13 is read only for bosses, so non-boss rows need only 13 fields.
            if (instanceMonster.Isboss)
            {
                instanceMonster.DiaoluoShow = str[13];
            }
            MonsterDict.Add(instanceMonster.ID, instanceMonster);
        }
    }

    //初始化战斗场次数据
    void InitSenceMonsterDB()
    {
        // Each row places one monster: map, Boshu, a MonsterDB ID, position and angle. Rows are
        // appended in file order and repeated combinations are all kept.
        string[] textStr = Tools.GetTextArray(senceMonsterDB);
        
        for (int i = 0; i < textStr.Length; i++)
        {
            string[] str = textStr[i].Split('\t');
            SenceMonsterDB instanceSenceMonsterDB = new SenceMonsterDB();
            instanceSenceMonsterDB.MapID = int.Parse(str[0]);
            instanceSenceMonsterDB.Boshu = int.Parse(str[1]);
            instanceSenceMonsterDB.MonsterID = int.Parse(str[2]);
            // Positions are stored in tenths, so "35" and "-12" become x 3.5 and z -1.2. No y
            // value is read.
            instanceSenceMonsterDB.Posx = float.Parse(str[3]) / 10f;
            instanceSenceMonsterDB.Posz = float.Parse(str[4]) / 10f;
            instanceSenceMonsterDB.Jiaodu = int.Parse(str[5]);
            SenceMonstDBList.Add(instanceSenceMonsterDB);
        }
        
    }

    void InitJiangli()
    {
        string[] text;
        List<Jiangli> jiangliList;
        foreach(TextAsset jiangliText in jiangliTextList)
        {
            //打开一个具体的text文件
            jiangliList = new List<Jiangli>();
            // A fresh list is made for each asset, so rows of different reward tables never mix.
            text = Tools.GetTextArray(jiangliText);//每一行
            for (int i = 0;i<text.Length;i++)
            {

                string[] info = text[i].Split('\t');//每一行分割实例
                //奖励对象
                Jiangli jiangli = new Jiangli();
                jiangli.ItemID = int.Parse(info[0]);
                jiangli.CountMin = int.Parse(info[1]);
                jiangli.CountMax = int.Parse(info[2]);
                // QZ is stored per row next to the CountMin-CountMax range; nothing here sums or
                // scales it.
                jiangli.QZ = int.Parse(info[3]);
                jiangliList.Add(jiangli);
            }
            // The key is the asset name parsed as an integer, so an asset named "12" is stored
            // under 12. A non-numeric name makes int.Parse throw, and two assets with the same
            // name make Add throw.
            JiangliListDict.Add(int.Parse(jiangliText.name), jiangliList);

        }
    }
    /// <summary>
    /// Each drop row links a DiaoluoID to a JiangliID with its own count range. The JiangliID is
    /// not looked up in JiangliListDict here, and Init fills that dictionary only after this method
    /// runs.
    /// </summary>
    void InitDiaoluo()
    {
        string[] textString = Tools.GetTextArray(diaoluoText);
        for (int i = 0; i < textString.Length; i++)
        {
            DiaoLuo instanceDiaoluo = new DiaoLuo();
            string[] str = textString[i].Split('\t');
            instanceDiaoluo.DiaoluoID = int.Parse(str[0]);
            instanceDiaoluo.JiangliID = int.Parse(str[1]);
            instanceDiaoluo.CountMin = int.Parse(str[2]);
            instanceDiaoluo.CountMax = int.Parse(str[3]);
            DiaoluoDict.Add(instanceDiaoluo.DiaoluoID, instanceDiaoluo);
        }
    }

    void InitKuangDongSkillDB()
    {
        // Only columns 0-4 are read, and column 4 is kept as text, so extra columns are ignored.
        string[] textStr = Tools.GetTextArray(kuangdongskillText);
        for (int i = 0; i < textStr.Length; i++)
        {
            string[] str = textStr[i].Split('\t');
            KuangDongSkillTextDB instance = new KuangDongSkillTextDB();
            instance.ID = int.Parse(str[0]);
            instance.Number = int.Parse(str[1]);
            instance.UpJinbi = int.Parse(str[2]);
            instance.Level = int.Parse(str[3]);
            instance.Shuoming = str[4];
            KuangdongskilldbDict.Add(instance.ID, instance);
        } 
    }

    void InitBuff()
    {
        string[] text = Tools.GetTextArray(buffText);
        for(int i = 0;i<text.Length;i++)
        {
            Buff buff = new Buff();
            string[] str = text[i].Split('\t');
            buff.ID = int.Parse(str[0]);
            buff.Name = str[1];
            // Column 2 equal to "0" gives Buff and "1" gives Debuff; any other code leaves BitType
            // unassigned.
            switch(str[2])
            {
                case "0":
                    buff.BitType = Buff.BuffBigType.Buff;
                    break;
                case "1":
                    buff.BitType = Buff.BuffBigType.Debuff;
                    break;
            }
            buff.Icon = str[3];
            buff.Time = int.Parse(str[4]);
            // As with IsJianzhan, "0" sets isDiejia true and any other text sets it false.
            if(str[5] == "0")
            {
                buff.isDiejia = true;
            }
            else
            {
                buff.isDiejia = false;
            }
            // Column 6 maps codes 0 to 8 onto BuffType in the listed order; any other code leaves
            // Type unassigned.
            switch (str[6])
            {
                case "0":
                    buff.Type = Buff.BuffType.Jiasu;
                    break;
                case "1":
                    buff.Type = Buff.BuffType.Jiansu;
                    break;
                case "2":
                    buff.Type = Buff.BuffType.Jiagong;
                    break;
                case "3":
                    buff.Type = Buff.BuffType.Jiangong;
                    break;
                case "4":
                    buff.Type = Buff.BuffType.ShanghaiJianmian;
                    break;
                case "5":
                    buff.Type = Buff.BuffType.ShanghaiJiashen;
                    break;
                case "6":
                    buff.Type = Buff.BuffType.ChixuDiaoxue;
                    break;
                case "7":
                    buff.Type = Buff.BuffType.ChixueHuifu;
                    break;
                case "8":
                    buff.Type = Buff.BuffType.DaodianChufa;
                    break;
            }
            // The last three columns, 7-9, are plain integers, so every buff row needs at least 10
            // fields.
            buff.UserNumber = int.Parse(str[7]);
            buff.Count = int.Parse(str[8]);
            buff.Jiange = int.Parse(str[9]);
            BuffDict.Add(buff.ID, buff);
        }
    }

    void InitTilianshiCount()
    {
        // Each row is one integer key/value pair; for example, "3<tab>20" maps 3 to 20. Columns
        // after 1 are ignored, and a repeated key makes Add throw.
        string[] text = Tools.GetTextArray(tilianshiCountText);
        for(int i = 0;i<text.Length;i++)
        {
            string[] str = text[i].Split('\t');
            TilianshiCountDict.Add(int.Parse(str[0]), int.Parse(str[1]));
        }
    }
}
