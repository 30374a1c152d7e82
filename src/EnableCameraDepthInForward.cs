/*
 * Makes the attached camera render a depth texture at start, unless some depth texture mode is
 * already set.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
        Set();
    }
    private void Set() {
        if (this.GetComponent<Camera>().depthTextureMode == DepthTextureMode.None) {
            this.GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        }
    }
}
