/*
 * Sells Tili, money and a one-time bundle for Zuanshi, and also grants Tili for a rewarded ad.
 * Each purchase checks the balance, credits through UserManager, then shows a prompt from Y_Other.
 * The bundle also sets the "libao" PlayerPrefs flag that Start reads. Other scripts reach the
 * class through Instance, as ShibaiUI does when it calls BuyTili.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;

public class ShoppingManger : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so Instance is null until then, and a later instance replaces an earlier one.
    /// </summary>
    static ShoppingManger _instanc;


    public GameObject buyTiliUI;
    public GameObject buyTiliUI2;


    public GameObject buyUI;

    public Text buy1;
    public Text buy2;
    public Text buy3;
    public Text buy4;
    public Text buy5;
    public Text buy6;

    public Text tili1_gg;
    public Text tili1_zs;
    public Text tili1_shuom;

    public Text tili2_gg;
    public Text tili2_zs;

    public Text buylibao;

    public GameObject libaoUI;
    public GameObject libaoBut;

    ItemText itt;

    public static ShoppingManger Instance
    {
        get
        {
            return ShoppingManger._instanc;
        }
    }
    void Awake()
    {
        _instanc = this;
    }
    // Use this for initialization
    void Start () {
        // 礼包已买过就不再显示按钮
        if (PlayerPrefs.GetInt("libao") == 1)
        {
            libaoBut.SetActive(false);
        }
	}

    public void ChangeText(Dictionary<int ,string> d)
    {
        // Every key must exist in d, since Dictionary's indexer throws KeyNotFoundException
        // otherwise. The seven buy labels share one string.
        buy1.text = buy2.text = buy3.text = buy4.text = buy5.text = buy6.text = buylibao.text = d[40038];
        tili1_gg.text = tili2_gg.text = d[50030];
        tili1_zs.text = tili2_zs.text = d[50031];
        tili1_shuom.text = d[50032];
        
    }

    public void BuyTili()
    {
        buyTiliUI.SetActive(true);
    }
    public void BuyTili2()
    {
        buyTiliUI2.SetActive(true);
    }
    public void GGtili()
    {
        // The reward callback is registered before the ad is shown. GGtiliJia resets ret to null
        // after paying out, so the reward is registered once per call.
        UnityAdsExample.Instanc.ret = GGtiliJia;
        UnityAdsExample.Instanc.ShowRewardedAd();
    }
    public void GGtiliJia()
    {
        UserManager.Instance.AddTili(30);
        ClosedBuyTiliUI();
        ClosedButiliUI2();
        UnityAdsExample.Instanc.ret = null;
    }
    public void ZStili()
    {
        // Tili must be below 25: at 24 a purchase brings it to 54, and at 25 it is refused.
        // Zuanshi is checked second, with 10 buying 30 Tili.
        if (UserManager.Instance.U.Tili < 25)
        {
            if (UserManager.Instance.U.Zuanshi >= 10)
            {
                UserManager.Instance.AddTili(30);
                UserManager.Instance.AddZuanshi(-10);
                ClosedBuyTiliUI();
                ClosedButiliUI2();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40051]);
        }
    }
    public void ClosedBuyTiliUI()
    {
        buyTiliUI.SetActive(false);
    }
    public void ClosedButiliUI2()
    {
        buyTiliUI2.SetActive(false);
    }

    public void OpenUI()
    {

        buyUI.SetActive(true);

    }


    public void BuyJinbi1()
    {
        // Rates across the three packs: 10 Zuanshi give 10000 money (1000 each), 50 give 80000
        // (1600 each), and 100 give 180000 (1800 each).
        if(UserManager.Instance.U.Zuanshi>=10)
        {
            UserManager.Instance.AddMoney(10000);
            UserManager.Instance.AddZuanshi(-10);
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40050]);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }
    }
    public void BuyJinbi2()
    {
        if (UserManager.Instance.U.Zuanshi >= 50)
        {
            UserManager.Instance.AddMoney(80000);
            UserManager.Instance.AddZuanshi(-50);
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40050]);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }

    }
    public void BuyJinbi3()
    {
        if (UserManager.Instance.U.Zuanshi >= 100)
        {
            UserManager.Instance.AddMoney(180000);
            UserManager.Instance.AddZuanshi(-100);
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40050]);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }

    }

    public void LiBaoShow()
    {
        libaoUI.SetActive(true);
    }

    public void LiBaoItemShow(int i)
    {
        // Indices 0–4 match the five items GoumaiLibao grants. Any other index leaves itt at its
        // previous value, null the first time, and shows that.
        switch (i)
        {
            case 0:
                itt = GameText.Instance.itemTextDict[1010076];
                break;
            case 1:
                itt = GameText.Instance.itemTextDict[1010044];
                break;
            case 2:
                itt = GameText.Instance.itemTextDict[1010036];
                break;
            case 3:
                itt = GameText.Instance.itemTextDict[1010105];
                break;
            case 4:
                itt = GameText.Instance.itemTextDict[1010106];
                break;
        }
        ItemShowManager.Inctanse.ShowItem(itt,ItemShowManager.ItemShowUItype.Null);
    }

    /// <summary>
    /// Requires at most 15 items owned, so there is room for the five bundle items. The "libao"
    /// pref marks the bundle as bought; Start hides its button then.
    /// </summary>
    public void GoumaiLibao()
    {
        // Checks run in order, item count first and then Zuanshi, and each failure shows its own
        // prompt.
        if (UserManager.Instance.U.UserItemList.Count <= 15)
        {
            if (UserManager.Instance.U.Zuanshi >= 20)
            {
                UserManager.Instance.AddMoney(50000);
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010076, 1));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010044, 1));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010036, 1));
                // 100 units of item 1010105, the ID ShengjiZhuanyi spends 10 at a time, enough for
                // ten transfers.
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010105, 100));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010106, 1));
                PlayerPrefs.SetInt("libao", 1);
                UserManager.Instance.AddZuanshi(-20);

                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40050]);
                libaoUI.SetActive(false);
                libaoBut.SetActive(false);
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40030]);
        }
    }
    public void GuanbiLibao()
    {
        libaoUI.SetActive(false);
    }
    public void ClosedJinbiUI()
    {
        buyUI.SetActive(false);
    }
}
