/*
 * Each frame, keeps the health bar over target by projecting its world position to the screen with
 * cam, mapping that back into world space with UIcam and adding the piancha offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Monster_Xuetiao : MonoBehaviour {
    public Image xuetiao;
    public Transform target;
    public Camera UIcam;
    public Camera cam;
    public Vector3 piancha;
    void Update () {
        Vector3 pos = cam.WorldToScreenPoint(target.transform.position);
        transform.position = UIcam.ScreenToWorldPoint(pos)+piancha;
        
    }
}
