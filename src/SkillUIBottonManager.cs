/*
 * Drives a shared skill cooldown display and forwards skill button presses. SkillCDShow starts a
 * countdown that Update turns into one fillAmount on all four skill images, hiding button when it
 * runs out. ChangeHero resets the countdown and shows only the button group for the hero's type.
 * The forwarding methods call the managers cached from HeroManager in Start, so they need Start to
 * have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUIBottonManager : MonoBehaviour {
    static SkillUIBottonManager _instance;
    public Image ptskill;
    public Image skill1;
    public Image skill2;
    public Image skill3;
    ZhanshiSkillManager zs;
    ShuangnuSkillManager sn;
    JinglingSkillManager jl;
    public GameObject button;
    public GameObject zsButton;
    public GameObject snButton;
    public GameObject jlButton;
    /// <summary>
    /// cd is the time left and cdmax the length of the current cooldown; the fill shown is their
    /// ratio.
    /// </summary>
    float cd;
    float cdmax;
    public static SkillUIBottonManager Instance
    {
        get
        {
            return SkillUIBottonManager._instance;
        }
    }
    void Awake()
    {
        _instance = this;
    }
	// Use this for initialization
	void Start ()
    {
        zs = HeroManager.Instance.zsskillmanager;
        sn = HeroManager.Instance.snskillmanager;
        jl = HeroManager.Instance.jlskillmanager;
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(cd>0)
        {

            // The ratio is taken before the decrement, so the fill runs from 1 toward 0: with
            // cdmax 2, it shows 0.75 half a second in.
            ptskill.fillAmount = skill1.fillAmount= skill2.fillAmount= skill3.fillAmount = cd / cdmax;
            cd -= Time.deltaTime;
        }
        else
        {
            if(button.gameObject.activeInHierarchy==true)
            button.gameObject.SetActive(false);
        }
	}
    public void SkillCDShow(float cdtime)
    {
        // A new cooldown replaces the running one only if it is longer. With 1.5 s left, a 1 s
        // request is ignored, while a 3 s request restarts the fill at 1.
        if(cd<cdtime)
        {
            button.gameObject.SetActive(true);
            cd = cdmax = cdtime;
        }
    }

    public void ChangeHero(Assets.Scripts.Model_Scripts.Hero.HeroType type)
    {
        // Zeroing cd makes the next Update hide button, and the fills are reset to full.
        cd = 0;
        ptskill.fillAmount = skill1.fillAmount = skill2.fillAmount = skill3.fillAmount = 1f;
        switch (type)
        {
            case Assets.Scripts.Model_Scripts.Hero.HeroType.Tanke:
                zsButton.SetActive(true);
                snButton.SetActive(false);
                jlButton.SetActive(false);
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroType.DPS:
                zsButton.SetActive(false);
                snButton.SetActive(true);
                jlButton.SetActive(false);
                break;
            // Every type other than Tanke and DPS gets the jl buttons.
            default:
                zsButton.SetActive(false);
                snButton.SetActive(false);
                jlButton.SetActive(true);
                break;
        }
    }
    #region 战士技能
    public void ZSskill1()
    {
        zs.Skill1Button();
    }
    
    public void ZSskill2()
    {
        zs.Skill2Button();
    }
    
    public void ZSskill3()
    {
        zs.Skill3Button();
    }
   
    public void ZSptattack()
    {
        zs.PTattackButton();
    }
    #endregion
    #region 术弩技能
    public void SNskill1()
    {
        sn.Skill1Button();
    }

    public void SNskill2()
    {
        sn.Skill2Button();
    }

    public void SNskill3()
    {
        sn.Skill3Button();
    }

    public void SNptattack()
    {
        sn.PTattackButton();
    }
    #endregion
    #region 精灵技能
    public void JLskill1()
    {
        jl.Skill1Button();
    }

    public void JLskill2()
    {
        jl.Skill2Button();
    }

    public void JLskill3()
    {
        jl.Skill3Button();
    }

    public void JLptattack()
    {
        jl.PTattackButton();
    }
    #endregion
    public void QiehuanMubiao()
    {
        UI_Manager.Instanc.PlayAudio();
        HeroManager.Instance.ZhiliaoChangeTarget();
    }
}
