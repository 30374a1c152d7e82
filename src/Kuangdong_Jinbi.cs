using UnityEngine;

/// <summary>
/// Coin pickup. While coin attraction is active and the hero is within 5 units, it homes in on the
/// hero.
/// </summary>
public class Kuangdong_Jinbi : MonoBehaviour {

    bool isFind;
    GameObject hero;
    Vector3 targetpos;
    bool isGensui;
    // Use this for initialization
    void Start () {
        hero = HeroManager.Instance.xuanzehero.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        if(KuangdongManager.Instance.isXiJinbi)
        {
            isFind = true;
        }
        else
        {
            isFind = false;
        }
        if (isFind && Vector3.Distance(transform.position, HeroManager.Instance.xuanzehero.transform.position) < 5)
        {
            // Once set, isGensui never resets. A coin that has started homing keeps following the
            // hero after attraction ends or distance grows.
            isGensui = true;
            targetpos.x = hero.transform.position.x;
            // Aims 0.3 above the hero's pivot. It moves 8 units a second.
            targetpos.y = hero.transform.position.y + 0.3f;
            targetpos.z = hero.transform.position.z;
             transform.LookAt(targetpos);
            transform.Translate(Vector3.forward * Time.deltaTime * 8);
        }
        else if (isGensui)
        {
            isGensui = true;
            targetpos.x = hero.transform.position.x;
            targetpos.y = hero.transform.position.y + 0.3f;
            targetpos.z = hero.transform.position.z;
            transform.LookAt(targetpos);
            transform.Translate(Vector3.forward * Time.deltaTime * 8);
        }
        
	}    

    void OnTriggerEnter(Collider co)
    {
        if (co.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            KuangdongManager.Instance.GetJinbi();
        }
    }
}
