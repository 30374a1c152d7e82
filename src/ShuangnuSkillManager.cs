/*
 * Drives one ranged hero's combat. Update maps the J, K, L and U keys in Idle or Run, and in the
 * auto states it finds a target, walks into range and starts a basic attack that repeats every 1.3
 * seconds. Attacks add to, and skills spend, the Shuxing entry "10226" of the user's Shuangnu
 * data, and each change is followed by HeroChangeShuxingByEvent. Mianxiangmubiao turns toward the
 * target and sets stopPushskilltime through StopPushSkill; Update counts it down, and while it is
 * above zero ispushskilltime stays false and the button methods do nothing. Projectile damage is
 * pm.hero.Damger times pm.damagerBili, scaled by the skill's Damager percent.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.Hero;
using static Assets.Scripts.Model_Scripts.GameEunm;

public class ShuangnuSkillManager : MonoBehaviour {

    public HeroManager.HeroShuxingType heroshuxingtype;//英雄属性
    /// <summary>
    /// Holds the most recently spawned SkillEffect; every spawn overwrites it, so it is only used
    /// to configure the instance just created.
    /// </summary>
    private SkillEffect effect;
    public PlayerMove pm;
    public SkillEffect texiao1;
    public Camera cam;
    public GameObject youshoufasheqi;
    public GameObject zuoshoufashaqi;
    public GameObject jineng2suijidian;
    public SkillEffect skill2effect;
    public SkillEffect skill3effect;
    public SkillEffect skill3effect_xuli;
    public SkillEffect skill4effect;
    /// <summary>
    /// Shots left in the K-key volley: Skill1Button sets it to 6 and each ShuangnuSkill2Effect call
    /// takes one away.
    /// </summary>
    private int skill2number;
    private User u;
    /// <summary>
    /// True while PushuPtattack is scheduled with InvokeRepeating; it stops the loop from being
    /// scheduled twice and lets Idle or Run cancel it.
    /// </summary>
    private bool isattack;
    /// <summary>
    /// Gate read by every button method. Update sets it false while stopPushskilltime is above zero
    /// and true again once it runs out.
    /// </summary>
    private bool ispushskilltime;
    /// <summary>
    /// Seconds of lockout left. StopPushSkill only raises it, and Update's countdown is the only
    /// thing that lowers it.
    /// </summary>
    public float stopPushskilltime;
    /// <summary>
    /// Resolved in SkillChange from the user's skill ids. skill1 scales the K volley, skill2 the U
    /// shot and skill3 ShuangnuSkill4.
    /// </summary>
    private Skill skill1;
    private Skill skill2;
    private Skill skill3;
    
    void Start () {
        // u must be set here before any button method or SkillChange reads it.
        u = UserManager.Instance.U;
        SkillChange();
    }

    void Update()
    {
        // Nothing runs while dead or while movement is disabled, not even the lockout countdown,
        // so a pending stopPushskilltime waits until control returns.
        if (!pm.isMoveByAll || pm.starttype == PlayerMove.StartType.Die)
        {
            return;
        }
        if (!pm.isMove)
        {
            return;
        }
        if (pm.starttype == PlayerMove.StartType.Idle || pm.starttype == PlayerMove.StartType.Run)
        {
            
            // Switching to manual control stops any basic-attack loop that AutoAttack left
            // running.
            if (isattack)
            {
                CancelInvoke("PushuPtattack");
                isattack = false;
            }
            // The keys are checked in else-if order, so at most one action starts per frame: J
            // basic attack, K volley, U charged shot, L Skill2Button.
            if (Input.GetKeyDown(KeyCode.J))
            {
                PTattackButton();
            }
            else if (Input.GetKeyDown(KeyCode.K))
            {
                Skill1Button();
            }
            else if (Input.GetKeyDown(KeyCode.U))
            {
                Skill3Button();
            }
            else if (Input.GetKeyDown(KeyCode.L))
            {
                Skill2Button();
            }
        }
        else if (pm.starttype == PlayerMove.StartType.AutoRun)
        {           
            // Adopt hero1's target only if it is closer than 22 units; once there is any target,
            // AutoAttack takes over.
            if (pm.target == null && HeroManager.Instance.hero1.target!=null)
            {
                if (Vector3.Distance(transform.position, HeroManager.Instance.hero1.target.transform.position) < 22)
                {
                    pm.target = HeroManager.Instance.hero1.target;

                }
            }
            if (pm.target != null)
            {
                pm.starttype = PlayerMove.StartType.AutoAttack;
            }              
        }
        else if (pm.starttype == PlayerMove.StartType.AutoAttack)
        {          
            AutoAttack();            
        }
        else if (pm.starttype == PlayerMove.StartType.AutoRunToTarget)
        {
            // At 10 units or less, or with no target, the state switches to AutoAttack. The step
            // below still applies this frame if a target exists.
            if (pm.target == null || Vector3.Distance(pm.target.transform.position, transform.position) <= 10)
            {
                pm.starttype = PlayerMove.StartType.AutoAttack;
            }
            if (pm.target != null)
            {
                pm.PlayerAim.SetBool("IdleToRun", true);
                transform.LookAt(pm.target.transform.position);
                // Forward speed is moveSpeed × 0.01 × jiasuSpeed units per second; for example,
                // moveSpeed 500 with jiasuSpeed 1 moves 5 units per second.
                transform.Translate(new Vector3(0, 0, 1) * pm.moveSpeed * 0.01f * Time.deltaTime*pm.jiasuSpeed);
            } 
        }


        // Lockout countdown: a value of 0.4 clears after about 0.4 seconds of frames that get past
        // the early returns.
        if (stopPushskilltime > 0)
        {
            ispushskilltime = false;
            stopPushskilltime -= Time.deltaTime;
        }
        else
        {
            if (!ispushskilltime)
            {
                ispushskilltime = true;
            }
        }
    }

    /// <summary>
    /// 自动攻击
    /// </summary>
    private void AutoAttack()
    {        
        if (pm.target == null)
        {
            // HeroManager is asked for a target and pm.target is checked again. If it is still
            // null, the loop stops and the hero falls back to AutoRun.
            HeroManager.Instance.GetTarget(true,false);
            if (pm.target == null)
            {
                CancelInvoke("PushuPtattack");
                pm.starttype = PlayerMove.StartType.AutoRun;
                isattack = false;
                return;
            }
        }
        if (pm.target != null && !isattack)
        {
            isattack = true;
            // The first shot fires at once and then every 1.3 seconds, until range, Idle/Run,
            // AutoAttack or TingzhiAllDongzuo cancels it.
            InvokeRepeating("PushuPtattack", 0f, 1.3f);
        }
    }

    /// <summary>
    /// 普攻
    /// </summary>
    private void PushuPtattack()
    {
        if (pm.starttype == PlayerMove.StartType.Die)
        {
            return;
        }
        // In AutoAttack with a target beyond 13 units, the loop stops, the model's y rotation
        // resets and the hero walks in. For example, a target at 15 units is approached until it
        // is 10 units away, and then AutoAttack restarts the loop.
        if (pm.starttype == PlayerMove.StartType.AutoAttack&&pm.target != null && Vector3.Distance(pm.target.transform.position, transform.position) > 13)
        {
            CancelInvoke("PushuPtattack");
            isattack = false;
            pm.xuanzhuanPos.y = 0;
            pm.model.transform.localRotation = Quaternion.Euler(pm.xuanzhuanPos);
            pm.starttype = PlayerMove.StartType.AutoRunToTarget;
            return;
        }
        // Each basic attack locks the buttons and freezes movement for 0.4 seconds.
        Mianxiangmubiao(0.4f);
        pm.PlayAudio("sn_skill");
        // The integer Random.Range excludes its maximum, so i is 0 or 1 with equal chance.
        int i = Random.Range(0, 2);
        switch (i)
        {
            case 0:
                pm.PlayAudio("sn_youshou");
                pm.PlayerAim.SetTrigger("attack1");
                break;
            case 1:
                pm.PlayAudio("sn_zuoshou");
                pm.PlayerAim.SetTrigger("attack2");
                break;
        }
    }

    /// <summary>
    /// Spawns the basic shot at the right-hand firer when i is 0 and at the left-hand firer for any
    /// other value. It homes on pm.target at speed 12 for up to 5 seconds, with damage Damger ×
    /// damagerBili truncated to an int.
    /// </summary>
    public void PtAttack(int i)
    {
        if (pm.target != null)
        {
            effect = Instantiate(texiao1);
            if (i == 0)
            {
                effect.transform.position = youshoufasheqi.transform.position;
            }
            else
            {
                effect.transform.position = zuoshoufashaqi.transform.position;
            }          
            effect.transform.LookAt(pm.target.transform);
            effect.target = pm.target;
            effect.damager = (int)(pm.hero.Damger * pm.damagerBili);
            effect.deleteTime = 5f;
            effect.movespeed = 12;

            effect.heroType = HeroNameEnum.Shuangnu;
            // Each hit adds one to "10226" while it is below "10225", capped at 5. With "10225" at
            // 8 it stops at 5; with "10225" at 3 it stops at 3.
            if (u.Shuangnu.Shuxing["10226"] < u.Shuangnu.Shuxing["10225"])
            {
                u.Shuangnu.Shuxing["10226"]++;
                if (u.Shuangnu.Shuxing["10226"] > 5)
                {
                    u.Shuangnu.Shuxing["10226"] = 5;
                }
            }
            // Runs on every hit, even when the count did not change.
            UserManager.Instance.HeroChangeShuxingByEvent(HeroType.DPS, UpdataShuxing.Nengliang);
        }
    }

    private void Mianxiangmubiao(float stoptime)
    {
        // Both branches clear xuanzhuanPos.y. In a Boss scene the hero turns only while in
        // AutoAttack; elsewhere it turns whenever there is a target. The hero's own y is used, so
        // it turns only about the vertical axis.
        StopPushSkill(stoptime);
        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss)
        {
            pm.xuanzhuanPos.y = 0;
            if (pm.starttype == PlayerMove.StartType.AutoAttack&&pm.target != null)
            {
                transform.LookAt(new Vector3(pm.target.transform.position.x, transform.position.y, pm.target.transform.position.z));
            }
        }
        else
        {
            pm.xuanzhuanPos.y = 0;
            if (pm.target != null)
            {
                transform.LookAt(new Vector3(pm.target.transform.position.x, transform.position.y, pm.target.transform.position.z));
            }          
        }
        // Movement is frozen for the same time as the button lockout.
        pm.StopMoveByTime(stoptime);
    }

    /// <summary>
    /// 技能1
    /// </summary>
    private void ShuangnuSkill2Effect()
    {
        // Called every 0.05 seconds starting 0.3 seconds after Skill1Button, so the six shots end
        // about 0.55 seconds after the press.
        skill2number--;
        // Each shot aims at jineng2suijidian, moved to a random local point with x in −8..8 and y
        // in 1..4, so the volley fans out. The target is handed over only if one exists.
        jineng2suijidian.transform.localPosition = new Vector3(Random.Range(-8f, 8f), Random.Range(1f, 4f), 0);
        effect = Instantiate(skill2effect);
        effect.transform.position = youshoufasheqi.transform.position;
        effect.transform.LookAt(jineng2suijidian.transform);
        // Example: Damger 100, damagerBili 1 and skill1.Damager 150 give 100 × 1 × 1.5 = 150.
        effect.damager = (int)(pm.hero.Damger * pm.damagerBili * (skill1.Damager * 0.01f));
        if (pm.target != null)
        {
            effect.target = pm.target;
        }
        effect.deleteTime = 5f;
        effect.heroType = HeroNameEnum.Shuangnu;
        // After the sixth shot, the ending animation plays and the repeat is cancelled.
        if (skill2number <= 0)
        {
            pm.PlayerAim.SetTrigger("skill3push");
            CancelInvoke("ShuangnuSkill2Effect");
        }
    }
    /// <summary>
    /// 技能2开始释放
    /// </summary>
    private void ShuangnuSkill3()
    {
        pm.PlayAudio("sn_guangbo2");
        // The charge effect is parented to the model so it follows it, and is removed after 1
        // second, when ShuangnuSkill3Push fires the real shot.
        effect = Instantiate(skill3effect_xuli);
        Invoke("ShuangnuSkill3Push", 1);
        effect.transform.SetParent(pm.model.transform);
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = new Vector3(0.1f, 0.3f, 0.67f);
        effect.transform.localRotation = Quaternion.Euler(0, 270, 0);
        effect.deleteTime = 1;
    }

    private void ShuangnuSkill3Push()
    {
        pm.PlayerAim.SetTrigger("skill3push");
        // The shot and its cost of 2 happen only if a target exists at this moment. Skill3Button
        // only checks that 2 are available and takes nothing.
        if (pm.target != null)
        {
            effect = Instantiate(skill3effect);
            effect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
            // The aim is flattened to the hero's height. target is not assigned, and the shot
            // travels at speed 16 for 2 seconds.
            effect.transform.LookAt(new Vector3(pm.target.transform.position.x, effect.transform.position.y, pm.target.transform.position.z));
            effect.deleteTime = 2;
            effect.movespeed = 16;
            effect.damager = (int)(pm.hero.Damger * pm.damagerBili * (skill2.Damager * 0.01f));
            effect.heroType = HeroNameEnum.Shuangnu;
            effect.ispenzhuangxiaochu = false;
            effect.ismubiao = false;
            u.Shuangnu.Shuxing["10226"] -= 2;
            UserManager.Instance.HeroChangeShuxingByEvent(HeroType.DPS, UpdataShuxing.Nengliang);
        }
    }

    public void ShuangnuSkill4()
    {
        // Uses skill3's Damager percent and speed 8, and passes Du to rthero.
        if (pm.target != null)
        {
            pm.PlayAudio("sn_zuoshou");
            effect = Instantiate(skill4effect);
            effect.transform.position = zuoshoufashaqi.transform.position;
            effect.transform.LookAt(pm.target.transform);
            effect.target = pm.target;
            effect.damager = (int)(pm.hero.Damger * pm.damagerBili * (skill3.Damager * 0.01f));
            effect.deleteTime = 5f;
            effect.movespeed = 8;
            effect.rthero = Du;
            effect.heroType = HeroNameEnum.Shuangnu;
        }      
    }

    /// <summary>
    /// 使动作停止执行
    /// </summary>
    /// <param name="t"></param>
    private void StopPushSkill(float t)
    {
        // Only extends the lockout and never shortens it: with 0.7 left, a call with 0.4 changes
        // nothing. The cooldown UI shows only outside AutoAttack and AutoRun, for the selected
        // hero, and only for t above 0.5. So the 0.4 and 0.5 lockouts never show, while 0.7 and
        // 0.8 do.
        if (stopPushskilltime < t)
        {
            if (pm.starttype != PlayerMove.StartType.AutoAttack && pm.starttype != PlayerMove.StartType.AutoRun && t > 0.5f)
            {
                if (HeroManager.Instance.xuanzehero == pm)
                {
                    SkillUIBottonManager.Instance.SkillCDShow(t);
                }
            }            
            stopPushskilltime = t;
        }
    }

    /// <summary>
    /// 毒
    /// </summary>
    /// <param name="mo"></param>
    private void Du(MonsterMove mo)
    {
            Buff b;
            // Buff 50001 is looked up; if it is missing, nothing is applied. Otherwise UserNumber
            // and Time are written onto the Buff instance held in BuffDict before it goes to
            // BuffToMonster.
            GameText.Instance.BuffDict.TryGetValue(50001, out b);
            if (b != null)
            {
                b.UserNumber = (int)(pm.hero.Damger * pm.damagerBili);
                b.Time = 15;
                BuffManager.Instance.BuffToMonster(mo, b);
            }
    }

    /// <summary>
    /// 所有动作停止执行
    /// </summary>
    public void TingzhiAllDongzuo()
    {
        // The animator bool is only touched while the object is active.
        if (gameObject.activeSelf)
        {
            pm.PlayerAim.SetBool("IdleToRun", false);
        }
        isattack = false;
        pm.TingzhiAllDongzuo();
        // Cancels every pending Invoke on this behaviour, including the volley and the delayed
        // charged shot.
        CancelInvoke();
        CancelInvoke("PushuPtattack");
        
    }

    public void SkillChange()
    {
        // TryGetValue leaves a field null when its id is missing. Call this again whenever the
        // user's skill ids change.
        GameText.Instance.skillTextDict.TryGetValue(u.Shuangnu.Skill1, out skill1);
        GameText.Instance.skillTextDict.TryGetValue(u.Shuangnu.Skill2, out skill2);
        GameText.Instance.skillTextDict.TryGetValue(u.Shuangnu.Skill3, out skill3);
    }

    #region Button
    /// <summary>
    /// 普通攻击
    /// </summary>
    public void PTattackButton()
    {     
        if (pm.target == null)
        {
            // With no target, HeroManager is asked for one. The attack fires only if one is found
            // and the lockout is over; otherwise the 40009 notice shows.
            HeroManager.Instance.GetTarget(false,true);
        }
        if (pm.target != null)
        {
            if (ispushskilltime)
            {
                pm.initXuanzhuanPos = pm.target.gameObject;
                PushuPtattack();
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40009]);
        }
    }


    /// <summary>
    /// 技能1按钮
    /// </summary>
    public void Skill1Button()
    {

        // Checks run in order: lockout, then a cost of at least 3, then the target. The cost is
        // taken at the press, while the volley starts 0.3 seconds later.
        if (ispushskilltime)
        {
            if (u.Shuangnu.Shuxing["10226"] >= 3)
            {
                if (pm.target == null)
                {
                    HeroManager.Instance.GetTarget(false,true);
                }
                if (pm.target != null)
                {
                    pm.PlayAudio("sn_skill2");
                    pm.initXuanzhuanPos = pm.target.gameObject;
                    pm.PlayerAim.SetTrigger("skill3");
                    skill2number = 6;
                    Mianxiangmubiao(0.7f);
                    InvokeRepeating("ShuangnuSkill2Effect", 0.3f, 0.05f);
                    u.Shuangnu.Shuxing["10226"] -= 3;
                    UserManager.Instance.HeroChangeShuxingByEvent(HeroType.DPS, UpdataShuxing.Nengliang);
                }
                else
                {
                    UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40009]);
                }
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
          
        }
    }

    /// <summary>
    /// 技能2按钮
    /// </summary>
    public void Skill2Button()
    {

        // The target is checked before the cost. Too little "10226" fails silently, and no
        // projectile is created in this method.
        if (ispushskilltime)
        {
            if (pm.target == null)
            {
                HeroManager.Instance.GetTarget(false, true);
            }
            if (pm.target != null)
            {
                if (u.Shuangnu.Shuxing["10226"] >= 2)
                {
                    pm.PlayAudio("sn_du");
                    pm.initXuanzhuanPos = pm.target.gameObject;
                    u.Shuangnu.Shuxing["10226"] -= 2;
                    UserManager.Instance.HeroChangeShuxingByEvent(HeroType.DPS, UpdataShuxing.Nengliang);
                    pm.PlayerAim.SetTrigger("skill2");
                    Mianxiangmubiao(0.5f);
                }
                
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40009]);
            }
        }
    }

    /// <summary>
    /// 技能3按钮
    /// </summary>
    public void Skill3Button()
    {
        // Lockout comes first, then the target, then a check that at least 2 are available. The
        // 0.8 second lockout ends before the charged shot fires at 1 second.
        if (ispushskilltime)
        {
            if (pm.target == null)
            {
                HeroManager.Instance.GetTarget(false, true);
            }

            if (pm.target != null)
            {
                if (u.Shuangnu.Shuxing["10226"] >= 2)
                {
                    pm.initXuanzhuanPos = pm.target.gameObject;
                    pm.PlayerAim.SetTrigger("skill3");
                    ShuangnuSkill3();
                    Mianxiangmubiao(0.8f);
                }
                
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40009]);
            }
        }
    }
    #endregion
}
