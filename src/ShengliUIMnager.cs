/*
 * Shows the end-of-battle panels. OpenShengliUI and OpenShibaiUI store an id and schedule
 * ShengliUI or ShibaiUI by name through Invoke, after 6 or 3 seconds. Each of those sets
 * Time.timeScale back to 1, spawns its prefab under this object at local origin with unit scale,
 * and wires the panel's button to Huicheng. Huicheng destroys whichever panels exist, clears both
 * references and switches to map 2 with scene type Zhucheng.
 */
using UnityEngine;

public class ShengliUIMnager : MonoBehaviour {

	private static ShengliUIMnager _instance;

	public static ShengliUIMnager Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}
    public BossShengLiUI slprefab;
    private BossShengLiUI sl;
    public ShibaiUI sbprefab;
    private ShibaiUI sb;
    private int moid;
    private int mapid;

	public void OpenShengliUI(int id)
    {
        moid = id;
        Invoke("ShengliUI", 6f);
    }
	
    public void OpenShibaiUI(int mapid)
    {
        this.mapid = mapid;
        Invoke("ShibaiUI", 3f);
    }

    private void ShibaiUI()
    {
        // The defeat panel is only built while no victory panel exists, so a victory shown first
        // suppresses a later defeat.
        if (sl == null)
        {
            Time.timeScale = 1;
            sb = Instantiate(sbprefab);
            sb.transform.SetParent(this.transform);
            sb.transform.localPosition = Vector3.zero;
            sb.transform.localScale = Vector3.one;
            sb.bot.onClick.AddListener(Huicheng);
            sb.mapid = mapid;
        }
    }
    private void ShengliUI()
    {       
        Time.timeScale = 1;
        sl = Instantiate(slprefab);
        sl.transform.SetParent(this.transform);
        sl.transform.localPosition = Vector3.zero;
        sl.transform.localScale = Vector3.one;       
        sl.hcbutton.onClick.AddListener(Huicheng);
        sl.mo = moid;
        sl.Show();
    }

    public void Huicheng()
    {
        if (sl != null)
        {
            Destroy(sl.gameObject);
        }
        if (sb != null)
        {
            Destroy(sb.gameObject);
        }
        sl = null;
        sb = null;

        MapQieHuan.Instance.QiehuanMap(2, HeroManager.SenceType.Zhucheng);
    }
}
