/*
 * Runs one timed run-and-dodge mode. The manager keeps itself a fixed distance ahead of the
 * camera, and from that spot it spawns coins, map tiles, question marks, chests, mines and
 * lightning obstacles as distance and time grow. Start loads the chosen skill levels into db and
 * starts two repeating timers. AddTime counts seconds and drains health, while ShengchengJinbi
 * spawns by distance and steps difficulty every 30 seconds. Picked-up items fill three stackable
 * slots that the UI uses by index, and each use starts a timed effect guarded by a flag. Obstacle
 * hits cost health unless invincible, and zero health ends the run.
 */
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


public class KuangdongManager : MonoBehaviour
{

    public enum KuangDongZhangAiType
    {
        Shiqiu1,//水雷
        Shiqiu2,
        ShiqiuHuo,
        Dian_Heng,
        Dian_Shu,
        Dian_Heng2,
        Dian_Shu2,
        Dian_Heng2Shu2,
        Dian_X,
        Shandian,
    }


    /// <summary>
    /// Set in Awake, so the most recently awoken manager is the one Instance returns.
    /// </summary>
    private static KuangdongManager _instance;
    public static KuangdongManager Instance
    {
        get { return _instance; }
    }


    private float ZhangaiTimeUp = 0;//障碍刷新间隔增加的时间
    private float ZhangaiShuaxinTimeUp = 0;//障碍刷新滞后时间增加



    #region 技能

    KuangdongSkill kdskill1 = null;
    KuangdongSkill kdskill2 = null;
    KuangdongSkill kdskill3 = null;
    #endregion


    #region 参数、数据
    public int kdtime;//狂虐总时间
    #endregion


    #region 障碍物预制物
    //爆炸提示
    public GameObject ShiqiuBaozhaPrefab;//水雷爆炸
    public GameObject BeidianTexiao;//被电爆炸
    public GameObject WenhaoPrefab;

    //前障
    public GameObject qianzudang;

    //两种水雷
    public KuangdongZhangAi shiqiu1prefab;
    public KuangdongZhangAi shiqiu2prefab;

    /// <summary>
    /// Holds only the last mine spawned by InstShuqiu; every spawned mine is also kept in
    /// zhangaiList.
    /// </summary>
    private KuangdongZhangAi shiqiu;


    #region 箱子
    public Kuangdong_Baoxiang baoxiangprefab;
    #endregion

    #region 电
    public KuangdongZhangAi dian1prefab;
    public KuangdongZhangAi dian2prefab;
    public KuangdongZhangAi dian3prefab;
    public KuangdongZhangAi dian4prefab;
    public KuangdongZhangAi dian5prefab;
    public KuangdongZhangAi dian6prefab;

    private KuangdongZhangAi dian;
    #endregion


    /// <summary>
    /// 记录生成对象
    /// </summary>
    public List<KuangdongZhangAi> zhangaiList = new List<KuangdongZhangAi>();


    #endregion


    #region 道具

    public KuangdongJinbiList jinbiprefab;
    /// <summary>
    /// Distance threshold for the next coin row; ShengchengJinbi raises it by 12 each time a row
    /// spawns.
    /// </summary>
    private int shengchengjinbijuli = 0;
    /// <summary>
    /// Raised by 20 for each coin through GetJinbi and pushed to the UI.
    /// </summary>
    public int huodeJinbi = 0;//得到的金币数


    /// <summary>
    /// The first chest appears after 80 units of travel, then one every further 100 units.
    /// </summary>
    int baoxiangshengchengjuli = 80;//宝箱生成间距
    /// <summary>
    /// Sequential reward ID given to each chest, starting at 0.
    /// </summary>
    int baoxiangnmuber = 0;//宝箱序号
    public Text huodejinbiText;
    #endregion


    #region 速度等

    /// <summary>
    /// Halved, it bounds the chance of a second mine; minus its remainder mod 2, it bounds the
    /// mine-type roll in Shiqiu.
    /// </summary>
    int shiqiuSuijiMax = 4;
    /// <summary>
    /// Straight-line distance from the start position, updated only when Update moves the manager
    /// forward.
    /// </summary>
    public float qianjinJuli;//行进距离
    private Vector3 pos;
    private Vector3 yuandianpos;
    /// <summary>
    /// True for 5 seconds plus the skill time after the slow power-up, so obstacles spawned in
    /// that window are slowed too.
    /// </summary>
    private bool isjiansu = false;//受影响的速度
    public bool isXiJinbi = false;//3振荡吸金币效果

