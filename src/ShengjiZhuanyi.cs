/*
 * Moves zhu's Level and a recomputed copy of its Shengjishuxing entries onto bei, for 10 of the
 * item with ID 1010105 and 3000 Gold. GetZhuItem accepts only an item that has Shengjishuxing
 * entries, and GetBeiItem only one that has none. Once both are set, ShowShuxing builds yulanList
 * and yulanJichusxList from bei's own JichuShuxing, scaled by the Bili of each of zhu's entries.
 * ClikeZhuanyiButton checks and spends the cost, then ZhuanYi writes that preview into bei and
 * removes zhu from UserItemList. Clear then empties both slots, and Show redraws the slots and the
 * cailiao counter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShengjiZhuanyi : MonoBehaviour
{
    public Image zhuIcon;
    public Image zhuPingzhi;
    public Image beiIcon;
    public Image beiPingzhi;

    /// <summary>
    /// zhu is the source and ZhuanYi removes it from UserItemList; bei receives the entries. Each
    /// is null while its slot is empty.
    /// </summary>
    public Assets.Scripts.Model_Scripts.Item zhu;
    public Assets.Scripts.Model_Scripts.Item bei;

    CailiaoCaseMin cailiaoCase;

    public Text shuxingPrefab;
    public Text zhushengjicishu;
    public GameObject zhushuxingliebiao;
    /// <summary>
    /// Rows instantiated by ShowShuxing. ClearTextList destroys them before each rebuild, so rows
    /// never stack up.
    /// </summary>
    List<Text> zhuliebiaoList;


    public Text beishengjicishu;
    public GameObject beishuxingliebiao;
    List<Text> beiliebiaoList;

    public Text cailiaoCount;
    /// <summary>
    /// Null when no stack with that ID is owned, or after ClikeZhuanyiButton spends the last unit.
    /// </summary>
    Assets.Scripts.Model_Scripts.Item cailiaoItem;

    /// <summary>
    /// One list per entry of zhu.Shengjishuxing, each holding bei's JichuShuxing scaled by that
    /// entry's Bili; ZhuanYi hands it to bei.
    /// </summary>
    List<List<Assets.Scripts.Model_Scripts.ItemShuxing>> yulanList;
    /// <summary>
    /// Separate copies of bei's JichuShuxing whose FujiaShuxingzhi sums the amounts from every list
    /// in yulanList.
    /// </summary>
    List<Assets.Scripts.Model_Scripts.ItemShuxing> yulanJichusxList;

    // Use this for initialization
    void Start()
    {
        zhuliebiaoList = new List<Text>();
        beiliebiaoList = new List<Text>();
        CailiaoShow();
    }
    void CailiaoShow()
    {
        cailiaoItem = null;
        // Only the first matching stack is used, so a second stack with the same ID is neither
        // counted nor spent.
        for(int i=0;i<UserManager.Instance.U.UserItemList.Count;i++)
        {
            if(UserManager.Instance.U.UserItemList[i].ID== 1010105)
            {
                cailiaoItem = UserManager.Instance.U.UserItemList[i];
                break;
            }
        }
        // cailiaoItem is cleared first, so a stack removed elsewhere is neither shown nor spent.
        if(cailiaoItem!=null)
        {
            // The "/10" matches the 10 units ClikeZhuanyiButton requires: a stack of 7 shows
            // "7/10" and the transfer is refused.
            cailiaoCount.text = cailiaoItem.Count + "/10";
        }
        else
        {
            cailiaoCount.text = "0/10";
        }
    }
    public void Show()
    {
        if (zhu != null)
        {
            // Each sprite is borrowed from an Image prefab loaded from Resources under "Tubiao/";
            // "Tubiao/Kong" is used for an empty slot.
            zhuIcon.sprite = Resources.Load<Image>("Tubiao/" + zhu.Icon).sprite;
            zhuPingzhi.sprite = Resources.Load<Image>("Tubiao/" + zhu.Pingzhistr).sprite;
        }
        else
        {
            zhuIcon.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
            zhuPingzhi.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        }
        if (bei != null)
        {
            beiIcon.sprite = Resources.Load<Image>("Tubiao/" + bei.Icon).sprite;
            beiPingzhi.sprite = Resources.Load<Image>("Tubiao/" + bei.Pingzhistr).sprite;
        }
        else
        {
            beiIcon.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
            beiPingzhi.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        }

        CailiaoShow();
    }


    public void GetZhuItem(Assets.Scripts.Model_Scripts.Item it)
    {
        // An item without Shengjishuxing entries is refused with a prompt, and zhu keeps its
        // previous value.
        if(it.Shengjishuxing.Count>0)
        {
            zhu = it;
            Show();
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40023]);
        }
        
    }

    public void GetBeiItem(Assets.Scripts.Model_Scripts.Item it)
    {
        // The case is destroyed before the check, so it closes even when the item is refused.
        if (cailiaoCase != null)
        {
            cailiaoCase.Des();
        }
        // ShowShuxing dereferences zhu, so a target can be accepted only after zhu has been set.
        if (it.Shengjishuxing.Count==0)
        {
            bei = it;
            ShowShuxing();
            Show();
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40024]);
        }
    }
    public void ZhuItemShow()
    {
        if (zhu != null)
        {
            ItemShowManager.Inctanse.ShowItem(zhu, ItemShowManager.ItemShowUItype.Null, true);
        }
    }
    public void OpenBeiShengjiItemCase()
    {
        if (zhu != null)
        {
            // SetParent keeps world position and scale by default, so both are reset in local
            // space right after.
            cailiaoCase = Instantiate(UI_Manager.Instanc.cailiaocasePerfab);
            cailiaoCase.transform.SetParent(this.transform);
            cailiaoCase.transform.localPosition = new Vector3(-18,-50 , 0);
            cailiaoCase.transform.localScale = new Vector3(1, 1, 1);
            cailiaoCase.XuanzeCailiaoCaseListShow(zhu, CailiaoCaseMin.CailiaocaseShowType.XuanzeBeiShengjiItem);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40025]);
        }
    }
    /// <summary>
    /// Sets bei and builds its preview, as GetBeiItem does, so ZhuanYi applies this pair's bonuses.
    /// </summary>
    public void XuanzeBeiShengjiItem(Assets.Scripts.Model_Scripts.Item it)
    {
        bei = it;
        ShowShuxing();
    }
    public void ClikeZhuanyiButton()
    {
        UI_Manager.Instanc.PlayAudio();
        // The cailiao check comes first, so with too few units that prompt is shown even when both
        // slots are empty.
        if (cailiaoItem == null || cailiaoItem.Count<10)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30003]);
            return;
        }
        if (zhu != null)
        {
            if (bei != null)
            {
                if (UserManager.Instance.U.Gold >= 3000)
                {
                    // Gold and cailiao are spent before ZhuanYi runs. Exactly 3000 Gold passes the
                    // check and leaves 0.
                    UserManager.Instance.AddMoney(-3000);
                    cailiaoItem.Count -= 10;
                    // Each slot showing the stack is redrawn, or cleared once the count reaches 0:
                    // 25 units leave 15 and a redraw, while 10 leave 0 and the stack is removed.
                    // Removing the stack and nulling cailiaoItem happen only if some slot holds
                    // it.
                    for (int i = 0; i < ItemCaseManager.Inctanse.ItemCaseList.Count; i++)
                    {
                        if (ItemCaseManager.Inctanse.ItemCaseList[i].item == cailiaoItem)
                        {
                            if (cailiaoItem.Count <= 0)
                            {
                                ItemCaseManager.Inctanse.ItemCaseList[i].Clear();
                                UserManager.Instance.U.UserItemList.Remove(cailiaoItem);
                                cailiaoItem = null;
                                break;
                            }
                            else
                            {
                                ItemCaseManager.Inctanse.ItemCaseList[i].Show();
                            }
                        }

                    }
                    // ZhuanYi uses the yulanList and yulanJichusxList that ShowShuxing built for
                    // this same zhu and bei.
                    ZhuanYi();
                }
                else
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
                }

            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40027]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40028]);
        }


    }
    public void ZhuanYi()
    {
        // bei takes zhu's level unchanged, which is why ShowShuxing shows zhu.Level on both
        // labels.
        bei.Level = zhu.Level;

        for(int i=0;i<bei.JichuShuxing.Count;i++)
        {
            for(int j=0;j<yulanJichusxList.Count;j++)
            {
                // A preview total of 0 leaves bei's existing FujiaShuxingzhi as it was instead of
                // zeroing it.
                if (bei.JichuShuxing[i].ShuxigID== yulanJichusxList[j].ShuxigID&& yulanJichusxList[j].FujiaShuxingzhi>0)
                {
                    bei.JichuShuxing[i].FujiaShuxingzhi= yulanJichusxList[j].FujiaShuxingzhi;
                }
            }
        }

        // bei now holds the preview list itself. The panel drops its reference, and ShowShuxing
        // builds a new list next time.
        bei.Shengjishuxing = yulanList;
        yulanList = null;
        // Every slot showing zhu is cleared and zhu leaves UserItemList, so the source item is
        // used up.
        for (int i = 0; i < ItemCaseManager.Inctanse.ItemCaseList.Count; i++)
        {
            if (ItemCaseManager.Inctanse.ItemCaseList[i].item == zhu)
            {
                ItemCaseManager.Inctanse.ItemCaseList[i].Clear();
            }
        }

        UserManager.Instance.U.UserItemList.Remove(zhu);
        Clear();
    }
    public void Clear()
    {
        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShengjiZhuanyi;
        zhu = null;
        bei = null;
        ClearTextList();
        Show();
    }
    void ClearTextList()
    {
        zhushengjicishu.gameObject.SetActive(false);
        beishengjicishu.gameObject.SetActive(false);
        if (zhuliebiaoList.Count>0)
        {
            for(int i=0;i<zhuliebiaoList.Count;i++)
            {
                Destroy(zhuliebiaoList[i].gameObject);
            }
            zhuliebiaoList.Clear();
        }
        if (beiliebiaoList.Count > 0)
        {
            for (int i = 0; i < beiliebiaoList.Count; i++)
            {
                Destroy(beiliebiaoList[i].gameObject);
            }
            beiliebiaoList.Clear();
        }
    }
    public void ShowShuxing()
    {
        // Old rows are destroyed first. zhu and bei must both be set, since both are dereferenced
        // below.
        ClearTextList();
        yulanList = new List<List<Assets.Scripts.Model_Scripts.ItemShuxing>>();
        zhushengjicishu.gameObject.SetActive(true);
        zhushengjicishu.text = YuYanChange.Instanc.Y_Other[10227] + ":" + zhu.Level;
        beishengjicishu.gameObject.SetActive(true);
        beishengjicishu.text = YuYanChange.Instanc.Y_Other[10227] + ":" + zhu.Level;
        for (int i = 0; i < zhu.JichuShuxing.Count; i++)
        {
            // Only positive values get a row. IDs 10007 and 10008 add "%", and a positive
            // FujiaShuxingzhi is appended in green, e.g. ": +5% <color=#00ff00>+2%</color>" after
            // the name.
            if (zhu.JichuShuxing[i].ShuxingZhi > 0)
            {
                Text text = Instantiate(shuxingPrefab);
                text.transform.SetParent(zhushuxingliebiao.transform);
                text.transform.localScale = new Vector3(1, 1, 1);
                text.rectTransform.localPosition = new Vector3(0, 0, 0);
                if (zhu.JichuShuxing[i].ShuxigID == 10007 || zhu.JichuShuxing[i].ShuxigID == 10008)
                {
                    text.text = YuYanChange.Instanc.Y_shuxingDict[zhu.JichuShuxing[i].ShuxigID] + ": +" + zhu.JichuShuxing[i].ShuxingZhi + "%" + (zhu.JichuShuxing[i].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + zhu.JichuShuxing[i].FujiaShuxingzhi + "%</color>" : string.Empty);
                }
                else
                {
                    text.text = YuYanChange.Instanc.Y_shuxingDict[zhu.JichuShuxing[i].ShuxigID] + ": +" + zhu.JichuShuxing[i].ShuxingZhi + (zhu.JichuShuxing[i].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + zhu.JichuShuxing[i].FujiaShuxingzhi + "</color>" : string.Empty);
                }
                zhuliebiaoList.Add(text);
            }
        }
        yulanJichusxList = new List<Assets.Scripts.Model_Scripts.ItemShuxing>();
        for (int i=0;i< bei.JichuShuxing.Count;i++)
        {
            // Each copy is a new object, so the sums below leave bei's JichuShuxing untouched
            // until ZhuanYi.
            yulanJichusxList.Add(new Assets.Scripts.Model_Scripts.ItemShuxing(bei.JichuShuxing[i]));
        }
        for (int i=0;i<zhu.Shengjishuxing.Count;i++)
        {
            List<Assets.Scripts.Model_Scripts.ItemShuxing> itemshuxing = new List<Assets.Scripts.Model_Scripts.ItemShuxing>();
            for(int j=0;j< yulanJichusxList.Count;j++)
            {
                Assets.Scripts.Model_Scripts.ItemShuxing it = new Assets.Scripts.Model_Scripts.ItemShuxing();
                // Bili comes from the first element of zhu's entry, so each entry needs at least
                // one element, and that one Bili scales all of bei's JichuShuxing.
                it.Bili = zhu.Shengjishuxing[i][0].Bili;
                it.ShuxigID = yulanJichusxList[j].ShuxigID;
                // The 0.1 added before truncation keeps products such as 100 × 0.29 = 28.999… from
                // dropping to 28. A value of 57 at Bili 10 gives (int)5.8 = 5.
                it.ShuxingZhi = (int)(yulanJichusxList[j].ShuxingZhi * (it.Bili * 0.01) + 0.1f);
                // Amounts add up across entries: three entries at Bili 10 add 5 + 5 + 5 = 15 to a
                // value of 50.
                yulanJichusxList[j].FujiaShuxingzhi += it.ShuxingZhi;
                itemshuxing.Add(it);
            }
            yulanList.Add(itemshuxing);
        }

        for (int i = 0; i < bei.JichuShuxing.Count; i++)
        {
            if (bei.JichuShuxing[i].ShuxingZhi > 0)
            {
                Text text = Instantiate(shuxingPrefab);
                text.transform.SetParent(beishuxingliebiao.transform);
                text.transform.localScale = new Vector3(1, 1, 1);
                text.rectTransform.localPosition = new Vector3(0, 0, 0);

                if (bei.JichuShuxing[i].ShuxigID == 10007 || bei.JichuShuxing[i].ShuxigID == 10008)
                {
                    text.text = YuYanChange.Instanc.Y_shuxingDict[bei.JichuShuxing[i].ShuxigID] + ": +" + bei.JichuShuxing[i].ShuxingZhi + "%";
                }
                else
                {
                    text.text = YuYanChange.Instanc.Y_shuxingDict[bei.JichuShuxing[i].ShuxigID] + ": +" + bei.JichuShuxing[i].ShuxingZhi;
                }
                // The green suffix is the matching copy's summed FujiaShuxingzhi, with the same
                // percent rule for IDs 10007 and 10008.
                for(int j=0;j< yulanJichusxList.Count;j++)
                {
                    if(bei.JichuShuxing[i].ShuxigID==yulanJichusxList[j].ShuxigID)
                    {
                        if (bei.JichuShuxing[i].ShuxigID == 10007 || bei.JichuShuxing[i].ShuxigID == 10008)
                        {
                            text.text += (yulanJichusxList[j].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + yulanJichusxList[j].FujiaShuxingzhi + "%</color>" : string.Empty);
                        }
                        else
                        {
                            text.text += (yulanJichusxList[j].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + yulanJichusxList[j].FujiaShuxingzhi + "</color>" : string.Empty);
                        }
                    }
                }
                beiliebiaoList.Add(text);
            }
        }
    }
}
