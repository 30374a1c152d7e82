using UnityEngine;

public class PlayBgmAduio : MonoBehaviour {

    public AudioClip zhucheng;
    public AudioClip zhandou;
    AudioSource p;
    public static PlayBgmAduio ad;
    void Awake()
    {
        ad = this;
    }
	// Use this for initialization
	void Start () {
        p = GetComponent<AudioSource>();
	}

    /// <summary>
    /// Main city uses its own track; every other scene type shares the battle track. ChangeMap
    /// needs Start to have run first so p is set.
    /// </summary>
    public void ChangeMap(HeroManager.SenceType type)
    {
        if (type == HeroManager.SenceType.Zhucheng)
        {
            p.clip = zhucheng;
            p.Play();
        }
        else
        {
            p.clip = zhandou;
            p.Play();
        }
    }
}
