/*
 * Shows a loading panel while switching scenes, through a single static instance set in Awake.
 * QiehuanMap opens the panel at zero progress and starts loading by build index after 0.5 s;
 * Update mirrors the load progress onto the bar. Shuaguai finishes the switch: it tells
 * HeroManager the scene type, fills the bar, closes the panel half a second later and spawns
 * monsters only for Boss and Xiao maps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapQieHuan : MonoBehaviour {  
    private static MapQieHuan _instance;

    public GameObject qiehuanUI;
    public Image tiao;
    private AsyncOperation ao;
    private HeroManager.SenceType stype;

    private int mapid;
    

    public static MapQieHuan Instance
    {
        get
        {
            // Holds whichever instance ran Awake last, and is null before any Awake.
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
        stype = HeroManager.SenceType.Zhucheng;
    }

    void Update()
    {
        if(ao!=null && !ao.isDone)
        {
            tiao.fillAmount = ao.progress;
        }
    }


    //刷怪接口
    public void Shuaguai()
    {
        HeroManager.Instance.MapChange(stype);
        tiao.fillAmount = 1;
        Invoke("QiehuanWancheng", 0.5f);

        if (HeroManager.Instance.hero1.mapmanager != null)
        {
            if (stype == HeroManager.SenceType.Boss || stype == HeroManager.SenceType.Xiao)
            {
                HeroManager.Instance.hero1.mapmanager.InitMapMonster();
            }
        }
    }

    //换完地图调用延时关面板
    public void QiehuanWancheng()
    {
        qiehuanUI.SetActive(false);
    }

    //初始地图方法
    public void QiehuanMap(int mapid, HeroManager.SenceType type)
    {
        this.mapid = mapid;
        stype = type;
        //1.设置进度值为0
        tiao.fillAmount = 0;
        //2.打开切换图
        qiehuanUI.SetActive(true);
        // Waiting half a second lets the panel show before the scene load starts.
        Invoke("Qiehuan", 0.5f);
    }

    private void Qiehuan()
    {
        ao = SceneManager.LoadSceneAsync(mapid);
    }
}
