/*
 * Runs a boss fight on a timeline that ticks once per second. When mo.statType first reaches
 * Attack or Attacking, Update starts SkillTime every second, and it runs PTattack every second
 * while the state is Attacking. SkillTime counts ticks and pushes the skill scheduled for each
 * tick. A push sets mo.statType to Skill, so later pushes and basic attacks are skipped until
 * HuidaoAttackZhuangtai restores Attack. ShifaByModel carries out whichever skill the last push
 * stored in skilltype, and spawned SkillEffect objects call back into Skill6_Dingshen and
 * GunShiDamager. Most damage is rolled as a multiple of dbdamager, and Die, handed over in Start,
 * cancels the timers.
 */
using UnityEngine;
using static Assets.Scripts.Model_Scripts.GameEunm;
using Assets.Scripts.Model_Scripts;
using Assets.Scripts;
using static Assets.Scripts.Model_Scripts.KillBossData;

public class Boss1_1SkillManager : MonoBehaviour {

    public MonsterMove mo;

    public GameObject jiancipos;

    public GameObject zadipos;

    public PlayerMove target; //目标

    public PlayerMove skilltarget;  //技能用的目标

    bool isjianci;//剑刺

    bool isPTAttack;    //是否开始普通攻击

    bool isZhandou; //是否开始战斗

    bool isAotoMove;

    /// <summary>
    /// Spawn position captured in Start. Skill4Push walks the boss back to it before the quanping
    /// attack begins.
    /// </summary>
    Vector3 mindpos;

    /// <summary>
    /// Tick count of the skill timeline. SkillTime advances it only while mo.target is alive, and
    /// SkillTimeGuiling sets it back to 0 after the tick-75 skill, so the schedule repeats.
    /// </summary>
    int skilltime = 0;

    int kuangbaotime = 0; //狂暴时间计算

    XuetiaoManager xt;

    /// <summary>
    /// Holds the most recently rolled damage value and is overwritten on each roll.
    /// </summary>
    int damager;

    /// <summary>
    /// Copied from mo.db.Damager once, on first engagement in Update. Basic attacks, Skill1 to
    /// Skill3, the runes and the quanping ticks all roll multiples of it.
    /// </summary>
    int dbdamager;

    public SkillEffect skill1_zadiprefab;

    public SkillEffect jiancishitou;

    public SkillEffect shiqiu;

    public SkillEffect kunshitou;

    public SkillEffect shitoubaozha;

    public SkillEffect dimianfuwen;

    public SkillEffect quanping;

    SkillEffect sk;

    PlayerMove hero1_zs;
    PlayerMove hero2_sn;
    PlayerMove hero3_jl;

    private int jiancinumber = 0;   //剑刺刺出来的数量

    /// <summary>
    /// Set by each Push method so that ShifaByModel knows which skill to carry out.
    /// </summary>
    BossSkillType skilltype;

    KillBossType nanduType;

	void Start () {
        xt = XuetiaoManager.Instance;
        mindpos = this.transform.position;
        hero1_zs = HeroManager.Instance.hero1;
        hero2_sn = HeroManager.Instance.hero2;
        hero3_jl = HeroManager.Instance.hero3;

        // Die is handed over as a MonsterMoveRrBossSkill delegate, and Die sets mo.rt back to
        // null.
        mo.rt = new MonsterMoveRrBossSkill(Die);
        nanduType = HeroManager.Instance.bossNandu;
	}
	
