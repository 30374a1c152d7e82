/*
 * Once a second, destroys this object when the selected hero is more than 12 units further along
 * x. For example, a hero at 30 and this at 17 triggers it.
 */
using UnityEngine;

public class KuangdongJinbiList : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Deletthis", 0, 1);
    }
    void Deletthis()
    {
        if (HeroManager.Instance.xuanzehero.transform.position.x - transform.position.x > 12)
        {
            CancelInvoke("Deletthis");
            Destroy(gameObject);
        }
    }
}
