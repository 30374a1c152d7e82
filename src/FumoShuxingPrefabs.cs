/*
 * Holds a text and an image reference and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class FumoShuxingPrefabs : MonoBehaviour {
    public Text fumoShuxing;
    public Image fumoshuxingImage;
}
