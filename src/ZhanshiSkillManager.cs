/*
 * Drives one melee hero. Each frame it first counts down a skill lock. Then, if the PlayerMove pm
 * allows it, it branches on pm.starttype: it reads J/K/L/U keys when idle or running, picks a
 * target during auto-run, closes in and repeats basic attacks during auto-attack, or keeps
 * charging. Basic attacks only fire animation triggers, while the public PtAttackDamge and
 * XuanfengzhanDamger apply damage when called. Skills spend the hero's "10226" value, are blocked
 * while stoppushskilltime is above zero, and read data that SkillChange loads from the user's
 * Zhanshi skill ids.
 */
using Assets.Scripts.Model_Scripts;
using UnityEngine;

public class ZhanshiSkillManager : MonoBehaviour
{

    public HeroManager.HeroShuxingType heroshuxingtype;
    public PlayerMove pm;
    public SkillEffect texiao1;
    public SkillEffect leitingjiantaeffect;
    public SkillEffect xuanfengzhaneffectt;
    public SkillEffect dunqiangeffect;

    public SkillEffect ptskilleffect;
    private User u;
    public GameObject pteffectpos;
    /// <summary>
    /// Scratch value that the area skills reuse for each hit.
    /// </summary>
    private int damager;
    public bool isattack = false;
    /// <summary>
    /// Set while a charge toward pm.target is under way; Chongfeng only moves the hero while it is
    /// true.
    /// </summary>
    private bool ischongfeng = false;
    private float juli;
    private int attacksuijinumber;
    private GameObject chongfengeffect;
    /// <summary>
    /// Seconds left during which skills can't be used. StopPushSkill only raises it, and Update
    /// counts it down.
    /// </summary>
    public float stoppushskilltime = 0;
    /// <summary>
    /// Recomputed every frame from stoppushskilltime. The three skill buttons do nothing while it
    /// is false.
    /// </summary>
    public bool ispushskill;
    public SkillEffect beiZSattack;

    /// <summary>
    /// Looked up by SkillChange. skill1 feeds XuanfengzhanDamger, skill2 feeds Leitingjianta and
    /// skill3 feeds Dunqiang. Skill1Button triggers the jianta animation, while Skill2Button calls
    /// Xuanfengzhan.
    /// </summary>
    private Skill skill1;
    private Skill skill2;
    private Skill skill3;


    // Use this for initialization
    void Start()
    {
        // SkillChange reads u, so u must be set before it runs.
        u = UserManager.Instance.U;
        SkillChange();
    }

