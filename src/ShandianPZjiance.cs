/*
 * Forwards trigger entries. It checks the other collider's tag and, by the configured obstacle
 * type, reports a Player or playeffect contact to the linked obstacle or to the KuangdongManager
 * singleton.
 */
using UnityEngine;

public class ShandianPZjiance : MonoBehaviour {

    public KuangdongZhangAi zhangai;
    public KuangdongManager.KuangDongZhangAiType type;


    void OnTriggerEnter(Collider co)
    {
        if (type == KuangdongManager.KuangDongZhangAiType.Shandian)
        {
            // Beidianji receives true for a player contact and false for a contact by an object
            // tagged playeffect.
            if (co.gameObject.tag == "Player")
            {
                zhangai.Beidianji(true);
            }
            else if (co.gameObject.tag == "playeffect")
            {
                zhangai.Beidianji(false);
            }
        }
        else if (type == KuangdongManager.KuangDongZhangAiType.ShiqiuHuo)
        {
            if (co.gameObject.tag == "Player")
            {
                // For this type only player contact has an effect, and the linked obstacle is not
                // called.
                KuangdongManager.Instance.Beijiansu();
            }
            else if (co.gameObject.tag == "playeffect")
            {
               
            }

        }
        else if (type == KuangdongManager.KuangDongZhangAiType.Shiqiu2)
        {
            if (co.gameObject.tag == "Player")
            {
                zhangai.Zhuangdaoshiqiu();
            }
            else if (co.gameObject.tag == "playeffect")
            {
                zhangai.ShiqiuBaozha();
            }

        }
        
    }
}
