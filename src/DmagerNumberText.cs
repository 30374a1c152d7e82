/*
 * Removes its own object delettime seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DmagerNumberText : MonoBehaviour {
    public Text numbertext;
    public float delettime;
    void Start() {
        Destroy(this.gameObject, delettime);
    }
}
