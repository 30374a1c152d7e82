/*
 * When an object tagged Player enters this trigger, it calls map.Shuguai with Boshu and then
 * deactivates itself, so it fires only once.
 */
using UnityEngine;
using Assets.Scripts.GameManager;

public class OnColliderChufa : MonoBehaviour {
    
    public int Boshu;
    public Map1_1Manager map;
    private void OnTriggerEnter(Collider co)
    {
        if (co.gameObject.tag == "Player")
        {
            map.Shuguai(Boshu);
            gameObject.SetActive(false);
        }
    }

}
