/*
 * A question-mark pickup that gives an item on contact and, checked every two seconds, deletes
 * itself once far behind the hero.
 */
using UnityEngine;

public class Kuangdong_Wenhao : MonoBehaviour {
    // Use this for initialization
    void Start () {
        InvokeRepeating("Delet",0,2);
	}	

    
    void OnTriggerEnter(Collider co)
    {
        if (co.gameObject.tag == "Player")
        {
            KuangdongManager.Instance.GetDaoju();
            Destroy(gameObject);
        }
    }
    void Delet()
    {
        // Deleted when the hero is more than 12 units past it along x.
        if(HeroManager.Instance.xuanzehero.transform.position.x - transform.position.x > 12)
        {
            Destroy(gameObject);
        }
    }
}
