/*
 * Runs the world boss screen and its sweep flow. Choosing a map and boss target loads the boss's
 * three difficulty records and the player's clear record into fields. The difficulty buttons, the
 * challenge check and the sweep all read those fields. A challenge checks stamina and the clear
 * record before switching scene. A sweep runs in order: SaodangButton, the count buttons bounded
 * by stamina, SaoDangByCont (pays stamina, builds rewards), a repeating progress tick, AddJlaing
 * (pays gold, starts a repeating item reveal), then ClosedSaodangUI (empties the list and slots).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;
using Assets.Scripts.GameManager;

/// <summary>
/// WordMap管理器类
/// </summary>
public class WordMapMnager : MonoBehaviour
{
    /// <summary>
    /// 角色对象
    /// </summary>
    User u;
    /// <summary>
    /// MAP界面
    /// </summary>
    public GameObject minamap;
    /// <summary>
    /// Boss界面
    /// </summary>
    public GameObject bossui;

    /// <summary>
    /// Drop preview panel, filled by ChakanDiaoluo with the current difficulty's drop data.
    /// </summary>
    public BossDiaoluoShow diaoluoshow;
    /// <summary>
    /// Boss名称
    /// </summary>
    public Text bossname;
    /// <summary>
    /// Boss难度
    /// </summary>
    public Text bossnandu;
    /// <summary>
    /// Boss攻击力
    /// </summary>
    public Text bossdamager;
    /// <summary>
    /// Bosshp
    /// </summary>
    public Text bosshp;
    /// <summary>
    /// 扫荡按钮
    /// </summary>
    public GameObject saodangButton;
    /// <summary>
    /// 扫荡次数Text
    /// </summary>
    public Text saodangCishuText;
    /// <summary>
    /// Bossname
    /// </summary>
    public Text bossNameText;
    /// <summary>
    /// 扫荡金币text
    /// </summary>
    public Text jinbi;
    /// <summary>
    /// 扫荡boss数据
    /// </summary>
    MonsterDB mo_jiandan;
    /// <summary>
    /// Together with mo_jiandan and mo_diyu, holds one difficulty's record of the selected boss;
    /// GetMoDB fills all three from consecutive dictionary keys and leaves a slot null when its key
    /// is missing.
    /// </summary>
    MonsterDB mo_kunnan;
    MonsterDB mo_diyu;
    /// <summary>
    /// 难度
    /// </summary>
    public KillBossData.KillBossType nanduType;

    /// <summary>
    /// 玩家选择地图
    /// </summary>
    public int Xuanzemu;
    /// <summary>
    /// 玩家选择要挑战的Boss
    /// </summary>
    public int XuanzeBoss;

    int nianyaJlID;
    public GameObject button;

    /// <summary>
    /// 玩家通关boss类型
    /// </summary>
    KillBossData.KillBossType killType;
    /// <summary>
    /// 扫荡的宝箱list
    /// </summary>
    List<Item> jlList;
    /// <summary>
    /// 扫荡次数
    /// </summary>
    int saodangCishu;
    /// <summary>
    /// 扫荡宝箱字典
    /// </summary>
    Dictionary<int, int> sdjlDict;
    /// <summary>
    /// Index of the next reward item ItemShow reveals; reset to 0 once every item in jlList has
    /// been handled.
    /// </summary>
    int itemCaseShowNumber;
    public List<CailiaoCase> itemcaseList = new List<CailiaoCase>();

    /// <summary>
    /// 扫荡次数UI
    /// </summary>
    public GameObject saodangcishuUI;
    /// <summary>
    /// 扫荡奖励UI
    /// </summary>
    public GameObject saodangjlUI;
    /// <summary>
    /// Close button of the reward panel. It is shown after the item reveal ends, or at once when
    /// there are no items, and ClosedSaodangUI hides it again.
    /// </summary>
    public GameObject guanbiButton;
    /// <summary>
    /// 奖励中金币的部分
    /// </summary>
    private int getjinbi;

    /// <summary>
    /// 加载扫荡次数UI
    /// </summary>
    public GameObject saodangeffectShowUI;
    /// <summary>
    /// 加载扫荡次数的image
    /// </summary>
    public Image saodangShowImage;
    /// <summary>
    /// 扫荡次数
    /// </summary>
    private int saodangshowimageNumber;
    /// <summary>
    /// Played once for each revealed reward item.
    /// </summary>
    public AudioSource dio;

    /// <summary>
    /// Caches the player record read by every later check and starts on normal difficulty; XuanZeMu
    /// and ChangeNandu set the difficulty again later.
    /// </summary>
    private void Start()
    {
        u = UserManager.Instance.U;
        UI_Manager.Instanc.PlayAudio();
        nanduType = KillBossData.KillBossType.Putong;
    }

    /// <summary>
    /// 点击boss界面boss靶子执行
    /// </summary>
    /// <param name="id">Boss编号</param>
    public void ClikeBossUI(int id)
    {
        UI_Manager.Instanc.PlayAudio();
        // Only map 0 has bosses; every other map index does nothing and leaves the boss fields as
        // they were.
        switch (Xuanzemu)
        {
            case 0:
                switch (id)
                {
                    case 0:
                        // killType takes this boss's own clear record, which BossDataShow and
                        // StartTiaoZhan compare with the chosen difficulty; the base key given to
                        // GetMoDB steps by three per boss because each boss takes three
                        // consecutive keys.
                        killType = u.KillBoss.Boss1_1SkillType;
                        GetMoDB(30001);
                        break;
                    case 1:
                        killType = u.KillBoss.Boss1_2SkillType;
                        GetMoDB(30004);
                        break;
                    case 2:
                        killType = u.KillBoss.Boss1_3SkillType;
                        GetMoDB(30007);
                        break;
                    case 3:
                        killType = u.KillBoss.Boss1_4SkillType;
                        GetMoDB(30010);
                        break;
                    case 4:
                        killType = u.KillBoss.Boss1_5SkillType;
                        GetMoDB(30013);
                        break;
                }
                // The fight's boss number is 11 plus the target index, so target 2 gives 13. This
                // also runs for an index outside 0 to 4, which leaves killType and the records
                // unchanged.
                HeroManager.Instance.bossBianhao = 11 + id;
                XuanzeBoss = id;
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;

        }
    }

    /// <summary>
    /// 设置Boss数据
    /// </summary>
    /// <param name="id">Boss编号</param>
    void GetMoDB(int id)
    {
        // The base key is the normal version and the next two keys are the harder ones, so 30004
        // loads 30004, 30005 and 30006. BossDataShow runs right after so the panel matches the new
        // boss.
        GameText.Instance.MonsterDict.TryGetValue(id, out mo_jiandan);
        GameText.Instance.MonsterDict.TryGetValue(id + 1, out mo_kunnan);
        GameText.Instance.MonsterDict.TryGetValue(id + 2, out mo_diyu);
        BossDataShow();
    }

    /// <summary>
    /// 显示boss数据
    /// </summary>
    public void BossDataShow()
    {
        // Shows the stats for the chosen difficulty and allows sweeping only if the clear record
        // reaches it: normal accepts any of the three records, hard accepts hard or hell, and hell
        // accepts only hell. Any other record value hides the button, and HeroManager.istongguo
        // mirrors the button state.
        switch (nanduType)
        {
            case KillBossData.KillBossType.Putong:
                ShuxingShow(mo_jiandan);
                if (killType == KillBossData.KillBossType.Putong || killType == KillBossData.KillBossType.Kuannan || killType == KillBossData.KillBossType.Diyu)
                {
                    saodangButton.SetActive(true);
                    HeroManager.Instance.istongguo = true;
                }
                else { saodangButton.SetActive(false); HeroManager.Instance.istongguo = false; }
                break;
            case KillBossData.KillBossType.Kuannan:
                ShuxingShow(mo_kunnan);
                if (killType == KillBossData.KillBossType.Kuannan || killType == KillBossData.KillBossType.Diyu)
                {
                    saodangButton.SetActive(true);
                    HeroManager.Instance.istongguo = true;
                }
                else { saodangButton.SetActive(false); HeroManager.Instance.istongguo = false; }
                break;
            case KillBossData.KillBossType.Diyu:
                ShuxingShow(mo_diyu);
                if (killType == KillBossData.KillBossType.Diyu)
                {
                    saodangButton.SetActive(true);
                    HeroManager.Instance.istongguo = true;
                }
                else { saodangButton.SetActive(false); HeroManager.Instance.istongguo = false; }
                break;
        }

    }
    /// <summary>
    /// boss属性显示UI
    /// </summary>
    /// <param name="m">MonsterDB</param>
    public void ShuxingShow(MonsterDB m)
    {
        // The model number, parsed as an integer, indexes the localized name table, so ModleNumber
        // must hold digits.
        bossname.text = YuYanChange.Instanc.Y_Monster[int.Parse(m.ModleNumber)];
        // The difficulty label is colored white, yellow or red for normal, hard and hell.
        switch (nanduType)
        {
            case KillBossData.KillBossType.Putong:
                bossnandu.text = YuYanChange.Instanc.Y_Other[10029];
                bossnandu.color = Color.white;
                break;
            case KillBossData.KillBossType.Kuannan:
                bossnandu.text = YuYanChange.Instanc.Y_Other[10095];
                bossnandu.color = Color.yellow;
                break;
            case KillBossData.KillBossType.Diyu:
                bossnandu.text = YuYanChange.Instanc.Y_Other[10096];
                bossnandu.color = Color.red;
                break;
        }
        bossdamager.text = m.Damager + string.Empty;
        bosshp.text = m.HP + string.Empty;
    }

    /// <summary>
    /// 返回大世界界面
    /// </summary>
    public void FanhuiWorldMap()
    {
        UI_Manager.Instanc.PlayAudio();
        
        // Reverses XuanZeMu's panel switch: hides the boss panel and its extra button and shows
        // the map again.
        button.SetActive(false);
        minamap.SetActive(true);
        bossui.SetActive(false);
    }

    /// <summary>
    /// 选择地图  世界Boss地图1
    /// </summary>
    public void XuanZeMu()
    {
        UI_Manager.Instanc.PlayAudio();
        // Resets to map 0, boss target 0 and normal difficulty before showing the boss panel.
        // ChangeNandu(0) follows ClikeBossUI because only it writes HeroManager.bossNandu, and it
        // redraws the panel a second time with the same values.
        Xuanzemu = 0;
        nanduType = KillBossData.KillBossType.Putong;
        ClikeBossUI(0);
        ChangeNandu(0);
        button.SetActive(true);
        minamap.SetActive(false);
        bossui.SetActive(true);
    }

    /// <summary>
    /// 改变难度
    /// </summary>
    /// <param name="i">难度编号</param>
    public void ChangeNandu(int i)
    {
        // Stores the chosen difficulty both here and in HeroManager.bossNandu, then redraws stats
        // and the sweep button for the boss already loaded; an index other than 0, 1 or 2 changes
        // nothing beyond the click sound.
        UI_Manager.Instanc.PlayAudio();
        switch (i)
        {
            case 0:
                //普通
                nanduType = KillBossData.KillBossType.Putong;
                HeroManager.Instance.bossNandu = nanduType;
                BossDataShow();
                break;
            case 1:
                //困难
                nanduType = KillBossData.KillBossType.Kuannan;
                HeroManager.Instance.bossNandu = nanduType;
                BossDataShow(); break;
            case 2:
                //地狱
                nanduType = KillBossData.KillBossType.Diyu;
                HeroManager.Instance.bossNandu = nanduType;
                BossDataShow(); break;
        }
    }

    /// <summary>
    /// 开始boss战
    /// </summary>
    public void StartTiaoZhan()
    {
        UI_Manager.Instanc.PlayAudio();
        // A challenge needs at least 5 stamina; below that the stamina purchase opens and no other
        // check runs.
        if (UserManager.Instance.U.Tili < 5)
        {
            ShoppingManger.Instance.BuyTili();
            return;
        }
        // Each target index maps to scene 4 plus the index, so target 0 loads scene 4 and target 4
        // loads scene 8.
        switch (Xuanzemu)
        {
            case 0:
                switch (XuanzeBoss)
                {
                    case 0:
                        // The first boss's normal difficulty is always open.
                        if (nanduType==KillBossData.KillBossType.Putong)
                        {
                            UI_Manager.Instanc.Closed_UI();
                            MapQieHuan.Instance.QiehuanMap(4, HeroManager.SenceType.Xiao);
                        }
                        else
                        {
                            // A harder difficulty opens when this boss's record reaches it. It
                            // also opens when this record equals the fifth boss's record and that
                            // record's integer value is one less than the chosen difficulty's.
                            if ((int)killType >= (int)nanduType || (killType == u.KillBoss.Boss1_5SkillType && (int)u.KillBoss.Boss1_5SkillType == (int)nanduType - 1))
                            {
                                UI_Manager.Instanc.Closed_UI();
                                MapQieHuan.Instance.QiehuanMap(4, HeroManager.SenceType.Xiao);
                            }
                            else
                            {
                                // Otherwise only a localized hint is shown and the scene does not
                                // change.
                                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40012]);
                            }
                        }
                        break;
                    case 1:
                        // Besides its own record, bosses 1–4 also open a difficulty when the
                        // previous boss's record is that difficulty and their own record is
                        // exactly one step below it.
                        if ((int)killType >= (int)nanduType || ((int)killType == (int)u.KillBoss.Boss1_1SkillType - 1 && u.KillBoss.Boss1_1SkillType == nanduType))
                        {
                            UI_Manager.Instanc.Closed_UI();
                            MapQieHuan.Instance.QiehuanMap(5, HeroManager.SenceType.Xiao);
                        }
                        else
                        { 
                            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40013]);
                        }
                        break;
                    case 2:
                        if ((int)killType >= (int)nanduType || ((int)killType == (int)u.KillBoss.Boss1_2SkillType - 1 && u.KillBoss.Boss1_2SkillType == nanduType))
                        {
                            UI_Manager.Instanc.Closed_UI();
                            MapQieHuan.Instance.QiehuanMap(6, HeroManager.SenceType.Xiao);
                        }
                        else
                        {
                            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40013]);
                        }
                        break;
                    case 3:
                        if ((int)killType >= (int)nanduType || ((int)killType == (int)u.KillBoss.Boss1_3SkillType - 1 && u.KillBoss.Boss1_3SkillType == nanduType))
                        {
                            UI_Manager.Instanc.Closed_UI();
                            MapQieHuan.Instance.QiehuanMap(7, HeroManager.SenceType.Xiao);
                        }
                        else
                        {
                            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40013]);
                        }
                        break;
                    case 4:
                        if ((int)killType >= (int)nanduType || ((int)killType == (int)u.KillBoss.Boss1_4SkillType - 1 && u.KillBoss.Boss1_4SkillType == nanduType))
                        {
                            UI_Manager.Instanc.Closed_UI();
                            MapQieHuan.Instance.QiehuanMap(8, HeroManager.SenceType.Xiao);
                        }
                        else
                        {
                            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40013]);
                        }
                        break;
                }


                break;

            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                break;
            case 6:
                break;

        }
    }
    /// <summary>
    /// 扫荡Boss按钮
    /// </summary>
    public void SaodangButton()
    {
        UI_Manager.Instanc.PlayAudio();
        // The picker opens only with at least 5 stamina, enough for one sweep, and the count
        // always starts at 1; with less stamina the purchase opens instead.
        if (u.Tili >= 5)
        {
            //信息初始化
            saodangcishuUI.SetActive(true);
            saodangCishu = 1;
            saodangCishuText.text = saodangCishu + string.Empty;
            if (nanduType == KillBossData.KillBossType.Putong)
                bossNameText.text = YuYanChange.Instanc.Y_Monster[int.Parse(mo_jiandan.ModleNumber)]+"("+ YuYanChange.Instanc.Y_Other[10029]+")";
            else if (nanduType == KillBossData.KillBossType.Kuannan)
                bossNameText.text = YuYanChange.Instanc.Y_Monster[int.Parse(mo_jiandan.ModleNumber)] + "(" + YuYanChange.Instanc.Y_Other[10095] + ")";
            else if(nanduType == KillBossData.KillBossType.Diyu)
                bossNameText.text = YuYanChange.Instanc.Y_Monster[int.Parse(mo_jiandan.ModleNumber)] + "(" + YuYanChange.Instanc.Y_Other[10096] + ")";
        }
        else
        {
            ShoppingManger.Instance.BuyTili();
        }
    }

    /// <summary>
    /// 增加扫荡次数
    /// </summary>
    public void Jiacishu()
    {
        UI_Manager.Instanc.PlayAudio();
        // The upper bound is a fifth of current stamina, truncated, because each sweep costs 5:
        // with 27 stamina the count stops at 5.
        if (saodangCishu < (int)(u.Tili*0.2f))
        {
            saodangCishu++;
            saodangCishuText.text = saodangCishu + string.Empty;
        }
    }

    /// <summary>
    /// 减少扫荡次数
    /// </summary>
    public void Jiancishu()
    {
        UI_Manager.Instanc.PlayAudio();
        // The count never drops below 1.
        if (saodangCishu > 1)
        {
            saodangCishu--;
            saodangCishuText.text = saodangCishu + string.Empty;
        }
    }

    /// <summary>
    /// 最多扫荡次数
    /// </summary>
    public void MaxCishu()
    {
        UI_Manager.Instanc.PlayAudio();
        // Jumps straight to the stamina bound; with under 5 stamina this gives 0.
        saodangCishu =(int)(u.Tili*0.2f);
        saodangCishuText.text = saodangCishu + string.Empty;
    }

    /// <summary>
    /// 扫荡奖励UI
    /// </summary>
    public void SaoDangByCont()
    {
        UI_Manager.Instanc.PlayAudio();
        // Stamina for all sweeps is paid at once, 5 each, so 3 sweeps take 15. The reward list is
        // built now but shown only after the progress ticks in SaodangEffectShow end; the first
        // tick is one second from now and then one each second.
        UserManager.Instance.AddTili(-5 * saodangCishu);
        InvokeRepeating("SaodangEffectShow", 1, 1);
        saodangeffectShowUI.SetActive(true);
        saodangcishuUI.SetActive(false);
        switch (nanduType)
        {
            case KillBossData.KillBossType.Putong:
                // A missing record leaves jlList as it was.
                if (mo_jiandan != null)
                {
                    jlList = GetJiangliList(mo_jiandan);
                }
                break;
            case KillBossData.KillBossType.Kuannan:
                if (mo_kunnan != null)
                {
                    jlList = GetJiangliList(mo_kunnan);
                }
                break;
            case KillBossData.KillBossType.Diyu:
                if (mo_diyu != null)
                {
                    jlList = GetJiangliList(mo_diyu);
                }
                break;
        }
      
    }

    /// <summary>
    /// Builds the sweep rewards one run at a time. Each run has a one-in-two chance to draw from
    /// the boss's reward id; the int overload of Random.Range excludes its maximum, so it gives 0
    /// or 1. Each run always draws from the next id and adds that id's gold to getjinbi, which
    /// keeps growing until AddJlaing pays and resets it.
    /// </summary>
    List<Item> GetJiangliList(MonsterDB mo)
    {
        List<Item> jiangliList = new List<Item>();
        
        for (int i = 0; i < saodangCishu; i++)
        {
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                sdjlDict = JiangliManager.GetJiangli_ButongByCount(mo.JiangliID,1);
            }
            if (sdjlDict != null && sdjlDict.Count > 0)
            {
                foreach (KeyValuePair<int, int> item in sdjlDict)
                {
                    if (item.Value > 0)
                    {
                        jiangliList.Add(ItemCaseManager.Inctanse.GetItem(item.Key, item.Value));
                    }
                }
                sdjlDict.Clear();
                sdjlDict = null;
            }
            // This draw's amounts are cut to 70 percent, truncated: 3 becomes 2, and 1 becomes 0,
            // which is dropped. An id already in the list adds to that entry instead of making a
            // new one; items from the first draw are added without merging.
            sdjlDict = JiangliManager.GetJiangli_ButongByCount(mo.JiangliID + 1,0);

            getjinbi += JiangliManager.GetMoneyByJLid(mo.JiangliID + 1);

            if (sdjlDict != null && sdjlDict.Count > 0)
            {
                foreach (KeyValuePair<int, int> item in sdjlDict)
                {
                    bool isTongyi = false;
                    for (int j = 0; j < jiangliList.Count; j++)
                    {
                        if (jiangliList[j].ID == item.Key)
                        {
                            isTongyi = true;
                            if ((int)(item.Value * 0.7f) > 0)
                            {
                                jiangliList[j].Count += (int)(item.Value * 0.7f);
                            }
                        }

                    }
                    if (!isTongyi)
                    {
                        if ((int)(item.Value * 0.7f) > 0)
                        {
                            jiangliList.Add(ItemCaseManager.Inctanse.GetItem(item.Key, (int)(item.Value * 0.7f)));
                        }
                    }
                }
                sdjlDict.Clear();
                sdjlDict = null;
            }
        }
        return jiangliList;
    }

    /// <summary>
    /// 扫荡UI加载条
    /// </summary>
    void SaodangEffectShow()
    {
        // The bar fills in steps of one over the count, and the tick runs count plus one times.
        // With 2 sweeps it sets 0.5, then 1, then 1.5, and the third tick ends the chain. The
        // counter and bar are reset for the next sweep before AddJlaing shows the rewards.
        saodangShowImage.fillAmount = (((float)saodangshowimageNumber+1) / saodangCishu);
        saodangshowimageNumber++;
        if(saodangshowimageNumber==saodangCishu+1)
        {
            CancelInvoke("SaodangEffectShow");
            saodangshowimageNumber = 0;
            saodangeffectShowUI.SetActive(false);
            saodangShowImage.fillAmount = 0;
            AddJlaing();
        }
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    void AddJlaing()
    {
        saodangjlUI.SetActive(true);
        // Only 60 percent of the gathered gold is paid, truncated, so 250 becomes 150; the label
        // shows the same amount.
        UserManager.Instance.AddMoney((int)(getjinbi * 0.6f));
        jinbi.text =": +"+(int)(getjinbi * 0.6f);
        getjinbi = 0;
        // Items appear one every 0.5 seconds, starting after 0.8 seconds. With no item the close
        // button shows at once.
        if (jlList.Count > 0)
            InvokeRepeating("ItemShow",0.8f,0.5f);
        else
            guanbiButton.SetActive(true);
    }
    /// <summary>
    /// Each tick reveals one item. Only the first 14 get a display slot, but every item is added to
    /// the inventory. After the last item the counter resets, the repeat stops and the close button
    /// appears.
    /// </summary>
    void ItemShow()
    {
        dio.Play();
        if (itemCaseShowNumber < 14)
            itemcaseList[itemCaseShowNumber].Show(jlList[itemCaseShowNumber]);
        ItemCaseManager.Inctanse.AddNewItem(jlList[itemCaseShowNumber]);
        itemCaseShowNumber++;
        if (itemCaseShowNumber==jlList.Count)
        {
            itemCaseShowNumber = 0;
            CancelInvoke("ItemShow");
            guanbiButton.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭扫荡奖励UI
    /// </summary>
    public void ClosedSaodangUI()
    {
        UI_Manager.Instanc.PlayAudio();
        saodangjlUI.SetActive(false);
        // Empties the reward list and every filled slot so the next sweep starts with nothing
        // shown.
        if(jlList.Count>0)
        {
            jlList.Clear();
        }
        for (int i = 0; i < itemcaseList.Count; i++)
        {
            if (itemcaseList[i].item != null)
            {
                itemcaseList[i].Clear();
            }
            
        }
        guanbiButton.SetActive(false);
    }

    /// <summary>
    /// 关闭扫荡次数选择UI
    /// </summary>
    public void ColsedCishuUI()
    {
        // Hides the picker without paying stamina or resetting the count.
        saodangcishuUI.SetActive(false);
    }
    /// <summary>
    /// 查看Boss掉落UI
    /// </summary>
    public void ChakanDiaoluo()
    {
        UI_Manager.Instanc.PlayAudio();
        diaoluoshow.gameObject.SetActive(true);
        // The drop panel gets the current difficulty's drop data and that record's model number
        // plus one; any difficulty other than normal and hard takes the hell record.
        if (nanduType == KillBossData.KillBossType.Putong)
        {
            diaoluoshow.Show(mo_jiandan.DiaoluoShow, int.Parse(mo_jiandan.ModleNumber) + 1);
        }else if(nanduType == KillBossData.KillBossType.Kuannan)
        {
            diaoluoshow.Show(mo_kunnan.DiaoluoShow, int.Parse(mo_kunnan.ModleNumber) + 1);
        }else
        {
            diaoluoshow.Show(mo_diyu.DiaoluoShow, int.Parse(mo_diyu.ModleNumber) + 1);
        }
    }
}
