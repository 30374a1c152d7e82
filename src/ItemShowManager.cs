/*
 * Shows one item's details in a panel, sets which action buttons are live, and carries out the
 * action the player picks. ShowItem stores the item and mode, fills the icon, quality frame, name
 * and type label, and spawns one text line per attribute from a template. BottonShow switches on
 * the buttons that fit the mode and the item's type, ID and slot. ClosedUI switches them all off,
 * destroys the spawned lines and resets upgrade-material modes. Each action handler works on the
 * stored item and then closes the panel, so a ShowItem call must come before any action.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.GameEunm;

public class ItemShowManager : MonoBehaviour
{
    /// <summary>
    /// Picks which buttons BottonShow turns on and where QuUIShengjiXuanzeItem sends the chosen
    /// item; Null turns on no buttons.
    /// </summary>
    public enum ItemShowUItype
    {
        ShuxingUI,
        ShengjiUI,
        ShengjiCailiao,
        ShengjiItem,
        FumoUI,
        Duanzao,
        DuanzaoChakan,
        XuanzeChutou,
        ShengjiZhuanyi,
        ShengjiBeiZhuanyi,
        Chucunxiang,
        Null
    }
    /// <summary>
    /// 静态属性
    /// </summary>
    private static ItemShowManager _inctance;

    /// <summary>
    /// Set by ShowItem, Tilian and Fumo; ClosedUI sends ShengjiCailiao and ShengjiItem back to
    /// ShengjiUI.
    /// </summary>
    public ItemShowUItype showUItype = ItemShowUItype.Null;
    /// <summary>
    /// Holds the instance that most recently ran Awake; it stays null before any Awake has run.
    /// </summary>
    public static ItemShowManager Inctanse
    {
        get { return _inctance; }
    }

    /// <summary>
    /// 展示组件
    /// </summary>
    public Image itemIcon;
    public Image pingzhi;

    public Text itemName;
    public Text leixing;

    public GameObject jiemian;

    /// <summary>
    /// 属性容器
    /// </summary>
    public Text shuxingP;
    /// <summary>
    /// Parent transform that receives every spawned attribute line.
    /// </summary>
    public RectTransform shuxingUI;
    /// <summary>
    /// 记录比对UI
    /// </summary>
    public ItemDuibiShow itDB;

    /// <summary>
    /// 当前展示物品
    /// </summary>
    private Item item;
    /// <summary>
    /// 当前属性描述obj
    /// </summary>
    private Text zshuxing;
    /// <summary>
    /// 物品属性表
    /// </summary>
    public List<Text> shuxingList;

    /// <summary>
    /// 使用，卸下，更换按钮组件
    /// </summary>
    public GameObject tilianButton;
    public GameObject shiyongButton;
    public GameObject fumoButton;
    public GameObject xiexiaButton;
    public GameObject shanchuButton;
    public GameObject xuanzeButton;
    public GameObject cunruButton;
    public GameObject tiquButton;
    public GameObject hechengButton;

    public GameObject fenjieButton;
    
    /// <summary>
    /// 一级界面
    /// </summary>
    public GameObject yijijiemian;
    /// <summary>
    /// 强化二级界面
    /// </summary>
    public Transform qianhuaUiperant;
    public ItemQainghuaManager qianghuaUI;


    /// <summary>
    /// 物品管理器
    /// </summary>
    private ItemCaseManager itemcasemanager;

    public ItemShengjiManager sjmanager;
    public ItemFumoManager fmmanager;
    private TishiKuangUI tishiui;

    /// <summary>
    /// Live clones made from sjmanager and fmmanager by Tilian and Fumo; each opener destroys the
    /// other clone, so at most one stays open through those paths.
    /// </summary>
    private ItemShengjiManager sj;
    private ItemFumoManager fm;

    void Awake()
    {
        // Set in Awake so that other components can reach Inctanse from their own Start.
        _inctance = this;
    }

    // Use this for initialization
    void Start()
    {
        itemcasemanager = ItemCaseManager.Inctanse;
        // Replaces any inspector-assigned list, so it tracks only the lines spawned at run time,
        // which ClosedUI later destroys.
        shuxingList = new List<Text>();
    }
    public void ShowItem(Item it, ItemShowUItype type, bool isbeibao = true)
    {
        showUItype = type;
        jiemian.gameObject.SetActive(true);
        item = it;

        // BottonShow reads both item and showUItype, so both must be assigned before this call.
        BottonShow();
        // Loads a resource under the Tubiao folder by the item's icon name and takes the sprite
        // from its Image component.
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + it.Icon).sprite;
        pingzhi.sprite = Resources.Load<Image>("Tubiao/" + it.Pingzhistr).sprite;

        // Localized name plus "  +N" when the level is above zero; for example, level 3 gives
        // "Name  +3", and level 0 adds nothing.
        itemName.text = YuYanChange.Instanc.Y_Item[it.ID] +
            (it.Level > 0 ? "  +" + it.Level + "" : string.Empty);
        // PingzhiColor must read "r,g,b" with each part from 0 to 255, such as "255,128,0"; fewer
        // parts or non-numeric text throws.
        var c = it.PingzhiColor.Split(',');
        itemName.color = new Color32(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2]), 255);

        // Equipment shows its wearer type; every other item type gets one fixed localized label in
        // white.
        if (it.Type == ItemType.Equip)
        {
            ItemLeixingTextShow(it.TypeByHero, ref leixing);
        }
        else
        {
            leixing.text = YuYanChange.Instanc.Y_Item[110001];
            leixing.color = Color.white;
        }
        // Base attributes come first, followed by one empty spacer line, then enchant attributes;
        // the spacer is added whenever the base list is non-empty, even if no value in it is
        // positive.
        if (it.Type == ItemType.Equip && it.JichuShuxing.Count > 0)
        {
            GetShuxingPrefab(shuxingUI.transform, it.JichuShuxing, true);
            InstanshuxingText(shuxingUI.transform, string.Empty);
        }
        if (it.Type == ItemType.Equip && it.FumoShuxing.Count > 0)
        {
            GetShuxingPrefab(shuxingUI.transform, it.FumoShuxing, false);

        }


    }
    /// <summary>
    /// Writes the label for the wearer type into t; a type with no matching case leaves the old
    /// text in place.
    /// </summary>
    public void ItemLeixingTextShow(ItemEquipTypeByHero type,ref Text t)
    {
        switch (type)
        {
            case ItemEquipTypeByHero.All:
                t.text = YuYanChange.Instanc.Y_Item[110002];
                break;
            case ItemEquipTypeByHero.Banjia:
                t.text = YuYanChange.Instanc.Y_Item[110003];
                break;
            case ItemEquipTypeByHero.Bujia:
                t.text = YuYanChange.Instanc.Y_Item[110004];
                break;
            case ItemEquipTypeByHero.Pijia:
                t.text = YuYanChange.Instanc.Y_Item[110005];
                break;
            case ItemEquipTypeByHero.Jian:
                t.text = YuYanChange.Instanc.Y_Item[110006];
                break;
            case ItemEquipTypeByHero.Zhang:
                t.text = YuYanChange.Instanc.Y_Item[110007];
                break;
            case ItemEquipTypeByHero.Nu:
                t.text = YuYanChange.Instanc.Y_Item[110008];
                break;
            case ItemEquipTypeByHero.MofaFushou:
                t.text = YuYanChange.Instanc.Y_Item[110009];
                break;
            case ItemEquipTypeByHero.Dun:
                t.text = YuYanChange.Instanc.Y_Item[110010];
                break;
			case ItemEquipTypeByHero.FushouNu:
				t.text = YuYanChange.Instanc.Y_Item [110011];
				break;
		}
        // White only when the user can wear this type and the panel is in ShuxingUI mode; every
        // other mode shows red, even for wearable items.
        if (UserManager.Instance.PutOnEquipPanduan(type)&&showUItype==ItemShowUItype.ShuxingUI)
        {
            t.color = Color.white;
        }
        else
        {
            t.color = Color.red;
        }
    }
    /// <summary>
    /// 实例化属性描述UI
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="shuxingList"></param>
    public void GetShuxingPrefab(Transform trans, List<ItemShuxing> shuxingList,bool isjichu=true)
    {
        // Only attributes with a positive value get a line; zero or negative ones are skipped.
        for (int i = 0; i < shuxingList.Count; i++)
        {
            if (shuxingList[i].ShuxingZhi > 0)
            {
                // IDs 10007 and 10008 get a percent sign, as in the ItemText ranges; value 5 with
                // a bonus of 2 gives "Name: +5% <color=#00ff00>+2</color>", and the bonus has no
                // percent sign.
                if (shuxingList[i].ShuxigID == 10007 || shuxingList[i].ShuxigID == 10008)
                {
                    InstanshuxingText(trans, YuYanChange.Instanc.Y_shuxingDict[shuxingList[i].ShuxigID] + ": +" + shuxingList[i].ShuxingZhi + "%" + (shuxingList[i].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + shuxingList[i].FujiaShuxingzhi + "</color>" : string.Empty),isjichu);
                }
                else
                {
                    InstanshuxingText(trans, YuYanChange.Instanc.Y_shuxingDict[shuxingList[i].ShuxigID] + ": +" + shuxingList[i].ShuxingZhi + (shuxingList[i].FujiaShuxingzhi > 0 ? " <color=#00ff00>+" + shuxingList[i].FujiaShuxingzhi + "</color>" : string.Empty), isjichu);

                }
                
                
            }
        }
    }
    /// <summary>
    /// 实例化文本
    /// </summary>
    /// <param name="shuxing"></param>
    public void InstanshuxingText(Transform trans, string shuxing,bool isjichu=true)
    {
        // Each call clones the template under trans and records it in shuxingList for ClosedUI;
        // zshuxing only keeps the latest clone.
        zshuxing = Instantiate(shuxingP);
        zshuxing.transform.SetParent(trans);
        // SetParent keeps the world transform by default, so scale and local position are reset to
        // sit cleanly in the layout.
        zshuxing.transform.localScale = new Vector3(1, 1, 1);
        zshuxing.rectTransform.localPosition = new Vector3(0, 0, 0);
        zshuxing.text = shuxing;
        if (isjichu)
        {
            zshuxing.color = Color.white;

        }
        else
        {
            // Lines that are not base attributes, such as enchant lines, are drawn in cyan.
            zshuxing.color = new Color32(0, 255, 255, 255);
        }
        shuxingList.Add(zshuxing);
    }

    /// <summary>
    /// Comparison view: shows it1 in the current mode, then fills itDB with it2.
    /// </summary>
    public void ShowItem(Item it1,Item it2)
    {
        ShowItem(it1, showUItype);
        itDB.gameObject.SetActive(true);
        itDB.ShowItem(it2);
    }
    /// <summary>
    /// Shows a template item as min-max ranges. Mode and buttons change only when type is Null; any
    /// other type keeps the previous showUItype and buttons, and the item field is left as it was.
    /// </summary>
    public void ShowItem(ItemText it, ItemShowUItype type)
    {
        if (type == ItemShowUItype.Null)
        {
            showUItype = ItemShowUItype.Null;
            BottonShow();
        }
        jiemian.gameObject.SetActive(true);
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + it.Icon).sprite;
        pingzhi.sprite = Resources.Load<Image>("Tubiao/" + it.Pingzhistr).sprite;

        itemName.text = YuYanChange.Instanc.Y_Item[it.ID];
        var c = it.PingzhiColor.Split(',');
        itemName.color = new Color32(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2]), 255);


        ItemLeixingTextShow(it.TypeByHero,ref leixing);
        // Forced to white after the call, so the wearability color set by ItemLeixingTextShow is
        // overridden here.
        leixing.color = Color.white;

        // Each stat with a positive maximum adds a "[ min-max ]" line; crit stats carry percent
        // signs, so 3 and 8 give "[ 3%-8% ]".
        if (it.Type == ItemType.Equip)
        {
            if (it.PowerMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10002] + ": [ " + it.PowerMin + "-" + it.PowerMax + " ]");
            }
            if (it.ZhiliMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10003] + ": [ " + it.ZhiliMin + "-" + it.ZhiliMax + " ]");

            }
            if (it.MinjieMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10004] + ": [ " + it.MinjieMin + "-" + it.MinjieMax + " ]");

            }
            if (it.DamagerMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10001] + ": [ " + it.DamagerMin + "-" + it.DamagerMax + " ]");

            }

            if (it.FangyuMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10006] + ": [ " + it.FangyuMin + "-" + it.FangyuMax + " ]");

            }
            if (it.BaojiMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10007] + ": [ " + it.BaojiMin + "%-" + it.BaojiMax + "% ]");

            }
            if (it.BaoshangMax > 0)
            {
                InstanshuxingText(shuxingUI.transform, YuYanChange.Instanc.Y_shuxingDict[10008] + ": [ " + it.BaoshangMin + "%-" + it.BaoshangMax + "% ]");

            }
        }
    }
    /// <summary>
    /// 按钮状态
    /// </summary>
    private void BottonShow()
    {
        // Only turns buttons on; ClosedUI is the only place that turns them off again.
        switch (showUItype)
        {
            case ItemShowUItype.ShuxingUI:
                // Equipment and item 1010106 both get use and delete, or unequip when worn; only
                // equipment adds enchant and refine, and decompose appears only for a bag slot
                // (ItemPos >= 0).
                if (item.Type == ItemType.Equip || item.ID==1010106)
                {
                    // ItemPos -1 marks a worn item, which only offers unequip.
                    if (item.ItemPos==-1)
                    {
                        xiexiaButton.SetActive(true);
                    }
                    else
                    {
                        shiyongButton.SetActive(true);
                        shanchuButton.SetActive(true);
                    }
                    if (item.Type == ItemType.Equip)
                    {
                        fumoButton.SetActive(true);
                        tilianButton.SetActive(true);
                        if (item.ItemPos>=0)
                            fenjieButton.SetActive(true);
                    }
                }
                else if (item.ID == 1010095 || item.ID == 1010096)
                {
                    // These two IDs get combine plus delete; every other item gets delete only.
                    hechengButton.SetActive(true);
                    shanchuButton.SetActive(true);

                }
                else
                {
                    shanchuButton.SetActive(true);
                }
                break;
            case ItemShowUItype.FumoUI:
            case ItemShowUItype.ShengjiUI:
            case ItemShowUItype.ShengjiCailiao:
            case ItemShowUItype.XuanzeChutou:
                xuanzeButton.SetActive(true);
                break;
            case ItemShowUItype.ShengjiZhuanyi:
            case ItemShowUItype.ShengjiBeiZhuanyi:
                // Transfer modes offer selection for equipment only.
                if (item.Type == ItemType.Equip)
                {
                    xuanzeButton.SetActive(true);
                }
                break;

            case ItemShowUItype.ShengjiItem:
            case ItemShowUItype.Duanzao:
            case ItemShowUItype.Null:
                break;
            case ItemShowUItype.DuanzaoChakan:
                shiyongButton.SetActive(true);
                break;
            case ItemShowUItype.Chucunxiang:
                // ItemPos of 100 or more gets retrieve, and 0 to 99 gets store; negative
                // positions, such as a worn item, get neither.
                if (item.ItemPos>=100)
                {
                    tiquButton.SetActive(true);
                }
                else if (item.ItemPos < 100 && item.ItemPos >= 0)
                {
                    cunruButton.SetActive(true);
                }
                break;
              
            default:
                break;
        }

    }
    /// <summary>
    /// 关闭UI，清空信息
    /// </summary>
    public void ClosedUI()
    {
        // Every button goes off so the next BottonShow starts from an empty set.
        fumoButton.SetActive(false);
        tilianButton.SetActive(false);
        shiyongButton.SetActive(false);
        xuanzeButton.SetActive(false);
        xiexiaButton.SetActive(false);
        shanchuButton.SetActive(false);
        tiquButton.SetActive(false);
        cunruButton.SetActive(false);
        hechengButton.SetActive(false);
        fenjieButton.SetActive(false);

        jiemian.gameObject.SetActive(false);
        // The comparison panel is closed every time, even when it was not shown.
        itDB.Colsed();
        itDB.gameObject.SetActive(false);
        for (int i = 0; i < shuxingList.Count; i++)
        {
            Destroy(shuxingList[i].gameObject);
        }
        shuxingList.Clear();
        // Returns to the upgrade screen's mode after a material or item pick, so the next
        // selection routes to sj.
        if (showUItype == ItemShowUItype.ShengjiCailiao || showUItype == ItemShowUItype.ShengjiItem)
        {
            showUItype = ItemShowUItype.ShengjiUI;
        }

    }
    /// <summary>
    /// 使用物品
    /// </summary>
    public void UseItem()
    {
        UI_Manager.Instanc.PlayAudio();
        // Equipment is worn only if the user can wear its type; otherwise a message shows and the
        // panel stays open.
        if (item.Type == ItemType.Equip)
        {
            if (UserManager.Instance.PutOnEquipPanduan(item.TypeByHero))
            {
                // ItemPos serves as the bag-slot index, so it must be a valid slot; a worn item
                // never gets the use button.
                itemcasemanager.ItemCaseList[(int)item.ItemPos].Clear();
                UserManager.Instance.PutOnEquit(item);
                ClosedUI();

            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40021]);
            }
        }
        else if (item.ID == 1010106)
        {
            // Used only when Tili is below 25; each use takes one from the stack, adds UserNumber
            // stamina, then redraws the slot or deletes the item when the count reaches 0.
            if (UserManager.Instance.U.Tili < 25)
            {
                item.Count--;
                UserManager.Instance.AddTili(item.UserNumber);
                if (item.Count > 0)
                {
                    itemcasemanager.ItemCaseList[(int)item.ItemPos].Show();
                }
                else
                {
                    ItemCaseManager.Inctanse.DeleteItem(item);

                }
                ClosedUI();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40051]);
            }
        }
    }
    /// <summary>
    /// 卸下物品
    /// </summary>
    public void XiexiaItem()
    {
        UI_Manager.Instanc.PlayAudio();
        // Hands the item back to UserManager, then closes.
        UserManager.Instance.XieXiaEquip(item);
        ClosedUI();
    }
    /// <summary>
    /// 玩家选择，传递给其他组件。
    /// </summary>
    public void QuUIShengjiXuanzeItem()
    {
        UI_Manager.Instanc.PlayAudio();
        // Sends the item to the screen that matches the mode; sj and fm exist only after Tilian or
        // Fumo, and otherwise the choice is dropped. The panel closes in every case.
        switch (showUItype)
        {
            case ItemShowUItype.ShengjiUI:
                if(sj!=null&&item.Type== ItemType.Equip)
                {
                    sj.ShengjiShow(item);
                }
                break;
            case ItemShowUItype.FumoUI:
                if(fm!=null&&item.Type== ItemType.Equip)
                {
                    fm.Getitem(item);
                }
                break;
            case ItemShowUItype.ShengjiCailiao:
                break;
            case ItemShowUItype.ShengjiZhuanyi:
                if (UI_Manager.Instanc.itemqianghuaUI != null && item.Type == ItemType.Equip)
                {
                    UI_Manager.Instanc.itemqianghuaUI.instantiateUI.GetComponent<ShengjiZhuanyi>().GetZhuItem(item);
                }
                break;
            case ItemShowUItype.ShengjiBeiZhuanyi:
                if (UI_Manager.Instanc.itemqianghuaUI != null && item.Type == ItemType.Equip)
                {
                    UI_Manager.Instanc.itemqianghuaUI.instantiateUI.GetComponent<ShengjiZhuanyi>().GetBeiItem(item);
                }
                break;
            case ItemShowUItype.XuanzeChutou:
                // This mode calls the treasure manager without passing the item.
                UI_Manager.Instanc.kupaoui.xunbaomanager.XuanzeChutou2();
                break;
            default:
               
                break;
        }
        ClosedUI();
    }

    public void CunruItem()
    {
        UI_Manager.Instanc.PlayAudio();
        // Stores only when the storage UI exists; otherwise the panel stays open.
        if (UI_Manager.Instanc.chucunUI!=null)
        {
            UI_Manager.Instanc.chucunUI.TianJiaItem(item);
            ClosedUI();

        }
    }
    public void TiquItem()
    {
        UI_Manager.Instanc.PlayAudio();
        if (UI_Manager.Instanc.chucunUI != null)
        {
            UI_Manager.Instanc.chucunUI.TiquItem(item);
            ClosedUI();
        }
    }

    public void Hecheng()
    {
        UI_Manager.Instanc.PlayAudio();
        // Needs a stack of at least 5; with 4, a message shows instead. The panel closes either
        // way.
        if (item.Count >= 5)
        {
            UI_Manager.Instanc.OpenCailiaoHecheng(item);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40022]);
        }
        ClosedUI();
    }
    /// <summary>
    /// 打开磨练界面
    /// </summary>
    public void Tilian()
    {
        // Destroys any enchant screen, switches to ShengjiUI, and clones the upgrade screen under
        // the UI root at the origin with unit scale; ClosedUI runs last and keeps ShengjiUI.
        if (fm != null)
        {
            Destroy(fm.gameObject);
        }
        showUItype = ItemShowUItype.ShengjiUI;
        sj = Instantiate(sjmanager);
        sj.ShengjiShow(item);
        sj.transform.SetParent(UI_Manager.Instanc.uiparant.transform);
        sj.transform.localPosition = Vector3.zero;
        sj.transform.localScale = Vector3.one;
        ClosedUI();
    }

    /// <summary>
    /// 打开附魔界面
    /// </summary>
    public void Fumo()
    {
        if (sj != null)
        {
            Destroy(sj.gameObject);
        }
        // Mirror of Tilian for enchanting: it destroys any upgrade screen and sets FumoUI.
        showUItype = ItemShowUItype.FumoUI;
        fm = Instantiate(fmmanager);
        fm.Getitem(item);
        fm.transform.SetParent(UI_Manager.Instanc.uiparant.transform);
        fm.transform.localPosition = Vector3.zero;
        fm.transform.localScale = Vector3.one;
        ClosedUI();

    }
    /// <summary>
    /// 删除磨练附魔界面
    /// </summary>
    public void DesTilianFumoUI()
    {
        // The fields are not cleared; later null checks on sj and fm rely on Unity reporting
        // destroyed objects as null.
        if (sj != null)
        {
            Destroy(sj.gameObject);
        }
        if (fm != null)
        {
            Destroy(fm.gameObject);
        }
    }
    /// <summary>
    /// 分解装备
    /// </summary>
    public void FenJie()
    {
        UI_Manager.Instanc.PlayAudio();
        // Only asks for confirmation; decomposition runs when the dialog's confirm button is
        // clicked.
        tishiui = UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30007]);
        tishiui.queding1.onClick.AddListener(QuedingFenjie);
        
        
    }
    /// <summary>
    /// 分解装备提示确定
    /// </summary>
    private void QuedingFenjie()
    {
        // Uses whichever item is stored when the confirm button is clicked.
        QuedingFenjieByUI(item);
    }

    /// <summary>
    /// Grants 1 to 3 of a material chosen by quality, gives a refund for levels, deletes the item,
    /// then closes.
    /// </summary>
    public void QuedingFenjieByUI(Item it)
    {
        int count = 0;
        // suiji ranges over 0 to 10: 0 to 4 gives 1 material, 5 to 8 gives 2, 9 to 10 gives 3.
        int suiji = Random.Range(0, 11);
        if (suiji > 8)
        {
            count = 3;
        }
        else if (suiji > 4)
        {
            count = 2;
        }
        else
        {
            count = 1;

        }
        // Lvse and any other quality grant no material.
        switch (it.Pingzhi)
        {
            case ItemPingzhi.Baise:
                itemcasemanager.AddNewItem(itemcasemanager.GetItem(1010078, count));
                break;
            case ItemPingzhi.Lanse:
                itemcasemanager.AddNewItem(itemcasemanager.GetItem(1010079, count));
                break;
            case ItemPingzhi.Zise:
                itemcasemanager.AddNewItem(itemcasemanager.GetItem(1010080, count));
                break;
            case ItemPingzhi.Chengse:
                itemcasemanager.AddNewItem(itemcasemanager.GetItem(1010081, count));
                break;
            case ItemPingzhi.Lvse:
                break;
            default:
                break;
        }
        // count is reused for the refund: it sums TilianshiCountDict for levels 0 to Level-1 and
        // grants half, rounded down; for example, entries 3 and 4 at level 2 give 7/2 = 3 of item
        // 1010105.
        count = 0;
        if (it.Level > 0)
        {
            for (int j = 0; j < it.Level; j++)
            {
                count += GameText.Instance.TilianshiCountDict[j];
            }
            itemcasemanager.AddNewItem(itemcasemanager.GetItem(1010105, count / 2));
        }
        // The item is deleted only after the rewards are added.
        ItemCaseManager.Inctanse.DeleteItem(it);
        ClosedUI();
    }


    /// <summary>
    /// 删除物品
    /// </summary>
    public void Shanchu()
    {
        UI_Manager.Instanc.PlayAudio();
        tishiui = UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30008]);
        tishiui.queding1.onClick.AddListener(QueDingshanchu);
       
	
    }
    /// <summary>
    /// 删除提示界面的确定
    /// </summary>
    public void QueDingshanchu()
    {

        ItemCaseManager.Inctanse.DeleteItem(item);
        // Non-equipment pays 10 per unit, so a stack of 7 gives 70; equipment pays a fixed sum by
        // quality, from 300 for Baise up to 10000 for Lvse.
        if (item.Type!= ItemType.Equip)
        {
            UserManager.Instance.AddMoney(10 * item.Count);
        }
        else
        {
            switch (item.Pingzhi)
            {
                case ItemPingzhi.Baise:
                    UserManager.Instance.AddMoney(300);
                    break;
                case ItemPingzhi.Chengse:
                    UserManager.Instance.AddMoney(3000);
                    break;
                case ItemPingzhi.Lanse:
                    UserManager.Instance.AddMoney(500);
                    break;
                case ItemPingzhi.Zise:
                    UserManager.Instance.AddMoney(1000);
                    break;
                case ItemPingzhi.Lvse:
                    UserManager.Instance.AddMoney(10000);
                    break;
                default:
                    break;
            }
        }
        ClosedUI();

    }
}
