/*
 * Spawns floating number texts for damage and healing over a world position. GetDamagerNumber
 * picks a prefab, lowers the point by its distance from the selected hero, and sets a font by
 * type. It then parents the text here, scales it by scene, and projects the point from the scene
 * camera onto UIcam. The z is clamped and the text is given a sign. The static instance is set in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamegerNumberManager : MonoBehaviour {
    public enum DamegerNumberType
    {
        ZSdamager,
        SNdamager,
        ZLnumber,
        ZishenDamager,
    }
    public Font zs;
    public Font sn;
    public Font zl;
     public Font zishen;
    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    static DamegerNumberManager _intstance;
    public DmagerNumberText textprfab;
    public DmagerNumberText baojitextperfab;
    public DmagerNumberText zhiliaoperfab;
    public DmagerNumberText beidamage;
    public Camera UIcam;
    float juli;
    public static DamegerNumberManager Instance {
        get{ return _intstance; }
    }
    void Awake()
    {
        _intstance = this;
    }
    public void GetDamagerNumber(Vector3 pos,int number,DamegerNumberType type,bool isbaoji)
    {
      
        DmagerNumberText d;
        // A critical hit overrides the prefab choice, but the font is still chosen by type below.
        if (isbaoji)
        {
            d = Instantiate(baojitextperfab);
        }
        else if (type == DamegerNumberType.ZLnumber)
        {
            d = Instantiate(zhiliaoperfab);
        }
        else if(type==DamegerNumberType.ZishenDamager)
        {
            d =Instantiate( beidamage);
        }
        else
        {
            d = Instantiate(textprfab);
        }
       
            juli = Vector3.Distance(HeroManager.Instance.xuanzehero.transform.position, pos);
         // Points within 5 units stay in place. At distance 10, a non-self number in a Boss scene
         // drops 1.5, and any other drops (10-3)*0.1 = 0.7.
         if (juli >5)
         {
            if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss&&type!=DamegerNumberType.ZishenDamager)
            {
                pos.y -= juli*0.15f;
            }
            else
            {
                pos.y -= (juli - 3) * 0.1f; 
            }
        }
        switch (type)
        {
            case DamegerNumberType.ZSdamager:
                d.numbertext.font = zs;
                break;
            case DamegerNumberType.SNdamager:
                d.numbertext.font = sn;
                break;
            case DamegerNumberType.ZLnumber:
                d.numbertext.font = zl;
                break;
            case DamegerNumberType.ZishenDamager:
                d.numbertext.font = zishen;
                break;
        }
        // Parented before the position is set, so the world position below is final.
        d.transform.SetParent(this.transform);
        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss)
        {
            d.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
        }
        else
        {
            d.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        // World to screen on the current scene camera, then screen to world on UIcam. The screen z
        // carries the depth into the result.
        d.transform.position =UIcam.ScreenToWorldPoint(HeroManager.Instance.dangqiancame.cam.WorldToScreenPoint(pos));
        // Keeps z within -6 to 0.
        if (d.transform.position.z > 0)
        {
            d.transform.position = new Vector3(d.transform.position.x, d.transform.position.y,0);
        }
        else if (d.transform.position.z < -6)
        {
            d.transform.position = new Vector3(d.transform.position.x, d.transform.position.y, -6);
        }
            // Healing shows the plain number; every other type gets a minus, e.g. 120 shows
            // "-120".
            if (type == DamegerNumberType.ZLnumber)
        {
           
            d.numbertext.text = number+"";
        }
        else
        {
            d.numbertext.text = "-"+number;
        }
    }
}