    public bool iswudu = false;//无敌

    /// <summary>
    /// Its z is set to 1.9 in Start, giving the lane offset that InstShuqiu adds or subtracts for
    /// the outer lanes.
    /// </summary>
    Vector3 shengchengpos = Vector3.zero;
    /// <summary>
    /// Local x of the newest map tile; each new tile is placed 18.8 further along.
    /// </summary>
    public float mapnumber = 37.6f;
    /// <summary>
    /// Taken from HeroManager.hero2 in Start; it receives the stun, shock and slow calls and
    /// parents the shield effect.
    /// </summary>
    PlayerMove hero_sn;
    #endregion

    #region 地图相关

    public GameObject map;//地图
    public GameObject mapprent;
    public GameObject guangbo;
    #endregion

    #region UI相关
    /// <summary>
    /// Raised once per 30-second difficulty step and by UpLevel.
    /// </summary>
    public int level;
    public int tili;

    [HideInInspector]
    public KuangdongUImanager uimanager;
    #endregion
    #region 技能相关


    public KuangDongSkillDB db;

    /// <summary>
    /// Stun time for shocks and slows; Start sets it to 4 minus 0.1 per XuanyunTime level, so level
    /// 5 gives 3.5 seconds.
    /// </summary>
    float beidianTime;
    /// <summary>
    /// Stun time for collisions, 3 minus 0.1 per XuanyunTime level, so always 1 second shorter than
    /// beidianTime.
    /// </summary>
    float xuanyunTime;
    /// <summary>
    /// Extra seconds added to every power-up duration, at 0.1 per SkillTimeLevel; level 10 adds 1
    /// second.
    /// </summary>
    float buffTime;
    #endregion
    #region 音效


    public AudioSource adio;

    #endregion
    /// <summary>
    /// Raised by one per difficulty step; half of it is added to obstacle speeds.
    /// </summary>
    private int moveSpeedUp = 0;//移动速度提升

    public int huodebaoxiangshu;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        // InitXinxi must run first because the rest of Start reads db.
        InitXinxi();
        hero_sn = HeroManager.Instance.hero2;

        // Both timers start at once; the spawn check runs every 2 seconds and the clock every
        // second.
        InvokeRepeating("ShengchengJinbi", 0, 2f);
        InvokeRepeating("AddTime", 0, 1f);

        pos.y = transform.position.y;
        pos.z = transform.position.z;
        yuandianpos = transform.position;

        // With z at 1.9, mines spawn at the manager's z, or 1.9 to either side of it.
        shengchengpos.z = 1.9f;
        #region 技能
        // Health starts at 80 plus the extra-health skill level, before any cap.
        tili = 80 + db.FujiaTili;

        HeroManager.Instance.xuanzehero.kuangdongmovespeed = db.MoveSpeed_KD;
        HeroManager.Instance.xuanzehero.ChangeMoveSpeed();

