/*
 * Forwards a call to Skill on to m.PushSkillByModle, adding no checks of its own.
 */
using UnityEngine;

public class JinglingSkillEvent : MonoBehaviour
{
    public JinglingSkillManager m;

    public void Skill()
    {
        m.PushSkillByModle();
    }

}
