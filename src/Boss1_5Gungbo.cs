/*
 * Projectile moving along its local back direction at 6 units/s, destroyed after 3 s. It reports
 * each Player-tagged collider's name to GuangboDamager.
 */
using UnityEngine;

public class Boss1_5Gungbo : MonoBehaviour
{
    public Boss1_5Manager boss;

    private void Start()
    {
        Destroy(gameObject,3);
    }
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * (-1)*6);
    }

    private void OnTriggerEnter(Collider co) {
        if(co.tag=="Player") {
            boss.GuangboDamager(co.name);
        }
    }
}
