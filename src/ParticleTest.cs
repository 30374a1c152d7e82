/*
 * Holds a ParticleSystem reference set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class ParticleTest : MonoBehaviour {
    public ParticleSystem partss;
}
