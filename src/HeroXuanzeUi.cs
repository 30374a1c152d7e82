/*
 * Highlights the chosen hero role among three icons. ChengHeroByUI only asks HeroManager to change
 * hero; the icons change when HeroManager raises OnChangeHero, which Start subscribes to and
 * OnDestroy unsubscribes from. The chosen icon gets full alpha and scale 1, the other two alpha
 * 145 and scale 0.8.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;

public class HeroXuanzeUi : MonoBehaviour {

    private  static HeroXuanzeUi _instanc;

    public Image tanke;
    public Image dps;
    public Image zhiliao;

    private Vector3 jihuo;
    private Vector3 unjihuo;

    /// <summary>
    /// Returns the instance that ran Awake last; it is null before any Awake has run.
    /// </summary>
    public static HeroXuanzeUi Instacn
    {
        get
        {
            return _instanc;
        }
    }
    void Awake()
    {
        _instanc = this;
    }
	void Start () {
        // Scale values must be set here before OnChangeHero can fire, since both highlight methods
        // read them.
        jihuo = new Vector3(1, 1, 1);
        unjihuo = new Vector3(0.8f, 0.8f, 0.8f);


        HeroManager.Instance.OnChangeHero += OnChangeHero;



	}
    void OnChangeHero(Hero.HeroType type)
    {
        switch (type)
        {
            case Hero.HeroType.Tanke:
                Cilketanke();
                break;
            case Hero.HeroType.DPS:
                Clikedps();
                break;
            case Hero.HeroType.Zhiliao:
                Clikezhiliao();
                break;
        }
    }
	
    /// <summary>
    /// 0, 1 and 2 map to Tanke, DPS and Zhiliao; any other value plays the sound and changes
    /// nothing.
    /// </summary>
    public void ChengHeroByUI(int i)
    {
        UI_Manager.Instanc.PlayAudio();
        switch (i)
        {
            case 0:
                HeroManager.Instance.ChangeHero(Hero.HeroType.Tanke);
                break;
            case 1:
                HeroManager.Instance.ChangeHero(Hero.HeroType.DPS);
                break;
            case 2:
                HeroManager.Instance.ChangeHero(Hero.HeroType.Zhiliao);
                break;
        }
    }

    void OnDestroy()
    {
        HeroManager.Instance.OnChangeHero -= OnChangeHero;
    }

    public void Cilketanke()
    {
        Jihuo(ref tanke);
        Unjihuo(ref dps);
        Unjihuo(ref zhiliao);
    }
    public void Clikedps()
    {
        Unjihuo(ref tanke);
        Jihuo(ref dps);
        Unjihuo(ref zhiliao);
    }
    public void Clikezhiliao()
    {
        Unjihuo(ref tanke);
        Unjihuo(ref dps);
        Jihuo(ref zhiliao);
    }
    void Jihuo(ref Image icon)
    {
        icon.color = new Color32(255, 255, 255, 255);
        icon.transform.localScale = jihuo;
    }
    void Unjihuo(ref Image icon)
    {
        icon.color = new Color32(255, 255, 255, 145);
        icon.transform.localScale = unjihuo;
    }
}