	// Update is called once per frame
	void Update () {
        // Once dead, nothing in Update runs, including the walk back to mindpos.
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        if (mo.statType == MonsterMove.MonsterStat.Idle)
        {
            // Cancels every pending Invoke on this component, the SkillTime timer included.
            CancelInvoke();
        }
        if (mo.statType == MonsterMove.MonsterStat.Attack || mo.statType == MonsterMove.MonsterStat.Attacking)
        {
            // isZhandou is only ever set to true, so this block, the SkillTime timer and the 300
            // countdown start once per component.
            if (!isZhandou)
            {
                dbdamager = mo.db.Damager;
                target = mo.target;
                xt.TargetImageShow(mo.target.heronameType);
                isZhandou = true;
                InvokeRepeating("SkillTime", 0f, 1f);
                DaoJiShiManager.Instance.Jishikaishi(300);
                
            }
             
        }
        // PTattack repeats only while the state is Attacking. Leaving that state, for example into
        // Skill, cancels it so basic attacks stop during skills.
        if (mo.statType ==MonsterMove.MonsterStat.Attacking)
        {
            if (!isPTAttack)
            {
                InvokeRepeating("PTattack", 0f, 1f);
                isPTAttack = true;
            }
        }
        else
        {
            if (isPTAttack)
            {
                CancelInvoke("PTattack");
                isPTAttack = false;
            }
        }

        
        // Each frame moves the boss MoveSpeed * deltaTime toward mindpos, e.g. 4 * 0.02 = 0.08
        // units. Within 0.2 units it stops the run animation and starts Skill4Kaishi.
        if (isAotoMove)
        {
            transform.LookAt(mindpos);
            transform.Translate(Vector3.forward * (mo.db.MoveSpeed) * Time.deltaTime);
            if (Vector3.Distance(transform.position, mindpos) < 0.2f)
            {
                mo.moAnim.SetBool("idletorun", false);
                isAotoMove = false;
                Skill4Kaishi();
            }
        }
	}

    /// <summary>
    /// 目标死亡，换目标
    /// </summary>
    void ChangeTarget()
    {
        // Picks the first living hero in the order hero1, hero2, hero3 and writes it to both
        // target and mo.target.
        if(HeroManager.Instance.hero1.starttype!=PlayerMove.StartType.Die)
        {
            target = HeroManager.Instance.hero1;
            mo.target = HeroManager.Instance.hero1;
        }
        else if (HeroManager.Instance.hero2.starttype != PlayerMove.StartType.Die)
        {
            mo.target = target = HeroManager.Instance.hero2;
        }
        else if(HeroManager.Instance.hero3.starttype!=PlayerMove.StartType.Die)
        {
            mo.target = target = HeroManager.Instance.hero3;
        }
        else
        {
            // With all three heroes dead the boss goes Idle and every Invoke is cancelled.
            target = null;
            mo.target = null;
            mo.statType = MonsterMove.MonsterStat.Idle;
            CancelInvoke();
        }
    }

    /// <summary>
    /// 技能时间轴
    /// </summary>
    void SkillTime()
    {
        // While the target is missing or dead, the tick is not counted, so both the schedule and
        // the enrage count pause.
        if(mo.target==null||mo.target.starttype==PlayerMove.StartType.Die)
        {
            return;
        }
        skilltime++;
        kuangbaotime++;
        // Ticks 5, 22, 38 and 55 push Skill1; 14 and 47 push Skill2; 31 and 65 push Skill3; 75
        // pushes Skill4; 20 and 60 place runes. A push that arrives while mo.statType is Skill is
        // dropped, not delayed.
        if (skilltime == 5 || skilltime == 22 || skilltime == 38 || skilltime == 55)
        {
            Skill1Push();//大地塌陷
        }
        else if (skilltime == 20 || skilltime == 60)
        {
            if (nanduType != KillBossType.Putong)//普通难度不会放地上的符文
            {
                Skill3_Fushi();
            }//地上的符文
        }
        else if (skilltime == 14 || skilltime == 47)
        {
            Skill2Push();
        }
        else if (skilltime == 31 || skilltime == 65)
        {
            Skill3Push();
        }
        else if (skilltime == 75)
        {
            Skill4Push();
        }

        // kuangbaotime is never reset. After 300 ticks, which matches the 300 countdown started on
        // engagement, dbdamager, which every attack reads, is set to 10x.
        if(kuangbaotime>=300)
        {
            dbdamager = mo.db.Damager * 10;
        }
        

    }

