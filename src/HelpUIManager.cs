/*
 * Open places a new copy of the help prefab under this transform at the local origin with unit
 * scale. Each call makes another copy, and go keeps only the latest.
 */
using UnityEngine;

public class HelpUIManager : MonoBehaviour {

    public GameObject helpUI;
    private GameObject go;

    public void Open()
    {
        go = Instantiate(helpUI);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

}
