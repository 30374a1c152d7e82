/*
 * Runs a boss-victory reward sequence. After a short delay it gathers item rewards from two
 * consecutive reward ids and grants gold and a difficulty-dependent diamond amount at once. It
 * then reveals the items one at a time on a repeating timer. GgetItemList fills itemList, and
 * ShowItem walks it with showItemNumber, putting each item in the matching jlList slot and adding
 * it to the inventory. When the counter reaches the list length, the timer stops and the return
 * button appears.
 */
using System.Collections.Generic;
using Assets.Scripts.GameManager;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class BossShengLiUI : MonoBehaviour
{

    public  Text glodText;
    /// <summary>
    /// Reward id base: items come from both mo and mo+1, while gold comes only from mo+1.
    /// </summary>
    public int mo;

    private int showItemNumber;

   private List<Item> itemList=new List<Item>();

    /// <summary>
	/// 道具ID和个数的字典
	/// </summary>
	private Dictionary<int, int> itemIDdict;

    public List<CailiaoCase> jlList = new List<CailiaoCase>();

    public AudioSource adio;
    public AudioSource adio2;

   public  Button hcbutton;
    public  Text huodejiangli;
    public Text huicheng;
    public  Text shengli;

   private int money;
    void Start ()
    {
        huodejiangli.text = YuYanChange.Instanc.Y_Other[10216];
        huicheng.text= YuYanChange.Instanc.Y_Other[10108];
        shengli.text = YuYanChange.Instanc.Y_Other[40053];
      showItemNumber = 0;

    }
	
 

   /// <summary>
   /// The work is deferred 0.6 s with Invoke by method name, so the string must match GgetItemList
   /// exactly.
   /// </summary>
   public void Show()
    {
     
      Invoke("GgetItemList",0.6f);
    }
   public void GgetItemList()
    {
        adio.Play();
        itemIDdict = JiangliManager.GetJiangli_ButongByCount(mo,0);
        foreach (var item in itemIDdict)
        {
          
            itemList.Add(ItemCaseManager.Inctanse.GetItem(item.Key, item.Value));
        }

        itemIDdict = JiangliManager.GetJiangli_ButongByCount(mo+1, 0);
        money = JiangliManager.GetMoneyByJLid(mo + 1);
        foreach (var item in itemIDdict)
        {
            itemList.Add(ItemCaseManager.Inctanse.GetItem(item.Key, item.Value));
        }

        // Reveals start 2 s later and repeat every 0.5 s, while gold and diamonds below are
        // granted immediately.
        InvokeRepeating("ShowItem",2,0.5f);
        glodText.text = ":  " + money;
        UserManager.Instance.AddMoney(money);
        // Random.Range with ints excludes the maximum, so Putong grants 2–3, Kuannan 3–5 and Diyu
        // 5–9 diamonds. Other difficulties grant none.
        switch (HeroManager.Instance.bossNandu)
        {
            case Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong:
                UserManager.Instance.AddZuanshi(UnityEngine.Random.Range(2, 4));
                break;
                case Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Kuannan:
                UserManager.Instance.AddZuanshi(UnityEngine.Random.Range(3, 6));
                break;
                case Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Diyu:
                UserManager.Instance.AddZuanshi(UnityEngine.Random.Range(5, 10));
                break;
            default:
                break;
        }
    }

    void ShowItem()
    {
        // With 3 items, ticks at 2, 2.5 and 3 s reveal them and the tick at 3.5 s shows the
        // button. jlList needs at least as many entries as itemList.
        if (showItemNumber == itemList.Count)
        {
            CancelInvoke("ShowItem");
            hcbutton.gameObject.SetActive(true);
            return;
        }
        adio2.Play();
        jlList[showItemNumber].Show(itemList[showItemNumber]);
        ItemCaseManager.Inctanse.AddNewItem(itemList[showItemNumber]);
        showItemNumber++;
    }
}
