/*
 * Holds two shared SkillEffect lists, one for heroes and one for monsters, reachable through
 * Instance once Awake has run; nothing here adds to them or clears them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillEffectListManager : MonoBehaviour
{

    private static SkillEffectListManager _instance;
    public List<SkillEffect> heroSkillEffectList = new List<SkillEffect>();
    public List<SkillEffect> monsterSkillEffectList = new List<SkillEffect>();

    public static SkillEffectListManager Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }
}
