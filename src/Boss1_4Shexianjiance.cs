/*
 * Beam probe trigger: when a Player-tagged collider named hero2 enters it, the manager applies
 * beam damage.
 */
using UnityEngine;

public class Boss1_4Shexianjiance : MonoBehaviour {
    public Boss1_4Manager m;

    private void OnTriggerEnter(Collider co) {
        if (co.gameObject.tag == "Player") {
            if(co.gameObject.name=="hero2") {
                m.Skill3_ShexiangDamager();
            }
        }
    }
}