    /// <summary>
    /// 获得技能目标
    /// </summary>
    void GetSkillTarget()
    {
        // Flips a coin between two fallback orders: hero2, then hero3, or hero3, then hero2.
        if (Random.Range(0, 2) == 0)
        {                       
            if(hero2_sn.starttype!=PlayerMove.StartType.Die)
            {
                skilltarget = hero2_sn;
                xt.TargetImageShow(hero2_sn.heronameType);
            }
            else if(hero3_jl.starttype!=PlayerMove.StartType.Die)
            {
                skilltarget = hero3_jl;
                xt.TargetImageShow(hero3_jl.heronameType);
            }
            else
            {
                // When hero2 and hero3 are both dead, hero1 is chosen without checking its own
                // state.
                skilltarget = hero1_zs;
                xt.TargetImageShow(hero1_zs.heronameType);
            }
            
        }
        else
        {

            if (hero3_jl.starttype != PlayerMove.StartType.Die)
            {
                skilltarget = hero3_jl;
                xt.TargetImageShow(hero3_jl.heronameType);
            }
            else if (hero2_sn.starttype != PlayerMove.StartType.Die)
            {
                skilltarget = hero2_sn;
                xt.TargetImageShow(hero2_sn.heronameType);
            }
            else
            {
                skilltarget = hero1_zs;
                xt.TargetImageShow(hero1_zs.heronameType);
            }
        }

    }

    /// <summary>
    /// 执行技能
    /// </summary>
    public void ShifaByModel()
    {
        // Skill4 and Skill5 do nothing here. Skill4 is driven by Update, Skill4Kaishi and
        // Skill4EffectChuxian instead.
        switch (skilltype)
        {
            case BossSkillType.Skill1://掷石头
                Skill1_Zadi();
                break;
            case BossSkillType.Skill2://剑刺
                isjianci = true;
                // Starts the stone line: the first call comes after 0.2 s, then one every 0.1 s
                // until Skill2_Jianshi cancels itself.
                InvokeRepeating("Skill2_Jianshi", 0.2f, 0.1f);
                break;
            case BossSkillType.Skill3://女武神扔无数个圣剑
                Skill4_Gunshi();
                break;
            case BossSkillType.Skill4:

                break;
            case BossSkillType.Skill5:

                break;

        }
    }

