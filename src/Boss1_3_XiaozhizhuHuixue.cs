/*
 * Moves a spawned spider every frame toward a player or the boss, draws a line to its destination,
 * and resolves its effect on first trigger contact. With ismubiao true it chases pm and, on
 * touching a player, asks the boss for the explosive damage. Otherwise it walks toward mo at half
 * speed and heals mo by Hpnumber on reaching a boss-tagged collider, or lets the boss apply its
 * player effect if a player intercepts it. Die stops movement and collapses the line, and the
 * object is destroyed 1.5 s later.
 */
using UnityEngine;

public class Boss1_3_XiaozhizhuHuixue : MonoBehaviour {

    [HideInInspector]
    public MonsterMove mo;
    [HideInInspector]
    public PlayerMove pm;
    public Animator ani;
    [HideInInspector]
    public int Hpnumber;
    [HideInInspector]
    public Boss1_3Manager boss;

    public LineRenderer line;


	public bool ismubiao = true;

    private bool isdie;

	private bool ismove = true;
	private Vector3 midpos = new Vector3(0f, 0.1f, 0f);



    // Update is called once per frame
    void Update()
    {
		if (ismove) {
			ani.SetBool ("idletorun",true);
	        if (ismubiao)
	        {
	            transform.LookAt(pm.transform);
	            transform.Translate(Vector3.forward * Time.deltaTime * 2f);
				line.SetPosition (0, transform.position+midpos);
				line.SetPosition (1, pm.transform.position + pm.mindpos);
	        }
	        else
	        {
	            // If the boss dies or is underground in Skill2, the healer spider expires instead
	            // of reaching it.
	            if (mo.statType != MonsterMove.MonsterStat.Die && mo.statType != MonsterMove.MonsterStat.Skill2)
	            {
	                transform.LookAt(mo.transform);
	            }
	            else
	            {
	                Die();
	                return;//同一帧不再把线拉回目标
	            }
	            transform.Translate(Vector3.forward * Time.deltaTime * 1f);
				line.SetPosition (0, transform.position+midpos);
				line.SetPosition (1, mo.transform.position + mo.mindPos);
	        }
		}
    }

    void OnTriggerEnter(Collider co)
    {
        // isdie blocks a second effect during the 1.5 s before destruction, since Die leaves the
        // collider in place.
        if (!isdie)
        {
            if (ismubiao)
            {
                if (co.gameObject.tag == "Player")
                {
                    boss.Xiaozhizhu_Hong_Damger(co.GetComponent<PlayerMove>());
                    Die();
                }
            }
            else
            {
                if (co.gameObject.tag == "boss")
                {
                    mo.AddHp(Hpnumber);
                    Die();
                }
                else if (co.gameObject.tag == "Player")
                {
                    boss.Xiaozhizhu_Lv_Damager(co.GetComponent<PlayerMove>());
                    Die();
                }
            }
        }

    }


    void Die()
    {
		// Moves the line's end onto the spider so the line collapses to a point.
		line.SetPosition (1, transform.position + midpos); 
        isdie = true;
		ismove = false;
        ani.SetTrigger("die");
        Destroy(gameObject, 1.5f);
    }


}
