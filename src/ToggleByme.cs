/*
 * Shows the unxuanze image on Xuaanze and hides it on Quxiaoxuanze.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleByme : MonoBehaviour {
    public Image unxuanze;
    public void Xuaanze()
    {
        unxuanze.gameObject.SetActive(true);
    }
    public void Quxiaoxuanze()
    {
        unxuanze.gameObject.SetActive(false);
    }
}
