/*
 * Relays two calls to m: Skill1 passes its index to PtAttack, and Skill2 calls ShuangnuSkill4.
 */
using UnityEngine;

public class ShuangnuSkillEvent : MonoBehaviour
{
    public ShuangnuSkillManager m;

    public void Skill1(int i)
    {
        m.PtAttack(i);
    }
    public void Skill2()
    {
        m.ShuangnuSkill4();
    }

}
