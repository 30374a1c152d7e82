/*
 * Drives the item upgrade panel. ShengjiShow loads an item, finds the user's 1010105 stack used as
 * upgrade material, and fills in the icon, name, gold cost and material count. ShengjiButton
 * checks material, the level cap and gold before ItemShengji adds one upgrade, which stores a list
 * of per-stat bonuses in item.Shengjishuxing and adds each bonus to the base stat's
 * FujiaShuxingzhi. ClikeShengjiCountImage selects which stored upgrade is listed, and
 * DeleteItemShengjiShuxing can remove the selected one. For items with ItemPos below 0, both
 * changes are wrapped in JianShuxing and AddShuxing, so the user's totals are taken off before the
 * change and put back after it.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemShengjiManager : MonoBehaviour
{
    public Image itemIcon;
    public Image itemPingzhi;
    public Text itemName;
    public GameObject itemJichushuxing;
    public Text jinbi;
    public Text shuxingtext;
    public Text shengjidengji;
    public Text shengjibili;

    public Item item;
    public Item xuanzeItem;
    public Item tilianshi;
    public Text tilianshiCount;
    /// <summary>
    /// Material needed for the item's current level, read from TilianshiCountDict on each
    /// ShengjiShow.
    /// </summary>
    private int xuyaotilianshi;

    private List<Text> shuxingList = new List<Text>();
    public List<Image> shengjisimageList = new List<Image>();

    /// <summary>
    /// Zero-based index into item.Shengjishuxing of the upgrade now listed; the UI shows it plus
    /// one.
    /// </summary>
    private int xuanzedecishu;

    public void ShengjiShow(Item it)
    {
        item = it;
        xuyaotilianshi = GameText.Instance.TilianshiCountDict[item.Level];
        if (shuxingList != null && shuxingList.Count > 0)
        {
            for (int i = 0; i < shuxingList.Count; i++)
            {
                Destroy(shuxingList[i].gameObject);
            }
            shuxingList.Clear();
        }
        for (int i = 0; i < UserManager.Instance.U.UserItemList.Count; i++)
        {
            // Scans all user items; if several have ID 1010105, the last one is used.
            if (UserManager.Instance.U.UserItemList[i].ID == 1010105) tilianshi = UserManager.Instance.U.UserItemList[i];
        }
        if (tilianshi != null)
            tilianshiCount.text = tilianshi.Count + "/" + xuyaotilianshi;
        else tilianshiCount.text = "0/" + xuyaotilianshi;

        // One slot image is shown per stored upgrade, and the rest are hidden.
        for (int i = 0; i < shengjisimageList.Count; i++)
        {
            if (i < item.Shengjishuxing.Count)
            {
                shengjisimageList[i].gameObject.SetActive(true);
            }
            else
            {
                shengjisimageList[i].gameObject.SetActive(false);
            }
        }
        if (item.Shengjishuxing.Count == 0)
        {
            shengjidengji.text = YuYanChange.Instanc.Y_Other[10227] + ": ";
            shengjibili.text = YuYanChange.Instanc.Y_Other[40049] + ": ";
        }
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + it.Icon).sprite;
        itemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + it.Pingzhistr).sprite;
        itemName.text = YuYanChange.Instanc.Y_Item[it.ID] + (it.Level > 0 ? "  +" + it.Level + "" : "");
        // PingzhiColor is parsed as comma-separated r,g,b bytes with full alpha.
        itemName.color = new Color32(byte.Parse(it.PingzhiColor.Split(',')[0]), byte.Parse(it.PingzhiColor.Split(',')[1]), byte.Parse(it.PingzhiColor.Split(',')[2]), 255);
        if(item.Level < 10)
        {
            // Cost is (Level + 1) squared times 100, so a level 2 item costs 900, matching the
            // check in ShengjiButton and the charge in ItemShengji.
            jinbi.text = ":" + (item.Level + 1) * (item.Level + 1) * 100;
        }
        else
        {
            jinbi.text = ":0";
        }

        // Selects the newest upgrade by default, or index 0 so the placeholder line shows when
        // none exist.
        if (item.Shengjishuxing.Count > 0) ClikeShengjiCountImage(item.Shengjishuxing.Count - 1);
        else ClikeShengjiCountImage(0);
    }

    /// <param name="t">属性显示的位置</param>
    /// <param name="itemshuxingList">当前显示的属性</param>
    private void GetShuxingText(Transform t, List<ItemShuxing> itemshuxingList)
    {
        // A null list means the chosen slot holds no upgrade, so one placeholder line is shown.
        if (itemshuxingList == null)
        {
            Text te = Instantiate<Text>(shuxingtext);
            te.transform.SetParent(t);
            te.transform.localScale = new Vector3(1, 1, 1);
            te.text = YuYanChange.Instanc.Y_Other[40031];
            shuxingList.Add(te);
        }
        else
        {
            for (int i = 0; i < itemshuxingList.Count; i++)
            {
                if (itemshuxingList[i].ShuxingZhi != 0)
                {
                    Text te = Instantiate<Text>(shuxingtext);
                    te.transform.SetParent(t);
                    te.transform.localScale = new Vector3(1, 1, 1);
                    te.color = Color.green;
                    // Stats 10007 and 10008 are shown with a percent sign; the rest as plain
                    // numbers.
                    if (itemshuxingList[i].ShuxigID == 10007 || itemshuxingList[i].ShuxigID == 10008)
                    {
                        te.text = YuYanChange.Instanc.Y_shuxingDict[itemshuxingList[i].ShuxigID] + ": + " + itemshuxingList[i].ShuxingZhi + "%";
                    }
                    else
                    {
                        te.text = YuYanChange.Instanc.Y_shuxingDict[itemshuxingList[i].ShuxigID] + ": + " + itemshuxingList[i].ShuxingZhi;
                    }

                    // Each row is kept so the next redraw can destroy it.
                    shuxingList.Add(te);
                }
            }
        }
    }

    public void ChakanItem()
    {
        if(item != null)
        ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.ShengjiItem, true);
    }

    /// <summary>
    /// 展现删除的提示框
    /// </summary>
    public void ClikeDeleteItemShengjiShuxing()
    {
        UI_Manager.Instanc.PlayAudio();
        if (item != null)
        {
            if (item.Shengjishuxing.Count > 0)
            {
                TishiKuangUI tpUI = Instantiate<TishiKuangUI>(UI_Manager.Instanc.tishiUI);
                tpUI.transform.SetParent(transform);
                tpUI.transform.localScale = new Vector3(1, 1, 1);
                tpUI.transform.localPosition = Vector3.zero;
                tpUI.Show(YuYanChange.Instanc.Y_Other[40032] + (xuanzedecishu + 1) + YuYanChange.Instanc.Y_Other[40033], true);
                // Removal happens only when the prompt's confirm button is pressed.
                tpUI.queding1.onClick.AddListener(DeleteItemShengjiShuxing);
            }
        }
    }

    /// <summary>
    /// 移除当前等级的属性
    /// </summary>
    public void DeleteItemShengjiShuxing()
    {
        if (xuanzedecishu < item.Shengjishuxing.Count)
        {
            if (item.ItemPos < 0) UserManager.Instance.JianShuxing(item);
            for (int i = 0; i < item.Shengjishuxing[xuanzedecishu].Count; i++)
            {
                for (int j = 0; j < item.JichuShuxing.Count; j++)
                {
                    // Every base stat with the same ID loses that upgrade's value, reversing what
                    // ItemShengji added.
                    if (item.JichuShuxing[j].ShuxigID == item.Shengjishuxing[xuanzedecishu][i].ShuxigID)
                    {
                        item.JichuShuxing[j].FujiaShuxingzhi -= item.Shengjishuxing[xuanzedecishu][i].ShuxingZhi;
                    }
                }
            }
            item.Level--;
            // The removed entry need not be the newest, so later upgrades shift down one index
            // while Level drops by one.
            item.Shengjishuxing.Remove(item.Shengjishuxing[xuanzedecishu]);
            ShengjiShow(item);
            if (item.ItemPos < 0) UserManager.Instance.AddShuxing(item);
        }
    }

    public void ShengjiButton()
    {
        UI_Manager.Instanc.PlayAudio();
        // Checks run in order: material, then the level cap of 10, then gold, and each failure
        // shows its own message.
        if (item != null && tilianshi != null && tilianshi.Count >= xuyaotilianshi)
        {
            if (item.Level < 10)
            {
                if (UserManager.Instance.U.Gold >= (item.Level + 1) * (item.Level + 1) * 100)
                {
                    ItemShengji();
                }
                else
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
                }
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40006]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30003]);
        }
    }

    /// <summary>
    /// 进行强化
    /// </summary>
    public void ItemShengji()
    {
        if (item.ItemPos < 0) UserManager.Instance.JianShuxing(item);
        // Integer Random.Range excludes the top, so the ratio is 10 to 20 percent.
        int retio = UnityEngine.Random.Range(10, 21);
        List<ItemShuxing> itemshuxingList = new List<ItemShuxing>();
        for (int i = 0; i < item.JichuShuxing.Count; i++)
        {
            // The +0.1 nudges the float result before truncation: base 57 at 15 percent gives 8.55
            // + 0.1, stored as 8.
            ItemShuxing it = new ItemShuxing(item.JichuShuxing[i].ShuxigID, (int)(item.JichuShuxing[i].ShuxingZhi * (retio * 0.01f) + 0.1f));
            it.Bili = retio;
            itemshuxingList.Add(it);

            item.JichuShuxing[i].FujiaShuxingzhi += it.ShuxingZhi;
        }
        // The cost is computed before Level++, so it matches the price shown.
        UserManager.Instance.AddMoney(-((item.Level + 1) * (item.Level + 1) * 100));
        item.Shengjishuxing.Add(itemshuxingList);
        item.Level++;
        tilianshi.Count -= xuyaotilianshi;
        // Finds the bag slot showing the material. An emptied stack is cleared from the slot and
        // from the user's list; otherwise the slot redraws its count.
        for (int i = 0; i < ItemCaseManager.Inctanse.ItemCaseList.Count; i++)
        {
            if (ItemCaseManager.Inctanse.ItemCaseList[i].item == tilianshi)
            {
                if (tilianshi.Count <= 0)
                {
                    ItemCaseManager.Inctanse.ItemCaseList[i].Clear();
                    UserManager.Instance.U.UserItemList.Remove(tilianshi);
                    tilianshi = null;
                    break;
                }
                else
                {
                    ItemCaseManager.Inctanse.ItemCaseList[i].Show();
                    break;
                }
                
            }
        }
        ShengjiShow(item);
        if (item.ItemPos < 0) UserManager.Instance.AddShuxing(item);
    }

    public void ClikeShengjiCountImage(int i)
    {
        UI_Manager.Instanc.PlayAudio();
        xuanzedecishu = i;
        if (shuxingList != null && shuxingList.Count > 0)
        {
            for (int j = 0; j < shuxingList.Count; j++)
            {
                Destroy(shuxingList[j].gameObject);
            }
            shuxingList.Clear();
        }
        shengjidengji.text = YuYanChange.Instanc.Y_Other[10227] + ": " + (i + 1);
        if (item != null && item.Shengjishuxing.Count > i)
        {
            // The ratio is read from the first bonus, because every bonus of one upgrade gets the
            // same Bili.
            shengjibili.text = YuYanChange.Instanc.Y_Other[40049] + ": " + item.Shengjishuxing[i][0].Bili + "%";
            GetShuxingText(itemJichushuxing.transform, item.Shengjishuxing[i]);
        }
        else
        {
            GetShuxingText(itemJichushuxing.transform, null);
        }
    }

    public void Guanbi()
    {
        // Closing also saves the user, persisting upgrades and material spent.
        Destroy(gameObject);
        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShuxingUI;
        UserManager.Instance.SaveUser();
    }
}
