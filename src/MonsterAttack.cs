/*
 * Polls the monster's state every 0.3 seconds. When it enters Attacking, a hit is scheduled every
 * 2 seconds after a 1-second delay, and the schedule is cancelled when the state changes. Each hit
 * deals db.Damager to the target only if it is within attackfanwei.
 */
using UnityEngine;

public class MonsterAttack : MonoBehaviour {

    public MonsterMove mv;
    bool isattack;
	// Use this for initialization
	void Start () {
        InvokeRepeating("SmallUpdata", 0, 0.3f);
	}
    void SmallUpdata()
    {
        if (mv.statType == MonsterMove.MonsterStat.Attacking)
        {
            if (!isattack)
            {
                isattack = true;
                InvokeRepeating("PTAttack", 1f, 2f);
            }
        }
        else
        {
            if (isattack)
            {
                isattack = false;
                CancelInvoke("PTAttack");
            }
        }
    }
    void PTAttack()
    {
        if (Vector3.Distance(mv.target.transform.position, transform.position) <= mv.attackfanwei)
        {

            mv.target.BeiAttack(mv.db.Damager);
        }
        print("gongji1");
    }
}
