/*
 * Creates a copy of the ui prefab in Awake, before any Start method runs.
 */
using UnityEngine;

public class InitZhuchengUI : MonoBehaviour {

    public GameObject ui;
   	void Awake () {
        Instantiate(ui);
	}
}
