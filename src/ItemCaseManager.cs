/*
 * Keeps the bag's slot components (ItemCaseList) in step with the user's item list, and also
 * redraws or clears the equipment slots. Awake publishes the instance through Inctanse. Start
 * hides CailiaoCase, takes the user from UserManager and puts saved items back into their slots by
 * ItemPos. AddNewItem either stacks a non-equipment item onto a matching slot or places it in the
 * first empty slot and appends it to UserItemList. DeleteItem, ClearItem and Zhengli change both
 * sides together. GetItem builds a fresh Item from the GameText table and rolls equipment base
 * stats at random, and QDyijianfenjie hands equipment of the chosen grades to ItemShowManager for
 * breakdown.
 */
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class ItemCaseManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read through Inctanse. It is null before any Awake, and a later Awake
    /// overwrites it, so the last instance to wake is the one returned.
    /// </summary>
    private static ItemCaseManager _inctanse;
    /// <summary>
    /// Slot components indexed by slot number. Item.ItemPos stores an index into this list, so its
    /// order must match the saved positions.
    /// </summary>
    public List<ItemCase> ItemCaseList = new List<ItemCase>();
    public List<ZhuangbeiCase> ZhuangbeiCaseList = new List<ZhuangbeiCase>();
    public GameObject DaojuCase;
    public GameObject CailiaoCase;
    /// <summary>
    /// User whose UserItemList mirrors the filled slots. It is fetched in Start, so AddNewItem,
    /// ClearItem and the other methods need Start to have run first.
    /// </summary>
    private User u;
    public GameObject fenjieUI;

    public static ItemCaseManager Inctanse
    {
        get { return _inctanse; }
    }

    //获得此脚本
    void Awake()
    {
        _inctanse = this;
    }

    //开始
    void Start()
    {
        CailiaoCase.SetActive(false);
        // u must be assigned before InitCase, which reads u.UserItemList.
        u = UserManager.Instance.U;
        InitCase();
    }

    //添加物品
    public bool AddNewItem(Item it)
    {
        // Returns true when the item was stacked or placed. It returns false when UserItemList
        // already holds 20 entries or when no slot is empty.
        bool OK = false;
        bool isStacked = false;
        // Equipment never stacks. Any other item merges into the first slot with the same ID whose
        // count is still below 9999. The limit is checked before adding, so a stack of 9990 that
        // takes 20 ends at 10010.
        if (it.Type != GameEunm.ItemType.Equip)
        {
            for (int i = 0; i < ItemCaseList.Count; i++)
            {
                if (ItemCaseList[i].item != null && it.ID == ItemCaseList[i].item.ID && ItemCaseList[i].item.Count < 9999)
                {
                    OK = true;
                    // Only the count is merged. The passed Item object itself is not kept in a
                    // slot and not added to UserItemList.
                    ItemCaseList[i].item.Count += it.Count;
                    ItemCaseList[i].Show();
                    isStacked = true;
                    GetAddItemTishiXinxi(it);
                    break;
                }
            }
        }
        if (!isStacked)
        {
            // At 20 entries a Y_Other message is shown and OK stays false. Below 20, if no slot is
            // empty, the method also returns false but shows no message.
            if (u.UserItemList.Count < 20)
            {
                // The first empty slot wins. Its index becomes ItemPos, which InitCase later uses
                // to put the item back in the same place.
                for (int i = 0; i < ItemCaseList.Count; i++)
                {
                    if (ItemCaseList[i].item == null)
                    {
                        OK = true;
                        ItemCaseList[i].item = it;
                        it.ItemPos = (short)i;
                        ItemCaseList[i].Show();
                        u.UserItemList.Add(it);
                        GetAddItemTishiXinxi(it);
                        break;
                    }
                }
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40030]);
            }
        }


        return OK;
    }

    /// <summary>
    /// Shows a pickup message made of the Y_Other[40019] text, the Y_Item name and "  xN". Every
    /// grade except Baise is wrapped in a rich-text color tag, e.g. Lanse with count 3 gives
    /// "&lt;color=#00ffff&gt;name  x3&lt;/color&gt;". A grade not listed shows nothing.
    /// </summary>
    private void GetAddItemTishiXinxi(Item it)
    {
        if (it.Pingzhi==GameEunm.ItemPingzhi.Baise)
        {
             UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40019]+YuYanChange.Instanc.Y_Item[it.ID]+"  x"+it.Count);
        }
        else if (it.Pingzhi == GameEunm.ItemPingzhi.Lanse)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40019] + " <color=#00ffff>" + YuYanChange.Instanc.Y_Item[it.ID] + "  x" + it.Count + "</color>");
        }
        else if (it.Pingzhi == GameEunm.ItemPingzhi.Zise)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40019] + " <color=#ba00ff>" + YuYanChange.Instanc.Y_Item[it.ID] + "  x" + it.Count + "</color>");
        }
        else if (it.Pingzhi == GameEunm.ItemPingzhi.Chengse)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40019] + " <color=#ffff00>" + YuYanChange.Instanc.Y_Item[it.ID] + "  x" + it.Count + "</color>");
        }
        else if (it.Pingzhi == GameEunm.ItemPingzhi.Lvse)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40019] + " <color=#00ff00>" + YuYanChange.Instanc.Y_Item[it.ID] + "  x" + it.Count + "</color>");
        }

    }

    /// <summary>
    /// Builds a new Item from GameText.itemTextDict. An unknown id, or a type other than Equip,
    /// Cailiao or Chutou, returns a blank new Item rather than null.
    /// </summary>
    public Item GetItem(int id, int count = 1)
    {

        Item _item = new Item();
        ItemText it;
        GameText.Instance.itemTextDict.TryGetValue(id, out it);
        if (it != null)
        {
            if (it.Type == GameEunm.ItemType.Equip)
            {
                _item.ID = it.ID;
                _item.Icon = it.Icon;
                _item.Type = it.Type;
                _item.Equiptype = it.Equiptype;
                // Equipment always has count 1, whatever count was requested.
                _item.Count = 1;
                _item.Level = it.Level;
                _item.Jiage = it.Jiage;
                _item.Pingzhi = it.Pingzhi;
                _item.Pingzhistr = it.Pingzhistr;
                _item.PingzhiColor = it.PingzhiColor;
                // Each piece of equipment gets its own fresh stat lists. ItemDuibiShow and
                // ItemFumoManager read .Count on them, so they must not be left null.
                _item.JichuShuxing = new List<ItemShuxing>();
                _item.FumoShuxing = new List<ItemShuxing>();
                _item.FumoShuxingByJiemian = new List<ItemShuxing>();
                _item.Shengjishuxing = new List<List<ItemShuxing>>();
                // A base stat is added only when its max is non-zero. Random.Range on ints
                // excludes the upper bound, hence the +1, so PowerMin 5 and PowerMax 8 roll 5 to 8
                // inclusive.
                if (it.PowerMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10002, Random.Range(it.PowerMin, it.PowerMax + 1)));
                }
                if (it.ZhiliMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10003, Random.Range(it.ZhiliMin, it.ZhiliMax + 1)));
                }
                if (it.MinjieMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10004, Random.Range(it.MinjieMin, it.MinjieMax + 1)));
                }
                if (it.DamagerMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10001, Random.Range(it.DamagerMin, it.DamagerMax + 1)));
                }
                if (it.HpMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10223, Random.Range(it.HpMin, it.HpMax + 1)));
                }
                if (it.FangyuMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10006, Random.Range(it.FangyuMin, it.FangyuMax + 1)));
                }
                if (it.BaojiMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10007, Random.Range(it.BaojiMin, it.BaojiMax + 1)));
                }
                if (it.BaoshangMax != 0)
                {
                    _item.JichuShuxing.Add(new ItemShuxing(10008, Random.Range(it.BaoshangMin, it.BaoshangMax + 1)));
                }
                _item.TypeByHero = it.TypeByHero;
            }
            else if (it.Type == GameEunm.ItemType.Cailiao||it.Type==GameEunm.ItemType.Chutou)
            {
                _item.ID = it.ID;
                _item.Icon = it.Icon;
                _item.Type = it.Type;
                _item.Equiptype = it.Equiptype;
                // Materials keep the requested count and are marked usable by all hero types.
                _item.Count = count;
                _item.Level = it.Level;
                _item.Jiage = it.Jiage;
                _item.Pingzhi = it.Pingzhi;
                _item.Pingzhistr = it.Pingzhistr;
                _item.PingzhiColor = it.PingzhiColor;
                _item.UserNumber = it.UseNumber;
                _item.TypeByHero = GameEunm.ItemEquipTypeByHero.All;
            }
            else
            {
                
            }
        }
        return _item;
    }
    public void ShengchengCailiao()
    {

               // The int Random.Range excludes its max, so this picks id 1010095, 1010096 or
               // 1010097.
               int  id = Random.Range(1010095, 1010098);
                GetCailiao(id);
    }
    public void ShengchengZhuangbei()
    {

        // Picks an id from 1010010 to 1010014 and adds a freshly rolled piece. The AddNewItem
        // result is ignored, so if the bag is full the piece is not stored.
        int id = Random.Range(1010010, 1010015);
        AddNewItem(GetItem(id, 1));
    }

    public void GetCailiao(int id)
    {
    }

    //清空背包
    public void ClearItem()
    {
        // The list and every slot are emptied together so they stay in step.
        u.UserItemList.Clear();
        foreach (ItemCase caseitem in ItemCaseList)
        {
            caseitem.Clear();
        }
    }

    //装备界面
    public void ZhuangbeiCaseShow(GameEunm.EquipType type, bool isPutOn = true)
    {
        // Acts on every equipment slot whose type matches, so several slots sharing a type are all
        // redrawn or all cleared.
        if (isPutOn)
        {
            for (int i = 0; i < ZhuangbeiCaseList.Count; i++)
            {
                if (ZhuangbeiCaseList[i].type == type)
                {
                    ZhuangbeiCaseList[i].Show();
                }
            }
        }
        else
        {
            for (int i = 0; i < ZhuangbeiCaseList.Count; i++)
            {
                if (ZhuangbeiCaseList[i].type == type)
                {
                    ZhuangbeiCaseList[i].Clear();
                }
            }
        }
    }

    /// <summary>
    /// Redraws every equipment slot regardless of type.
    /// </summary>
    public void ZhuangbeiCaseShow()
    {

        for (int i = 0; i < ZhuangbeiCaseList.Count; i++)
        {
          
                    ZhuangbeiCaseList[i].Show();
                
            
        }
    }
    public void Biaoqian_Daoju()
    {
    }


    //材料分类按钮
    public void Biaoqian_Cailiao()
    {
    }
    /// <summary>
    /// Repacks the bag. All slots are cleared, then the items fill slots 0 to n-1 in UserItemList
    /// order and ItemPos is rewritten to match, closing any gaps. ItemCaseList needs at least as
    /// many slots as UserItemList has items.
    /// </summary>
    public void Zhengli()
    {
        UI_Manager.Instanc.PlayAudio();
        for (int i = 0; i < ItemCaseList.Count; i++)
        {
            ItemCaseList[i].Clear();
        }
        for (int i = 0; i < u.UserItemList.Count; i++)
        {
            ItemCaseList[i].item = u.UserItemList[i] ;
            u.UserItemList[i].ItemPos =(short)i;
            ItemCaseList[i].Show();
        }
    }

    /// <summary>
    /// The slot is matched by reference, and only the first slot holding this exact object is
    /// cleared.
    /// </summary>
    public void DeleteItem(Item it)
    {
        foreach (ItemCase caseitem in ItemCaseList)
        {
            if (caseitem.item == it)
            {
                caseitem.Clear();
                break;
            }
        }
        u.UserItemList.Remove(it);
    }

    //初始化物品栏
    void InitCase()
    {
        // Puts each saved item straight into the slot at its ItemPos, so every stored position
        // must be a valid index into ItemCaseList. Slots with no saved item are left as they are.
        if (u.UserItemList.Count>0)
        {
            for (int i = 0; i < u.UserItemList.Count; i++)
            {
                ItemCaseList[u.UserItemList[i].ItemPos].item = u.UserItemList[i];
                ItemCaseList[u.UserItemList[i].ItemPos].Show();
            }
        }

    }


    /// <summary>
    /// Only opens the fenjieUI panel.
    /// </summary>
    public void YiJianFenjie()
    {
        fenjieUI.SetActive(true);
    }
    /// <summary>
    /// The four flags select the equipment grades Baise, Lanse, Zise and Chengse, in that order.
    /// Every bag item of a selected grade is passed to ItemShowManager.QuedingFenjieByUI, so (true,
    /// false, false, true) sends only the Baise and Chengse pieces. Lvse equipment and
    /// non-equipment are never passed.
    /// </summary>
    public void QDyijianfenjie(bool pz1,bool pz2,bool pz3,bool pz4)
    {
        for (int i = 0; i < ItemCaseList.Count; i++)
        {
            if (ItemCaseList[i].item!=null)
            {
                if (ItemCaseList[i].item.Type == GameEunm.ItemType.Equip)
                {
                    if (ItemCaseList[i].item.Pingzhi == GameEunm.ItemPingzhi.Baise)
                    {
                       
                        if (pz1)
                        {
                            ItemShowManager.Inctanse.QuedingFenjieByUI(ItemCaseList[i].item);
                         
                        }
                    }
                    else if (ItemCaseList[i].item.Pingzhi == GameEunm.ItemPingzhi.Lanse)
                    {
                        
                        if (pz2)
                        {
                            ItemShowManager.Inctanse.QuedingFenjieByUI(ItemCaseList[i].item);
                        }
                    }
                    else if (ItemCaseList[i].item.Pingzhi == GameEunm.ItemPingzhi.Zise)
                    {
                        
                        if (pz3)
                        {
                            ItemShowManager.Inctanse.QuedingFenjieByUI(ItemCaseList[i].item);
                        }
                    }
                    else if (ItemCaseList[i].item.Pingzhi == GameEunm.ItemPingzhi.Chengse)
                    {
                       
                        if (pz4)
                        {
                            ItemShowManager.Inctanse.QuedingFenjieByUI(ItemCaseList[i].item);

                        }
                    }

                }
            }
        }
    }

}
