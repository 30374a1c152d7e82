/*
 * Runs the panel for one treasure-hunt route. Start binds it to one of the user's three
 * XunBaoXianlu records, chosen by xianlutype, and Show displays the route as locked, idle or
 * running. The player picks one of three inventory items through ClikeIcon, ClikeCliao and
 * XuanzeChutou. The bottom button then runs StarXunbao, which uses up one unit of that item,
 * stores up to five reward slots in the record and starts a once-per-second XunbaoTimeShow
 * countdown of one hour. ButtonTextChange turns the record's state into xunbaotype, and
 * ClikeButton acts on it: start, speed up through the manager, or claim. Claiming adds the rewards
 * to the inventory, resets the record through Clear and saves the user, and the sibling routes
 * reached through ma drop an item that has left the inventory.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using Assets.Scripts.GameManager;
using UnityEngine.UI;

public class KDXuanbaoXianlu : MonoBehaviour
{
    /// <summary>
    /// Maps reward item ID to count and is filled in StarXunbao; only its first five entries are
    /// written into the record.
    /// </summary>
    private Dictionary<int, int> jiangliDict;
    [HideInInspector]
    public XunBaoXianlu xianlu;
    public XunbaoXianLuManager ma;
    /// <summary>
    /// Chooses which of the user's three route records Start binds to; a value outside the three
    /// cases leaves xianlu as it was.
    /// </summary>
    public XunbaoXianLuManager.XianLu xianlutype;
    public GameObject xianluUI;
    public GameObject suodingUI;
    public GameObject cailiaoUI;
    public Text count1;
    public Text count2;
    public Text count3;
    /// <summary>
    /// chutou1 to chutou3 hold the inventory items with IDs 1010102, 1010103 and 1010104 found by
    /// ClikeIcon and are nulled when the menu closes; chutou is the item currently chosen or shown
    /// for this route.
    /// </summary>
    Item chutou1;
    Item chutou2;
    Item chutou3;
    Item chutou;
    public Image chutouIcon;
    public Image chutouPingzhi;
    enum XunbaoType { Kaishi, Jiasu, Lingqu }
    /// <summary>
    /// Set only by ButtonTextChange and read by ClikeButton, so the button's action always matches
    /// the text it last showed; it starts as Kaishi.
    /// </summary>
    private XunbaoType xunbaotype;
    private ItemText it;
    public CailiaoCase case1, case2, case3, case4, case5;
    public GameObject daojishitiaoUI;
    public Image daojishitiao;
    public Text daojishiText;
    public Text tishiText;
    public Text btText;
    private User u;
    /// <summary>
    /// startTime is the route start as ticks and timeJiange is the elapsed minutes * 60 + seconds;
    /// TimeShow and ButtonTextChange take the remaining seconds as Time - timeJiange.
    /// </summary>
    private TimeSpan startTime, nowTime;
    private Int32 timeJiange;
    void Start()
    {
        u = UserManager.Instance.U;
        switch (xianlutype)
        {
            case XunbaoXianLuManager.XianLu.Xianlu1:
                xianlu = u.Xunbaoxianlu1;
                break;
            case XunbaoXianLuManager.XianLu.Xianlu2:
                xianlu = u.Xunbaoxianlu2;
                break;
            case XunbaoXianLuManager.XianLu.Xianlu3:
                xianlu = u.Xunbaoxianlu3;
                break;

        }
        // Resumes the once-per-second countdown for a route that is already running when the panel
        // loads.
        if (xianlu.IsWorke)
        {
            InvokeRepeating("XunbaoTimeShow", 0, 1);
        }
        Show();
    }
    /// <summary> 显示状态 </summary>
    public void Show()
    {
        // Locked routes show suodingUI; unlocked idle routes show the hint and the start text;
        // running routes show the countdown bar and reload their saved item and rewards through
        // InitXianlu.
        if (xianlu != null)
        {
            if (xianlu.IsJiesuo)
            {
                if (xianlu.IsWorke)
                {
                    daojishitiaoUI.SetActive(true);
                    tishiText.gameObject.SetActive(false);
                    InitXianlu();
                }
                else
                {
                    daojishitiaoUI.SetActive(false);
                    tishiText.gameObject.SetActive(true);
                    suodingUI.SetActive(false);
                    xianluUI.SetActive(true);
                    btText.text = YuYanChange.Instanc.Y_Other[40041];
                }
            }
            else
            {
                xianluUI.SetActive(false);
                suodingUI.SetActive(true);
            }
        }
    }
    /// <summary> 初始化线路 </summary>
    private void InitXianlu()
    {
        // Looks up the item for the saved ChutouID with count 1 so the running route can show its
        // icon again.
        chutou = ItemCaseManager.Inctanse.GetItem(xianlu.ChutouID, 1);
        // startTime holds the start moment as ticks so the elapsed time can be taken against
        // DateTime.Now on every tick.
        startTime = new TimeSpan(xianlu.StratTime.Ticks);
        XunBaoChutouShow();
        // A zero ID marks an empty reward slot, and Clear sets all five to zero; if the text
        // lookup misses, TryGetValue leaves it null and that null is passed to Show.
        if (xianlu.Item1ID != 0)
        {
            GameText.Instance.itemTextDict.TryGetValue(xianlu.Item1ID, out it);
            case1.Show(it);
        }
        if (xianlu.Item2ID != 0)
        {
            GameText.Instance.itemTextDict.TryGetValue(xianlu.Item2ID, out it);
            case2.Show(it);
        }
        if (xianlu.Item3ID != 0)
        {
            GameText.Instance.itemTextDict.TryGetValue(xianlu.Item3ID, out it);
            case3.Show(it);
        }
        if (xianlu.Item4ID != 0)
        {
            GameText.Instance.itemTextDict.TryGetValue(xianlu.Item4ID, out it);
            case4.Show(it);
        }
        if (xianlu.Item5ID != 0)
        {
            GameText.Instance.itemTextDict.TryGetValue(xianlu.Item5ID, out it);
            case5.Show(it);
        }
        // timeJiange may still be 0 here before the first tick, so a running route with Time above
        // 0 shows the speed-up state until XunbaoTimeShow measures the real elapsed time.
        ButtonTextChange();
    }
    /// <summary> 点击图标 </summary>
    public void ClikeIcon()
    {
        // The item menu opens only while the route is idle.
        if (!xianlu.IsWorke)
        {
            UI_Manager.Instanc.PlayAudio();
            cailiaoUI.SetActive(true);
            // If several inventory items share one of these IDs, the last one in the list is kept.
            foreach (Item item in UserManager.Instance.U.UserItemList)
            {
                if (item.ID == 1010102)
                {
                    chutou1 = item;
                }
                else if (item.ID == 1010103)
                {
                    chutou2 = item;
                }
                else if (item.ID == 1010104)
                {
                    chutou3 = item;
                }
            }
            // An item not found in the inventory shows a count of 0.
            if (chutou1 != null)
            {
                count1.text = chutou1.Count + "";
            }
            else
            {
                count1.text = "0";
            }
            if (chutou2 != null)
            {
                count2.text = chutou2.Count + "";
            }
            else
            {
                count2.text = "0";
            }
            if (chutou3 != null)
            {
                count3.text = chutou3.Count + "";
            }
            else
            {
                count3.text = "0";
            }
        }
    }
    /// <summary> 点击材料 </summary>
    public void ClikeCliao(int i)
    {
        UI_Manager.Instanc.PlayAudio();
        // i is the menu slot: 0 is the first item, 1 the second, any other value the third; an
        // empty slot does nothing and the menu stays open.
        if (i == 0)
        {
            if (chutou1 != null)
            {
                XuanzeChutou(chutou1);
            }
        }
        else
        {
            if (i == 1)
            {
                if (chutou2 != null)
                {
                    XuanzeChutou(chutou2);
                }
            }
            else
            {
                if (chutou3 != null)
                {
                    XuanzeChutou(chutou3);
                }
            }
        }
    }

    /// <summary>选择出头</summary>
    public void XuanzeChutou(Item it)
    {
        // Choosing an item only changes what is shown; nothing is used up until StarXunbao.
        chutou = it;
        XunBaoChutouShow();
        GuanbiXuanze();

    }
    /// <summary>关闭选择菜单</summary>
    public void GuanbiXuanze()
    {
        chutou1 = null;
        chutou2 = null;
        chutou3 = null;
        cailiaoUI.SetActive(false);
    }
    /// <summary>寻宝出头显示</summary>
    public void XunBaoChutouShow()
    {
        if (chutou != null)
        {
            // Loads an Image prefab from Resources under Tubiao and takes its sprite for the icon
            // and the quality frame.
            chutouIcon.sprite = Resources.Load<Image>("Tubiao/" + chutou.Icon).sprite;
            chutouPingzhi.sprite = Resources.Load<Image>("Tubiao/" + chutou.Pingzhistr).sprite;
        }
    }
    /// <summary>开始寻宝</summary>
    public void StarXunbao()
    {
        if (chutou.Count < 1) { return; }
        InvokeRepeating("XunbaoTimeShow", 0, 1);
        xianlu.ChutouID = chutou.ID;
        xianlu.IsWorke = true;
        // The duration is fixed at 3600 seconds, which matches the 3600f divisor in TimeShow and
        // the one-hour cutoff in XunbaoTimeShow.
        xianlu.Time = 3600;
        xianlu.StratTime = DateTime.Now;
        daojishitiaoUI.SetActive(true);
        tishiText.gameObject.SetActive(false);
        daojishiText.text = xianlu.Time + "";
        btText.text = YuYanChange.Instanc.Y_Other[40042];
        // Resetting startTime here makes the countdown measure from this start and not from a
        // route that ran before.
        startTime = new TimeSpan(xianlu.StratTime.Ticks);
        jiangliDict = JiangliManager.GetJiangli_ButongByCount(chutou.UserNumber, 0);
        Int32 index = 0;
        // Finds the inventory slot holding this exact item instance; with more than one unit it
        // lowers the count in place, otherwise it clears the slot and removes the item from the
        // user's list.
        for (int i = 0; i < ItemCaseManager.Inctanse.ItemCaseList.Count; i++)
        {
            if (ItemCaseManager.Inctanse.ItemCaseList[i].item == chutou)
            {
                if (chutou.Count > 1)
                {
                    chutou.Count--;
                    ItemCaseManager.Inctanse.ItemCaseList[i].Show();
                }
                else
                {
                    ItemCaseManager.Inctanse.ItemCaseList[i].Clear();
                    UserManager.Instance.U.UserItemList.Remove(chutou);
                    // When the last unit is used, any other idle route that still has the same
                    // instance selected has its selection cleared, so it no longer shows an item
                    // that has left the inventory.
                    if (!ma.xianlu1.xianlu.IsWorke && ma.xianlu1 != this)
                    {
                        if (ma.xianlu1.chutou == chutou)
                        {
                            ma.xianlu1.QingchuChutou();
                        }
                    }
                    if (!ma.xianlu2.xianlu.IsWorke && ma.xianlu2 != this)
                    {
                        if (ma.xianlu2.chutou == chutou)
                        {
                            ma.xianlu2.QingchuChutou();
                        }
                    }
                    if (!ma.xianlu3.xianlu.IsWorke && ma.xianlu3 != this)
                    {
                        if (ma.xianlu3.chutou == chutou)
                        {
                            ma.xianlu3.QingchuChutou();
                        }
                    }
                }
                break;
            }
        }
        // The dictionary's enumeration order decides which reward goes into which slot; for
        // example, three entries fill slots 1 to 3 and leave slots 4 and 5 at the zero that Clear
        // set.
        foreach (KeyValuePair<int, int> kvp in jiangliDict)
        {
            index++;
            if (index == 1)
            {
                xianlu.Item1ID = kvp.Key;
                xianlu.Item1Count = kvp.Value;
                GameText.Instance.itemTextDict.TryGetValue(kvp.Key, out it);
                case1.Show(it);
            }
            else
            {
                if (index == 2)
                {
                    xianlu.Item2ID = kvp.Key;
                    xianlu.Item2Count = kvp.Value;
                    GameText.Instance.itemTextDict.TryGetValue(kvp.Key, out it);
                    case2.Show(it);
                }
                else
                {
                    if (index == 3)
                    {
                        xianlu.Item3ID = kvp.Key;
                        xianlu.Item3Count = kvp.Value;
                        GameText.Instance.itemTextDict.TryGetValue(kvp.Key, out it);
                        case3.Show(it);
                    }
                    else
                    {
                        if (index == 4)
                        {
                            xianlu.Item4ID = kvp.Key;
                            xianlu.Item4Count = kvp.Value;
                            GameText.Instance.itemTextDict.TryGetValue(kvp.Key, out it);
                            case4.Show(it);
                        }
                        else
                        {
                            if (index == 5)
                            {
                                xianlu.Item5ID = kvp.Key;
                                xianlu.Item5Count = kvp.Value;
                                GameText.Instance.itemTextDict.TryGetValue(kvp.Key, out it);
                                case5.Show(it);
                            }
                        }
                    }
                }
            }
        }

    }
    /// <summary>广告加速</summary>
    public void GGjiasu()
    {
        // Registers the success callback; GGjiasuChenggong runs only when the ad system calls ret.
        UnityAdsExample.Instanc.ret = GGjiasuChenggong;
        UnityAdsExample.Instanc.ShowRewardedAd();
    }
    /// <summary>加速成功</summary>
    public void GGjiasuChenggong()
    {
        // With Time at 0, XunbaoTimeShow takes its first branch at once, stops the countdown and
        // switches the button to claim.
        xianlu.Time = 0;
        XunbaoTimeShow();
    }
    /// <summary>直接加速</summary>
    public void ZSjiasu()
    {
        xianlu.Time = 0;
        XunbaoTimeShow();
    }
    /// <summary>领取奖励</summary>
    public void LingquJiangli()
    {
        // Each non-empty slot becomes an item with its saved count; Clear then resets the record
        // before the save, so the saved user has no pending rewards left.
        if (xianlu.Item1ID != 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(xianlu.Item1ID, xianlu.Item1Count));
        }
        if (xianlu.Item2ID != 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(xianlu.Item2ID, xianlu.Item2Count));
        }
        if (xianlu.Item3ID != 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(xianlu.Item3ID, xianlu.Item3Count));
        }
        if (xianlu.Item4ID != 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(xianlu.Item4ID, xianlu.Item4Count));
        }
        if (xianlu.Item5ID != 0)
        {
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(xianlu.Item5ID, xianlu.Item5Count));
        }
        Clear();
        UserManager.Instance.SaveUser();

    }
    /// <summary>点击右下角总按钮</summary>
    public void ClikeButton()
    {
        UI_Manager.Instanc.PlayAudio();
        // The action comes from the state set by the last ButtonTextChange, and the text is
        // refreshed after the action runs.
        switch (xunbaotype)
        {
            case XunbaoType.Kaishi:
                if (chutou != null)
                {
                    StarXunbao();
                }
                break;

            case XunbaoType.Jiasu:
                ma.Jiasu(xianlutype);
                break;
            case XunbaoType.Lingqu:
                LingquJiangli();
                break;
        }
        ButtonTextChange();
    }


    /// <summary> 寻宝更新时间 </summary>
    private void XunbaoTimeShow()
    {
        // A running route whose Time is already 0, for example after a speed-up, ends here.
        if (xianlu.Time <= 0 && xianlu.IsWorke)//正常时间到
        {
            xianlu.Time = 0;
            TimeShow();
            XunbaoWancheng();
            return;
        }

        // Elapsed time is measured only when the start time is not in the future; if the clock is
        // earlier than the start, the tick does nothing and the countdown pauses.
        if (DateTime.Compare(xianlu.StratTime, DateTime.Now) <= 0)//游戏未退出
        {
            nowTime = new TimeSpan(DateTime.Now.Ticks);
            // Duration keeps the span positive; a day or an hour or more ends the route. Example:
            // start 10:00:00 and now 10:12:30 give timeJiange 750, and since 3600 > 750 there are
            // 2850 seconds left.
            TimeSpan ts = startTime.Subtract(nowTime).Duration();
            if (ts.Days >= 1 || ts.Hours >= 1)
            {
                xianlu.Time = 0;
                TimeShow();
                XunbaoWancheng();
                return;
            }
            timeJiange = ts.Minutes * 60 + ts.Seconds;
            // Time is not counted down while running; it stays at the full duration, and the
            // remaining time is Time - timeJiange.
            if (xianlu.Time <= timeJiange)
            {
                xianlu.Time = 0;
                TimeShow();
                XunbaoWancheng();
                return;
            }
            else
            {
                TimeShow();
            }
        }
    }
    /// <summary> 显示时间或者完成 </summary>
    private void TimeShow()
    {
        if (xianlu.Time <= 0)//时间到
        {
            daojishiText.text = YuYanChange.Instanc.Y_Other[40044] + " 00:00";
            daojishitiao.fillAmount = 0;

        }
        else//时间未到
        {
            // Shows the remaining time as minutes:seconds and pads seconds under 10 with a zero:
            // 2850 gives 47:30 and 2825 gives 47:05; the bar fill is 2850 / 3600, about 0.79.
            if ((xianlu.Time - timeJiange) % 60 >= 10)
            {
                daojishiText.text = YuYanChange.Instanc.Y_Other[40044] + " " + (xianlu.Time - timeJiange) / 60 + ":" + (xianlu.Time - timeJiange) % 60;
            }
            else
            {
                daojishiText.text = YuYanChange.Instanc.Y_Other[40044] +" "+ (xianlu.Time - timeJiange) / 60 + ":0" + (xianlu.Time - timeJiange) % 60;
            }
            daojishitiao.fillAmount = (xianlu.Time - timeJiange) / 3600f;
        }
    }
    /// <summary> 寻宝完成 </summary>
    public void XunbaoWancheng()
    {
        // Every caller in this class sets Time to 0 first, so ButtonTextChange then moves the
        // button to the claim state.
        CancelInvoke("XunbaoTimeShow");
        ButtonTextChange();

    }
    /// <summary> 改变按钮显示文字 </summary>
    public void ButtonTextChange()
    {
        if (xianlu.IsWorke)//工作中
        {
            // For a running route, no remaining time means claim; otherwise the button offers a
            // speed-up.
            if (xianlu.Time - timeJiange <= 0)//工作结束
            {
                btText.text = YuYanChange.Instanc.Y_Other[40043];
                xunbaotype = XunbaoType.Lingqu;
            }
            else//加速中
            {
                btText.text = YuYanChange.Instanc.Y_Other[40042];
                xunbaotype = XunbaoType.Jiasu;
            }
        }
        else//不在工作
        {
            btText.text = YuYanChange.Instanc.Y_Other[40041];
            xunbaotype = XunbaoType.Kaishi;
            tishiText.gameObject.SetActive(true);
        }
    }
    /// <summary>清除寻宝线路信息</summary>
    public void Clear()
    {
        // Resets every reward, item and timer field of the record, so Show displays the idle
        // state; IsJiesuo is untouched, so the route stays unlocked.
        daojishitiaoUI.gameObject.SetActive(false);
        xianlu.IsWorke = false;
        xianlu.ChutouID = 0;
        xianlu.Item1Count = 0;
        xianlu.Item1ID = 0;
        xianlu.Item2Count = 0;
        xianlu.Item2ID = 0;
        xianlu.Item3Count = 0;
        xianlu.Item3ID = 0;
        xianlu.Item4Count = 0;
        xianlu.Item4ID = 0;
        xianlu.Item5Count = 0;
        xianlu.Item5ID = 0;
        xianlu.GgJiasuCount = 0;
        xianlu.Time = 0;
        case1.Clear();
        case2.Clear();
        case3.Clear();
        case4.Clear();
        case5.Clear();
        QingchuChutou();
        Show();
    }
    /// <summary>清除出头</summary>
    public void QingchuChutou()
    {
        // Both images go back to the Kong sprite from Resources under Tubiao.
        chutouIcon.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        chutouPingzhi.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        chutou = null;
    }
}
