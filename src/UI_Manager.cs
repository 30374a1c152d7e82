/*
 * Singleton for the main UI. It slides jieMian in and out by moving its own RectTransform between
 * a hidden y of 703*kuanBili and 0, and deactivates jieMian after closing unless it was reopened.
 * Interaction panels open by the hero's x/z position in five rectangles, one live copy each, and
 * Closed_UI destroys them and unloads assets. It also spawns prompt texts and dialogs. It handles
 * pause, resume, return to town and saving through UserManager.
 */
using Assets.Scripts.Model_Scripts;
using System;
using UnityEngine;


public class UI_Manager : MonoBehaviour
{
    public RectTransform beibao;
    public RectTransform shuxing;
    /// <summary>
    /// Screen scale factor from UserManager.Bili. It multiplies every offset, e.g. 1.5 gives a
    /// hidden y of 1054.5.
    /// </summary>
    float kuanBili;

    public RectTransform jieMian;
    /// <summary>
    /// JimianXiaoshi reads this, so a panel reopened before the delayed hide stays visible.
    /// </summary>
    bool isopen;

	public AudioClip buttonAudio;
	public AudioClip OpenUiAudio;
	public AudioSource audo;



    private static UI_Manager _instanc = null;

    public static UI_Manager Instanc
    {
        get
        {
            return _instanc;
        }
    }
    RectTransform rt;
    private void Awake()
    {
        _instanc = this;
    }

    void Start ()
    {
        rt = this.GetComponent<RectTransform>();
        kuanBili = UserManager.Bili;
        // Starts in the hidden position, and a second later deactivates jieMian unless UI_Show ran
        // meanwhile.
        rt.localPosition = new Vector3(10 * kuanBili, 703 * kuanBili, 0);
        Invoke("JimianXiaoshi", 1);
        // Removed again in OnDestroy, so a destroyed manager is not called by later log messages.
        Application.logMessageReceived += BaocuoText;
    }
    private void OnDestroy()
    {
        Application.logMessageReceived -= BaocuoText;

    }

    void BaocuoText(string logString, string stackTrace, LogType type)
    {
    }


    // 显示 隐藏面板
    public void UI_Show()
    {
        jieMian.gameObject.SetActive(true);
        // Only y moves: x stays at 10*kuanBili in both states.
        rt.localPosition = new Vector3(10 * kuanBili, 0, 0);
        isopen = true;
    }

    public void Closed_UI()
    {
        // Each panel is destroyed only if it exists, so closing with none open is harmless.
        ItemShowManager.Inctanse.DesTilianFumoUI();

        if (itemqianghuaUI != null)
        {
            Destroy(itemqianghuaUI.gameObject);
        }

        if (heroskillui != null)
        {
            Destroy(heroskillui.gameObject);
        }

        if (kupaoui != null)
        {
            Destroy(kupaoui.gameObject);
        }

        if (worldMapUI != null)
        {
            Destroy(worldMapUI.gameObject);
        }

        if (chucunUI != null)
        {
            Destroy(chucunUI.gameObject);
        }
        // Slides up first and hides jieMian 0.5 seconds later, unless UI_Show sets isopen again
        // before then.
        rt.localPosition = new Vector3(10 * kuanBili, 703 * kuanBili, 0);
        Invoke("JimianXiaoshi", 0.5f);
        isopen = false;

        // Runs after the panels are destroyed, so their assets can be freed.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        
    }



    //打开属性面板
    public void OpenShuxingUI()
    {
		PlayAudio();
        shuxing.gameObject.SetActive(true);
        UI_Show();
        // Tells ItemShowManager which panel item clicks belong to.
        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShuxingUI;
    }



    /// <summary>
    /// 进面间接口
    /// </summary>
    void JimianXiaoshi()
    {
        if (!isopen)
        {
            jieMian.gameObject.SetActive(false);
        }
    }

    public TishixinxiUI tishixinxiUI;
    public GameObject tishixinxiPret;
    public void GetTishixinxiui(string xinxi)
    {
        // A new prompt every call. It is not tracked, so Closed_UI does not remove it.
        TishixinxiUI ui = Instantiate(tishixinxiUI);
        ui.transform.SetParent(tishixinxiPret.transform);
        ui.transform.localScale = Vector3.one;
        ui.transform.localPosition = new Vector3(0, 160, 0);
        ui.text.text = xinxi;
    }

