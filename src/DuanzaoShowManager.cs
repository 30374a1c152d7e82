/*
 * Runs the forging screen. InitDuanzaoShow builds one list row per recipe in
 * GameText.Instance.duanZaoList, filtered by equipment type. Clicking a row calls DuanzaoShow, and
 * DuanzaoShowByID then loads that recipe into the detail panel: it finds the player's matching
 * stacks through GetUserCailiaoItem, fills the four material slots and sets a ready flag for each
 * slot. XuanzePingzhi adds a quality offset to the recipe ID and shows the result. DuanzaoButton
 * checks the flags and gold, then starts a two-second bar that Update fills; GetItem then takes
 * the costs, adds the forged item and saves the user.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.GameEunm;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 锻造界面
/// </summary>
public class DuanzaoShowManager : MonoBehaviour {

    public GameObject duanzaoMin;
    /// <summary>
    /// Detail panel. InitDuanzaoShow hides it and DuanzaoShow opens it, so it is only visible once
    /// a row has been chosen.
    /// </summary>
    public GameObject duanZaojiemian;
    /// <summary>
    /// Its transform is the parent of every row, and its RectTransform (cached in liebiaore) is
    /// resized to fit the rows.
    /// </summary>
    public ToggleGroup eqLiebiao;
    /// <summary>
    /// Row prefab; one clone is made for each listed recipe.
    /// </summary>
    public DuanzaoEquipLiebiao duanZaoText;


    /// <summary>
    /// Highlight bar that DuanzaoShow moves to the y position of the clicked row.
    /// </summary>
    public Image guangbiao;
    public Image icon;//头像
    public Image iconPingzhi;//品质icon
    public Text eqname;//装备名称
    public Text level;//装备等级
    public Image cailiao1;//材料1icon
    public Text cailiao1shu;
    public Image cailiao2;
    public Text cailiao2shu;
    public Image cailiao2pingzhi;
    public Image cailiao3;
    public Text cailiao3shu;
    public Image cailiao3pingzhi;
    public Image cailiao4;
    public Text cailiao4shu;
    public Image cailiao4pingzhi;
    public Text gold;//金币
    public Text zuanshi;//钻石

    /// <summary>
    /// Type-filter dropdown; InitDuanzaoShow closes it after each rebuild.
    /// </summary>
    public GameObject xialacaidan;
    public Text xialaText;
    public Toggle putongToggle;

    /// <summary>
    /// Quality picked last; XuanzePingzhi only reloads the panel when a different value arrives.
    /// </summary>
    private ItemPingzhi pingzhi;
    /// <summary>
    /// Base recipe ID of the selected row. duanzaopingzhiid is this ID plus the quality offset (0
    /// to 4), and it is the ID that is displayed and forged.
    /// </summary>
    private int duanzaoid;
    private int duanzaopingzhiid;
    private DuanzaoEquipLiebiao liebiao;

    /// <summary>
    /// Rows created by the last InitDuanzaoShow, kept so the next rebuild can destroy them.
    /// </summary>
    private List<DuanzaoEquipLiebiao> textList = new List<DuanzaoEquipLiebiao>();

    /// <summary>
    /// Scratch lookup result, reused for each material slot and nulled after each use.
    /// </summary>
    private ItemText cailiao;
    /// <summary>
    /// Recipe currently displayed; DuanzaoButton and GetItem read its costs.
    /// </summary>
    private DuanZao duanz;
    private RectTransform liebiaore;

    /// <summary>
    /// The player's stacks for slots 1 to 4, set by GetUserCailiaoItem, or null when the player
    /// owns none of that material.
    /// </summary>
    private Item userCailiao1; 
    private Item userCailiao2;
    private Item userCailiao3;
    private Item userCailiao4;

    /// <summary>
    /// True when a slot's requirement is met or the slot is empty (ID 0). DuanzaoButton needs all
    /// four to be true.
    /// </summary>
    private bool iscailiao1 = true;
    private bool iscailiao2 = true;
    private bool iscailiao3 = true;
    private bool iscailiao4 = true;

    /// <summary>
    /// True while the forging bar runs; it drives Update and blocks DuanzaoButton.
    /// </summary>
    private bool isjinduShow;
    public GameObject jinduUI;
    public Image jindutiao;
    /// <summary>
    /// Seconds left on the bar, set to 2 when forging starts.
    /// </summary>
    private float jindutiaoumber;
    private int xuyaojinbi;
    private int jinduid;//打造中的配方



    void Start () {
        // Cached before InitDuanzaoShow, which writes sizeDelta on it; 6 lists every type.
        liebiaore = eqLiebiao.GetComponent<RectTransform>();

        InitDuanzaoShow(6);
	}
	
	void Update () {
        if (isjinduShow)
        {
            // The remaining time is not clamped here; GetItem clears isjinduShow at the 2-second
            // mark. Example: after 0.5 s the remaining time is 1.5, so fill = 1 - 0.75 = 0.25.
            jindutiaoumber -= Time.deltaTime;
            jindutiao.fillAmount = 1 - (jindutiaoumber / 2);
        }
	
	}

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitDuanzaoShow(int leixing)
    {
        // Puts the highlight back at y 20, resets quality to normal and hides the panel, so no row
        // looks selected after the list is rebuilt.
        guangbiao.transform.localPosition = new Vector3(guangbiao.transform.localPosition.x,20,0);
        putongToggle.isOn = true;
        duanZaojiemian.SetActive(false);
        // Old rows are destroyed first; otherwise rows from the previous filter would stay under
        // the group.
        if (textList.Count >0)
        {
            for (int i = 0; i < textList.Count; i++)
            {
                Destroy(textList[i].gameObject);
            }
            textList.Clear();
        }

        // leixing 6 means all types and 0 to 5 each pick one type. Any other value keeps All but
        // leaves xialaText unchanged.
        EquipType type = EquipType.All;
        xialacaidan.SetActive(false);
        // Base height fits the first rows; it only grows once the list passes eight entries.
        liebiaore.sizeDelta = new Vector2(150, 243);
        if (leixing == 6)
        {
            type = EquipType.All;
            xialaText.text = YuYanChange.Instanc.Y_Other[10022];
        }
        else if (leixing==0)
        {
            type = EquipType.Wuqi;
            xialaText.text = YuYanChange.Instanc.Y_Other[10023];
        }
        else if (leixing == 1)
        {
            type = EquipType.Fushou;
            xialaText.text = YuYanChange.Instanc.Y_Other[10024];
        }
        else if (leixing == 2)
        {
            type = EquipType.Yifu;
            xialaText.text = YuYanChange.Instanc.Y_Other[10025];
        }
        else if (leixing == 3)
        {
            type = EquipType.Xianglian;
            xialaText.text = YuYanChange.Instanc.Y_Other[10026];
        }
        else if (leixing == 4)
        {
            type = EquipType.Jiezhi;
            xialaText.text = YuYanChange.Instanc.Y_Other[10027];
        }
        else if (leixing == 5)
        {
            type = EquipType.Toukui;
            xialaText.text = YuYanChange.Instanc.Y_Other[10028];
        }
        int co = 0;
        for (int i = 0; i < GameText.Instance.duanZaoList.Count; i++)
        {
            // A recipe is listed when its Type matches, or for every recipe when the filter is
            // All.
            if (GameText.Instance.duanZaoList[i].Type == type||type ==EquipType.All)
            {
                liebiao = Instantiate(duanZaoText);
                liebiao.transform.SetParent(eqLiebiao.transform);
                // Rows stack downward 27 apart, starting at y -20: row 0 sits at -20 and row 3 at
                // -101.
                liebiao.transform.localPosition = new Vector3(-80, -20-  co * 27, 0);
                liebiao.transform.localScale = new Vector3(1,1,1);

                liebiao.Name.text =YuYanChange.Instanc.Y_Item[GameText.Instance.duanZaoList[i].ID];
                // The row keeps the recipe ID so that DuanzaoShow can read it back when the row is
                // clicked.
                liebiao.dzid = GameText.Instance.duanZaoList[i].ID;
                // From the ninth row the content is 27 per row, e.g. co = 9 gives 243 + 27 = 270.
                if (co >7)
                {
                    liebiaore.sizeDelta = new Vector2(150, 243 + 27 * (co - 8));
                    // The extra 14 padding is added only when the last entry of the whole recipe
                    // list passes the filter and is the ninth or a later row.
                    if (i == GameText.Instance.duanZaoList.Count-1)
                    {
                        liebiaore.sizeDelta = new Vector2(150, 243 + 27 * (co - 8) + 14);
                    }
                }
                textList.Add(liebiao);
                co++;
            }
        }
    }
    /// <summary>
    /// Called with the clicked row. Both IDs are set to the row's base ID, so the quality offset
    /// starts at zero.
    /// </summary>
    public void DuanzaoShow(DuanzaoEquipLiebiao dz)
    {
        UI_Manager.Instanc.PlayAudio();
        putongToggle.isOn = true;
        guangbiao.transform.localPosition = new Vector3(guangbiao.transform.localPosition.x,dz.transform.localPosition.y, guangbiao.transform.localPosition.z);
        duanZaojiemian.SetActive(true);
        duanzaoid = duanzaopingzhiid = dz.dzid;
        DuanzaoShowByID(duanzaopingzhiid);
    }

    private void DuanzaoShowByID(int id)
    {
        // Stacks and flags are cleared first so nothing carries over from the previous recipe.
        // Empty slots keep their flag true and so never block forging.
        userCailiao1 = userCailiao2 = userCailiao3 = userCailiao4 = null;
        iscailiao1 = iscailiao2 = iscailiao3 = iscailiao4 = true;
        duanz = null;
        // An unknown ID leaves duanz null and the panel shows what it showed before.
        GameText.Instance.duanZaoDict.TryGetValue(id, out duanz);
        if (duanz != null)
        {
            // Must run after duanz is set, because it matches against duanz's material IDs.
            GetUserCailiaoItem();
            icon.sprite = Resources.Load<Image>("Tubiao/" + duanz.Icon).sprite;
            eqname.text = YuYanChange.Instanc.Y_Item[duanz.ID];
            // The level text is looked up in Y_Item using the recipe's Leixing value as the key.
            level.text = YuYanChange.Instanc.Y_Item[duanz.Leixing];
            cailiao = null;

            // Slot 1 is always looked up; unlike slots 2 to 4 it has no check for ID 0.
            GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_1, out cailiao);
            cailiao1.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Icon).sprite;
            cailiao = null;
            if (userCailiao1 != null)
            {
                cailiao1shu.text = userCailiao1.Count + "/" + duanz.CliaoNumber_1;

                // Example: owning 3 when 5 are needed shows "3/5" and sets the flag to false.
                iscailiao1 = userCailiao1.Count >= duanz.CliaoNumber_1 ? true : false;
            }
            else
            {
                cailiao1shu.text = 0 + "/" + duanz.CliaoNumber_1;
                iscailiao1 = false;
            }
            // ID 0 marks an empty slot: it shows the "Kong" sprite and a blank count, and its flag
            // stays true.
            if (duanz.CliaoID_2 != 0)
            {
                GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_2, out cailiao);
                cailiao2.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Icon).sprite;
                cailiao2pingzhi.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Pingzhistr).sprite;
                cailiao = null;
                if (userCailiao2 != null)
                {
                    cailiao2shu.text = userCailiao2.Count + "/" + duanz.CliaoNumber_2;

                    iscailiao2 = userCailiao2.Count >= duanz.CliaoNumber_2 ? true : false;
                }
                else
                {
                    cailiao2shu.text = 0 + "/" + duanz.CliaoNumber_2;
                    iscailiao2 = false;
                }
            }
            else
            {
                cailiao2.sprite = cailiao2pingzhi.sprite = Resources.Load<Image>("Tubiao/" + "Kong").sprite;
                cailiao2shu.text = "";
            }
            if (duanz.CliaoID_3 != 0)
            {
                GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_3, out cailiao);
                cailiao3.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Icon).sprite;
                cailiao3pingzhi.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Pingzhistr).sprite;
                cailiao = null;                if (userCailiao3 != null)
                {
                    cailiao3shu.text = userCailiao3.Count + "/" + duanz.CliaoNumber_3;

                    iscailiao3 = userCailiao3.Count >= duanz.CliaoNumber_3 ? true : false;
                }
                else
                {
                    cailiao3shu.text = 0 + "/" + duanz.CliaoNumber_3;
                    iscailiao3 = false;
                }
            }
            else
            {
                cailiao3.sprite = cailiao3pingzhi.sprite = Resources.Load<Image>("Tubiao/" + "Kong").sprite;
                cailiao3shu.text = "";
            }
            if (duanz.CliaoID_4 != 0)
            {
                GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_4, out cailiao);
                cailiao4.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Icon).sprite;
                cailiao4pingzhi.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Pingzhistr).sprite;
                cailiao = null;
                if (userCailiao4 != null)
                {
                    cailiao4shu.text = userCailiao4.Count + "/" +duanz.CliaoNumber_4;

                    iscailiao4 = userCailiao4.Count >= duanz.CliaoNumber_4 ? true : false;
                }
                else
                {
                    cailiao4shu.text = 0 + "/" + duanz.CliaoNumber_4;
                    iscailiao4 = false;
                }
            }
            else
            {
                cailiao4.sprite = cailiao4pingzhi.sprite = Resources.Load<Image>("Tubiao/" + "Kong").sprite;
                cailiao4shu.text = "";
            }
            // Only gold is written; the zuanshi text is not touched here.
            gold.text = ": " + duanz.Gold;
        }
    }
    /// <summary>
    /// 获取玩家拥有的当前锻造配方需要的材料
    /// </summary>
    private void GetUserCailiaoItem()
    {
        // Scans the whole item list, so when several stacks share an ID the last one found wins.
        // Because of the else-if chain, a stack that matches slot 1 is never checked against slots
        // 2 to 4.
        for (int i = 0; i < UserManager.Instance.U.UserItemList.Count; i++)
        {
            if (UserManager.Instance.U.UserItemList[i] != null)
            {
                if (UserManager.Instance.U.UserItemList[i].ID == duanz.CliaoID_1)
                {
                    userCailiao1 = UserManager.Instance.U.UserItemList[i];
                }
                else if (UserManager.Instance.U.UserItemList[i].ID == duanz.CliaoID_2)
                {
                    userCailiao2 = UserManager.Instance.U.UserItemList[i];
                }
                else if (UserManager.Instance.U.UserItemList[i].ID == duanz.CliaoID_3)
                {
                    userCailiao3 = UserManager.Instance.U.UserItemList[i];
                }else if (UserManager.Instance.U.UserItemList[i].ID == duanz.CliaoID_4)
                {
                    userCailiao4 = UserManager.Instance.U.UserItemList[i];
                }
            }
        }
    }    

    /// <summary>
    /// 品质选择
    /// </summary>
    /// <param name="pz">按钮编号</param>
    public void XuanzePingzhi(int pz)
    {
        UI_Manager.Instanc.PlayAudio();
        // Pressing the quality that is already chosen does nothing beyond playing the sound.
        if ((int)pingzhi!=pz)
        {
            pingzhi = (ItemPingzhi)pz;
            PingzhiShow();
        }

    }
    /// <summary>
    /// 选择品质后显示相应icon
    /// </summary>
    private void PingzhiShow()
    {
        // Quality variants are read from consecutive IDs; for example base 1001 with Zise loads
        // recipe 1003. A value outside these cases keeps the previous ID.
        switch (pingzhi)
        {
            case ItemPingzhi.Baise:
                iconPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "Kong").sprite;
                duanzaopingzhiid = duanzaoid;
                break;
            case ItemPingzhi.Lanse:
                iconPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "pingzhi_lanse").sprite;
                duanzaopingzhiid = duanzaoid+1;
                break;
            case ItemPingzhi.Zise:
                iconPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "pingzhi_zise").sprite;
                duanzaopingzhiid = duanzaoid+2;
                break;
            case ItemPingzhi.Chengse:
                iconPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "pingzhi_chengse").sprite;
                duanzaopingzhiid = duanzaoid+3;
                break;
            case ItemPingzhi.Lvse:
                iconPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "pingzhi_lvse").sprite;
                duanzaopingzhiid = duanzaoid+4;
                break;
        }
        DuanzaoShowByID(duanzaopingzhiid);
    }
    /// <summary>
    /// Opens the type-filter dropdown; GunbiXialacaidan closes it.
    /// </summary>
    public void OpenXialacaidan()
    {
        UI_Manager.Instanc.PlayAudio();
        xialacaidan.SetActive(true);
    }
    public void GunbiXialacaidan()
    {
        UI_Manager.Instanc.PlayAudio();
        xialacaidan.SetActive(false);
    }
    public void ChakanEquip()
    {
        UI_Manager.Instanc.PlayAudio();
        // Does nothing until a row has been chosen. The forged item is looked up in itemTextDict
        // under the same ID as the recipe.
        if (duanzaopingzhiid != 0)
        {
            ItemText item = null;
            GameText.Instance.itemTextDict.TryGetValue(duanzaopingzhiid, out item);
            if (item != null)
            {
                ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.Duanzao);
            }
        }
    }
    /// <summary>
    /// i selects slot 0 to 3. Empty slots and other values of i show nothing. It reads duanz, which
    /// is set once a row has been chosen.
    /// </summary>
    public void CailiaoButton(int i)
    {
        if (duanzaopingzhiid!=0)
        {
            ItemText item = null;
            switch (i)
            {
                case 0:
                    GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_1, out item);
                    break;
                case 1:
                    if (duanz.CliaoID_2 != 0)
                    {
                        GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_2, out item);
                    }
                    break;
                case 2:
                    if (duanz.CliaoID_3 != 0)
                    {
                        GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_3, out item);
                    }
                    break;
                case 3:
                    if (duanz.CliaoID_4 != 0)
                    {
                        GameText.Instance.itemTextDict.TryGetValue(duanz.CliaoID_4, out item);
                    }
                    break;
            }
            if (item != null)
            {
                ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.Null);
            }
        }
    }
    /// <summary>
    /// Checks materials before gold, so a player short on both sees the materials message. Costs
    /// are only deducted in GetItem, once the two-second bar ends; a press while the bar runs does
    /// nothing.
    /// </summary>
    public void DuanzaoButton()
    {
        UI_Manager.Instanc.PlayAudio();
        if (isjinduShow)
        {
            return;
        }
        if (iscailiao1&&iscailiao2&&iscailiao3&&iscailiao4)
        {
            if (UserManager.Instance.U.Gold >= duanz.Gold)
            {
                // Calls GetItem by name after 2 seconds, the same time jindutiaoumber counts down,
                // so the bar is full when GetItem runs.
                Invoke("GetItem",2);
                jinduid = duanzaopingzhiid;
                isjinduShow = true;
                jinduUI.SetActive(true);
                jindutiaoumber = 2;
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40017]);
        }
    }
    private void GetItem()
    {
        isjinduShow = false;
        jinduUI.SetActive(false);
        // Re-reads the recipe and stacks checked when forge was pressed, whatever is shown now.
        DuanzaoShowByID(jinduid);
        // Gold is taken by passing a negative amount to AddMoney.
        UserManager.Instance.AddMoney(-duanz.Gold);
        // Each owned stack loses its required amount. A stack at zero or below clears its bag cell
        // at ItemPos and is removed from the user's list; otherwise the cell is refreshed with the
        // new count.
        if (userCailiao1 != null)
        {
            userCailiao1.Count -= duanz.CliaoNumber_1;
            if (userCailiao1.Count <= 0)
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao1.ItemPos].Clear();
                UserManager.Instance.U.UserItemList.Remove(userCailiao1);
            }
            else
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao1.ItemPos].item = userCailiao1;
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao1.ItemPos].Show();
            }
        }

        if (userCailiao2 != null)
        {
            userCailiao2.Count -= duanz.CliaoNumber_2;
            if (userCailiao2.Count <= 0)
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao2.ItemPos].Clear();
                UserManager.Instance.U.UserItemList.Remove(userCailiao2);
            }
            else
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao2.ItemPos].item = userCailiao2;
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao2.ItemPos].Show();
            }
        }

        if (userCailiao3 != null)
        {
            userCailiao3.Count -= duanz.CliaoNumber_3;
            if (userCailiao3.Count <= 0)
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao3.ItemPos].Clear();
                UserManager.Instance.U.UserItemList.Remove(userCailiao3);
            }
            else
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao3.ItemPos].item = userCailiao3;
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao3.ItemPos].Show();
            }
        }
        if (userCailiao4 != null)
        {
            userCailiao4.Count -= duanz.CliaoNumber_4;
            if (userCailiao4.Count <= 0)
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao4.ItemPos].Clear();
                UserManager.Instance.U.UserItemList.Remove(userCailiao4);
            }
            else
            {
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao4.ItemPos].item = userCailiao4;
                ItemCaseManager.Inctanse.ItemCaseList[(int)userCailiao4.ItemPos].Show();
            }
        }

        // Adds one item whose ID is the recipe's ID.
        ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(duanz.ID, 1));
        
        // Saves after all deductions and the new item, then redisplays the selected recipe so the
        // counts show the new stock.
        UserManager.Instance.SaveUser();
        DuanzaoShowByID(duanzaopingzhiid);

    }
}
