/*
 * Moves a Kuangdong obstacle left toward the hero and resolves its contacts. Each instance is
 * listed in its manager's zhangaiList, and every path that destroys it removes it from that list
 * first. Player contact matters only for the two Shiqiu types, which explode and report a hit;
 * contact with a playeffect object explodes any type. Jiansu slows it for a time, restored by a
 * delayed Invoke.
 */
using UnityEngine;

public class KuangdongZhangAi : MonoBehaviour {
    public float moveSpeed;
    public KuangdongManager.KuangDongZhangAiType zhangaiType;
    public int damager;
    public int time;
    public Animator donghua;
    public Vector3 texiaopiancha;
    public KuangdongManager manager;
    /// <summary>
    /// Speed multiplier: 1 normally, 0.2 while slowed.
    /// </summary>
    float jiansu = 1;
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * moveSpeed* jiansu);
        // Once more than 5 units behind the hero, the obstacle is removed without an effect.
        if(transform.position.x - HeroManager.Instance.xuanzehero.transform.position.x < -5)
        {
            Shandianshanchu();
        }
    }

    void OnTriggerEnter(Collider co)
    {
        if(co.gameObject.tag == "Player")
        {
            //碰到实球
            if (zhangaiType == KuangdongManager.KuangDongZhangAiType.Shiqiu1 || zhangaiType== KuangdongManager.KuangDongZhangAiType.Shiqiu2)
            {
                Zhuangdaoshiqiu();
            }
        }
        else if(co.gameObject.tag == "playeffect")
        {
            ShiqiuBaozha();
        }
    }

    //实球爆炸
    public void ShiqiuBaozha()
    {
        GameObject newgo = Instantiate(KuangdongManager.Instance.ShiqiuBaozhaPrefab);
        newgo.transform.position = transform.position +texiaopiancha; 
        Destroy(newgo, 1f);
        // Removed from the manager's list before destruction so the list does not keep a destroyed
        // object.
        manager.zhangaiList.Remove(this);
        Destroy(gameObject);
    }

    //碰到电或黑
    public void Beidianji(bool chengg =false)
    {
        // When chengg is true the manager handles the effect and the obstacle stays; otherwise it
        // is removed without an explosion.
        if (chengg)
        {
            manager.Beidian();
        }
        else
        {
            Shandianshanchu();
           
        }
    }

    void Shandianshanchu()
    {
        manager.zhangaiList.Remove(this);
        Destroy(gameObject);
    }

    //撞到实球
    public void Zhuangdaoshiqiu()
    {
        ShiqiuBaozha();
        manager.BeiZhuang();
    }

    /// <summary>
    /// Slows the obstacle to 20% speed for time seconds. A second call replaces the first's
    /// restore timer.
    /// </summary>
    public void Jiansu(float time)
    {
        jiansu = 0.2f;
        CancelInvoke("Zhengchangsudu");
        // Cancelling first leaves only one pending restore, timed from this call.
        Invoke("Zhengchangsudu", time);
    }
    void Zhengchangsudu()
    {
        jiansu = 1;
    }

    void OnDestroy()
    {
        // Drops a pending speed restore so it cannot run on a destroyed object.
        CancelInvoke();
    }
}
