using UnityEngine;
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;

/// <summary>
/// Drives one boss fight: a 300-second enrage timer, phase changes at 70% and 40% HP, and the
/// skills each phase schedules through Invoke timers.
/// </summary>
public class Boss1_5Manager : MonoBehaviour
{
    public MonsterMove mo;
    bool isZhandou;
    PlayerMove hero1;
    PlayerMove hero2;
    PlayerMove hero3;

    PlayerMove skillTarget;

    public Boss1_5Dimian dimianPrefab;//地面预制
    Boss1_5Dimian dimianeffect;//地面实例

    KillBossData.KillBossType nandu;//难度

    /// <summary>
    /// Seconds since combat began; at exactly 300 the boss's damage becomes ten times its base
    /// value.
    /// </summary>
    int kuangbaoTime;
    /// <summary>
    /// Seconds counted within the current phase; reset to 0 on each phase change so skill cadences
    /// restart.
    /// </summary>
    int skillTime;
    int damager;
    bool isattack;
    bool isxuanfengzhan;

    List<Boss1_5Dimian> dimianList = new List<Boss1_5Dimian>();

    /// <summary>
    /// Phase: 1 above 70% HP, 2 below 70%, 3 below 40%. It only ever increases.
    /// </summary>
    int jieduan = 1;

    int guangbotime;


    XuetiaoManager xt;//血条

    public GameObject guangboPos;//光波发射位置

    public Boss1_5Gungbo guangbo;//光波实例

    Boss1_5Gungbo tx;//临时光波实例

    //旋风斩预置
    public SkillEffect xuanfengzhaneffect;

    //光波预置
    public SkillEffect guangboeffect;

    //光环预置
    public SkillEffect guanghuan;

    //晶凹框预制
    public SkillEffect jingaokuang;

    public ParticleSystem pt;//爆炸粒子

    SkillEffect sk;
    SkillEffect sk2;

    // Use this for initialization
    void Start()
    {
        nandu = HeroManager.Instance.bossNandu;

        damager = mo.db.Damager;
        xt = XuetiaoManager.Instance;

        hero1 = HeroManager.Instance.hero1;
        hero2 = HeroManager.Instance.hero2;
        hero3 = HeroManager.Instance.hero3;
    }

