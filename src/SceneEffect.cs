/*
 * Spawns a scene hazard of the configured type. For type Shiqiu it creates two balls every second
 * as children of this object, and places each one at random in one of three lanes.
 */
using UnityEngine;

public class SceneEffect : MonoBehaviour {

    public enum SceneEffectType
    {
        Shiqiu,


    }
    public int Damager;//伤害
    public int ShuaXinTime;//刷新时间
    public SceneEffectType Type;


    //相关prefab

    public SceneEffect_Shuqiu Shiqiu;
    public int MoveSpeed=10;
    void Start()
    {
        if (Type == SceneEffectType.Shiqiu)
        {
            // Repeats every second from the first frame, and each call adds two balls.
            InvokeRepeating("SpownShiqiu", 0, 1);

        }

    }

    //石球

    void SpownShiqiu()
    {
        for (int i = 0; i < 2; i++)
        {
            SceneEffect_Shuqiu shuqiu = Instantiate(Shiqiu);
            shuqiu.scene = this;
            shuqiu.transform.SetParent(transform);
            // Random.Range(int,int) excludes 3, so cases 0–2 put the ball at +1.4 on z, at -1.4 on
            // z or at this object's own position, each about a third of the time.
            switch (Random.Range(0, 3))
            {
                case 0:
                    shuqiu.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1.4f);
                    break;
                case 1:
                    shuqiu.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.4f);
                    break;
                case 2:
                    shuqiu.transform.position = transform.position;
                    break;
            }

        }
    }
    


}
