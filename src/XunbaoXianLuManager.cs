/*
 * Routes selection and speed-up actions to one of three KDXuanbaoXianlu routes, chosen by the
 * xianlu field. Jiasu records which route was tapped and opens buttonUI. The ad and diamond
 * buttons then act on that stored route and close the panel. XuanzeChutou stores an Item and
 * displays it. XuanzeChutou2 later hands that stored item to the current route, so it passes
 * whatever was stored last.
 */
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class XunbaoXianLuManager : MonoBehaviour
{

    public enum XianLu
    {
        Xianlu1, Xianlu2, Xianlu3
    }
    /// <summary>
    /// The route that the ad, diamond and selection calls act on; Jiasu sets it.
    /// </summary>
    public XianLu xianlu;
    /// <summary>
    /// XuanzeChutou stores this item, and XuanzeChutou2 passes it on to a route.
    /// </summary>
    public Item xuanzechutou;
    public KDXuanbaoXianlu xianlu1;
    public KDXuanbaoXianlu xianlu2;
    public KDXuanbaoXianlu xianlu3;

    public GameObject buttonUI;

    public XunbaoXianLuManager()
    {

    }

    /// <summary>
    /// 儲存選擇的擺設
    /// </summary>
    public void XuanzeChutou(Item it)
    {
        xuanzechutou = it;
        // Only displays the chosen item; it is applied to a route when XuanzeChutou2 runs.
        ItemShowManager.Inctanse.ShowItem(xuanzechutou, ItemShowManager.ItemShowUItype.XuanzeChutou, true);
    }

    /// <summary>
    /// 選擇出賭
    /// </summary>
    public void XuanzeChutou2()
    {
        // An enum value outside the three cases does nothing.
        switch (xianlu)
        {
            case XianLu.Xianlu1:
                xianlu1.XuanzeChutou(xuanzechutou);
                break;
            case XianLu.Xianlu2:
                xianlu2.XuanzeChutou(xuanzechutou);
                break;
            case XianLu.Xianlu3:
                xianlu3.XuanzeChutou(xuanzechutou);
                break;
        }
    }
    /// <summary>
    /// 懸浮按鈕點擊 展開下面兩個按鈕
    /// </summary>
    /// <param name="xianlu"></param>
    public void Jiasu(XianLu xianlu)
    {
        UI_Manager.Instanc.PlayAudio();
        buttonUI.SetActive(true);
        // The parameter shadows the field, so "this." is needed to store the route for the buttons
        // that follow.
        this.xianlu = xianlu;

    }

    /// <summary>
    /// 廣告加速按鈕點擊
    /// </summary>
    public void GGjiasu()
    {
        UI_Manager.Instanc.PlayAudio();
        switch (xianlu)
        {
            case XianLu.Xianlu1:
                // Each route accepts an ad speed-up only while its GgJiasuCount is below 3. At 3
                // or more, message 40015 is shown instead.
                if (xianlu1.xianlu.GgJiasuCount < 3) xianlu1.GGjiasu();
                else UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40015]);
                break;
            case XianLu.Xianlu2:
                if (xianlu2.xianlu.GgJiasuCount < 3) xianlu2.GGjiasu();
                else UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40015]);
                break;
            case XianLu.Xianlu3:
                if (xianlu3.xianlu.GgJiasuCount < 3) xianlu3.GGjiasu();
                else UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40015]);
                break;
        }
        // The panel closes whether or not the speed-up went ahead.
        ClosedButtonUI();
    }
    /// <summary>
    /// 鑽石加速按鈕點擊
    /// </summary>
    public void ZSjiasu()
    {
        UI_Manager.Instanc.PlayAudio();
        // Costs 5 diamonds. With exactly 5, the charge goes through and leaves 0. With 4 or fewer,
        // nothing is charged, the panel stays open and message 30006 is shown.
        if (UserManager.Instance.U.Zuanshi >= 5)
        {
            // Diamonds are taken before the route's speed-up runs.
            UserManager.Instance.AddZuanshi(-5);
            switch (xianlu)
            {
                case XianLu.Xianlu1:
                    xianlu1.ZSjiasu();
                    break;
                case XianLu.Xianlu2:
                    xianlu2.ZSjiasu();
                    break;
                case XianLu.Xianlu3:
                    xianlu3.ZSjiasu();
                    break;
            }
            ClosedButtonUI();

        }
        else
        {
            UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30006]);
        }
    }

    /// <summary>
    /// 關閉按鈕ui
    /// </summary>
    public void ClosedButtonUI()
    {
        buttonUI.SetActive(false);
    }
}
