/*
 * Runs a boss fight built from three circles, r, g and b, each with its own Animator, and drives
 * it all from a repeating Attack tick every 0.5 s. Each tick checks which circle the MonsterMove
 * target stands within 3 units of. That circle switches to rapid normal hits while the others stay
 * in Skill and fire timed chains of Invoke calls that drop fireballs, ice balls and a party-wide
 * buff. Fire and ice ground patches are kept in two lists so that each landing can cancel the
 * other kind. When no circle is engaged, a 2 s area blast runs. After 300 s of fighting, every
 * dbdamager-based hit is ten times stronger.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each delayed step checks mo.statType first, so a chain that is still pending when the boss dies
/// ends without spawning or damaging.
/// </summary>
public class Boss1_2Manager : MonoBehaviour
{
    /// <summary>
    /// Source of the boss state, the current target and the base damage mo.db.Damager that every
    /// formula here scales.
    /// </summary>
    public MonsterMove mo;
    public PlayerMove skilltarget;
    public Animator rAim;
    public Animator gAim;
    public Animator bAim;
    public PlayerMove hero1_zs;
    public PlayerMove hero2_sn;
    public PlayerMove hero3_jl;

    /// <summary>
    /// Per-circle state: Attacking while the target stands on that circle, Skill while that circle
    /// may cast, Die once the boss dies.
    /// </summary>
    private MonsterMove.MonsterStat rstart;
    private MonsterMove.MonsterStat gstart;
    private MonsterMove.MonsterStat bstart;
    /// <summary>
    /// Ground centres of the r, g and b circles; the target counts as on a circle when it is under
    /// 3 units from one.
    /// </summary>
    private Vector3 rtatgetpos;
    private Vector3 gtatgetpos;
    private Vector3 btatgetpos;
    /// <summary>
    /// Set while that circle's 1.5 s normal-attack repeat is running, so it is started only once
    /// and cancelled when the target leaves.
    /// </summary>
    private bool israttack;
    private bool isgattack;
    private bool isbattack;
    /// <summary>
    /// True while HuohuanAttace is scheduled, so the repeat is neither started twice nor cancelled
    /// when it is not running.
    /// </summary>
    private bool isAOE;
    /// <summary>
    /// Set on the first tick in Attack state; it starts the Skill cycle, the enrage clock and the
    /// base dbdamager.
    /// </summary>
    private bool isskill;
    private bool isdie;
    /// <summary>
    /// Point the opening fireball and ice ball of each cast fly toward before the falling ball is
    /// spawned.
    /// </summary>
    public Vector3 huoqiupos;
    /// <summary>
    /// Landing point of the current ice ball, shared by Bskillbingqiuqiu and BskillLuodi one second
    /// later.
    /// </summary>
    private Vector3 suijipos;
    private XuetiaoManager xt;
    private SkillEffect sk;
    private Boss1_2DimianEffect dm;

    /// <summary>
    /// Damage base for skill and blast hits: mo.db.Damager at fight start, Damager × 10 after
    /// enrage.
    /// </summary>
    private int dbdamager;

    public SkillEffect huoqiuperfab;
    public SkillEffect bingqiuperfab;
    public SkillEffect baozha;
    public SkillEffect huifu;
    public SkillEffect xuli;
    public SkillEffect xuli2;
    public SkillEffect xuli3;
    public Boss1_2DimianEffect huodm;
    public Boss1_2DimianEffect bingdm;
    public SkillEffect bingqiuluodi;
    public SkillEffect huoqiuluodi;
    public SkillEffect duhuan;

    /// <summary>
    /// Live ice and fire ground patches; each landing searches the opposite list within 3 units.
    /// </summary>
    private List<Boss1_2DimianEffect> bingdimianList= new List<Boss1_2DimianEffect>();
    private List<Boss1_2DimianEffect> huodimianList = new List<Boss1_2DimianEffect>();
    /// <summary>
    /// Ten fixed ground points around the arena; each ice ball lands on one picked at random.
    /// </summary>
    private Vector3[] suijiposlist;

    /// <summary>
    /// False while g sleeps on Putong; it turns true the first time the target steps onto g and
    /// never turns back.
    /// </summary>
    private bool isgjihuo = true;

    /// <summary>
    /// Seconds of fighting, counted in 0.5 s steps by Attack.
    /// </summary>
    private float kuangbaoteime;

    private Assets.Scripts.Model_Scripts.KillBossData.KillBossType nanduType;

    // Use this for initialization
    void Start()
    {
        // Fixed so that later casts can read it before any of them changes it.
        huoqiupos = new Vector3(9.7f, 5.8f, 2.5f);
        mo.ismove = false;
        rtatgetpos = new Vector3(6.6f, 0, 2.5f);
        gtatgetpos = new Vector3(10.6f, 0, -0.2f);
        btatgetpos = new Vector3(11.5f, 0, 4.7f);
        // The whole fight runs on this repeat; Update only handles death.
        this.InvokeRepeating("Attack", 0, 0.5f);

        xt = XuetiaoManager.Instance;
        nanduType = HeroManager.Instance.bossNandu;

        // On Putong, g starts asleep and takes no part in the skill cycle or the area-blast check
        // until it is woken.
        if (nanduType==Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong)
        {
            gAim.SetBool("sleep", true);
            isgjihuo = false;
        }

        suijiposlist = new Vector3[10] { new Vector3(3.9f,0,-2.5f), new Vector3(3.3f, 0, 1.46f), new Vector3(4.2f, 0, 6.4f), new Vector3(7.1f, 0, 9.2f), new Vector3(13.1f, 0, 9.2f), new Vector3(16.9f, 0, 6.9f), new Vector3(16.4f, 0, 1.8f), new Vector3(16f, 0, -1.9f), new Vector3(11.5f, 0, -4f), new Vector3(6.3f, 0, -4.8f) };
    }

    // Update is called once per frame
    void Update()
    {
        // The isdie flag makes this run once, on the first frame the boss is seen dead.
        if (mo.statType == MonsterMove.MonsterStat.Die && !isdie)
        {
            isdie = true;
            // Cancels every Invoke and InvokeRepeating on this component, so Attack, Skill, the
            // normal hits, the blast and pending skill chains all stop.
            this.CancelInvoke();
            bstart = MonsterMove.MonsterStat.Die;
            gstart = MonsterMove.MonsterStat.Die;
            rstart = MonsterMove.MonsterStat.Die;
            bAim.SetBool("die", true);
            gAim.SetBool("die", true);
        }
    }

    //战斗
    void Attack()
    {
        // Once dead, the tick does nothing, so no state or schedule changes after death.
        if (mo.statType==MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Counts only once the fight has started (isskill) and while the boss is alive, since the
        // Die check above returns first.
        if (isskill)
        {
            kuangbaoteime += 0.5f;
        }
        // At 0.5 s per tick, 600 ticks reach 300; dbdamager is then set again on every later tick,
        // with the same result.
        if (kuangbaoteime>=300)
        {
            // Example: Damager 100 gives dbdamager 1000, so a fire landing then deals 3500–4500
            // instead of 350–450.
            dbdamager = mo.db.Damager*10;
        }
        if (mo.statType==MonsterMove.MonsterStat.Attack)
        {
            #region 攻击前状态切换
            // Runs once: the first tick where the boss is in Attack state begins the fight.
            if (!isskill)
            {
                isskill = true;
                if (nanduType==Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong)
                {
                    // First Skill call comes 2 s later, then every 10 s on Putong or every 12 s
                    // otherwise; Skill staggers the three circles inside that period.
                    this.InvokeRepeating("Skill", 2f, 10);
                }
                else
                {
                    this.InvokeRepeating("Skill", 2f, 12);
                }
                // Hero references are read here, at fight start, and every skill hit and buff uses
                // them.
                hero1_zs = HeroManager.Instance.hero1;
                hero2_sn = HeroManager.Instance.hero2;
                hero3_jl = HeroManager.Instance.hero3;
                // Uses the same 300 as the enrage threshold above.
                DaoJiShiManager.Instance.Jishikaishi(300);
                // Sets the base damage before enrage; an enrage already reached is kept because
                // isskill stops this block from running again.
                dbdamager = mo.db.Damager;
            }
            #endregion

            #region 攻击中状态切换
            // The branches are checked in order r, g, b, so a target near two centres engages only
            // the first. A dead target engages none and falls through to the last branch.
            if (Vector3.Distance(mo.target.transform.position, rtatgetpos) < 3 && (mo.target.starttype != PlayerMove.StartType.Die))
            {
                rstart = MonsterMove.MonsterStat.Attacking;
                if (!israttack)
                {
                    israttack = true;
                    // First hit fires at once and then every 1.5 s; cancelling Rskill drops a
                    // fireball cast that is still waiting to start.
                    this.InvokeRepeating("RptAttack", 0, 1.5f);
                    this.CancelInvoke("Rskill");
                }

                // A sleeping g is left alone, so on Putong it does not move to Skill until it has
                // been woken.
                if (isgjihuo)
                {
                    gstart = MonsterMove.MonsterStat.Skill;
                    gAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                    isgattack = false;
                    this.CancelInvoke("GptAttack");
                }

                bstart = MonsterMove.MonsterStat.Skill;
                bAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                isbattack = false;
                this.CancelInvoke("BptAttack");
            }
            else if (Vector3.Distance(mo.target.transform.position, gtatgetpos) < 3 && (mo.target.starttype != PlayerMove.StartType.Die))
            {
                rstart = MonsterMove.MonsterStat.Skill;
                rAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                israttack = false;
                this.CancelInvoke("RptAttack");

                gstart = MonsterMove.MonsterStat.Attacking;
                if (!isgattack)
                {
                    isgattack = true;
                    // Starting g's hits also wakes it for the rest of the fight, so on Putong g
                    // joins the skill cycle and the area-blast check afterwards.
                    this.InvokeRepeating("GptAttack", 0, 1.5f);
                    this.CancelInvoke("Gskill");

                    isgjihuo = true;
                    gAim.SetBool("sleep", false);
                }

                bstart = MonsterMove.MonsterStat.Skill;
                bAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                isbattack = false;
                this.CancelInvoke("BptAttack");
            }
            else if (Vector3.Distance(mo.target.transform.position, btatgetpos) < 3 && (mo.target.starttype != PlayerMove.StartType.Die))
            {
                rstart = MonsterMove.MonsterStat.Skill;
                rAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                israttack = false;
                this.CancelInvoke("RptAttack");

                if (isgjihuo)
                {
                    gstart = MonsterMove.MonsterStat.Skill;
                    gAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                    isgattack = false;
                    this.CancelInvoke("GptAttack");
                }

                bstart = MonsterMove.MonsterStat.Attacking;
                if (!isbattack)
                {
                    isbattack = true;
                    this.InvokeRepeating("BptAttack", 0, 1.5f);
                    this.CancelInvoke("Bskill");
                }
            }
            else
            {
                // No circle is engaged, so all three return to Skill. Here g is set to Skill even
                // while asleep, but Skill() still skips it because of isgjihuo.
                rstart = MonsterMove.MonsterStat.Skill;
                rAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                israttack = false;
                this.CancelInvoke("RptAttack");

                gstart = MonsterMove.MonsterStat.Skill;
                gAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                isgattack = false;
                this.CancelInvoke("GptAttack");

                bstart = MonsterMove.MonsterStat.Skill;
                bAim.transform.localRotation = Quaternion.Euler(11, 270, 0);
                isbattack = false;
                this.CancelInvoke("BptAttack");
            }
            #endregion
        }

        #region 回复术
        // The area blast starts only while no circle is engaged. On Putong g is ignored while it
        // sleeps, because then it never reaches Skill.
        if (nanduType==Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong)
        {
            // Example on Putong with g asleep: r and b in Skill is enough to start the blast.
            if (rstart == MonsterMove.MonsterStat.Skill && bstart == MonsterMove.MonsterStat.Skill && (!isgjihuo || gstart == MonsterMove.MonsterStat.Skill))
            {
                if (!isAOE)
                {
                    isAOE = true;
                    this.InvokeRepeating("HuohuanAttace", 2, 2);
                }
            }
            else
            {
                if (isAOE)
                {
                    isAOE = false;
                    this.CancelInvoke("HuohuanAttace");
                }
            }
        }
        else
        {
            // On other modes g always counts, because it was never put to sleep.
            if (rstart == MonsterMove.MonsterStat.Skill && bstart == MonsterMove.MonsterStat.Skill && gstart == MonsterMove.MonsterStat.Skill)
            {
                if (!isAOE)
                {
                    isAOE = true;
                    this.InvokeRepeating("HuohuanAttace", 2, 2);
                }
            }
            else
            {
                if (isAOE)
                {
                    isAOE = false;
                    this.CancelInvoke("HuohuanAttace");
                }
            }
        }
        #endregion
    }

    //技能
    void Skill()
    {
        #region 火球释放
        // Fireball casts start right away on each Skill tick, while g and b wait 4 s and 6 or 8 s,
        // so the three chains are spread across the period.
        if (rstart == MonsterMove.MonsterStat.Skill)
        {
            Rskill();
        }
        #endregion

        #region 催化术释放
        if (gstart == MonsterMove.MonsterStat.Skill)
        {
            if (isgjihuo)
            {
                // The circle state is read now, not when Gskill runs; stepping onto g later
                // cancels the pending call.
                this.Invoke("Gskill", 4f);
            }
        }
        #endregion

        #region 冰球术释放
        if (bstart == MonsterMove.MonsterStat.Skill)
        {
            // Putong waits 6 s, other modes 8 s, which matches the 10 s and 12 s Skill periods.
            if (nanduType == Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong)
            {
                this.Invoke("Bskill", 6f);
            }
            else
            {
                this.Invoke("Bskill", 8f);
            }
        }
        #endregion
    }

    #region 法阵普通
    //火球释放
    private void RptAttack()
    {
        // Plays the r hit on the target and, half the time, applies buff 50009 to it;
        // Random.Range(0,2) returns 0 or 1.
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        rAim.SetTrigger("attack");
        rAim.transform.LookAt(mo.target.transform);

        if (UnityEngine.Random.Range(0,2)==0)
        {
            Assets.Scripts.Model_Scripts.Buff buff;
            // The buff is passed on even when TryGetValue finds nothing and buff is null.
            GameText.Instance.BuffDict.TryGetValue(50009, out buff);
            BuffManager.Instance.BuffToPlater(mo.target, buff);
        }

        // Damage is dealt only when the target carries buff 50009, at Damager × (1 + number ×
        // 0.01). Example: Damager 100 and number 20 give 120. Without the buff, or for Jingling,
        // this hit deals nothing.
        switch (mo.target.heronameType)
        {
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Zhanshi:
                for (int i = 0; i < hero1_zs.buffList.Count; i++)
                {
                    if (hero1_zs.buffList[i].buff.ID==50009)
                    {
                        // Uses mo.db.Damager, not dbdamager, so enrage does not change normal
                        // hits.
                        mo.target.BeiAttack((int)(mo.db.Damager *(1+ hero1_zs.buffList[i].number*0.01f)));
                        break;
                    }
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Shuangnu:
                for (int i = 0; i < hero2_sn.buffList.Count; i++)
                {
                    if (hero2_sn.buffList[i].buff.ID == 50009)
                    {
                        mo.target.BeiAttack((int)(mo.db.Damager * (1 + hero2_sn.buffList[i].number * 0.01f)));
                        break;
                    }
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Jingling:
                break;
            default:
                break;
        }
    }

    //催化术普通
    private void GptAttack()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Same pattern as RptAttack with buff 50010: no damage unless the target carries it.
        gAim.SetTrigger("attack");
        gAim.transform.LookAt(mo.target.transform);

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            Assets.Scripts.Model_Scripts.Buff buff;
            GameText.Instance.BuffDict.TryGetValue(50010, out buff);
            BuffManager.Instance.BuffToPlater(mo.target, buff);
        }

        switch (mo.target.heronameType)
        {
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Zhanshi:
                for (int i = 0; i < hero1_zs.buffList.Count; i++)
                {
                    if (hero1_zs.buffList[i].buff.ID == 50010)
                    {
                        mo.target.BeiAttack((int)(mo.db.Damager * (1 + hero1_zs.buffList[i].number * 0.01f)));
                        break;
                    }
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Shuangnu:
                for (int i = 0; i < hero2_sn.buffList.Count; i++)
                {
                    if (hero2_sn.buffList[i].buff.ID == 50010)
                    {
                        mo.target.BeiAttack((int)(mo.db.Damager * (1 + hero2_sn.buffList[i].number * 0.01f)));
                        break;
                    }
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Jingling:
                break;
            default:
                break;
        }
    }

    //冰球术普通
    private void BptAttack()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        bAim.SetTrigger("attack");
        bAim.transform.LookAt(mo.target.transform);

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            Assets.Scripts.Model_Scripts.Buff buff;
            GameText.Instance.BuffDict.TryGetValue(50011, out buff);
            BuffManager.Instance.BuffToPlater(mo.target, buff);
        }

        // Unlike r and g, b also hits a target without buff 50011, for plain Damager.
        bool isbuff = false;
        switch (mo.target.heronameType)
        {
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Zhanshi:
                for (int i = 0; i < hero1_zs.buffList.Count; i++)
                {
                    if (hero1_zs.buffList[i].buff.ID == 50011)
                    {
                        mo.target.BeiAttack((int)(mo.db.Damager * (1 + hero1_zs.buffList[i].number * 0.01f)));
                        isbuff = true;
                        break;
                    }
                }
                if (!isbuff)
                {
                    // Example: Damager 100 with no buff deals 100; with buff 50011 and number 50
                    // it deals 150.
                    mo.target.BeiAttack(mo.db.Damager);
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Shuangnu:
                for (int i = 0; i < hero2_sn.buffList.Count; i++)
                {
                    if (hero2_sn.buffList[i].buff.ID == 50011)
                    {
                        mo.target.BeiAttack((int)(mo.db.Damager * (1 + hero2_sn.buffList[i].number * 0.01f)));
                        isbuff = true;
                        break;
                    }
                }
                if (!isbuff)
                {
                    mo.target.BeiAttack(mo.db.Damager);
                }
                break;
            case Assets.Scripts.Model_Scripts.Hero.HeroNameEnum.Jingling:
                break;
            default:
                break;
        }
    }
    #endregion


    #region 法阵狂暴
    /// <summary>
    /// Chooses the fireball target: hero2_sn while alive, then hero3_jl, then hero1_zs even if
    /// dead. It also shows that hero's marker through XuetiaoManager until Huoqiuluodi clears it.
    /// </summary>
    private void GetSkilltarget()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        if (hero2_sn.starttype!=PlayerMove.StartType.Die)
        {
            skilltarget = hero2_sn;
            xt.TargetImageShow(hero2_sn.heronameType);
        }
        else if (hero3_jl.starttype != PlayerMove.StartType.Die)
        {
            skilltarget = hero3_jl;
            xt.TargetImageShow(hero3_jl.heronameType);
        }
        else
        {
            skilltarget = hero1_zs;
            xt.TargetImageShow(hero1_zs.heronameType);
        }
    }

    #region 火球释放
    //召唤术法阵，并开始集火目标
    private void Rskill()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // The target is fixed at the start of the cast; the landing 8 s later hits wherever that
        // hero is then standing.
        GetSkilltarget();
        rAim.SetTrigger("skill2");
        // Timeline: effect at 0.5 s, launch at 3 s, drop at 7 s, landing at 8 s.
        this.Invoke("RskillPush", 3f);

        // Shows the cast text for the 3 s wind-up; the key 60005 selects the monster text.
        xt.MofaShow(false, 3f, YuYanChange.Instanc.Y_Monster[60005]);
        
        this.Invoke("Rskillxulieeffect", 0.5f);
    }

    private void Rskillxulieeffect()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Charge effect at a fixed point above the arena, removed after 3 s through deleteTime.
        sk = MonoBehaviour.Instantiate(xuli);
        sk.transform.position = new Vector3(9.2f, 2.5f, 2.4f);
        sk.deleteTime = 3f;
    }

    //火球群发
    private void RskillPush()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        rAim.SetTrigger("skill2shifa");
        // Launches a fireball from the charge point toward huoqiupos at speed 5; it deals no
        // damage itself.
        sk = MonoBehaviour.Instantiate(huoqiuperfab);
        sk.transform.position = new Vector3(9.2f, 2.5f, 2.4f);
        sk.deleteTime = 1;
        sk.postarte = huoqiupos;
        sk.movespeed = 5;
        this.Invoke("RskillHuoqiu", 4)  ;
    }

    //火球点杀
    private void RskillHuoqiu()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Spawns the fireball 10 units above the target's current position, falling at speed 10.
        sk = MonoBehaviour.Instantiate(huoqiuperfab);
        sk.transform.position = skilltarget.transform.position + new Vector3(0, 10, 0);
        sk.deleteTime = 1;
        // Aims at the position at spawn time; Huoqiuluodi reads the position again one second
        // later.
        sk.postarte = skilltarget.transform.position;
        sk.movespeed = 10;
        // Damage happens here after 1 s, not when the fireball object arrives.
        this.Invoke("Huoqiuluodi", 1f);
    }

    //火球落地
    private void Huoqiuluodi()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // The landing effect follows the target's current position, not where the ball was aimed.
        sk = MonoBehaviour.Instantiate(huoqiuluodi);
        sk.transform.position = skilltarget.transform.position;

        bool isbingdimian = false;
        // Only the first ice patch within 3 units is removed, because of the break; other nearby
        // ice patches remain.
        for (int i = 0; i < bingdimianList.Count; i++)
        {
            if (Vector3.Distance(bingdimianList[i].transform.position,sk.transform.position)<3)
            {
                isbingdimian = true;
                GameObject.Destroy(bingdimianList[i].gameObject);
                bingdimianList.Remove(bingdimianList[i]);
                break;
            }
        }

        // With no ice nearby, a fire patch is left and all three heroes take heavy damage wherever
        // they stand. Example: dbdamager 100 gives 350–450 each, or 400–600 on Diyu, with the
        // float truncated to int.
        if (!isbingdimian)
        {
            dm = MonoBehaviour.Instantiate(huodm);
            dm.transform.position = skilltarget.transform.position;
            dm.ma = this;
            huodimianList.Add(dm);

            sk = MonoBehaviour.Instantiate(baozha);
            sk.transform.position = skilltarget.transform.position;
            if (nanduType!=Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Diyu)
            {
                hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 3.5f, dbdamager * 4.5f));
                hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 3.5f, dbdamager * 4.5f));
                hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 3.5f, dbdamager * 4.5f));
            }
            else
            {
                hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 4f, dbdamager * 6f));
                hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 4f, dbdamager * 6f));
                hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 4f, dbdamager * 6f));
            }
        }
        else
        {
            // Ice under the landing soaks the hit: example dbdamager 100 gives 50–60 each, and no
            // fire patch is created.
            hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.6f));
            hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.6f));
            hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.6f));
        }

        // Clears the marker that GetSkilltarget set.
        xt.ClearTargetImage();
    }
    #endregion

    #region 催化术
    //催化术法阵，攻击无效
    private void Gskill()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Timeline: charge effect at 0.5 s, buff push at 3 s.
        gAim.SetTrigger("skill2");
        this.Invoke("GskillPush", 3f);

        xt.MofaShow(false, 3f, YuYanChange.Instanc.Y_Monster[60007]);

        this.Invoke("Gskillxulieeffect", 0.5f);

    }

    private void Gskillxulieeffect()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        sk = MonoBehaviour.Instantiate(xuli3);
        sk.transform.position = new Vector3(9.9f, 2.2f, 1.9f);
        sk.deleteTime = 3f;
    }

    private void GskillPush()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        gAim.SetTrigger("skill2shifa");
        // Spawns a fixed effect near the arena centre and one at the boss.
        sk = MonoBehaviour.Instantiate(huifu);
        sk.transform.position = new Vector3(9.65f, 0f, 2.4f);

        sk = MonoBehaviour.Instantiate(duhuan);
        sk.transform.position = this.transform.position;

        Assets.Scripts.Model_Scripts.Buff buff;
        GameText.Instance.BuffDict.TryGetValue(50012, out buff);
        // Stores Damager × 0.12 in the buff, truncated, before it is applied; example Damager 100
        // gives 12. It uses the base damage, so enrage does not change it.
        buff.UserNumber = (int)(mo.db.Damager * 0.12f);
        // The same buff object is passed to all three heroes, so each receives the same
        // UserNumber.
        BuffManager.Instance.BuffToPlater(hero1_zs, buff);
        BuffManager.Instance.BuffToPlater(hero2_sn, buff);
        BuffManager.Instance.BuffToPlater(hero3_jl, buff);
    }
    #endregion

    #region 冰球术
    //召唤术法阵，并攻击
    private void Bskill()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        bAim.SetTrigger("skill2");
        this.Invoke("BskillPush", 3f);

        xt.MofaShow(false, 3f, YuYanChange.Instanc.Y_Monster[60006]);

        this.Invoke("Bskillxulieffect", 0.5f);
    }

    private void Bskillxulieffect()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        sk = MonoBehaviour.Instantiate(xuli2);
        sk.transform.position = new Vector3(10.1f, 2.2f, 2.9f);
        sk.deleteTime = 3;
    }

    private void BskillPush()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        bAim.SetTrigger("skill2shifa");
        sk = MonoBehaviour.Instantiate(bingqiuperfab);
        sk.transform.position = new Vector3(10.1f, 2.2f, 2.9f);
        sk.deleteTime = 1;
        sk.postarte = huoqiupos;
        sk.movespeed = 5;
        this.Invoke("Bskillbingqiuqiu", 2);
    }

    private void Bskillbingqiuqiu()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Random.Range with int arguments excludes the upper bound, so the index is 0–9 and covers
        // every entry of suijiposlist.
        suijipos = suijiposlist[UnityEngine.Random.Range(0, 10)];
        sk = MonoBehaviour.Instantiate(bingqiuperfab);
        sk.transform.position = suijipos + new Vector3(0, 10, 0);
        sk.deleteTime = 1;
        sk.postarte = suijipos;
        sk.movespeed = 10;
        this.Invoke("BskillLuodi", 1);
    }

    /// <summary>
    /// Unlike the fire landing, this loop has no break and removes every fire patch within 3 units;
    /// the index steps back after a removal so the element shifted into its place is checked too.
    /// </summary>
    private void BskillLuodi()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Lands at suijipos; fire patches within 3 units of it are removed.
        sk = MonoBehaviour.Instantiate(bingqiuluodi);
        sk.transform.position = suijipos;

        bool ishuodimian = false;
        for (int i = 0; i < huodimianList.Count; i++)
        {
            if (Vector3.Distance(huodimianList[i].transform.position, sk.transform.position) < 3)
            {
                ishuodimian = true;
                GameObject.Destroy(huodimianList[i].gameObject);
                huodimianList.Remove(huodimianList[i]);
                i--;
            }
        }

        // With no fire nearby, an ice patch is left and everyone takes 1–1.5 × dbdamager; example
        // 100 gives 100–150 each.
        if (!ishuodimian)
        {
            dm = MonoBehaviour.Instantiate(bingdm);
            dm.transform.position = suijipos;
            dm.ma = this;
            bingdimianList.Add(dm);

            hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1f, dbdamager * 1.5f));
            hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1f, dbdamager * 1.5f));
            hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1f, dbdamager * 1.5f));
        }
        else
        {
            // Landing on fire removes the fire and deals less: 0.5–0.8 × dbdamager, so 50–80 at
            // 100, and no ice patch is created.
            hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.8f));
            hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.8f));
            hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 0.5f, dbdamager * 0.8f));
        }
    }
    #endregion

    //回幻术
    private void HuohuanAttace()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Explosion effect at the boss, then every hero takes 1.5–2 × dbdamager regardless of
        // distance; example 100 gives 150–200 each, every 2 s while no circle is engaged.
        sk = MonoBehaviour.Instantiate(baozha);
        sk.transform.position = this.transform.position;

        hero1_zs.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1.5f, dbdamager * 2f));
        hero2_sn.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1.5f, dbdamager * 2f));
        hero3_jl.BeiAttack((int)UnityEngine.Random.Range(dbdamager * 1.5f, dbdamager * 2f));
    }

    #endregion
}
