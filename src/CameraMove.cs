using UnityEngine;

/// <summary>
/// Follows the chosen hero on X with a fixed offset and also tracks Z only in the main city.
/// </summary>
public class CameraMove : MonoBehaviour
{

    public GameObject target;
    public Animator camaim;

    public Camera cam;


    Vector3 mubiaoPos;


    // Use this for initialization

    void Start()
    {
        // The subscription must match the unsubscribe in OnDestroy, or the destroyed camera would
        // still receive hero changes.
        HeroManager.Instance.OnChangeHero += OnChangeHero;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp by 0.3 each frame closes 30 percent of the gap per frame, so the smoothing depends
        // on frame rate.
        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Xiao || HeroManager.Instance.sencetype == HeroManager.SenceType.Kuangdong)
        {


            mubiaoPos = transform.position;
            // The camera stays 3.3 units behind the target on X.
            mubiaoPos.x = target.transform.position.x - 3.3f;
            transform.position = Vector3.Lerp(transform.position, mubiaoPos, 0.3f);
        }
        else if (HeroManager.Instance.sencetype == HeroManager.SenceType.Zhucheng)
        {

            mubiaoPos = transform.position;
            mubiaoPos.x = target.transform.position.x - 3.3f;
            mubiaoPos.z = target.transform.position.z;
            transform.position = Vector3.Lerp(transform.position, mubiaoPos, 0.3f);
        }
    }

    /// <summary>
    /// 当英雄改变时  切换
    /// </summary>
    void OnChangeHero(Assets.Scripts.Model_Scripts.Hero.HeroType type)
    {
        target = HeroManager.Instance.xuanzehero.gameObject;
        // Stores the new hero's Z in mubiaoPos, but both Update branches reassign mubiaoPos from
        // transform.position first, so the value is not kept.
        mubiaoPos.z = target.transform.position.z;
    }

    void OnDestroy()
    {
        HeroManager.Instance.OnChangeHero -= OnChangeHero;
    }



    /// <summary>
    /// 初始化显示后  镜头再拉进一点
    /// </summary>
    public void Zhengpeng()
    {
        // The animator is optional; without one the zoom-in is skipped.
        if (camaim != null)
        {
            camaim.SetTrigger("zhengping");
        }

    }


    void Shexiangjizhengdong()
    {

    }
}
