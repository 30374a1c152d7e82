/*
 * Keeps the most recently awakened instance as a static singleton. In Start it indexes the
 * inspector clip list by clip name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    static AudioManager _instacn;
    public static AudioManager Instance
    {
        get
        {
            return _instacn;
        }
    }
    public List<AudioClip> audioList = new List<AudioClip>();
    Dictionary<string, AudioClip> adDitc = new Dictionary<string, AudioClip>();
    void Awake()
    {
        _instacn = this;
    }

    void Start()
    {
        foreach (AudioClip item in audioList)
        {
            adDitc.Add(item.name, item);
        }
    }

    public AudioClip GgetAdio(string name)
    {
        AudioClip addio;
        // Returns null for an unknown name, and also before Start has filled the dictionary.
        adDitc.TryGetValue(name,out addio);
        return addio;
    }
}
