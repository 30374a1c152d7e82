/*
 * Ground zone that, starting 3 s after Start and then every second, hurts and slows each hero
 * within 4.7 units of its own position.
 */
using UnityEngine;


public class Boss1_5Dimian : MonoBehaviour
{
    public GameObject dimian;
    public GameObject lizi;
    
    //其他
    public int damager;
    private PlayerMove hero1;
    private PlayerMove hero2;
    private PlayerMove hero3;
    void Start()
    {
        hero1 = HeroManager.Instance.hero1;
        hero2 = HeroManager.Instance.hero2;
        hero3 = HeroManager.Instance.hero3;

        // The 3 s first delay gives heroes time before the first check, and each hero is tested
        // separately.
        InvokeRepeating("DamagerPanduan", 3, 1);
    }
    //每秒伤害一次
    private void DamagerPanduan() {
        if(Vector3.Distance(transform.position,hero1.transform.position)<=4.7f) {
            ShanghaiJiansu(hero1);
        }
        if(Vector3.Distance(transform.position, hero2.transform.position) <= 4.7f) {
            ShanghaiJiansu(hero2);
        }
        if(Vector3.Distance(transform.position, hero3.transform.position) <= 4.7f) {
            ShanghaiJiansu(hero3);
        }
        
    }

    private void ShanghaiJiansu(PlayerMove pm) {
        // Damage falls between damager and 1.2 × damager, truncated to int. For example, damager
        // 50 gives 50–60.
        pm.BeiAttack((int)Random.Range(damager * 1, damager * 1.2f));
        pm.Jiansu(1f, 0.7f);
    }
}