    void Update()
    {
        // The lock is handled before the movement checks, so it still counts down while the hero
        // can't move or is dead.
        if (stoppushskilltime > 0)
        {
            ispushskill = false;
            stoppushskilltime -= Time.deltaTime;
        }
        else
        {
            if (!ispushskill) ispushskill = true;
        }
        // Any of these three checks stops input, targeting and charging for this frame.
        if (!pm.isMoveByAll) return;
        if (pm.starttype == PlayerMove.StartType.Die) return;
        if (!pm.isMove) return;
            
        #region 待機狀態和跑步狀態
        if (pm.starttype == PlayerMove.StartType.Idle || pm.starttype == PlayerMove.StartType.Run)
        {

            // Being idle or running cancels the repeating PtAttack, so the hero doesn't keep
            // swinging outside a fight state.
            if (isattack)
            {
                isattack = false;
                CancelInvoke("PtAttack");
            }

            // In this else-if chain only one key is handled per frame, and J takes priority over
            // K, L and U.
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
        #endregion
        #region 自動跑狀態
        else if (pm.starttype == PlayerMove.StartType.AutoRun)       //自動跑狀態
        {
            // Borrows hero2's target only if it is closer than 22 units: 21 units away is taken,
            // 22 is not.
            if (pm.target == null && HeroManager.Instance.hero2.target != null && Vector3.Distance(transform.position, HeroManager.Instance.hero2.target.transform.position) < 22)
            {
                pm.target = HeroManager.Instance.hero2.target;
            }
            if (pm.target != null)
            {
                pm.starttype = PlayerMove.StartType.AutoAttack;
            }
            else
            {
                pm.starttype = PlayerMove.StartType.AutoRun;
            }
        }
        #endregion
        #region 自動攻擊狀態
        else if (pm.starttype == PlayerMove.StartType.AutoAttack)  //自動攻擊狀態
        {
            AutoAttack();
        }
        #endregion
        #region 衝鋒狀態
        else if (pm.starttype == PlayerMove.StartType.Chongfeng)        //衝鋒狀態
        {
            // The charge state sets the flag every frame, so Chongfeng keeps moving until it
            // reaches the target or loses it.
            ischongfeng = true;
            Chongfeng();
        }
        #endregion


    }
    private void AutoAttack()
    {
        if (pm.target == null)             //沒有目標返回自動跑狀態 攻擊取消
        {
            // Asks HeroManager to pick a new target before giving up and returning to auto-run.
            HeroManager.Instance.GetTarget(true,true);
            if (pm.target == null)
            {
                CancelInvoke("PtAttack");
                isattack = false;
                pm.starttype = PlayerMove.StartType.AutoRun;
                return;
            }
        }
        // Runs the charge step with the flag from the previous frame, so a charge started below
        // continues on the next frame.
        Chongfeng();
        juli = Vector3.Distance(transform.position, pm.target.transform.position);

        // Worked through with posjuli 0.5: above 2 and under 20 starts a charge, 2 or less
        // attacks, and 20 or more just stops attacking.
        if (juli < 20f && juli > 1.5 + pm.target.posjuli)   //處於攻擊位和移動位之間 進入衝鋒狀態 攻擊取消
        {
            if (isattack)
            {
                CancelInvoke("PtAttack");
                isattack = false;
            }
            ischongfeng = true;
        }
        else if (juli <= 1.5 + pm.target.posjuli)             //進入攻擊距離 裡不會動 攻擊
        {
            pm.starttype = PlayerMove.StartType.AutoAttack;

            if (!isattack)
            {
                isattack = true;
                pm.PlayerAim.SetBool("IdleToRun", false);
                // The first swing is immediate, then one follows every 1.5 seconds until cancelled
                // by a state change, a lost target or TingzhiAllDongzuo.
                InvokeRepeating("PtAttack", 0f, 1.5f);
            }
        }
        else                                        //否則就是攻擊取消 因為物理攻擊有距離要判斷啊  穿透了怎麼辦
        {
            if (isattack)
            {
                CancelInvoke("PtAttack");
                isattack = false;
            }
        }
    }
    private void PtAttack()
    {
        // The repeating invoke can outlive the target or the hero, so each swing rechecks death
        // and target.
        if (pm.starttype == PlayerMove.StartType.Die) return;
        if (pm.target == null)
        {
            return;
        }
        if(pm.target.statType == MonsterMove.MonsterStat.Die)
        {
            return;
        }
        // Each swing locks skills and movement for 0.8 seconds through Mianxiangmubiao.
        Mianxiangmubiao(0.8f);
        pm.PlayAudio("zs_attack2");
        // Integer Random.Range excludes the upper bound, so 0, 1 and 2 are equally likely, one per
        // attack trigger.
        attacksuijinumber = Random.Range(0, 3);
        switch (attacksuijinumber)
        {
            case 0:
                pm.PlayerAim.SetTrigger("attack");
                break;
            case 1:
                pm.PlayerAim.SetTrigger("attack2");
                break;
            case 2:
                pm.PlayerAim.SetTrigger("attack3");
                break;
        }
    }
    public void PtAttackDamge()
    {
        if (pm.target != null && pm.starttype != PlayerMove.StartType.Die)
        {
            // Damage is the hero's damage times damagerBili, truncated: 100 × 1.25 gives 125.
            pm.target.BeigongjiDamager((int)(pm.hero.Damger * pm.damagerBili), Hero.HeroNameEnum.Zhanshi);
            // The effect is parented to the hero but placed at pteffectpos's world position and
            // rotation.
            texiao1 = Instantiate(ptskilleffect);
            texiao1.transform.SetParent(this.transform);
            texiao1.transform.localScale = Vector3.one;
            texiao1.transform.position = pteffectpos.transform.position;
            texiao1.transform.rotation = pteffectpos.transform.rotation;
        }
    }
    private void Chongfeng()                //衝鋒技能
    {
        if (pm.target != null)
        {
            juli = Vector3.Distance(transform.position, pm.target.transform.position);
            if (ischongfeng) //如果有衝鋒參數為true
            {
                Mianxiangmubiao(0, true);

                // Arrival is at 1 + posjuli, closer than the 1.5 + posjuli attack range, so a
                // finished charge lands inside attack range.
                if (juli <= 1 + pm.target.posjuli)    //如果衝過去了的判斷
                {
                    // Auto modes resume auto-attack after arriving, while a manual charge drops
                    // back to Idle.
                    if (pm.starttype != PlayerMove.StartType.AutoRun && pm.starttype != PlayerMove.StartType.AutoAttack)
                        pm.starttype = PlayerMove.StartType.Idle;
                    else
                        pm.starttype = PlayerMove.StartType.AutoAttack;

                    ischongfeng = false;
                    pm.PlayerAim.SetBool("IdleToRun", false);
                    if (chongfengeffect != null)
                    {
                        Destroy(chongfengeffect);
                    }
                }
                else
                {
                    if (chongfengeffect == null)
                    {
                        chongfengeffect = Instantiate(HeroManager.Instance.chongfengEffectprfab);
                        chongfengeffect.transform.SetParent(transform);
                        chongfengeffect.transform.localPosition = Vector3.zero;
                    }
                    pm.PlayerAim.SetBool("IdleToRun", true);
                    transform.LookAt(pm.target.transform);
                    // Moves 10 units per second along the facing that LookAt just set.
                    transform.Translate(Vector3.forward * Time.deltaTime * 10);
                }
            }
        }
        else
        {
            pm.starttype = PlayerMove.StartType.Idle;
            // 目标丢失，冲锋也结束
            ischongfeng = false;
            if (chongfengeffect != null)
            {
                Destroy(chongfengeffect);
            }
        }
    }

    /// <summary>
    /// 面向怪物
    /// </summary>
    private void Mianxiangmubiao(float stoptime = 0, bool ismianxiang = true)
    {
        if (pm.target != null && ismianxiang)
        {
            // Both branches zero the y of xuanzhuanPos; only outside Boss scenes does the hero's
            // transform turn to the target.
            if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss)
            {
                pm.xuanzhuanPos.y = 0f;
            }
            else
            {
                pm.xuanzhuanPos.y = 0f;
                transform.LookAt(pm.target.transform.position);
            }
            pm.model.transform.localRotation = Quaternion.Euler(pm.xuanzhuanPos);
        }
        // Runs even when not facing, so callers passing ismianxiang false still get the skill and
        // movement lock.
        StopPushSkill(stoptime);
        pm.StopMoveByTime(stoptime);
      
    }