    /// <summary>
    /// 切换目标
    /// </summary>
    void ChangeTarget()
    {
        if (HeroManager.Instance.hero1.starttype != PlayerMove.StartType.Die)
        {
            mo.target = HeroManager.Instance.hero1;
        }
        else if (HeroManager.Instance.hero2.starttype != PlayerMove.StartType.Die)
        {
            mo.target = HeroManager.Instance.hero2;
        }
        else if (HeroManager.Instance.hero3.starttype != PlayerMove.StartType.Die)
        {
            mo.target = HeroManager.Instance.hero3;
        }
        else
        {
            mo.target = null;
            mo.statType = MonsterMove.MonsterStat.Idle;
            CancelInvoke();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A dead boss stops all per-frame logic, including starting combat or attack loops.
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Combat starts once, on the first Attack or Attacking state; the countdown and the 1 s
        // skill clock both begin here.
        if (!isZhandou)
        {
            if (mo.statType == MonsterMove.MonsterStat.Attack||mo.statType==MonsterMove.MonsterStat.Attacking)
            {
                isZhandou = true;
                DaoJiShiManager.Instance.Jishikaishi(300);
                InvokeRepeating("SkillTime", 0f, 1f);
            }
        }
        // The basic attack loop runs only while Attacking and is cancelled when the boss goes back
        // to Run or Attack; isattack stops InvokeRepeating from being stacked.
        if (mo.statType == MonsterMove.MonsterStat.Attacking)
        {
            if (!isattack)
            {
                InvokeRepeating("PtAttack", 0f, 1.5f);
                isattack = true;
            }
        }
        else if (mo.statType == MonsterMove.MonsterStat.Run || mo.statType == MonsterMove.MonsterStat.Attack)
        {
            if (isattack)
            {
                CancelInvoke("PtAttack");
                isattack = false;
            }
        }
#if UNITY_EDITOR
        //调试用：P键直接放光波，只在编辑器里
        if (Input.GetKeyDown(KeyCode.P))
        {
            StartAoe();
        }
#endif
    }
    /// <summary>
    /// 技能计时
    /// </summary>
    void SkillTime()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        kuangbaoTime++;
        skillTime++;
        // Uses == rather than >=, so the multiplier is applied once and is based on the base
        // damage, not the current value.
        if (kuangbaoTime == 300)
        {
            damager = mo.db.Damager * 10;
        }
        // Phase 3 is entered from phase 1 or 2, not during a spin, so a boss that drops straight
        // from above 70% to below 40% still gets there.
        if (mo.Hp < mo.db.HP * 0.4f)
        {
            if (!isxuanfengzhan)
            {
                if (jieduan < 3)
                {
                    // From phase 3 the boss takes double damage and casts the light-wave attack
                    // once.
                    mo.beiDamagerBeishu = 2;
                    jieduan = 3;
                    skillTime = 0;
                    StartAoe();
                }
            }
        }
        else if (mo.Hp < mo.db.HP * 0.7)
        {
            if (jieduan == 1)
            {
                jieduan = 2;
                skillTime = 0;
            }
            if (jieduan == 2)
            {
                // Offsets stagger the two skills inside a 35 s cycle: the spin starts at skillTime
                // 10, 45, 80…, and the mark at 28, 63, 98…
                if ((skillTime+25) % 35 == 0)
                {
                    XuanfengZhanStart();
                }

                if ((skillTime+7) % 35 == 0)
                {
                    Dianming();
                }
            }
        }
        else
        {
            // Phase 1 drops a ground hazard every 12 s, at 12, 24, 36…
            if (skillTime % 12 == 0)
            {
                DimianZhunbei();
            }
        }
    }
    /// <summary>
    /// 攻击动画
    /// </summary>
    void PtAttack()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die||mo.statType==MonsterMove.MonsterStat.Skill)
        {
            return;
        }
        // Reads mo.target without a null check, so a target must already be assigned when the loop
        // runs.
        if (mo.target.starttype == PlayerMove.StartType.Die)
        {
            ChangeTarget();
        }
        if (mo.target != null && mo.target.starttype != PlayerMove.StartType.Die)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                mo.moAnim.SetTrigger("attack");
            }
            else
            {
                mo.moAnim.SetTrigger("attack2");
            }
        }
    }

    /// <summary>
    /// 攻击伤害
    /// </summary>
    public void PtAttackDamager()
    {
        if (mo.target != null)
        {
            // Random.Range on floats, then truncation. With damager 100 the hit is 120–149.
            mo.target.BeiAttack((int)UnityEngine.Random.Range(damager * 1.2f, damager * 1.5f));
        }
    }
    /// <summary>
    /// 获取技能目标
    /// </summary>
    void GetSkillTarget()
    {
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            if (hero2.starttype != PlayerMove.StartType.Die)
            {
                skillTarget = hero2;
            }
            else if (hero3.starttype != PlayerMove.StartType.Die)
            {
                skillTarget = hero3;
            }
            else
            {
                skillTarget = hero1;
            }
        }
        else
        {
            if (hero3.starttype != PlayerMove.StartType.Die)
            {
                skillTarget = hero3;
            }
            else if (hero2.starttype != PlayerMove.StartType.Die)
            {
                skillTarget = hero2;
            }
            else
            {
                skillTarget = hero1;
            }
        }

    }

    #region 地面
    /// <summary>
    /// 地面准备期
    /// </summary>
    void DimianZhunbei()
    {
        // 2 s warning, then the animation, then the hazard 0.5 s later; the hazard spawns 2.5 s
        // after the cast.
        Invoke("DimianPush", 2f);
        xt.MofaShow(false, 2, YuYanChange.Instanc.Y_Monster[60011]);//语言表显示
    }
    void DimianPush()
    {
        mo.moAnim.SetTrigger("skill");
        Invoke("DimianHeriQuan", 0.5f);
    }
    /// <summary>
    /// 地面寒气圈
    /// </summary>
    void DimianHeriQuan()
    {
        
        dimianeffect = Object.Instantiate(dimianPrefab);
        // The hazard lands where the current target stands when it spawns, not where it stood when
        // the cast began.
        dimianeffect.transform.position = mo.target.transform.position;
        if (nandu == KillBossData.KillBossType.Putong)
        {
            dimianeffect.damager = (int)(damager*1.5f);
        }
        else
        {
            dimianeffect.damager = (int)(damager * 2f);
        }
        // Hazards are kept so StartAoe can destroy them all when phase 3 begins.
        dimianList.Add(dimianeffect);
        
    }
    #endregion



    #region 旋风斩
    /// <summary>
    /// 旋风斩开始
    /// </summary>
    void XuanfengZhanStart()
    {
        // The boss is rooted for the 5 s wind-up, then moves at speed 2 during the 12 s spin.
        mo.movespeed = 0;//无法移动
        Invoke("Xuanfengzhan", 5);
        xt.MofaShow(false, 5, YuYanChange.Instanc.Y_Monster[60010]);
        isxuanfengzhan = true;
    }


    void Xuanfengzhan()
    {
        //anim动画
        mo.moAnim.SetBool("xuanfengzhan", true);

        mo.movespeed = 2;

        //玩家血条效果
        xt.MofaShow(true, 12, YuYanChange.Instanc.Y_Monster[60010]);
        //技能特效
        sk = Object.Instantiate(xuanfengzhaneffect);
        sk.transform.SetParent(transform);
        sk.transform.localPosition = new Vector3(0, 1.8f, 0);
        sk.deleteTime = 12f;

        Invoke("UnXuanfengzhan", 12);//解除效果

        // Ticks every second from 1 s onward; UnXuanfengzhan cancels it at 12 s, which gives about
        // 11 ticks.
        InvokeRepeating("XuanfengzhanDamager", 1, 1);//开始伤害

    }
    /// <summary>
    /// 旋风斩伤害
    /// </summary>
    public void XuanfengzhanDamager()
    {
        // The spin deals no damage once phase 3 has begun.
        if (jieduan == 3)
        {
            return;
        }
        // Heroes within 4 units take 2.0–2.2× damage per tick. On the two harder difficulties
        // every hero also takes a smaller hit wherever they stand.
        if (Vector3.Distance(hero1.transform.position, transform.position) < 4)
        {
            hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 2f, damager * 2.2f));
        }
        if (Vector3.Distance(hero2.transform.position, transform.position) < 4)
        {
            hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 2f, damager * 2.2f));
        }
        if (Vector3.Distance(hero3.transform.position, transform.position) < 4)
        {
            hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 2f, damager * 2.2f));
        }

        if (nandu == KillBossData.KillBossType.Kuannan)
        {
            hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 0.3f, damager * 0.4f));
            hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 0.3f, damager * 0.4f));
            hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 0.3f, damager * 0.4f)); 
        }
        else if (nandu == KillBossData.KillBossType.Diyu)
        {
            hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.6f));
            hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.6f));
            hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.6f)); 
        }

    }

    /// <summary>
    /// 解除旋风斩
    /// </summary>
    void UnXuanfengzhan()
    {
        isxuanfengzhan = false;
        mo.movespeed = mo.db.MoveSpeed;
        mo.moAnim.SetBool("xuanfengzhan", false);

        CancelInvoke("XuanfengzhanDamager");
    }
    #endregion

    #region 点名
    /// <summary>
    /// 点名技能
    /// </summary>
    void Dianming()
    {
        GetSkillTarget();

        Buff bu;
        BuffImae bi = null;
        // Looks up buff 50014, which the mark relies on. Its Time is set on the shared buff object:
        // 6 on the hardest difficulty, the table's 10 otherwise.
        GameText.Instance.BuffDict.TryGetValue(50014, out bu);
        if (nandu == KillBossData.KillBossType.Diyu)
        {
            bu.Time = 6;
        }
        else
        {
            bu.Time = 10;//表里的时间，地狱改过的要改回来
        }
        BuffManager.Instance.BuffToPlater(skillTarget, bu);

        sk = Object.Instantiate(jingaokuang);
        sk.transform.SetParent(skillTarget.transform);
        sk.transform.localPosition = new Vector3(0, 0.2f, 0);
        if (nandu != KillBossData.KillBossType.Diyu)
        {
            // Indicator lifetimes: 9.5 s normally, 5.5 s on the hardest difficulty.
            sk.deleteTime = 9.5f;
        }
        else
        {
            sk.deleteTime = 5.5f;
        }
        //监听
        for (int i = 0; i < skillTarget.buffList.Count; i++)
        {
            if (skillTarget.buffList[i].buff.ID == 50014)
            {
                bi=skillTarget.buffList[i];
                break;
            }
        }
        if (bi != null)
        {
            bi.rt = new RtrunFangfaByMonster(BaozhaDamager);
        }
    }
    /// <summary>
    /// 爆炸伤害
    /// </summary>
    public void BaozhaDamager(PlayerMove pm)
    {
        
        if (pm == null)
        {
            return;
        }
        sk = Object.Instantiate(guanghuan);
        sk.transform.position = pm.transform.position;
        // The marked hero takes a small hit. Other heroes within 7 units of it take a heavy hit.
        if (pm.hero.Type == Hero.HeroType.Zhiliao)
        {
            hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.7f));
            
            if(Vector3.Distance(hero1.transform.position,hero3.transform.position)<7)
            {
                if (nandu == KillBossData.KillBossType.Putong)
                {
                    hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 2.2f, damager * 2.7f));
                }
                else
                {
                    hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 3f, damager * 4f));
                }
            }
            if (Vector3.Distance(hero2.transform.position, hero3.transform.position) < 7)
            {
                if (nandu == KillBossData.KillBossType.Putong)
                {
                    hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 2.2f, damager * 2.7f));
                }
                else
                {
                    hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 3f, damager * 4f));
                }
            }
        }
        else if (pm.hero.Type == Hero.HeroType.DPS)
        {
            hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.7f));
            if (Vector3.Distance(hero1.transform.position, hero2.transform.position) < 7)
            {
                if (nandu == KillBossData.KillBossType.Putong)
                {
                    hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 2.2f, damager * 2.7f));
                }
                else
                {
                    hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 3f, damager * 4f));
                }
            }
            if (Vector3.Distance(hero3.transform.position, hero2.transform.position) < 7)
            {
                if (nandu == KillBossData.KillBossType.Putong)
                {
                    hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 2.2f, damager * 2.7f));
                }
                else
                {
                    hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 3f, damager * 4f));
                }
            }
        }
        else
        {
            // For any other hero type, only hero1 is hit, and there is no splash.
            hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 0.5f, damager * 0.7f));
        }
        
    }

    #endregion


    #region 光波
    /// <summary>
    /// 光波的开始
    /// </summary>
    void StartAoe()
    {
        // Removes all ground hazards before the final phase. The list itself is not cleared.
        for (int i = 0; i < dimianList.Count; i++)
        {
            Destroy(dimianList[i].gameObject);
        }
        mo.statType = MonsterMove.MonsterStat.Skill;
        // Snaps the boss to the local origin so waves spread from the arena centre.
        transform.localPosition = Vector2.zero;
        Invoke("Aoe", 2);
        xt.MofaShow(false, 2, YuYanChange.Instanc.Y_Monster[60012]);
    }
    /// <summary>
    /// 光波
    /// </summary>
    void Aoe()
    {
        mo.moAnim.SetBool("xuanfengzhan", true);
        //boss2特效
        sk2 = Object.Instantiate(xuanfengzhaneffect);
        sk2.transform.SetParent(transform);
        sk2.transform.localPosition = new Vector3(0, 1.8f, 0);
        // Effect and display last 300 s, long enough to span the rest of the fight.
        sk2.deleteTime = 300f;
        xt.MofaShow(true, 300, YuYanChange.Instanc.Y_Monster[60012]);
        // A new wave every 0.15 s, about 6.7 per second, starting after 1 s.
        InvokeRepeating("Guangbo", 1, 0.15f);
    }
    /// <summary>
    /// 光波生成
    /// </summary>
    void Guangbo()
    {
        // When the boss dies this loop cancels every Invoke on the component and plays the death
        // burst.
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            CancelInvoke();
            if (sk2 != null)
            {
                pt.gameObject.SetActive(true);
                pt.Play();
                Destroy(sk2.gameObject);
            }
            return;
        }
        tx = Object.Instantiate(guangbo);
        tx.transform.position = transform.position;
        tx.boss = this;

        if (nandu == KillBossData.KillBossType.Putong)
        {
            tx.transform.localScale=new Vector3(0.3f,0.3f,0.3f);
        }
        else if (nandu == KillBossData.KillBossType.Kuannan)
        {
            
            // Wave size grows with the time spent in phase 3, because skillTime was reset on
            // entry.
            if(skillTime>60)
            {
                tx.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
            }
            else if (skillTime > 40)
            {

                tx.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            }
            else if (skillTime >15)
            {

                tx.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            }
            else
            {

                tx.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            }
        }
        else
        {
            if (skillTime > 60)
            {
                tx.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }
            else if (skillTime > 35)
            {

                tx.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }
            else if (skillTime > 15)
            {

                tx.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
            }
            else
            {

                tx.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            }
        }

        // Random.Range(int,int) excludes the max, so the yaw is 0–360 degrees inclusive.
        tx.transform.rotation = Quaternion.Euler(new Vector3(0, Random.Range(0, 361), 0));
    }
    /// <summary>
    /// 光波伤害
    /// </summary>
    public void GuangboDamager(string name)
    {
        // Relies on the hit object being named exactly "hero1", "hero2" or "hero3"; any other name
        // deals no damage.
        if (name == "hero1")
        {
            hero1.BeiAttack((int)UnityEngine.Random.Range(damager * 1.2f, damager * 1.5f));

        }
        else if (name == "hero2")
        {
            hero2.BeiAttack((int)UnityEngine.Random.Range(damager * 1.2f, damager * 1.5f));
        }
        else if (name == "hero3")
        {
            hero3.BeiAttack((int)UnityEngine.Random.Range(damager * 1.2f, damager * 1.5f));
        }
    }
    #endregion
}