    void PTattack()
    {
        if (target == null)
        {
            return;
        }
        // ChangeTarget can leave target null, which the target != null check below catches.
        if (target.starttype == PlayerMove.StartType.Die)
        {
            ChangeTarget();
        }
        if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Die && target != null)
        {
            xt.TargetImageShow(mo.target.heronameType);
            if (Random.Range(0, 2) == 0)
            {
                mo.moAnim.SetTrigger("attack1");
            }
            else
            {
                mo.moAnim.SetTrigger("attack2");
            }
            
        }
    }

    /// <summary>
    /// 一般攻击伤害
    /// </summary>
    public void PTattackDamager()
    {
        // The float Random.Range includes both ends. With dbdamager 100 this rolls 100 to 130
        // before truncation to int.
        damager = (int)Random.Range(dbdamager*1f, dbdamager * 1.3f);
        if(target!=null)
        target.BeiAttack(damager);
    }

    /// <summary>
    /// 技能1推
    /// </summary>
    void Skill1Push()
    {
        // Every Push carries the same guard, so a skill never starts during another skill or after
        // death.
        if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Die)
        {
            mo.statType = MonsterMove.MonsterStat.Skill;
            skilltype = BossSkillType.Skill1;
            mo.moAnim.SetTrigger("skillqianzou");
            // The real skill animation follows 3.1 s after the wind-up. Unlike Skill2Push and
            // Skill3Push, no return to Attack is scheduled here; Skill1_Zadi schedules it.
            this.Invoke("PushiSkillDongzuo", 3.1f);
            xt.MofaShow(false, 3.3f, YuYanChange.Instanc.Y_Monster[60001]);
        }
    }

    /// <summary>
    /// 播放真正的技能动作
    /// </summary>
    void PushiSkillDongzuo()
    {
        mo.moAnim.SetTrigger("skillza");
    }

    /// <summary>
    /// 剑刺推
    /// </summary>
    void Skill2Push()
    {
        if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Die)
        {
            GetSkillTarget();
            // The jiancipos marker starts at the boss and faces the skill target, so
            // Skill2_Jianshi advances the stones along that line.
            transform.LookAt(skilltarget.transform);
            jiancipos.transform.position = transform.position;
            jiancipos.transform.LookAt(skilltarget.transform);
            mo.statType = MonsterMove.MonsterStat.Skill;
            skilltype = BossSkillType.Skill2;
            mo.moAnim.SetTrigger("skillqianzou");
            this.Invoke("PushiSkillDongzuo", 2.6f);
            xt.MofaShow(false, 2.8f, YuYanChange.Instanc.Y_Monster[60002]);
            // Attack is restored 3.5 s after the push, whether or not the stone line has finished.
            Invoke("HuidaoAttackZhuangtai", 3.5f);
        }

    }

    /// <summary>
    /// 女武神扔无数个圣剑
    /// </summary>
    void Skill3Push()
    {
        if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Die)
        {
            GetSkillTarget();
            transform.LookAt(skilltarget.transform);
            mo.statType = MonsterMove.MonsterStat.Skill;
            skilltype = BossSkillType.Skill3;
            mo.moAnim.SetTrigger("skillqianzou");
            this.Invoke("PushiSkillDongzuo", 1.1f);
            xt.MofaShow(false, 1f, YuYanChange.Instanc.Y_Monster[60003]);
            Invoke("HuidaoAttackZhuangtai", 2f);
        }

    }

    /// <summary>
    /// No skill target is chosen. The boss walks to mindpos first, and Update calls Skill4Kaishi on
    /// arrival.
    /// </summary>
    void Skill4Push()
    {
        if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Die)
        {
            mo.statType = MonsterMove.MonsterStat.Skill;
            transform.LookAt(mindpos);
            isAotoMove = true;
            mo.moAnim.SetBool("idletorun", true);
            skilltype = BossSkillType.Skill4;
        }
    }

    void Skill4Kaishi()
    {
        // target, not skilltarget, is faced, because Skill4Push picks no skill target.
        transform.LookAt(target.transform);
        xt.MofaShow(false, 5, YuYanChange.Instanc.Y_Monster[60004]);
        Invoke("Skill4EffectChuxian", 5);
    }

    /// <summary>
    /// 技能5的蓄力时间
    /// </summary>
    void Skill4EffectChuxian()
    {
        mo.moAnim.SetBool("quanping", true);
        xt.MofaShow(true, 12, YuYanChange.Instanc.Y_Monster[60004]);
        // Timing after this call: Attack and the quanping bool are reset at 12.5 s, and
        // SkillTimeGuiling stops the damage and resets the timeline at 15 s.
        Invoke("HuidaoAttackZhuangtai", 12.5f);
        Invoke("SkillTimeGuiling", 15f);
        Skill5_Quanping();

        // Damage ticks land at 0.5, 2.0 and so on up to 14.0 s, which is 10 hits on each hero. The
        // tick due at 15.5 s is cancelled at 15 s.
        InvokeRepeating("QPgongjiDamager", .5f, 1.5f);
    }

    /// <summary>
    /// 圈劈的伤害判定
    /// </summary>
    public void Skill5_Quanping()
    {
        transform.LookAt(target.transform);
        sk = Instantiate(quanping);
        // Reads mo.db.Damager rather than dbdamager, so this effect's damage does not take the
        // tenfold increase after 300 ticks.
        sk.damager = (int)(mo.db.Damager*1.2f);
        sk.transform.position = transform.position + new Vector3(0, 0.6f, 0);
    }

    /// <summary>
    /// 大地塌陷
    /// </summary>
    public void Skill1_Zadi()
    {
        // Even on the early return, the return to Attack is still scheduled, so mo.statType does
        // not stay at Skill.
        if (mo.target == null || mo.target.starttype == PlayerMove.StartType.Die||mo.statType==MonsterMove.MonsterStat.Die)
        {
            Invoke("HuidaoAttackZhuangtai", 0.5f);//目标死了也回到攻击，好换目标
            return;
        }
        HeroManager.Instance.dangqiancame.Zhengpeng();
        sk = Instantiate(skill1_zadiprefab);
        sk.transform.position = zadipos.transform.position;
        Invoke("HuidaoAttackZhuangtai", 0.5f);

        // All three heroes are hit wherever they stand. Within 3 units they take 2 to 3x on Putong
        // or 3 to 4x on other difficulties, otherwise 1 to 1.2x. With dbdamager 100, a close hero
        // on Diyu takes 300 to 400.
        if (Vector3.Distance(transform.position, hero1_zs.transform.position) < 3)
        {
            if (nanduType == KillBossType.Putong)
            {
                damager = (int)Random.Range(dbdamager * 2f, dbdamager * 3f);
            }
            else
            {
                damager = (int)Random.Range(dbdamager * 3f, dbdamager * 4f);
            }
            hero1_zs.BeiAttack(damager);
        }
        else
        {
            hero1_zs.BeiAttack((int)Random.Range(dbdamager * 1f, dbdamager * 1.2f));
        }

        if (Vector3.Distance(transform.position, hero2_sn.transform.position) < 3)
        {
            if (nanduType == KillBossType.Putong)
            {
                damager = (int)Random.Range(dbdamager * 2f, dbdamager * 3f);
            }
            else
            {
                damager = (int)Random.Range(dbdamager * 3f, dbdamager * 4f);
            }
            hero2_sn.BeiAttack(damager);
        }
        else
        {
            hero2_sn.BeiAttack((int)Random.Range(dbdamager * 1f, dbdamager * 1.2f));
        }

        if (Vector3.Distance(transform.position, hero3_jl.transform.position) < 3)
        {
            if (nanduType == KillBossType.Putong)
            {
                damager = (int)Random.Range(dbdamager * 2f, dbdamager * 3f);
            }
            else
            {
                damager = (int)Random.Range(dbdamager * 3f, dbdamager * 4f);
            }
            hero3_jl.BeiAttack(damager);
        }
        else
        {
            hero3_jl.BeiAttack((int)Random.Range(dbdamager * 1f, dbdamager * 1.2f));
        }
    }

    /// <summary>
    /// 剑刺
    /// </summary>
    public void Skill2_Jianshi()
    {
        // Only the first call calls Zhengpeng. jiancinumber is 0 at the start of each cast because
        // the end of the previous cast resets it.
        if (this.jiancinumber == 0)
        {
            HeroManager.Instance.dangqiancame.Zhengpeng();
        }
        this.jiancinumber++;
        // Stones spawn from the second call on. Each one takes its damage, 1.8 to 2.2x, and the
        // marker's rotation at the time it spawns.
        if (jiancinumber >= 2)
        {
            sk = Instantiate(jiancishitou);
            sk.transform.position = this.jiancipos.transform.position + new Vector3(0, 1.08f, 0);
            sk.transform.rotation = jiancipos.transform.rotation;
            sk.damager = (int)Random.Range(dbdamager * 1.8f, dbdamager * 2.2f);
            sk.ispenzhuangxiaochu = false;
            sk.isquanbu = true;
        }//新的技能预设体。
        if (isjianci)
        {
            // The step uses the current frame's deltaTime, not the 0.1 s interval. At 0.02 s per
            // frame the marker moves 0.7 units per call.
            jiancipos.transform.Translate(Vector3.forward * 35 * Time.deltaTime);
            // The line ends once the marker leaves x from -1.5 to 20.5 or z from -8.5 to 13.5. The
            // marker is then parked back on the boss and the count is reset for the next cast.
            if (jiancipos.transform.position.x < -1.5f || jiancipos.transform.position.x > 20.5f || jiancipos.transform.position.z > 13.5f || jiancipos.transform.position.z < -8.5f)
            {
                isjianci = false;
                jiancipos.transform.position = this.transform.position;
                base.CancelInvoke("Skill2_Jianshi");
                this.jiancinumber = 0;
            }
        }
    }

    /// <summary>
    /// 地面符文
    /// </summary>
    public void Skill3_Fushi()
    {
        int i = 0;
        // Tries up to 10 random spots in x from 3 to 16 and z from -4 to 9. It skips spots within
        // 1.5 units of any hero and stops after 3 runes, so between 0 and 3 are placed.
        for (int j = 0; j < 10; j++)
        {
            Vector3 fuwenpos = new Vector3(Random.Range(3f, 16f), 0, Random.Range(-4f, 9f));
            if (Vector3.Distance(fuwenpos, this.hero1_zs.transform.position) < 1.5f || Vector3.Distance(fuwenpos, this.hero2_sn.transform.position) < 1.5f || Vector3.Distance(fuwenpos, this.hero3_jl.transform.position) < 1.5f)
            {
                continue;
            }
            i++;
            sk = Instantiate(dimianfuwen);
            sk.transform.position = fuwenpos;
            // On difficulties other than Kuannan and Diyu, the prefab's own deleteTime is kept.
            if (nanduType==KillBossType.Kuannan)//困难难度的地面符文持续100秒
            {
                sk.deleteTime = 100;
            }
            else if(nanduType==KillBossType.Diyu)
            {
                sk.deleteTime = 20;//地狱难度地面符文存活20秒
            }

            sk.transform.SetParent(transform.parent.transform);
            // The rune reports back through Skill6_Dingshen, passing the hero that stepped on it,
            // or null.
            sk.rtmonster = new RtrunFangfaByMonster(this.Skill6_Dingshen);
            sk.isquanbu = true;
            if (i >= 3)
            {
                break;
            }
        }
        
    }

    public void Skill6_Dingshen(PlayerMove  pm)
    {
        // Runes can outlive the fight, so callbacks are ignored once the target is gone or the
        // boss is dead.
        if (this.mo.target == null || this.mo.target.starttype == PlayerMove.StartType.Die || this.mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        if(pm!=null)
        {
            sk = Instantiate(kunshitou);
            sk.transform.position = pm.transform.position;

           

            if (nanduType != KillBossType.Diyu)//困难难度5秒钟
            {
                sk.deleteTime = 5;//持续5秒钟
                pm.Jiansu(5, 0);
                // The int overload of Random.Range excludes its upper bound: with dbdamager 100
                // this rolls 100 to 199.
                pm.BeiAttack(Random.Range(dbdamager, dbdamager * 2));
            }
            else//地狱难度只有3秒
            {
                sk.deleteTime = 3;
                pm.Jiansu(3, 0);
                pm.BeiAttack((int)Random.Range(dbdamager * 0.5f, dbdamager * 0.7f));
            }

        }
        else//没有踩到符文，伤害更高
        {
            // A null report damages all three heroes, but only on Diyu. On other difficulties it
            // does nothing.
            if (nanduType == KillBossType.Diyu)
            {
                this.hero1_zs.BeiAttack((int)Random.Range(dbdamager * 1.5f, dbdamager * 2));
                this.hero2_sn.BeiAttack((int)Random.Range(dbdamager * 1.5f, dbdamager * 2));
                this.hero3_jl.BeiAttack((int)Random.Range(dbdamager * 1.5f, dbdamager * 2));
            }

        }
    }

    /// <summary>
    /// 女武神技能
    /// </summary>
    void Skill4_Gunshi()
    {
        // Spawns a single moving effect aimed at skilltarget. When it hits, GunShiDamager receives
        // the hero that was struck.
        sk = Instantiate(shiqiu);
        sk.transform.position = transform.position;
        sk.deleteTime = 50;
        sk.movespeed = 2f;
        sk.targetHero = skilltarget;
        sk.isheroskill = false;
        sk.beigongjitexiao = shitoubaozha;

        sk.rtmonster = new RtrunFangfaByMonster(GunShiDamager);
    }

    /// <summary>
    /// 圈劈的技能攻击
    /// </summary>
    void QPgongjiDamager()
    {
        if (mo.target == null || mo.target.starttype == PlayerMove.StartType.Die || mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Each tick hits all three heroes regardless of distance, with a 0.6 to 0.9x roll for
        // each.
        this.hero1_zs.BeiAttack((int)Random.Range(dbdamager * 0.6f, dbdamager * 0.9f));
        this.hero2_sn.BeiAttack((int)Random.Range(dbdamager * 0.6f, dbdamager * 0.9f));
        this.hero3_jl.BeiAttack((int)Random.Range(dbdamager * 0.6f, dbdamager * 0.9f));
    }


    /// <summary>
    /// 女武神技能伤害
    /// </summary>
    public void GunShiDamager(PlayerMove  pm)
    {
        if (this.mo.target == null || this.mo.target.starttype == PlayerMove.StartType.Die || this.mo.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        if (this.mo.statType != MonsterMove.MonsterStat.Die)
        {
            int shunzinumber = 0;//女武神和男武神之间的人数
            PlayerMove man = null;
            // Counts the other heroes within 2 units of the struck one. This is counted only for
            // Jingling and Shuangnu; any other struck hero keeps a count of 0. With two matches,
            // man holds the later one.
            if (pm.heronameType==Hero.HeroNameEnum.Jingling)
            {
                if(Vector3.Distance(hero3_jl.transform.position,hero1_zs.transform.position)<2)
                {
                    shunzinumber++;
                    man = hero1_zs;
                }
                if (Vector3.Distance(hero3_jl.transform.position, hero2_sn.transform.position) < 2)
                {
                    man = hero2_sn;
                    shunzinumber++;
                }

            }
            else if(pm.heronameType==Hero.HeroNameEnum.Shuangnu)
            {
                if (Vector3.Distance(hero2_sn.transform.position, hero1_zs.transform.position) < 2)
                {
                    shunzinumber++;
                    man = hero1_zs;
                }
                if (Vector3.Distance(hero2_sn.transform.position, hero3_jl.transform.position) < 2)
                {
                    man = hero3_jl;
                    shunzinumber++;
                }

            }

            // Count 0: the struck hero alone takes 4 to 5x (400 to 499 at dbdamager 100). Count 1:
            // the struck hero and man each take 1 to 1.5x. Count 2: every hero takes 2 to 3x.
            switch (shunzinumber)
            {
                case 0:
                    pm.BeiAttack(Random.Range(dbdamager * 4, dbdamager * 5));
                    break;
                case 1:
                    pm.BeiAttack((int)Random.Range(dbdamager * 1, dbdamager * 1.5f));
                    if(man!=null)
                    {
                        man.BeiAttack((int)Random.Range(dbdamager * 1, dbdamager * 1.5f));
                    }
                    break;
                case 2:
                    this.hero1_zs.BeiAttack(Random.Range(dbdamager * 2, dbdamager * 3));
                    this.hero2_sn.BeiAttack(Random.Range(dbdamager * 2, dbdamager * 3));
                    this.hero3_jl.BeiAttack(Random.Range(dbdamager * 2, dbdamager * 3));
                    break;

            }
        }
    }

    /// <summary>
    /// Besides restoring Attack, this also clears the quanping animation bool, which ends the
    /// Skill4 animation.
    /// </summary>
    void HuidaoAttackZhuangtai()
    {
        if(mo.statType!=MonsterMove.MonsterStat.Die)
        {
            mo.statType = MonsterMove.MonsterStat.Attack;
            mo.moAnim.SetBool("quanping", false);
        }
        
    }

    /// <summary>
    /// 圈劈骑枪攻击结束
    /// </summary>
    void SkillTimeGuiling()
    {
        CancelInvoke("QPgongjiDamager");
        // The next SkillTime tick makes skilltime 1, so the schedule starts over and tick 5 pushes
        // Skill1 again.
        skilltime = 0;
    }

    void Die()
    {
        // The callback is cleared first so death is handled only once. Then every repeating timer
        // is stopped, and a spin still charging never starts.
        mo.rt = null;
        CancelInvoke("Skill4EffectChuxian");
        CancelInvoke("SkillTime");
        CancelInvoke("PTattack");
        CancelInvoke("SkillTimeGuiling");
        CancelInvoke("QPgongjiDamager");
        CancelInvoke("Skill2_Jianshi");
        this.hero1_zs.target = null;
        this.hero2_sn.target = null;
    }
}
