/*
 * Failure panel whose Start fills its labels from Y_Other. In a Boss scene, Chonglai spends 5 Tili
 * to retry mapid; in any other scene it goes through Huicheng, and both exits destroy the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShibaiUI : MonoBehaviour {
    public Button bot;
    public Text xuyao;
    public Text huicheng;
    public Text chonglai;
    public Text shibai;
    /// <summary>
    /// The map that QiehuanMap reloads as Boss when Chonglai retries.
    /// </summary>
    public int mapid;

	// Use this for initialization
	void Start ()
    {
        xuyao.text = YuYanChange.Instanc.Y_Other[10217];
        huicheng.text= YuYanChange.Instanc.Y_Other[10108];
        shibai.text= YuYanChange.Instanc.Y_Other[40054];
        chonglai.text= YuYanChange.Instanc.Y_Other[40045];
    }
	public void Chonglai()
    {
        UI_Manager.Instanc.PlayAudio();
        if(HeroManager.Instance.sencetype== HeroManager.SenceType.Boss)
        {
            // With 5 or more Tili, Fuhuo is called on all three heroes and the map reloads. With
            // less, the Tili purchase panel opens and this panel stays.
            if(UserManager.Instance.U.Tili>=5)
            {
                HeroManager.Instance.hero1.Fuhuo();
                HeroManager.Instance.hero2.Fuhuo();
                HeroManager.Instance.hero3.Fuhuo();
                UserManager.Instance.AddTili(-5);
                MapQieHuan.Instance.QiehuanMap(mapid, HeroManager.SenceType.Boss);
                Destroy(this.gameObject);
            }
            else
            {
                ShoppingManger.Instance.BuyTili();
            }
        }
        else
        {
            Huicheng();
        }
    }
    void Zaifuhuo()
    {

    }
    public void Huicheng()
    {
        // Leaves the current scene by loading build index 2 after switching the hero state to
        // town; MapQieHuan keeps the town's type for the map that loads.
        Destroy(this.gameObject);
        // The panel was destroyed just above, but Unity defers destruction to the end of the
        // frame, so these calls still run.
        HeroManager.Instance.MapChange(HeroManager.SenceType.Zhucheng);
        MapQieHuan.Instance.QiehuanMap(2, HeroManager.SenceType.Zhucheng);
    }
}
