/*
 * Fills the hero attribute labels from UserManager.Instance.Dhero, using names from Y_shuxingDict.
 * Show redraws every label, and HpShow redraws only the Hp line.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShuXingShowManager : MonoBehaviour {

    public Text power;
    public Text zhili;
    public Text minjie;
    public Text damager;
    public Text Hp;
    public Text fangyu;
    public Text baoji;
    public Text baoshang;

    public Text speed;
    public Text nlhuifu;
    public Text hphuifu;

    Assets.Scripts.Model_Scripts.Hero h;
	// Use this for initialization
	void Start ()
    {
        Show();
        JinbiTiliZuanshiShow();
	
	}
	public void Show()
    {
        h = UserManager.Instance.Dhero;
        // Dhero.Shuxing is indexed by the string form of each ID, while Y_shuxingDict uses the int
        // form.
        power.text =YuYanChange.Instanc.Y_shuxingDict[10002] + ":" + h.Shuxing["10002"];
        zhili.text = YuYanChange.Instanc.Y_shuxingDict[10003] + ":" + h.Shuxing["10003"];
        minjie.text = YuYanChange.Instanc.Y_shuxingDict[10004] + ":" + h.Shuxing["10004"];
        damager.text = YuYanChange.Instanc.Y_shuxingDict[10001] + ":" + h.Damger;
        // The Hp line pairs Shuxing["10224"] with h.Hp under the name for ID 10005.
        Hp.text = YuYanChange.Instanc.Y_shuxingDict[10005] + ":" + h.Shuxing["10224"] + " / " + h.Hp; 
        fangyu.text = YuYanChange.Instanc.Y_shuxingDict[10006] + ":" + h.Fangyu;
        baoji.text = YuYanChange.Instanc.Y_shuxingDict[10007] + ":" + h.Shuxing["10007"] + "% ";
        baoshang.text =YuYanChange.Instanc.Y_shuxingDict[10008] + ":" + h.Shuxing["10008"] + "% ";
        speed.text = YuYanChange.Instanc.Y_shuxingDict[10009] + ":" + h.Shuxing["10009"];
        // NnengLhuifu is scaled by 0.1 and shown to one decimal, so 25 becomes "2.5s".
        nlhuifu.text = YuYanChange.Instanc.Y_shuxingDict[10010] + ":" + (h.NnengLhuifu * 0.1f).ToString("0.0") + "s";
        hphuifu.text = YuYanChange.Instanc.Y_shuxingDict[10011] + ":" + h.Shuxing["10011"] + " / s";
    }
    public void JinbiTiliZuanshiShow()
    {
    }

    public void HpShow()
    {
        // Reads Dhero directly rather than h, so it works even before Show has run.
        Hp.text = YuYanChange.Instanc.Y_shuxingDict[10005] + ":" + UserManager.Instance.Dhero.Shuxing["10224"] + " / " + UserManager.Instance.Dhero.Hp;

    }



}
