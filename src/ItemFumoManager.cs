/*
 * Drives the enchant panel for one item. Getitem stores the item and shows its current enchant
 * stats (FumoShuxing) and any pending rolled stats (FumoShuxingByJiemian) as bar prefabs in two
 * containers. The player picks one of three materials found in the user's bag through
 * CliekCialiaoIcon and CliekCailiaoByUI. Fomo then charges gold, spends one material and rolls a
 * new pending set, which it stores on the item. Tihuanshuxing moves the pending set into
 * FumoShuxing, and Guanbi closes the panel and saves the user.
 */
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class ItemFumoManager : MonoBehaviour
{
    public Image ItemIcon;
    public Image ItemPingzhi;
    public Text ItemName;
    public FumoShuxingPrefabs fumoshuxingPrefbs;
    public GameObject itemfumoshuxingUI;
    public GameObject fumoshuxingUI;
   /// <summary>
   /// Prefab instances currently shown for FumoShuxing, with the next list for
   /// FumoShuxingByJiemian. Clear destroys both sets of objects and empties both lists.
   /// </summary>
   private List<FumoShuxingPrefabs> ItemfumoshuxingList = new List<FumoShuxingPrefabs>();
    private List<FumoShuxingPrefabs> JiemianfumoshuxingList = new List<FumoShuxingPrefabs>();

    public GameObject cailiaoJiemian;
    public Image cailiaoIcon;
    public Image cailiaoPingzhi;
    public Text cailiaoCount;
    public Text cailiaoCount1;
    public Text cailiaoCount2;
    public Text cailiaoCount3;
    public Text jinbi;

    public Item item;

    public GameObject cailiaoUI;

    /// <summary>
    /// Material used by the next Fomo. It is the same object as one of cailiao1 to cailiao3.
    /// </summary>
    public Item cailiao;

    /// <summary>
    /// cailiao1 to cailiao3 hold the bag entries with IDs 1010095, 1010096 and 1010097 found by
    /// CliekCialiaoIcon.
    /// </summary>
    private Item cailiao1;

    private Item cailiao2;

    private Item cailiao3;

    /// <summary>
    /// Multiplier applied to every roll in GetSuijiFumoShuxing. Fomo sets it to 0.6, 0.8 or 1
    /// according to the material before rolling.
    /// </summary>
    private float shuxingbili=1;


    public void Getitem(Item it)
    {
        item = it;
        // Clear runs before FomoShow so the bars of a previously shown item are destroyed rather
        // than left beside the new ones.
        Clear();
        FomoShow();
    }

    public void FomoShow()
    {
        if (item!=null)
        {

            ItemIcon.sprite = Resources.Load<Image>("Tubiao/" + item.Icon).sprite;
            ItemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + item.Pingzhistr).sprite;
            ItemName.text = YuYanChange.Instanc.Y_Item[item.ID];
            // PingzhiColor must be "r,g,b" with parts from 0 to 255, or byte.Parse throws.
            ItemName.color = new Color32(byte.Parse(item.PingzhiColor.Split(',')[0]), byte.Parse(item.PingzhiColor.Split(',')[1]), byte.Parse(item.PingzhiColor.Split(',')[2]), 255);

            if (item.FumoShuxing.Count>0)
            {
                for (int i = 0; i < item.FumoShuxing.Count; i++)
                {
                    GetFumoShuxingPrafab(item.FumoShuxing[i]);
                }

            }

            if (item.FumoShuxingByJiemian.Count > 0)
            {
                for (int i = 0; i < item.FumoShuxingByJiemian.Count; i++)
                {
                    GetFumoShuxingPrafab(item.FumoShuxingByJiemian[i],false);
                }

            }

        }
    }

    /// <summary>
    /// Creates one stat bar. Its label is the Y_shuxingDict name plus the value, with a "%" suffix
    /// for 10007 and 10008, and its fill comes from ShuxingBili. isItem picks the container and
    /// tracking list, so Clear can destroy the bar later.
    /// </summary>
    public void GetFumoShuxingPrafab(ItemShuxing shuxing,bool isItem=true)
    {
        FumoShuxingPrefabs fumoshuxingpre = Instantiate(fumoshuxingPrefbs);
        if (shuxing.ShuxigID == 10007)
        {
            fumoshuxingpre.fumoShuxing.text = YuYanChange.Instanc.Y_shuxingDict[shuxing.ShuxigID]+": + " + shuxing.ShuxingZhi + "%";
        }
        else
        {
            if (shuxing.ShuxigID == 10008)
            {

                fumoshuxingpre.fumoShuxing.text = YuYanChange.Instanc.Y_shuxingDict[shuxing.ShuxigID] + ": + " + shuxing.ShuxingZhi + "%";
            }
            else if(shuxing.ShuxigID == 10009 || shuxing.ShuxigID == 10011 || shuxing.ShuxigID == 10223)
            {
                fumoshuxingpre.fumoShuxing.text = YuYanChange.Instanc.Y_shuxingDict[shuxing.ShuxigID] + ": + " + shuxing.ShuxingZhi;
            }
            else
            {
                fumoshuxingpre.fumoShuxing.text = YuYanChange.Instanc.Y_shuxingDict[shuxing.ShuxigID] + ": + " + shuxing.ShuxingZhi;
            }
        }

        fumoshuxingpre.fumoshuxingImage.fillAmount = ShuxingBili(shuxing.ShuxingZhi, shuxing.ShuxigID);
        if (isItem)
        {
            fumoshuxingpre.transform.SetParent(itemfumoshuxingUI.transform);
            ItemfumoshuxingList.Add(fumoshuxingpre);
        }
        else
        {
            fumoshuxingpre.transform.SetParent(fumoshuxingUI.transform);
            JiemianfumoshuxingList.Add(fumoshuxingpre);

        }
        // SetParent keeps world scale by default, so local scale is reset to 1 to match the
        // container.
        fumoshuxingpre.transform.localScale = new Vector3(1, 1, 1);


    }

    public void Fomo()
    {
        UI_Manager.Instanc.PlayAudio();
        // The gold check comes first: 1000 for 1010095, 2000 for 1010096 and 3000 for any other
        // material. With too little gold a message is shown and nothing changes.
        if (item!=null&&cailiao!=null)
        {
            if (cailiao.ID==1010095)
            {
                if (UserManager.Instance.U.Gold<1000)
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
                    return;
                }
            }
            else if (cailiao.ID == 1010096)
            {
                if (UserManager.Instance.U.Gold < 2000)
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
                    return;
                }
            }
            else 
            {
                if (UserManager.Instance.U.Gold < 3000)
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
                    return;
                }
            }
        }
        if (item != null)
        {
            if (cailiao != null)
            {

                // Old bars and the previous pending set are discarded before the new roll.
                // FumoShuxing itself is kept.
                Clear();
                if (item.FumoShuxingByJiemian.Count>0)
                {
                    for (int i = 0; i < JiemianfumoshuxingList.Count; i++)
                    {
                        Destroy(JiemianfumoshuxingList[i].gameObject);
                    }
                    JiemianfumoshuxingList.Clear();
                    item.FumoShuxingByJiemian.Clear();
                }
                int shuxingCount = 0;
                if (cailiao.ID == 1010095)
                {
                    shuxingbili = 0.6f;
                    UserManager.Instance.AddMoney(-1000);
                    // suiji is 0..10. A 10 gives 3 stats (1 in 11), 6 to 9 give 2 (4 in 11), and 0 to
                    // 5 give 1 (6 in 11).
                    int suiji = UnityEngine.Random.Range(0,11);
                    if (suiji>9)
                    {
                        shuxingCount = 3;
                    }
                    else if (suiji > 5)
                    {
                        shuxingCount = 2;
                    }
                    else
                    {
                        shuxingCount = 1;
                    }

                }
                else if (cailiao.ID == 1010096)
                {
                    // With 1010096 a coin flip gives 3 or 2 stats at 0.8 scale.
                    shuxingbili = 0.8f;
                    UserManager.Instance.AddMoney(-2000);
                    if (UnityEngine.Random.Range(0,2)==1)
                    {
                        shuxingCount = 3;
                    }
                    else
                    {
                        shuxingCount = 2;
                    }
       
                }
                else
                {
                    // Any other material gives 3 or 4 stats at full scale.
                    shuxingbili = 1;
                    UserManager.Instance.AddMoney(-3000);
                    if (UnityEngine.Random.Range(0, 2) == 1)
                    {
                        shuxingCount = 3;
                    }
                    else
                    {
                        shuxingCount = 4;
                    }
                }
                // Each stat is rolled independently, so the same stat ID can appear more than
                // once.
                for (int i = 0; i < shuxingCount; i++)
                {
                    item.FumoShuxingByJiemian.Add(GetSuijiFumoShuxing());
                }
                // One material is spent per roll. At zero it is removed from the bag and all
                // material references are cleared. Otherwise its bag slot, found through ItemPos,
                // redraws the new count.
                cailiao.Count--;
                if (cailiao.Count<=0)
                {
                    ItemCaseManager.Inctanse.DeleteItem(cailiao);
                  
                    cailiao = null;
                    cailiao1 = null;
                    cailiao2 = null;
                    cailiao3 = null;
                }
                else
                {
                    ItemCaseManager.Inctanse.ItemCaseList[cailiao.ItemPos].Show();
                }
                // Both bar lists were cleared above, so the material box and the bars are redrawn
                // here.
                CailiaoShow();
                FomoShow();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40020]);
            }
        }
    }
    /// <summary>
    /// Accepts the pending roll. When ItemPos is negative, UserManager.JianShuxing is called while
    /// the old stats are still in place and AddShuxing after the new ones are in, so this order
    /// must be kept.
    /// </summary>
    public void Tihuanshuxing()
    {

        UI_Manager.Instanc.PlayAudio();
        if (item!=null&&item.FumoShuxingByJiemian.Count>0)
        {
            if (item.ItemPos<0)
            {
                UserManager.Instance.JianShuxing(item);
            }
            Clear();
            for (int i = 0; i < ItemfumoshuxingList.Count; i++)
            {
                Destroy(ItemfumoshuxingList[i].gameObject);
            }
            ItemfumoshuxingList.Clear();
            item.FumoShuxing.Clear();
            // Entries are moved by reference, and the pending list is then emptied so the same
            // roll cannot be applied twice.
            for (int i = 0; i < item.FumoShuxingByJiemian.Count; i++)
            {
                item.FumoShuxing.Add(item.FumoShuxingByJiemian[i]);
            }
            item.FumoShuxingByJiemian.Clear();
            FomoShow();
            if (item.ItemPos < 0)
            {
                UserManager.Instance.AddShuxing(item);
            }
        }
    }
    /// <summary>
    /// Picks one of ten stat IDs with equal chance, then a value from that stat's range scaled by
    /// shuxingbili and truncated. For example, 10007 rolls 1 to 3. At scale 0.6 a roll of 1 becomes
    /// 0, which the floor at the end raises to 1.
    /// </summary>
    public ItemShuxing GetSuijiFumoShuxing()
    {
        ItemShuxing shuxing = new ItemShuxing();
        int suiji = UnityEngine.Random.Range(0, 10);
        switch (suiji)
        {
            case 0:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5,31)*shuxingbili);
                shuxing.ShuxigID = 10002;
            
                break;
            case 1:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5, 31) * shuxingbili);
                shuxing.ShuxigID = 10003;
            
                break;
            case 2:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5, 31) * shuxingbili);
                shuxing.ShuxigID = 10004;
            
                break;
            case 3:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(1, 4) * shuxingbili);
                shuxing.ShuxigID = 10007;
       
                break;
            case 4:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(1, 16) * shuxingbili);
                shuxing.ShuxigID = 10008;
       
                break;
            case 5:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(2, 8) * shuxingbili);
                shuxing.ShuxigID = 10009;
         
                break;
            case 6:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5, 31) * shuxingbili);
                shuxing.ShuxigID = 10011;
           
                break;
            case 7:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5, 31) * shuxingbili);
                shuxing.ShuxigID = 10006;
        
                break;
            case 8:
                // The max is exclusive, so this range is 40 to 248.
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(40, 249) * shuxingbili);
                shuxing.ShuxigID = 10223;
            
                break;
            case 9:
                shuxing.ShuxingZhi = (int)(UnityEngine.Random.Range(5, 26) * shuxingbili);
                shuxing.ShuxigID = 10174;

                break;
        }
        if (shuxing.ShuxingZhi<1)
        {
            shuxing.ShuxingZhi = 1;
        }
        return shuxing;
    }

    /// <summary>
    /// Fill ratio for a stat bar, where zhi is the value and shuxingID is the stat ID. Each top roll maps to
    /// 1. For example, (30+10)/40, (248+10)/258 and (3+1)/4 all give 1. An ID not listed gives 0.
    /// </summary>
    public float ShuxingBili(int zhi,int shuxingID)
    {
        float bili = 0;
        switch (shuxingID)
        {
            case 10002:
        
            case 10003:
      
            case 10004:
    
            case 10006:
            {
                            // Shared by the four IDs above and by 10011 below. A roll of 5 at 0.6
                            // scale gives 3, so the fill is (3+10)/40 = 0.325.
                            bili = (float) (zhi + 10)/40;
                break;
            }
            case 10007:
            {
                bili = (float)(zhi + 1) / 4;
                break;
            }
            case 10008:
            {
                // 10008 rolls 1 to 15, so (15+3)/18 gives 1.
                bili = ((float) (zhi + 3))/18;
                break;
            }
            case 10223:
            {
                bili = (float) (zhi + 10)/258;
                break;
            }
            case 10011:
            {
                bili = (float) (zhi + 10)/40;
                break;
            }
            case 10009:
            {
                // 10009 rolls 2 to 7, so (7+3)/10 gives 1.
                bili = ((float) (zhi + 3))/10;
                break;
            }
            case 10174:
            {
                // 10174 rolls 5 to 25, so (25+3)/28 gives 1.
                bili = (float) (zhi + 3)/28;
                break;
            }
        }
        return bili;
    }

    /// <summary>
    /// Opens the item detail view for the current item, and does nothing when no item is set.
    /// </summary>
    public void ClikeItem()
    {
        if (item != null)
        {
            ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.Null, true);
        }
    }

    public void Clear()
    {
        for (int i = 0; i < ItemfumoshuxingList.Count; i++)
        {
            Destroy(ItemfumoshuxingList[i].gameObject);
        }
        ItemfumoshuxingList.Clear();
        for (int i = 0; i < JiemianfumoshuxingList.Count; i++)
        {
            Destroy(JiemianfumoshuxingList[i].gameObject);
        }
        JiemianfumoshuxingList.Clear();
    }

    /// <summary>
    /// Each count shows 0 until a matching bag entry is found. If two entries share an ID, the
    /// later one in UserItemList is kept.
    /// </summary>
    public void CliekCialiaoIcon()
    {
        cailiaoUI.SetActive(true);
        cailiaoCount1.text = "0";
        cailiaoCount2.text = "0";
        cailiaoCount3.text = "0";
        for (int i = 0; i < UserManager.Instance.U.UserItemList.Count; i++)
        {
            if (UserManager.Instance.U.UserItemList[i].ID == 1010095)
            {
                cailiao1 = UserManager.Instance.U.UserItemList[i];
                cailiaoCount1.text = cailiao1.Count + "";
            }
            else if (UserManager.Instance.U.UserItemList[i].ID == 1010096)
            {
                cailiao2 = UserManager.Instance.U.UserItemList[i];
                cailiaoCount2.text = cailiao2.Count + "";
            }
            else if (UserManager.Instance.U.UserItemList[i].ID == 1010097)
            {
                cailiao3 = UserManager.Instance.U.UserItemList[i];
                cailiaoCount3.text = cailiao3.Count + "";
            }

        }
    }

    /// <summary>
    /// With no material chosen, the box shows the Tubiao/Kong sprite and an empty count.
    /// </summary>
    public void CailiaoShow()
    {
        if (cailiao!=null)
        {
            cailiaoIcon.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Icon).sprite;
            cailiaoPingzhi.sprite = Resources.Load<Image>("Tubiao/" + cailiao.Pingzhistr).sprite;
            cailiaoCount.text = cailiao.Count + "";
        }
        else
        {
            cailiaoIcon.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
            cailiaoPingzhi.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
            cailiaoCount.text = string.Empty;
        }

    }

    /// <summary>
    /// Index 0, 1 or 2 selects cailiao1, cailiao2 or cailiao3 and shows the matching gold cost. An
    /// empty choice leaves the picker open and cailiao unchanged.
    /// </summary>
    public void CliekCailiaoByUI(int i)
    {
        switch (i)
        {
            case 0:
            {
                if (cailiao1 != null)
                {
                    cailiao = cailiao1;
                    jinbi.text = ":1000";
                    ClosedCailiaoUI();
                }
                else
                {
                    
                }
                break;
            }
            case 1:
            {
                if (cailiao2 != null)
                {
                    cailiao = cailiao2;
                    jinbi.text = ":2000";
                    ClosedCailiaoUI();
                }
                else
                {

                }
                break;
            }
            case 2:
            {
                if (cailiao3 != null)
                {
                    cailiao = cailiao3;
                    jinbi.text = ":3000";
                    ClosedCailiaoUI();
                }
                else
                {

                }
                break;
            }
        }
        // Runs in every case, so the box redraws even when nothing was picked.
        CailiaoShow();
    }

    public void ClosedCailiaoUI()
    {
         cailiaoUI.SetActive(false);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the lines after it still run: the show type
    /// returns to ShuxingUI and the user is saved.
    /// </summary>
    public void Guanbi()
    {
        Destroy(gameObject);
        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShuxingUI;
        UserManager.Instance.SaveUser();
    }



}
