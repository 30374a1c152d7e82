/*
 * Passes Attack and XFZattack calls to the matching damage methods on the Boss1_5Manager m.
 */
using UnityEngine;

public class Boss1_5Event : MonoBehaviour {
    public Boss1_5Manager m;

    public void Attack() {
        m.PtAttackDamager();
    }

    public void XFZattack() {
        m.XuanfengzhanDamager();
    }

}