    public void Leitingjianta()
    {
        texiao1 = Instantiate(leitingjiantaeffect);
        texiao1.deleteTime = 0.5f;
        texiao1.transform.SetParent(this.transform);
        texiao1.transform.localScale = Vector3.one;
        texiao1.transform.localPosition = new Vector3(0, 0.1f, 0);
        pm.PlayAudio("zs_jianta");
        // 用列表的副本，打死的怪物会从列表里移除
        MonsterMove[] list = MonsterListBySence.Instance.monsterListBysence.ToArray();
        for (int i = 0; i < list.Length; i++)
        {
            // Hits every monster within 3 units, without the posjuli padding that
            // XuanfengzhanDamger adds.
            if (Vector3.Distance(list[i].transform.position, transform.position) < 3)
            {
                // The skill's Damager is a percentage: hero damage 100, ratio 1 and Damager 150
                // give 150.
                damager = (int)(pm.hero.Damger * pm.damagerBili * (skill2.Damager * 0.01f));
                list[i].BeigongjiDamager(damager, Hero.HeroNameEnum.Zhanshi);


                // The stun is skipped for bosses and for monsters this hit just killed.
                if (!list[i].db.Isboss && list[i].statType != MonsterMove.MonsterStat.Die)
                {
                    list[i].Yun(skill2.EffackTime);
                }

            }
        }
        Mianxiangmubiao(0.2f, false);

    }

    public void Xuanfengzhan()
    {
        pm.PlayerAim.SetBool("xuanfengzhan", true);
        pm.PlayAudio("zs_xunfengzhan");
        texiao1 = Instantiate(xuanfengzhaneffectt);
        texiao1.transform.SetParent(this.transform);
        texiao1.transform.localScale = Vector3.one;
        texiao1.transform.localPosition = new Vector3(0, 0.5f, 0);
        texiao1.deleteTime = 5;
        // Halves pm.jiasuSpeed for the 5-second spin; UnXuanfengzhan sets it back to 1, not to any
        // earlier value.
        pm.jiasuSpeed = 0.5f;
        Invoke("UnXuanfengzhan", 5);
        // Skills stay locked for the same 5 seconds as the spin.
        StopPushSkill(5);
    }
    private void UnXuanfengzhan()
    {
        pm.jiasuSpeed = 1f;
        // The animator flag is only cleared on an active object, since TingzhiAllDongzuo also
        // calls this.
        if (gameObject.activeSelf)
        {
            pm.PlayerAim.SetBool("xuanfengzhan", false);

        }
    }
    public void XuanfengzhanDamger()
    {
        // 用列表的副本，打死的怪物会从列表里移除
        MonsterMove[] list = MonsterListBySence.Instance.monsterListBysence.ToArray();
        for (int i = 0; i < list.Length; i++)
        {
            // The radius grows with each monster's posjuli, giving 3.5 units for posjuli 0.5.
            if (Vector3.Distance(list[i].transform.position, transform.position) < 3 + list[i].posjuli)
            {
                damager = (int)(pm.hero.Damger * pm.damagerBili * (skill1.Damager * 0.01f));
                list[i].BeigongjiDamager(damager, Hero.HeroNameEnum.Zhanshi);
            }
        }
    }
    private void Dunqiang()
    {
        pm.PlayerAim.SetTrigger("nuhou");
        Mianxiangmubiao(0.8f, false);
        SkillEffect texiao = Instantiate(dunqiangeffect);
        texiao.transform.SetParent(this.transform);
        texiao.transform.localScale = Vector3.one;
        texiao.transform.localPosition = new Vector3(0, 0.05f, 0);
        texiao.deleteTime = skill3.EffackTime;
        Buff b;
        // Relies on buff 50002 being in BuffDict, since b is used next without a check.
        GameText.Instance.BuffDict.TryGetValue(50002, out b);
        // The buff's UserNumber comes from skill3.CD, and its Time comes from EffackTime, the same
        // as the effect's lifetime.
        b.UserNumber = skill3.CD;
        b.Time = skill3.EffackTime;
        BuffManager.Instance.BuffToPlater(pm, b);
        pm.PlayAudio("zs_dun");
    }

