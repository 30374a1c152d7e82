using UnityEngine;

/// <summary>
/// Animation event relay; the spin damage is applied on every second event only.
/// </summary>
public class ZhanshiSkillModelEvent : MonoBehaviour
{
    int i = 0;
    public ZhanshiSkillManager m;
    public void Jianta()
    {
        m.Leitingjianta();
    }
    public void XuanfengzhanDamager()
    {
        i++;
        if (i == 2)
        {
            i = 0;
            m.XuanfengzhanDamger();
        }

    }
    public void Attack()
    {
        m.PtAttackDamge();
    }
}