    public TishiKuangUI tishiUI;
    public GameObject tishikuangPret;
    /// <summary>
    /// Keeps only the most recent dialog. Callers use the returned instance.
    /// </summary>
    TishiKuangUI tishi;
    public TishiKuangUI GetTishiKuang(string xinxi)
    {
        tishi = Instantiate(tishiUI);
        tishi.transform.SetParent(tishikuangPret.transform);
        tishi.transform.localScale = new Vector3(1, 1, 1);
        tishi.transform.localPosition = Vector3.zero;
        tishi.Show(xinxi, true);
        return tishi;
    }

    /// <summary>
    /// 交互显示
    /// </summary>
    Vector3 heropos;
    public GameObject jiaohueffect;
    public void OpenJiaohuEffect()
    {
        // First check after 2 seconds, then every second until GuabiJiaohuEffect cancels it.
        InvokeRepeating("JiaohuPanduan", 2, 1);
    }

    void JiaohuPanduan()
    {
        heropos = HeroManager.Instance.xuanzehero.gameObject.transform.position;
        //点科技点
        if ((heropos.x < 7.5f && heropos.x > 6.5f && heropos.z < -0.8f && heropos.z > -5f)//点1
            || (heropos.x < 19.8f && heropos.x > 18.8f && heropos.z < -0.7f && heropos.z > -5.4f)//点2
            || (heropos.x < 18.9f && heropos.x > 16.5f && heropos.z < 5.5f && heropos.z > 3.2f)//点3
            || (heropos.x < 19.8f && heropos.x > 18.9f && heropos.z < 9.8f && heropos.z > 5.3)//点4
            || (heropos.x < 24.5 && heropos.x > 23.2f && heropos.z < 4.23f && heropos.z > 0.34f))
        {
            jiaohueffect.SetActive(true);
        }
        else {

            jiaohueffect.SetActive(false);
        }
    }

    public void GuabiJiaohuEffect()
    {
        CancelInvoke("JiaohuPanduan");
    }

    public void PlayAudio()
    {
        audo.Play();
    }
    /// <summary>
    /// 科技点点击
    /// </summary>
    public void OpenGongnengUI() {
        heropos = HeroManager.Instance.xuanzehero.gameObject.transform.position;
        //点科技点
        // A place whose panel is already open opens no second copy, so Closed_UI destroys them all.
        if (heropos.x < 7.5f && heropos.x > 6.5f && heropos.z < -0.8f && heropos.z > -5f && itemqianghuaUI == null)
        {
            // Only the first three places hide the shuxing panel. The skill and world map places
            // leave it as is.
            shuxing.gameObject.SetActive(false);
            UI_Show();
            itemqianghuaUI = Instantiate(itemqianghuaparfab);
            // Every panel goes under uiparant with its local position and scale reset.
            itemqianghuaUI.transform.SetParent(uiparant.transform);
            itemqianghuaUI.transform.localPosition = Vector3.zero;
            itemqianghuaUI.transform.localScale = Vector3.one;
            ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.Null;
        }
        else if (heropos.x < 19.8f && heropos.x > 18.8f && heropos.z < -0.7f && heropos.z > -5.4f && kupaoui == null)
        {
            //山炮点
            shuxing.gameObject.SetActive(false);
            UI_Show();
            kupaoui = Instantiate(kupaoPrefabs);
            kupaoui.transform.SetParent(uiparant.transform);
            kupaoui.transform.localPosition = Vector3.zero;
            kupaoui.transform.localScale = Vector3.one;
        }
        else if (heropos.x < 18.9f && heropos.x > 16.5f && heropos.z < 5.5f && heropos.z > 3.2f && chucunUI == null)
        {
            //出村
            shuxing.gameObject.SetActive(false);
            UI_Show();
            chucunUI = Instantiate(chucunUIprefab);
            chucunUI.transform.SetParent(uiparant.transform);
            chucunUI.transform.localPosition = Vector3.zero;
            chucunUI.transform.localScale = Vector3.one;
            ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.Chucunxiang;
        }
        else if (heropos.x < 19.8f && heropos.x > 18.9f && heropos.z < 9.8f && heropos.z > 5.3 && heroskillui == null)
        {
            //技能
            UI_Show();
            heroskillui = Instantiate(heroskillUIparfab);
            heroskillui.transform.SetParent(uiparant.transform);
            heroskillui.transform.localPosition = Vector3.zero;
            heroskillui.transform.localScale = Vector3.one;
        }
        else if (heropos.x < 24.5 && heropos.x > 23.2f && heropos.z < 4.23f && heropos.z > 0.34f && worldMapUI == null)
        {
            //世界地图
            UI_Show();
            worldMapUI = Instantiate(worldMapUIprefab);
            worldMapUI.transform.SetParent(uiparant.transform);
            worldMapUI.transform.localPosition = Vector3.zero;
            worldMapUI.transform.localScale = Vector3.one;

        }
    }

