/*
 * Steers a homing projectile toward its SkillEffect's target. It first slows down while turning
 * toward the target, then locks on and speeds up. If the target is lost, it triggers the hit
 * effect and destroys itself.
 */
using UnityEngine;

public class ShuangnuSkill2 : MonoBehaviour {

    public SkillEffect skilleffect;
    public int deleteTime;

    float speed=8;
    bool jiansu=true;//减速阶段

    Quaternion ro;
    Vector3 chazhi;//差值
	// Update is called once per frame
	void Update () {

        if (skilleffect.target != null)
        {
            if (speed > 0.1f && jiansu)
            {
                // Speed falls by 8 per second from 8, so braking lasts about one second. Easing
                // toward the aim starts once speed drops below 6, after about 0.25 s.
                speed -= Time.deltaTime * 8f;
                chazhi = skilleffect.target.mindPos + skilleffect.target.transform.position - transform.position;
                ro = Quaternion.LookRotation(chazhi);
                if (speed < 6)
                {
                    transform.rotation = Quaternion.Lerp(transform.rotation, ro, Time.deltaTime*6);
                }
                
            }
            else
            {
                jiansu = false;
                transform.LookAt(skilleffect.target.mindPos + skilleffect.target.transform.position);
            }
            if(!jiansu)
            {
                if (speed < 20f)
                {
                    speed += Time.deltaTime * 60f;

                }
            }
            
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
        else
        {
            skilleffect.Beigongji();
            Destroy(gameObject);
        }
        
	}
    

}
