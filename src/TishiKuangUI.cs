/*
 * Prompt dialog whose Show picks between a confirm-plus-cancel layout and a lone second confirm.
 * Show2 offers cancel plus a Tili purchase, and Des plays the click sound and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class TishiKuangUI : MonoBehaviour
{
    public Text queding1t;
    public Text queding2t;
    public Text quxiaot;
    public Text tilihuiman;


    public Button queding1;
    public Button queding2;
    public Button quxiao;
    public Button maitili;
    public Text text;

    // Use this for initialization
    void Start()
    {
        queding1t.text=queding2t.text = YuYanChange.Instanc.Y_Other[10119];
        quxiaot.text = YuYanChange.Instanc.Y_Other[10120];
        tilihuiman.text = YuYanChange.Instanc.Y_Other[40047];
    }
    public void Show(string str, bool isquxiao = true)
    {
        // The Tili purchase button appears only through Show2.
        maitili.gameObject.SetActive(false);
        if (isquxiao)
        {
            queding1.gameObject.SetActive(true);
            queding2.gameObject.SetActive(false);
            quxiao.gameObject.SetActive(true);
        }
        else
        {
            queding1.gameObject.SetActive(false);
            queding2.gameObject.SetActive(true);
            quxiao.gameObject.SetActive(false);
        }
        text.text = str;

    }
    public void Show2(string str)
    {
        text.text = str;
        queding1.gameObject.SetActive(false);
        queding2.gameObject.SetActive(false);
        quxiao.gameObject.SetActive(true);
        maitili.gameObject.SetActive(true);


    }
    public void JiaTili()
    {
        // 10 Zuanshi buy 30 Tili here with no Tili limit, unlike ShoppingManger.ZStili, which
        // refuses at 25 or more.
        if (UserManager.Instance.U.Zuanshi >= 10)
        {
            // Destroy is deferred to the end of the frame, so the Zuanshi and Tili changes below
            // still run.
            Des();
            UserManager.Instance.AddZuanshi(-10);
            UserManager.Instance.AddTili(30);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }

    }
    public void Des()
    {
        UI_Manager.Instanc.PlayAudio();
        Destroy(gameObject);
    }
}
