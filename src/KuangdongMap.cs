/*
 * Checks once a second and destroys this map tile once the hero is over 28 units past it.
 */
using UnityEngine;

public class KuangdongMap : MonoBehaviour {
  
	void Start ()
    {

        InvokeRepeating("Shanchu", 0, 1);
	}
	
	private void Shanchu()
    {
        if((HeroManager.Instance.xuanzehero.transform.position.x-transform.position.x)>28)
        {
            Destroy(gameObject);
        }
    }
}
