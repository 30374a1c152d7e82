/*
 * Runs the healer hero's basic heal and three skills. In Idle or Run, the J, K, L and U keys start
 * them, and in AutoAttack the basic heal repeats every 2 seconds. Each start method stores
 * skilltype, spawns the cast effects, fires the "skill" animator trigger and locks input and
 * movement through StopPushSkill. The heal, buff or shield itself is applied only when
 * PushSkillByModle is called, and it dispatches on the stored skilltype. Energy is read from and
 * spent in hero.Shuxing["10226"], and skill data comes from GameText through SkillChange.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.Hero;
using static Assets.Scripts.Model_Scripts.GameEunm;

public class JinglingSkillManager : MonoBehaviour {

    public enum JinglingSkillType
    {
        PT,//普通
        Skill1,//持续恢复
        Skill2,//治疗straw
        Skill3,//护盾
    }
    /// <summary>
    /// Filled by SkillChange from skillTextDict using the Jingling skill IDs; TryGetValue leaves a
    /// field at its default when the ID has no entry.
    /// </summary>
    Assets.Scripts.Model_Scripts.Skill skill1;
    Assets.Scripts.Model_Scripts.Skill skill2;
    Assets.Scripts.Model_Scripts.Skill skill3;

    //技能类型
    public HeroManager.HeroShuxingType heroshuxingtype;

    //恢复特效
    public SkillEffect pthuifueffect;
    //持续恢复
    public SkillEffect chixuhuifueffect;
    //治疗枝幻阵
    public SkillEffect zhiliaozhihuaneffect;
    //护盾
    public SkillEffect huduneffect;
    //释法动作1
    public SkillEffect shifa1effect;
    public SkillEffect shifa2effect;
    public PlayerMove pm;
    public Camera cam;

    public PlayerMove target;
    public GameObject youshoufasheqi;
    //治疗技能发射器
    public GameObject jineng2suijidian;

    /// <summary>
    /// Holds whichever effect was instantiated most recently; each spawn overwrites it and
    /// configures it straight away.
    /// </summary>
    SkillEffect sk;
    SkillEffect chixu;
    int skill2number;
    User u;
    

    //射水位置
    public GameObject shifapos;

    /// <summary>
    /// Seconds left in the input lock; Update counts it down and sets ispushkill to true only once
    /// it reaches zero or below, so after StopPushSkill(1f) the keys respond again about one second
    /// later.
    /// </summary>
    float stoptime;
    bool ispushkill;
    bool isattack;
    /// <summary>
    /// Written by every start method and read by PushSkillByModle, so a push applies the skill that
    /// was started last.
    /// </summary>
    JinglingSkillType skilltype;
    bool isbaoji;
    int zhiliaoliang;
	// Use this for initialization
	void Start () {
        u = UserManager.Instance.U;
        SkillChange();
	}
	
	// Update is called once per frame
	void Update () {
        // Nothing runs while movement is disabled or the hero is dead, so the lock countdown also
        // pauses then.
        if (!pm.isMoveByAll || pm.starttype == PlayerMove.StartType.Die)
        {
            return;
        }
        if (stoptime > 0)
        {
            stoptime -= Time.deltaTime;
            ispushkill = false;
        }
        else
        {
            if (!ispushkill)
            {
                ispushkill = true;
            }
        }


        if (pm.starttype == PlayerMove.StartType.Idle || pm.starttype == PlayerMove.StartType.Run)
        {
            // Returning to manual control cancels the repeating basic heal that AutoAttack
            // started.
            if (isattack)
            {
                CancelInvoke("PThuifu");
                isattack = false;
            }
            // Only one key is handled per frame, with priority J, then K, then L, then U.
            if (ispushkill)
            {
                if (Input.GetKeyDown(KeyCode.J))
                {
                    PTattackButton();
                }
                else if (Input.GetKeyDown(KeyCode.K))
                {
                    Skill1Button();
                }
                else if (Input.GetKeyDown(KeyCode.L))
                {
                    Skill2Button();
                }
                else if (Input.GetKeyDown(KeyCode.U))
                {
                    Skill3Button();
                }
            }
        }
        else
            if (pm.starttype == PlayerMove.StartType.AutoRun)
            {
                // Auto mode switches to attacking as soon as either hero1 or hero2 has a target.
                if (HeroManager.Instance.hero1.target != null || HeroManager.Instance.hero2.target != null)
                {
                    pm.starttype = PlayerMove.StartType.AutoAttack;
                }

            }
            else if (pm.starttype == PlayerMove.StartType.AutoAttack)
            {
                // The isattack flag keeps InvokeRepeating from being scheduled a second time on
                // later frames; the first heal fires with no delay.
                if (!isattack)
                {
                    isattack = true;
                    InvokeRepeating("PThuifu", 0.0f, 2f);
                }
                // Once neither hero has a target, the repeating heal is cancelled and the hero
                // goes back to AutoRun.
                if (HeroManager.Instance.hero1.target == null && HeroManager.Instance.hero2.target == null)
                {
                    pm.starttype = PlayerMove.StartType.AutoRun;
                    isattack = false;
                    CancelInvoke("PThuifu");

                }
            }
            else if (pm.starttype == PlayerMove.StartType.AutoRunToTarget)
            {
                // Attacking resumes within 12 units, while PThuifu sends the hero back here beyond
                // 13 units, so a target between those distances causes no switch either way.
                if (target == null || Vector3.Distance(target.transform.position, transform.position) <= 12f)
                {
                    pm.starttype = PlayerMove.StartType.AutoAttack;

                }
                if (target != null)
                {
                    pm.PlayerAim.SetBool("IdleToRun", true);
                    transform.LookAt(target.transform.position);
                    // Speed is moveSpeed × 0.01 × jiasuSpeed units per second, so moveSpeed 500
                    // with jiasuSpeed 1 moves 5 units per second.
                    transform.Translate(Vector3.forward * pm.moveSpeed * 0.01f * Time.deltaTime*pm.jiasuSpeed);
                }

            }
	}
    /// <summary>
    /// Applies the effect of the most recently started skill; none of the start methods call this
    /// themselves.
    /// </summary>
    public void PushSkillByModle()
    {
        switch (skilltype)
        {
            case JinglingSkillType.PT:
                {
                    PThuifuPush();
                    break;
                }
            case JinglingSkillType.Skill1:
                {
                    Skill1Push();
                    break;
                }
            case JinglingSkillType.Skill2:
                {
                    Skill2Push();
                    
                    break;
                }
            case JinglingSkillType.Skill3:
                {
                    Skill3Push();
                    break;
                }
            default: break;
        }
    }
    void AutoAttack()
    { }

    /// <summary>
    /// The first cast effect is parented to shifapos, and half a second later ShifaEffect2 adds a
    /// second one at this hero's own origin.
    /// </summary>
    public void ShifaEffect1()
    {
        sk = Instantiate(shifa1effect);
        sk.transform.SetParent(shifapos.transform);
        sk.transform.localPosition = Vector3.zero;
        Invoke("ShifaEffect2", 0.5f);
    }
    void ShifaEffect2()
    {
        sk = Instantiate(shifa2effect);
        sk.transform.SetParent(transform);
        sk.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Chooses a target when none is set: hero1 if alive, otherwise hero2, otherwise this hero
    /// itself. In AutoAttack, a target farther than 13 units stops the repeating heal, switches to
    /// AutoRunToTarget, zeroes the model's yaw and returns without casting.
    /// </summary>
    void PThuifu()
    {
        if (pm.starttype == PlayerMove.StartType.Die)
        {
            return;
        }
        if (target == null)
        {
            if (HeroManager.Instance.hero1.starttype != PlayerMove.StartType.Die)
            {
                target = HeroManager.Instance.hero1;
            }
            else
                if (HeroManager.Instance.hero2.starttype != PlayerMove.StartType.Die)
                {
                    target = HeroManager.Instance.hero2;
                }
                else
                {
                    target = pm;
                }
        }
        if (pm.starttype == PlayerMove.StartType.AutoAttack)
        {
            if (Vector3.Distance(transform.position, target.transform.position) > 13f)
            {
                isattack = false;
                CancelInvoke("PThuifu");
                pm.starttype = PlayerMove.StartType.AutoRunToTarget;
                pm.xuanzhuanPos.y = 0;
                pm.model.transform.localRotation = Quaternion.Euler(pm.xuanzhuanPos);
                return;
            }
        }
        skilltype = JinglingSkillType.PT;

        ShifaEffect1();
        pm.PlayerAim.SetTrigger("skill");
        StopPushSkill(1f);
    }
    void PThuifuPush()
    {
        if (pm.starttype == PlayerMove.StartType.Die)
        {
            return;
        }
        if (target != null)
        {
            pm.PlayAudio("jl_skill1_2");
            sk = Instantiate(pthuifueffect);
            sk.transform.SetParent(target.transform);
            sk.transform.localPosition = Vector3.zero;
            sk.transform.localScale = Vector3.one;
            sk.deleteTime = 0.9f;
            // The heal comes from Tools.GetDamager with the hero's damage and two Jingling
            // attributes, which also reports a critical through isbaoji. It is then scaled by
            // damagerBili and truncated, so 200 × 1.5 gives 300.
            zhiliaoliang = (int)(Tools.GetDamager(0, pm.hero.Damger, u.Jingling.Shuxing["10007"], u.Jingling.Shuxing["10008"], out isbaoji) * pm.damagerBili);
            target.HuifuHp(zhiliaoliang,isbaoji);
        }
    }

    /// <summary>
    /// The energy cost is deducted in Skill1Button before this runs.
    /// </summary>
    void Skill1_chixuhuifu()
    {
        skilltype = JinglingSkillType.Skill1;
        ShifaEffect1();
        pm.PlayerAim.SetTrigger("skill");
        StopPushSkill(1f);

    }
    void Skill1Push()
    {
        if (target != null)
        {
            pm.PlayAudio("jl_skill1_2");
            sk = Instantiate(pthuifueffect);
            sk.transform.SetParent(target.transform);
            sk.transform.localPosition = Vector3.zero;
            sk.transform.localScale = Vector3.one;
            sk.deleteTime = 0.9f;
            Buff buff;
            // Reuses buff 50003 from BuffDict. The per-tick value is Damger × damagerBili ×
            // skill1.Damager / 100, so 100 × 1 × 50 × 0.01 gives 50, applied at an interval of 2
            // for skill1.EffackTime.
            GameText.Instance.BuffDict.TryGetValue(50003, out buff);
            buff.UserNumber = (int)(pm.hero.Damger * pm.damagerBili * (skill1.Damager * 0.01f));
            buff.Jiange = 2;
            buff.Time = skill1.EffackTime;
            BuffManager.Instance.BuffToPlater(target, buff);
        }
    }
    void Skill2_zhiliaohzihuan()
    {
        skilltype = JinglingSkillType.Skill2;
        ShifaEffect1();
        pm.PlayerAim.SetTrigger("skill");
        StopPushSkill(1f);
    }
    void Skill2Push()
    {
        if (target != null)
        {
            // Skill2's cost of 2 is deducted here at push time, while Skill2Button only checks
            // that at least 2 are available. Skill1 and Skill3 deduct in their button handlers
            // instead.
            pm.hero.Shuxing["10226"] -= 2;
            UserManager.Instance.HeroChangeShuxingByEvent(HeroType.Zhiliao, UpdataShuxing.Nengliang);
            pm.PlayAudio("jl_skill_2");
            sk = Instantiate(zhiliaozhihuaneffect);
            // The effect is placed at the target's world position without a parent, so it stays
            // where it was cast for its 10-second life and carries a heal value built the same way
            // as Skill1's.
            sk.transform.position = target.transform.position;
            sk.deleteTime = 10f;
            sk.damager = (int)(pm.hero.Damger * pm.damagerBili * (skill2.Damager * 0.01f));
            
        }
    }



    /// <summary>
    /// This is the only start method that plays its audio at cast time instead of at push time.
    /// </summary>
    void Skill3_hudun()
    {
        pm.PlayAudio("jl_skill_hudun");
        skilltype = JinglingSkillType.Skill3;
        ShifaEffect1();
        pm.PlayerAim.SetTrigger("skill");
        StopPushSkill(1f);

    }
    void Skill3Push()
    {
        // Gives a shield to all three heroes through the skill managers, then applies buff 50004
        // to this hero, hero1 and hero2 with UserNumber set to skill3.CD.
        HeroManager.Instance.zsskillmanager.pm.Hudun(huduneffect, skill3.EffackTime);
        HeroManager.Instance.snskillmanager.pm.Hudun(huduneffect, skill3.EffackTime);
        HeroManager.Instance.jlskillmanager.pm.Hudun(huduneffect, skill3.EffackTime);
        Buff buff;
            GameText.Instance.BuffDict.TryGetValue(50004, out buff);
            buff.UserNumber = skill3.CD;
            buff.Time = skill3.EffackTime;
            BuffManager.Instance.BuffToPlater(pm, buff);
            BuffManager.Instance.BuffToPlater(HeroManager.Instance.hero1, buff);
            BuffManager.Instance.BuffToPlater(HeroManager.Instance.hero2, buff);
    }

    /// <summary>
    /// Can only lengthen the lock and never shorten it. With 0.6 s left, t = 1 resets it to 1 and
    /// stops movement; with 1.5 s left, t = 1 changes nothing and no new movement stop is issued.
    /// </summary>
    void StopPushSkill(float t)
    {
        if (pm.starttype == PlayerMove.StartType.AutoAttack || pm.starttype == PlayerMove.StartType.AutoRun)
        {
            // The Skill3 path never assigns target, so it may still be unset here.
            if (target != null && target.target != null)
            {
                transform.LookAt(target.target.transform);
            }
        }
        if (t > stoptime)
        {
            stoptime = t;
            pm.StopMoveByTime(t);
        }
    }

    /// <summary>
    /// CancelInvoke() with no arguments cancels every pending Invoke on this behaviour, including
    /// the repeating heal and a scheduled ShifaEffect2.
    /// </summary>
    public void TingzhiAllDongzuo()
    {
        pm.TingzhiAllDongzuo();
        CancelInvoke();
        isattack = false;

    }
    /// <summary>
    /// Call again whenever the Jingling skill IDs change so the cached Skill data matches them.
    /// </summary>
    public void SkillChange()
    {
        GameText.Instance.skillTextDict.TryGetValue(u.Jingling.Skill1, out skill1);
        GameText.Instance.skillTextDict.TryGetValue(u.Jingling.Skill2, out skill2);
        GameText.Instance.skillTextDict.TryGetValue(u.Jingling.Skill3, out skill3);
    }

    /// <summary>
    /// The basic heal has no energy cost.
    /// </summary>
    public void PTattackButton()
    {

        PThuifu();
    }

    public void Skill1Button()
    {
        // Defaults the target to hero1 when none is set.
        if (target == null)
        {
            target = HeroManager.Instance.hero1;
        }
            if (pm.hero.Shuxing["10226"] >= 1)
            {
                pm.hero.Shuxing["10226"] -= 1;
                UserManager.Instance.HeroChangeShuxingByEvent(HeroType.Zhiliao, UpdataShuxing.Nengliang);
                Skill1_chixuhuifu();
            }
            else
            {
                // Shows localized prompt 40007 when there is not enough energy.
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
    }

    public void Skill2Button()
    {
        if (target == null)
        {
            target = HeroManager.Instance.hero1;
        }

            if (pm.hero.Shuxing["10226"] >= 2)
            {
                Skill2_zhiliaohzihuan();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
    }




    public void Skill3Button()
    {
            // Skill3 needs no target and deducts 3 energy right away.
            if (pm.hero.Shuxing["10226"] >= 3)
            {
                pm.hero.Shuxing["10226"] -= 3;
                UserManager.Instance.HeroChangeShuxingByEvent(HeroType.Zhiliao, UpdataShuxing.Nengliang);
                Skill3_hudun();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
    }
}
