/*
 * Sells a team-wide boost that is paid for with a rewarded ad or 10 diamonds. zhi holds the active
 * percentage, and 0 means no boost. AddBuff turns zhi into a fraction and applies it as both extra
 * damage and damage reduction to the three heroes cached in Start, then shows the percentage.
 * ClearBuff removes those amounts and resets zhi. HeroManager must have its heroes before Start
 * runs, and any purchase must come after Start.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyBuffManager : MonoBehaviour {

    public static BuyBuffManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private static BuyBuffManager _instance;

    public GameObject UI;
    public GameObject buffshow;
    public Text show1;
    public Text show2;
    public Text show3;
    private PlayerMove hero1;
    private PlayerMove hero2;
    private PlayerMove hero3;
    public Text buff1t;
    public Text buff2t;
    public Text buff3t;
    public Text ggao;
    public Text goumai1;
    public Text goumai2;
    public Text shuoming;
    /// <summary>
    /// Boost size in percent. The paths shown only ever set it to 10 or 0.
    /// </summary>
    private int zhi;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        hero1 = HeroManager.Instance.hero1;
        hero2 = HeroManager.Instance.hero2;
        hero3 = HeroManager.Instance.hero3;
    }

    /// <summary>
    /// Each key must be present in d, because the Dictionary indexer throws on a missing key.
    /// </summary>
    public void ChangeYuyan(Dictionary<int, string> d)
    {
        ggao.text = d[40034];
        buff1t.text = d[40035];
        buff3t.text = d[40037];
        shuoming.text = d[40046];
    }

    public void Show()
    {
        UI.SetActive(true);
    }

    public void BuyBuff(int i)
    {
        //加成已在身上就不再买，ClearBuff只去掉一份
        if (zhi > 0)
        {
            return;
        }
        switch (i)
        {
            // Registers AddBuffByGG as the ad callback before showing the ad. The boost is applied
            // only when that callback runs.
            case 0:
                UnityAdsExample.Instanc.ret = new GuanggaoRetrun(AddBuffByGG);
                UnityAdsExample.Instanc.ShowRewardedAd();
                break;
            case 1:
                break;
            case 2:
                // zhi is set before AddBuff because AddBuff and BuffShow read it. The 10 diamonds
                // are deducted first.
                if (UserManager.Instance.U.Zuanshi >=10)
                {
                    zhi = 10;
                    UserManager.Instance.AddZuanshi(-10);
                    Closed();
                    this.AddBuff();
                }
                else
                {
                    // Too few diamonds shows a message, and zhi stays 0.
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
                }
                
                break;
        }
    }

    public void AddBuffByGG()
    {
        // Drops the callback registration, then applies the same boost as the diamond path.
        UnityAdsExample.Instanc.ret = null;
        zhi = 10;
        Closed();
        this.AddBuff();
    }

    private void AddBuff()
    {
        // With zhi at 10, each call passes 0.1f.
        hero1.TigaoDamager(zhi * 0.01f);
        hero2.TigaoDamager(zhi * 0.01f);
        hero3.TigaoDamager(zhi * 0.01f);
        hero1.Jianmianshanghai(zhi * 0.01f);
        hero2.Jianmianshanghai(zhi * 0.01f);
        hero3.Jianmianshanghai(zhi * 0.01f);
        BuffShow();
    }

    private void BuffShow()
    {
        buffshow.SetActive(true);
        // Shows, for example, "10%".
        show1.text = zhi + "%";
        show2.text = zhi + "%";
        show3.text = zhi + "%";
    }

    /// <summary>
    /// Undoes the same 0.01 × zhi amounts applied in AddBuff once, then clears zhi; skipped when
    /// no boost is on.
    /// </summary>
    public void ClearBuff()
    {
        if (zhi > 0)
        {
            hero1.UnJianmianshanghai(zhi * 0.01f);
            hero2.UnJianmianshanghai(zhi * 0.01f);
            hero3.UnJianmianshanghai(zhi * 0.01f);

            hero1.JianshaoDmager(zhi * 0.01f);
            hero2.JianshaoDmager(zhi * 0.01f);
            hero3.JianshaoDmager(zhi * 0.01f);

            buffshow.SetActive(false);
            zhi = 0;
        }
    }

    /// <summary>
    /// Only hides the purchase panel. zhi and the active boost are left unchanged.
    /// </summary>
    public void Closed()
    {
        UI.SetActive(false);
    }
}
