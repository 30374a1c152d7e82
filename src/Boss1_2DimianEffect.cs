/*
 * Two seconds after Start and then every second, Damager hurts each of ma's hero1_zs, hero2_sn and
 * hero3_jl that is within 4 units of this object. It destroys this object once ma.mo.statType is
 * Die, so a last hit still lands on that tick.
 */
using UnityEngine;

public class Boss1_2DimianEffect : MonoBehaviour
{
    public bool ishuo;

    public Boss1_2Manager ma;

	// Use this for initialization
	void Start () {
        InvokeRepeating("Damager", 2f, 1.0f);
	}

    /// <summary>
    /// 对人物造成伤害
    /// </summary>
    void Damager()
    {
        if (Vector3.Distance(ma.hero1_zs.transform.position, transform.position) < 4)
        {
            // A random float from 50% to 80% of Damager, truncated: a Damager of 100 gives 50 to
            // 80.
            ma.hero1_zs.BeiAttack((int)Random.Range(ma.mo.db.Damager * 0.5f, ma.mo.db.Damager * 0.8f));
        }
        if (Vector3.Distance(ma.hero2_sn.transform.position, transform.position) < 4)
        {
            ma.hero2_sn.BeiAttack((int)Random.Range(ma.mo.db.Damager * 0.5f, ma.mo.db.Damager * 0.8f));
        }
        if (Vector3.Distance(ma.hero3_jl.transform.position, transform.position) < 4)
        {
            ma.hero3_jl.BeiAttack((int)Random.Range(ma.mo.db.Damager * 0.5f, ma.mo.db.Damager * 0.8f));
        }
        if(ma.mo.statType==MonsterMove.MonsterStat.Die)
        {
            Destroy(this.gameObject);
        }
    }

}
