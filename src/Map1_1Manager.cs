/*
 * Spawn data comes from GameText.SenceMonstDBList, filtered by MapID and wave. Monster IDs are
 * shifted by the boss difficulty (0, 1 or 2) and matched against prefab IDs. Every spawned monster
 * or boss goes into the shared MonsterListBySence list, which Start empties first and Chuansong
 * checks before letting the hero through to the boss map. Start also points all three heroes'
 * mapmanager at this instance and records MapID in HeroManager.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;


/// <summary>
/// Per-map setup: clears the previous map's monsters, spawns this map's monsters, plays the scene's
/// music and runs the portal check in level maps.
/// </summary>
public class Map1_1Manager : MonoBehaviour {
    /// <summary>
    /// MapID selects the spawn rows and becomes HeroManager.atmapid; mapid is the boss map that
    /// Chuansong switches to.
    /// </summary>
    public int MapID;
    
    public  SkillEffect zhuangshitou;
    public  MonsterMove boss;
    public HeroManager.SenceType type;
    public int mapid;
    public List<MonsterMove> MonstPrafab = new List<MonsterMove>();
    
    void Awake(){
    }
    // Use this for initialization
    void Start()
    {
        
            // Each leftover monster is destroyed before the list is cleared, so this map starts
            // with an empty registry.
            if (MonsterListBySence.Instance.monsterListBysence.Count > 0)
            {
                foreach (MonsterMove monster in MonsterListBySence.Instance.monsterListBysence)
                {
                    monster.DestroyMonster();
                }
                MonsterListBySence.Instance.monsterListBysence.Clear();
            }

        HeroManager.Instance.hero1.mapmanager = this;
        HeroManager.Instance.hero2.mapmanager = this;
        HeroManager.Instance.hero3.mapmanager = this;
        MapQieHuan.Instance.Shuaguai();
        if (type == HeroManager.SenceType.Xiao)
        {
            // The portal check starts after 5 seconds and then runs every second.
            InvokeRepeating("Chuansong", 5, 1);
        }
        PlayBgmAduio.ad.ChangeMap(type);

        // The buff shop opens on boss maps only while istongguo is false.
        if (type == HeroManager.SenceType.Boss && !HeroManager.Instance.istongguo)
        {
            BuyBuffManager.Instance.Show();
        }
        HeroManager.Instance.atmapid = MapID;
        if (type == HeroManager.SenceType.Xiao)
        {
            // Entering a level map costs 5 stamina.
            UserManager.Instance.AddTili(-5);
        }
    }

    /// <summary>
    /// 根据场景类型初始化怪物
    /// </summary>
    
    public void InitMapMonster()
    {
        // Uses HeroManager.sencetype rather than this map's type field. Level maps spawn wave 0,
        // and boss maps load the boss data for the current difficulty, then call boss.InitBoss.
        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Xiao)
        {
            Shuguai(0);
        }
        else
            if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss)
            {
                switch(HeroManager.Instance.bossNandu)
                {
                    case KillBossData.KillBossType.Putong:
                        // The difficulty shifts the ID by 0, 1 or 2; for example, boss ID 3001 on
                        // Kuannan loads entry 3002.
                        InitBoss(boss.ID);
                        break;
                    case KillBossData.KillBossType.Kuannan:
                        InitBoss(boss.ID+1);
                        break;
                    case KillBossData.KillBossType.Diyu:
                        InitBoss(boss.ID+2);
                        break;

                }
                boss.InitBoss();
               
            }
    }
    public void Shuguai(int boshu)
    {
            // Scans every row and spawns once for each row whose MapID and wave both match.
            for (int i = 0; i < GameText.Instance.SenceMonstDBList.Count; i++)
            {
                if (GameText.Instance.SenceMonstDBList[i].MapID == MapID)
                {
                if (GameText.Instance.SenceMonstDBList[i].Boshu == boshu)
                {
                    Shengchengguaiwu(GameText.Instance.SenceMonstDBList[i]);
                }
                }
            }
    }
    void InitBoss(int id)
    {
        MonsterDB db=null;
        GameText.Instance.MonsterDict.TryGetValue(id, out db);
        boss.db = db;
        // All three heroes get the boss as their initXuanzhuanPos.
        HeroManager.Instance.zsskillmanager.pm.initXuanzhuanPos = boss.gameObject;
        HeroManager.Instance.snskillmanager.pm.initXuanzhuanPos = boss.gameObject;
        HeroManager.Instance.jlskillmanager.pm.initXuanzhuanPos = boss.gameObject;
        MonsterListBySence.Instance.monsterListBysence.Add(boss);
    }
    void Shengchengguaiwu(SenceMonsterDB senceMonster)
    {
        MonsterDB mst = null;
        int nanduPianyi = 0;
        switch (HeroManager.Instance.bossNandu)
        {
            case KillBossData.KillBossType.Putong:
                nanduPianyi=0;
                break;
            case KillBossData.KillBossType.Kuannan:
                nanduPianyi=1;
                break;
            case KillBossData.KillBossType.Diyu:
                nanduPianyi=2;
                break;
        }
        
            // Loads the shifted ID and then spawns each prefab whose ID plus the same shift equals
            // it, which means prefab ID equals the row's MonsterID. For example, row 2001 on Diyu
            // loads 2003 and matches prefab 2001.
            GameText.Instance.MonsterDict.TryGetValue(senceMonster.MonsterID + nanduPianyi, out mst);
            if (mst != null)
            {
                for (int i = 0; i < MonstPrafab.Count; i++)
                {
                    if (MonstPrafab[i].ID+nanduPianyi == mst.ID)
                    {
                        MonsterMove monster = Instantiate(MonstPrafab[i]);
                        monster.db = mst;
                        // X, Z and yaw come from the row, while the height keeps the prefab's own
                        // y.
                        monster.transform.position = new Vector3(senceMonster.Posx, monster.transform.position.y, senceMonster.Posz);
                        monster.transform.rotation = Quaternion.Euler(new Vector3(0, senceMonster.Jiaodu, 0));
                        MonsterListBySence.Instance.monsterListBysence.Add(monster);
                        if (mst.Isboss)
                        {
                            HeroManager.Instance.zsskillmanager.pm.initXuanzhuanPos = monster.gameObject;
                            HeroManager.Instance.snskillmanager.pm.initXuanzhuanPos = monster.gameObject;
                            HeroManager.Instance.jlskillmanager.pm.initXuanzhuanPos = monster.gameObject;
                        }
                    }
                }
            }
    }
    /// <summary>
    /// 传送
    /// </summary>
    void Chuansong()
    {
        // Once the selected hero passes x = 45.5 the map changes to the boss map, but only when no
        // monsters remain. Otherwise prompt 40008 is shown again on every one-second check.
        if (HeroManager.Instance.xuanzehero.transform.position.x > 45.5f)
        {
            if (MonsterListBySence.Instance.monsterListBysence.Count == 0)
            {

                MapQieHuan.Instance.QiehuanMap(mapid, HeroManager.SenceType.Boss);
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40008]);
            }
        }
    }

}