    /// <summary>
    /// 技能硬直
    /// </summary>
    /// <param name="t"></param>
    private void StopPushSkill(float t)
    {
        // Only extends the lock: asking for 0.2 s while 0.6 s remain changes nothing.
        if (stoppushskilltime < t)
        {
            // The cooldown display is shown only for locks over 0.5 s and only for the selected
            // hero.
            if (t > 0.5f && HeroManager.Instance.xuanzehero == pm)
            {
                SkillUIBottonManager.Instance.SkillCDShow(t);
            }
            stoppushskilltime = t;
        }
    }



    public void TingzhiAllDongzuo()
    {
        if (gameObject.activeSelf)
        {
            pm.PlayerAim.SetBool("IdleToRun", false);

        }
        // Also resets the speed and the spin flag, even if no spin was running.
        UnXuanfengzhan();

        pm.TingzhiAllDongzuo();
        // Cancels every pending invoke on this component, including a queued UnXuanfengzhan and
        // the repeating PtAttack.
        CancelInvoke();
        isattack = false;
    }

    public void SkillChange()
    {
        // TryGetValue leaves a skill null when its id is missing. Call this again after the user's
        // skill ids change.
        GameText.Instance.skillTextDict.TryGetValue(u.Zhanshi.Skill1, out skill1);
        GameText.Instance.skillTextDict.TryGetValue(u.Zhanshi.Skill2, out skill2);
        GameText.Instance.skillTextDict.TryGetValue(u.Zhanshi.Skill3, out skill3);
    }

    public void PTattackButton()
    {
        if (pm.target == null)
        {
            HeroManager.Instance.GetTarget(false,true);

        }
        if (pm.target != null)
        {
            
            pm.initXuanzhuanPos = pm.target.gameObject;
            // Out of range starts a charge instead of attacking; the Chongfeng branch in Update
            // then moves the hero.
            if (Vector3.Distance(transform.position, pm.target.transform.position) > 1.5f + pm.target.posjuli)
            {
                pm.starttype = PlayerMove.StartType.Chongfeng;
            }
            else
            {
                PtAttack();
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40009]);
        }

    }

    public void Skill1Button()
    {
        if (ispushskill)
        {
            if (pm.target == null)
            {
                HeroManager.Instance.GetTarget(false,true);


            }
            if (pm.target != null)
            {
                pm.initXuanzhuanPos = pm.target.gameObject;
            }

            // Skills cost points from Shuxing key 10226: 1 each for the first two and 3 for
            // Dunqiang. With 2 points, Skill3Button refuses and shows message 40007.
            if (pm.hero.Shuxing["10226"] >= 1)
            {
                pm.hero.Shuxing["10226"] -= 1;
                // After each spend, reports the change as Nengliang for HeroType Tanke.
                UserManager.Instance.HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Nengliang);
                Mianxiangmubiao(0.6f, false);
                // Only starts the jianta animation; nothing in this method calls Leitingjianta.
                pm.PlayerAim.SetTrigger("jianta");
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
        }

    }
    public void Skill2Button()
    {
        if (ispushskill)
        {
            if (pm.target == null)
            {
                HeroManager.Instance.GetTarget(false, true);

            }
            if (pm.target != null)
            {
                pm.initXuanzhuanPos = pm.target.gameObject;
            }
            if (pm.hero.Shuxing["10226"] >= 1)
            {
                pm.hero.Shuxing["10226"] -= 1;
                UserManager.Instance.HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Nengliang);
                Xuanfengzhan();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
        }

    }
    public void Skill3Button()
    {
        if (ispushskill)
        {
            // Needs 3 points: with exactly 3 the skill runs and leaves 0.
            if (pm.hero.Shuxing["10226"] >= 3)
            {
                pm.hero.Shuxing["10226"] -= 3;
                UserManager.Instance.HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Nengliang);
                Dunqiang();
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40007]);
            }
        }
    }

}
