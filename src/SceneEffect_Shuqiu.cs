/*
 * Moves a spawned ball along its local -x at scene.MoveSpeed, spinning its child, until the ball
 * leaves the bounds.
 */
using UnityEngine;

public class SceneEffect_Shuqiu : MonoBehaviour {

    public SceneEffect scene;
    GameObject qiu;
    void Start()
    {
        qiu = transform.Find("shiqiu").gameObject;

    }
	// Update is called once per frame
	void Update () {
        if (transform.position.y <= 1)
        {
            qiu.transform.Rotate(Vector3.forward, 4);
            transform.Translate(-scene.MoveSpeed * Time.deltaTime, 0, 0);
        }
        // The bounds are checked on the child's world position: y or x at or below -1.
        if (qiu.transform.position.y <= -1||qiu.transform.position.x<=-1)
        {
            Destroy(gameObject);

        }
	}
}
