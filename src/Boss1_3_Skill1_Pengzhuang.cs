/*
 * On Start, caches the boss's base damage from boss.mo; each Player-tagged collider entering this
 * trigger then takes a random 55–65% of it.
 */
using UnityEngine;

public class Boss1_3_Skill1_Pengzhuang : MonoBehaviour {
    public Boss1_3Manager boss;
    private int damage;
	// Use this for initialization
	void Start () {

        damage = boss.mo.db.Damager;
	}

    void OnTriggerEnter(Collider co)
    {
        if(co.gameObject.tag == "Player"){
            co.gameObject.GetComponent<PlayerMove>().BeiAttack((int)Random.Range(damage * 0.55f, damage * 0.65f));
        }
    }
}