    public ShuXingShowManager shuxingshow;
    public JinbiZuanshiTiliShow jbzstlshow;

    //打开强化面板
    public WordMapMnager worldMapUIprefab;
    WordMapMnager worldMapUI;
    public ItemQainghuaManager itemqianghuaparfab;
    [HideInInspector]
    public ItemQainghuaManager itemqianghuaUI;
    public HeroSkillUImanager heroskillUIparfab;
    HeroSkillUImanager heroskillui;
    public GameObject uiparant;
    public CailiaoCaseMin cailiaocasePerfab;
    /// <summary>
    /// 山炮UI
    /// </summary>
    public KupaoManager kupaoPrefabs;
    [HideInInspector]
    public KupaoManager kupaoui;

    public ChuCunXiangManager chucunUIprefab;
    public ChuCunXiangManager chucunUI;
    #region 游戏暂停
    public GameObject zantingUI;
    public GameObject beibaoButton;

    public void ZantingGame() {
		PlayAudio();

        // The heroes are paused before time stops, and JixuGame resumes them after time restarts.
        HeroManager.Instance.hero1.Zhanting();
        HeroManager.Instance.hero2.Zhanting();
        HeroManager.Instance.hero3.Zhanting();

        // Scaled time stops, which also freezes Invoke timers such as the buff countdowns.
        Time.timeScale = 0;
        zantingUI.SetActive(true);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Saves each time the game is paused.
        UserManager.Instance.SaveUser();
    }
    //继续
    public void JixuGame() {
		PlayAudio();
        Time.timeScale = 1;
        HeroManager.Instance.hero1.Jixu();
        HeroManager.Instance.hero2.Jixu();
        HeroManager.Instance.hero3.Jixu();

        zantingUI.SetActive(false);
    }
    //回城
    public void HuiCheng()
    {
		PlayAudio();
		// In town only a localized prompt from Y_Other is shown.
		if (HeroManager.Instance.sencetype == HeroManager.SenceType.Zhucheng)
        {
            GetTishixinxiui(YuYanChange.Instanc.Y_Other[40029]);
        }
        else
        {
            zantingUI.SetActive(false);
            // The pause menu set timeScale to 0, so JixuGame restores it after the map switch.
            MapQieHuan.Instance.QiehuanMap(2, HeroManager.SenceType.Zhucheng);
            JixuGame();
        }
    }

    public void QuedingHuiCheng()
    {
    }

    public void TuichuGame() {
		PlayAudio();
        UserManager.Instance.SaveUser();
    }
    #endregion
    public static bool isInitMinUI = false;

    public CailiaoHechengManager cailiaohechengui;

    public void OpenCailiaoHecheng(Item it)
    {
        // A new instance every call. It is not tracked by Closed_UI.
        CailiaoHechengManager c = Instantiate(cailiaohechengui);
        c.transform.SetParent(uiparant.transform);
        c.transform.localPosition = Vector3.zero;
        c.transform.localScale = Vector3.one;
        c.HechengShow(it);


    }

    private void OnApplicationPause()
    {
        // Saves whenever Unity sends the application pause message.
        UserManager.Instance.SaveUser();
    }
}
