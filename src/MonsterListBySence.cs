/*
 * Holds the scene's live monsters in one shared list reached through Instance, which is set in
 * Awake and so is null until then; the list is filled and emptied by Map1_1Manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterListBySence : MonoBehaviour {

    private static MonsterListBySence _instance;
    public List<MonsterMove> monsterListBysence = new List<MonsterMove>();
    public static MonsterListBySence Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        _instance = this;
    }
}
