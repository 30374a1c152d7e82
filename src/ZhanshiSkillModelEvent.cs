/*
 * Forwards the model's calls to m's skill methods. XuanfengzhanDamager passes on only every second
 * call, so damage lands on calls 2, 4 and 6.
 */
using UnityEngine;

public class ZhanshiSkillModelEvent : MonoBehaviour
{
    int shijianCishu = 0;
    public ZhanshiSkillManager m;
    public void Jianta()
    {
        m.Leitingjianta();
    }
    public void XuanfengzhanDamager()
    {
        shijianCishu++;
        if (shijianCishu == 2)
        {
            shijianCishu = 0;
            m.XuanfengzhanDamger();
        }

    }
    public void Attack()
    {
        m.PtAttackDamge();
    }
}
