using UnityEngine;

public class PlayBgmAduio : MonoBehaviour {

    public AudioClip zhucheng;
    public AudioClip zhandou;
    AudioSource audioSource;
    public static PlayBgmAduio ad;
    void Awake()
    {
        ad = this;
    }
	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
	}

    /// <summary>
    /// Main city uses its own track; every other scene type shares the battle track. ChangeMap
    /// needs Start to have run first so audioSource is set.
    /// </summary>
    public void ChangeMap(HeroManager.SenceType type)
    {
        if (type == HeroManager.SenceType.Zhucheng)
        {
            audioSource.clip = zhucheng;
            audioSource.Play();
        }
        else
        {
            audioSource.clip = zhandou;
            audioSource.Play();
        }
    }
}