        beidianTime = 4 - db.XuanyunTime * 0.1f;
        xuanyunTime = 3 - db.XuanyunTime * 0.1f;
        buffTime = db.SkillTimeLevel * 0.1f;
        #endregion
        uimanager = HeroManager.Instance.kuangdongui;
    }

    void Update()
    {
        // Keeps the spawn point 25 units ahead of the camera, but only ever moving forward, so the
        // spawn point never goes back.
        pos.x = HeroManager.Instance.dangqiancame.transform.position.x + 25f;
        if (pos.x >= transform.position.x)
        {
            transform.position = pos;
            qianjinJuli = Vector3.Distance(yuandianpos, transform.position);
        }
    }

    /// <summary>
    /// Fills db from the player's chosen skill IDs. Each TryGetValue miss leaves skillText null, and
    /// the next line reads from it.
    /// </summary>
    private void InitXinxi()
    {
        
        KuangDongDB kuangdongData = UserManager.Instance.U.KuangDongData;
        db = new KuangDongSkillDB();//赋值技能

        KuangDongSkillTextDB skillText;
        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill1ID_Jinbi, out skillText);
        db.JinbiBeishu = skillText.Number;

        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill2ID_Speed, out skillText);
        db.MoveSpeed_KD = skillText.Number;

        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill3ID_XuanyunTime, out skillText);
        db.XuanyunTime = skillText.Number;

        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill4ID_FujiaTili, out skillText);
        db.FujiaTili = skillText.Number;

        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill5ID_SkillTime, out skillText);
        db.SkillTimeLevel = skillText.Number;

        GameText.Instance.KuangdongskilldbDict.TryGetValue(kuangdongData.Skill6ID_MeciTili, out skillText);
        db.MeiciZengjiaTili = skillText.Number;
    }

    #region 健康值
    /// <summary>
    /// Adds health only while the player still has some, plus the per-pickup skill bonus, capped at
    /// 100; for example 95 + 10 + 2 becomes 100.
    /// </summary>
    public void GetTili(int i)//得到健康值
    {
        if (tili > 0)
        {
            tili = tili + i + db.MeiciZengjiaTili;
        }
        if (tili > 100)
        {
            tili = 100;
        }
    }
    /// <summary>
    /// Removes health and ends the run at zero; the clamp keeps the bar from showing negative
    /// values.
    /// </summary>
    public void TiliChange(int i)
    {
        tili -= i;
        if (tili <= 0)
        {
            tili = 0;
            GameOver();//gameover
        }
        // When the UI reference is still missing it is fetched here, and the bar is next refreshed
        // on the following call.
        if (uimanager == null)
        {
            uimanager = HeroManager.Instance.kuangdongui;
        }
        else
        {
            uimanager.TilitiaoUpdata(tili);//更新血条
        }
    }
    #endregion
    #region 默认方法
    /// <summary>
    /// 加时间，减体力
    /// </summary>
    void AddTime()
    {
        // Runs once a second, so with no pickups the starting 80 health lasts about 80 seconds.
        kdtime += 1;
        TiliChange(1);
    }

    /// <summary>
    /// Both obstacle kinds repeat at 6 minus the number of previous difficulty steps, so the
    /// intervals go 6, 5, 4, 3 and 2 seconds.
    /// </summary>
    void Shengcheng()
    {
        InvokeRepeating("Shiqiushengcheng", 0, 6 - ZhangaiShuaxinTimeUp);
        InvokeRepeating("Shandian", 0, 6 - ZhangaiShuaxinTimeUp);

    }
    /// <summary>
    /// Cancels the obstacle timers so Shengcheng can restart them with a shorter interval.
    /// </summary>
    void Stop()
    {
        CancelInvoke("Shiqiushengcheng");
        CancelInvoke("Shandian");
    }


    public void Shiqiushengcheng()
    {
        // With shiqiuSuijiMax at 4 this is 0 or 1, so a second mine spawns on about half of the
        // calls.
        int suiji = UnityEngine.Random.Range(0, shiqiuSuijiMax / 2);
        bool shifou = false;
        switch (suiji)
        {
            case 0:
                shifou = true;
                break;
            case 1:
            case 2:
                shifou = false;
                break;

        }
        Shiqiu();
        if (shifou == true)//一定几率
        {
            Shiqiu();
        }
    }
    public void Shiqiu()
    {
        // Picks from 0 to 3, so shiqiu1prefab is chosen for three of the four results and
        // shiqiu2prefab for one.
        int i = UnityEngine.Random.Range(0, (shiqiuSuijiMax - shiqiuSuijiMax % 2));
        switch (i)
        {
            case 0:
                InstShuqiu(shiqiu1prefab);
                break;
            case 1:
                InstShuqiu(shiqiu2prefab);
                break;
            default:
                InstShuqiu(shiqiu1prefab);
                break;
        }
    }
    private void InstShuqiu(KuangdongZhangAi qiu)
    {
        // Lane 0 is offset +shengchengpos, lane 1 is the manager's own position and lane 2 is
        // offset −shengchengpos.
        int lane = UnityEngine.Random.Range(0, 3);
        // Speed range shifts up by half a unit per difficulty step; at moveSpeedUp 2 it is 4 to
        // 14.
        float speed = UnityEngine.Random.Range(3f + moveSpeedUp / 2f, 13f + moveSpeedUp / 2f);
        shiqiu = GameObject.Instantiate(qiu);
        shiqiu.moveSpeed = speed;
        shiqiu.manager = this;
        switch (lane)
        {
            case 0:
                shiqiu.transform.position = transform.position + shengchengpos;
                break;
            case 1:
                shiqiu.transform.position = transform.position;
                break;
            case 2:
                shiqiu.transform.position = transform.position - shengchengpos;
                break;
        }
        zhangaiList.Add(shiqiu);
        // Mines spawned while the slow power-up is on get the full slow duration again from their
        // own spawn time.
        if (isjiansu == true)
        {
            shiqiu.Jiansu(5 + buffTime);
        }
    }

    public void Shandian()
    {
        // a picks one of six prefabs; b gives prefabs 1, 3 and 6 their animation on about half of
        // their spawns.
        int a = UnityEngine.Random.Range(0, 6);
        int b = UnityEngine.Random.Range(0, 2);
        switch (a)
        {
            case 0:
                if (b == 0)
                {
                    Shengchengshandian(dian1prefab, true);

                }
                else
                {
                    Shengchengshandian(dian1prefab);
                }
                break;
            case 1:
                Shengchengshandian(dian2prefab);
                break;
            case 2:
                if (b == 0)
                {
                    Shengchengshandian(dian3prefab, true);
                }
                else
                {
                    Shengchengshandian(dian3prefab);
                }

                break;
            case 3:
                Shengchengshandian(dian4prefab);
                break;
            case 4:
                Shengchengshandian(dian5prefab);
                break;
            case 5:
                if (b == 0)
                {
                    Shengchengshandian(dian6prefab, true);
                }
                else
                {
                    Shengchengshandian(dian6prefab);
                }
                break;
        }
    }

    void Shengchengshandian(KuangdongZhangAi shandian, bool isdong = false)
    {
        shandian = GameObject.Instantiate(shandian);
        shandian.manager = this;
        // Lightning starts at speed 2 and gains 0.5 per difficulty step.
        shandian.moveSpeed = 2f + moveSpeedUp / 2f;
        // The animation is switched on only when the prefab has one, so the flag is ignored for
        // prefabs without it.
        if (isdong == true && shandian.donghua != null)
        {
            shandian.donghua.enabled = true;
        }
        // Only x follows the manager; y and z stay as set on the prefab.
        shandian.transform.position = new Vector3(transform.position.x, shandian.transform.position.y, shandian.transform.position.z);
        zhangaiList.Add(shandian);
        if (isjiansu == true)
        {
            shandian.Jiansu(5 + buffTime);
        }
    }


    /// <summary>
    /// 生成金币，障碍物，箱子
    /// </summary>
    private void ShengchengJinbi()
    {
        //---金币
        if (shengchengjinbijuli < qianjinJuli)
        {
            // At most one coin row spawns per 2-second tick, in lane z 3, 0.9 or 5.
            int lane = UnityEngine.Random.Range(0, 3);
            shengchengjinbijuli = shengchengjinbijuli + 12;
            KuangdongJinbiList jinbi = GameObject.Instantiate(jinbiprefab);

            switch (lane)
            {
                case 0:
                    jinbi.transform.position = new Vector3(transform.position.x, jinbi.transform.position.y, 3f);
                    break;
                case 1:
                    jinbi.transform.position = new Vector3(transform.position.x, jinbi.transform.position.y, 0.9f);
                    break;
                case 2:
                    jinbi.transform.position = new Vector3(transform.position.x, jinbi.transform.position.y, 5f);
                    break;
            }
        }

        //----地图
        if (mapnumber - 18.8 < qianjinJuli + 6)
        {
            mapnumber = mapnumber + 18.8f;           // 每块地图16 偏移18.8
            GameObject map1 = GameObject.Instantiate(map);
            map1.transform.SetParent(mapprent.transform);
            map1.transform.localPosition = new Vector3(mapnumber, 0, -0.3f);

            //---问号
            float y = UnityEngine.Random.Range(0.5f, 5f);
            GameObject wenhaf = GameObject.Instantiate(WenhaoPrefab);
            wenhaf.transform.position = new Vector3(transform.position.x, wenhaf.transform.position.y, y);
        }

        //---时间控制障碍物生成（极限150s）
        if (ZhangaiTimeUp < kdtime && ZhangaiTimeUp < 150)//30秒加速一次
        {
            ZhangaiTimeUp = ZhangaiTimeUp + 30;
            level++;
            moveSpeedUp++;
            // The old timers must be cancelled first, or each step would add another set of
            // spawners.
            Stop();
            Shengcheng();
            // The increment comes after Shengcheng, so the first step uses a 6-second interval.
            ZhangaiShuaxinTimeUp++;
        }

        //----箱子
        if (baoxiangshengchengjuli < qianjinJuli)
        {
            // Moves the chest threshold 100 units on, so later chests come at 180, 280 and beyond.
            baoxiangshengchengjuli += 100;
            Kuangdong_Baoxiang bx = GameObject.Instantiate(baoxiangprefab);
            bx.transform.position = new Vector3(transform.position.x, bx.transform.position.y, bx.transform.position.z);
            bx.jiangliID = baoxiangnmuber;
            baoxiangnmuber++;
        }
    }
    #endregion

    private void HuifuSudu()
    {
        isjiansu = false;
    }

    #region 技能

    /// <summary>
    /// Slows obstacles already on screen; new spawns check isjiansu. It lasts 5 + buffTime, as the
    /// UI shows.
    /// </summary>
    public void ZhangaiJiansu()//障碍减速
    {
        for (int i = 0; i < zhangaiList.Count; i++)
        {
            zhangaiList[i].Jiansu(5 + buffTime);
        }
        isjiansu = true;
        // Clearing isjiansu after the same duration stops new spawns from being slowed once the
        // effect ends.
        Invoke("HuifuSudu", 5 + buffTime);
    }
    public void JiaSu()//加速
    {
        HeroManager.Instance.xuanzehero.Jiasu(5f + buffTime);
    }
    private void Wudi()//无敌
    {
        iswudu = true;
        Invoke("UnWudi", 6f + buffTime);
        // The shield is parented to the hero and removed after the same 6 + buffTime seconds that
        // invincibility lasts.
        SkillEffect dunqiang = GameObject.Instantiate(HeroManager.Instance.zsskillmanager.dunqiangeffect);
        dunqiang.transform.SetParent(hero_sn.transform);
        dunqiang.transform.localPosition = Vector3.zero;
        dunqiang.deleteTime = 6 + buffTime;
    }
    private void UnWudi()
    {
        iswudu = false;
    }

    private void Xijinbi()//吸金币
    {
        isXiJinbi = true;
        Invoke("Unxijinbi", 5f + buffTime);
    }
    private void Unxijinbi()
    {
        isXiJinbi = false;
    }

    private void Zhadan()//炸弹
    {
        // Spawns the blast at the hero's x, keeping the prefab's own y and z.
        GameObject zhadan = Instantiate(guangbo);
        zhadan.transform.position = new Vector3(HeroManager.Instance.xuanzehero.transform.position.x, zhadan.transform.position.y, zhadan.transform.position.z);

    }



    #endregion
    #region 道具得到
    public void GetJinbi()
    {
        PlayAdion("kd_huodejinbi");
        huodeJinbi = huodeJinbi + 20;
        uimanager.JinbiShow(huodeJinbi);
    }

    /// <summary>
    /// Resets the hero to local (0, 0, 1.2) and moves the manager to x 26.3; Update then moves it
    /// only once the camera-based x catches up.
    /// </summary>
    public void UpLevel()//升级函数
    {
        level++;
        HeroManager.Instance.xuanzehero.transform.localPosition = new Vector3(0, 0, 1.2f);
        transform.position = new Vector3(26.3f, 0, 3f);
    }
    
    /// <summary>
    /// 道具得到
    /// </summary>
    public void GetDaoju()
    {
        PlayAdion("kd_huodedaoju");
        // Each of the five power-ups is equally likely.
        int a = UnityEngine.Random.Range(0, 5);
        switch (a)
        {
            case 0:
                AddKuangdongSkill(KuangdongSkill.KuangdongSkillType.Jiansu);
                break;
            case 1:
                AddKuangdongSkill(KuangdongSkill.KuangdongSkillType.Jiasu);
                break;
            case 2:
                AddKuangdongSkill(KuangdongSkill.KuangdongSkillType.Wudi);
                break;
            case 3:
                AddKuangdongSkill(KuangdongSkill.KuangdongSkillType.Xijinbi);
                break;
            case 4:
                AddKuangdongSkill(KuangdongSkill.KuangdongSkillType.Zhadan);
                break;
        }
    }

    /// <summary>
    /// Three slots: a matching type stacks up to 3, a new type takes the first empty slot, and the
    /// pickup is dropped when the stack is full or all slots hold other types.
    /// </summary>
    private void AddKuangdongSkill(KuangdongSkill.KuangdongSkillType type)
    {
        if (kdskill1 != null && kdskill1.type == type)
        {
            if (kdskill1.Count < 3)
            {
                kdskill1.Count++;
                uimanager.ChangeCount(0, kdskill1.Count);
            }
        }
        else if (kdskill2 != null && kdskill2.type == type)
        {
            if (kdskill2.Count < 3)
            {
                kdskill2.Count++;
                uimanager.ChangeCount(1, kdskill2.Count);
            }
        }
        else if (kdskill3 != null && kdskill3.type == type)
        {
            if (kdskill3.Count < 3)
            {
                kdskill3.Count++;
                uimanager.ChangeCount(2, kdskill3.Count);
            }
        }
        else if (kdskill1 == null)
        {
            kdskill1 = new KuangdongSkill();
            kdskill1.type = type;
            kdskill1.Count = 1;

            uimanager.KuangdongSkillShow(kdskill1.type, 0, kdskill1.Count);
        }
        else if (kdskill2 == null)
        {
            kdskill2 = new KuangdongSkill();
            kdskill2.type = type;
            kdskill2.Count = 1;

            uimanager.KuangdongSkillShow(kdskill2.type, 1, kdskill2.Count);
        }
        else if (kdskill3 == null)
        {
            kdskill3 = new KuangdongSkill();
            kdskill3.type = type;
            kdskill3.Count = 1;

            uimanager.KuangdongSkillShow(kdskill3.type, 2, kdskill3.Count);
        }
    }

    /// <summary>
    /// i is the slot index 0 to 2; on success the count drops, the UI gets the new count, even 0,
    /// and an empty slot is freed for a new type.
    /// </summary>
    public void UserDaojuByImager(int i)
    {
        switch (i)
        {
            case 0:
                if (kdskill1 != null)
                {
                    bool zheng = UserDaojuByType(kdskill1.type, 0);
                    if (zheng)
                    {
                        kdskill1.Count--;
                        uimanager.KuangdongSkillShow(kdskill1.type, 0, kdskill1.Count);
                        if (kdskill1.Count <= 0)
                        {
                            kdskill1 = null;
                        }
                    }
                    else
                    {
                        // Shows a message looked up from YuYanChange when the effect is already
                        // running.
                        UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40016]);
                    }
                }
                break;
            case 1:
                if (kdskill2 != null)
                {
                    bool zheng = UserDaojuByType(kdskill2.type, 1);
                    if (zheng)
                    {
                        kdskill2.Count--;
                        uimanager.KuangdongSkillShow(kdskill2.type, 1, kdskill2.Count);
                        if (kdskill2.Count <= 0)
                        {
                            kdskill2 = null;
                        }
                    }
                    else
                    {
                        UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40016]);
                    }
                }
                break;
            case 2:
                if (kdskill3 != null)
                {
                    bool zheng = UserDaojuByType(kdskill3.type, 2);
                    if (zheng)
                    {
                        kdskill3.Count--;
                        uimanager.KuangdongSkillShow(kdskill3.type, 2, kdskill3.Count);
                        if (kdskill3.Count <= 0)
                        {
                            kdskill3 = null;
                        }
                    }
                    else
                    {
                        UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40016]);
                    }
                }
                break;
        }
    }

    public void GetDebuffShow(KuangdongSkill.KuangdongSkillType type, float time)
    {
        // Debuff indices 3 to 5 sit after the three item slots, 0 to 2, in the UI.
        switch (type)
        {
            case KuangdongSkill.KuangdongSkillType.Xuanyun_me:
                uimanager.UserSkillShow(3, time);
                break;
            case KuangdongSkill.KuangdongSkillType.Beidian_me:
                uimanager.UserSkillShow(4, time);
                break;
            case KuangdongSkill.KuangdongSkillType.Jiansu_me:
                uimanager.UserSkillShow(5, time);
                break;
        }
    }
    /// <summary>
    /// Returns false without consuming the item when the same effect is already active; the bomb
    /// always succeeds.
    /// </summary>
    bool UserDaojuByType(KuangdongSkill.KuangdongSkillType type, int i)
    {
        bool result = false;
        switch (type)
        {
            case KuangdongSkill.KuangdongSkillType.Jiansu:
                if (isjiansu == false)
                {
                    result = true;
                    ZhangaiJiansu();
                    uimanager.UserSkillShow(i, 5 + buffTime);
                }
                break;
            case KuangdongSkill.KuangdongSkillType.Jiasu:
                if (HeroManager.Instance.xuanzehero.isjiasu == false)
                {
                    result = true;
                    JiaSu();
                    uimanager.UserSkillShow(i, 5 + buffTime);
                }
                break;
            case KuangdongSkill.KuangdongSkillType.Wudi:
                if (iswudu == false)
                {

                    result = true;
                    uimanager.UserSkillShow(i, 6 + buffTime);
                    Wudi();
                }
                break;
            case KuangdongSkill.KuangdongSkillType.Xijinbi:
                if (isXiJinbi == false)
                {

                    result = true;
                    uimanager.UserSkillShow(i, 5 + buffTime);
                    Xijinbi();
                }
                break;
            case KuangdongSkill.KuangdongSkillType.Zhadan:
                result = true;
                Zhadan();
                break;
        }
        return result;
    }

    #endregion
    #region 被攻击
    public void Beidian()//被电
    {
        if (iswudu == false)
        {
            TiliChange(3);
            hero_sn.Beidianji(beidianTime);
            // Audio is stopped when the shock ends; because clips share one source, this also
            // stops any clip started since.
            Invoke("Unbeidian", beidianTime);

            PlayAdion("beidian");

            GetDebuffShow(KuangdongSkill.KuangdongSkillType.Beidian_me, beidianTime);
        }
    }
    private void Unbeidian()
    {
        adio.Stop();
    }
    public void BeiZhuang()//被撞
    {
        // The hit sound plays even while invincible; only the damage and stun are skipped.
        PlayAdion("beishitouzhuang");
        if (iswudu == false)
        {
            TiliChange(3);
            hero_sn.Xuanyun(xuanyunTime);
            GetDebuffShow(KuangdongSkill.KuangdongSkillType.Xuanyun_me, xuanyunTime);
        }
    }
    public void Beijiansu()//被减速
    {
        if (iswudu == false)
        {
            // Uses the shock duration and passes 0.5f to the hero's Jiansu.
            hero_sn.Jiansu(beidianTime, 0.5f);
            GetDebuffShow(KuangdongSkill.KuangdongSkillType.Jiansu_me, beidianTime);
        }
    }
    #endregion

    #region 游戏结束
    public void GameOver()
    {
        // Cancels all pending Invoke and InvokeRepeating calls on this component, including the
        // clock and every spawner.
        CancelInvoke();
        uimanager.JieshuShow();
    }

    public void CanInvke()
    {
        CancelInvoke();
    }
    #endregion

    #region 音乐播放
    public void PlayAdion(string adname)
    {
        // All sounds share one AudioSource, so a new clip cuts off the one playing.
        adio.clip = AudioManager.Instance.GgetAdio(adname);
        adio.Play();
    }
    #endregion

    public void QianzudangShow() 
    {
        qianzudang.SetActive(true);
        // Places the barrier 5 units ahead of the hero at z 2.8.
        qianzudang.transform.position = new Vector3(hero_sn.transform.position.x + 5, 0, 2.8f);
    }

}
