/*
 * Drives one party hero each frame. It handles joystick movement with scene-dependent facing,
 * following a teammate in AutoRun, jumping, and the timed states that interrupt them. Stuns and
 * electric hits share the stoptime countdown that Update drains, while boosts and slows share the
 * jiasuSpeed multiplier that UnJiasu resets. Damage arrives through trigger and particle
 * collisions into BeiAttack, which applies defense and reduction and, on death, passes control and
 * the healer's target to a surviving teammate through HeroManager. Timed recoveries are scheduled
 * with Invoke by name, and Die cancels them all at once.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.GameEunm;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Seconds left during which Update keeps movement off. Only StopMoveByTime raises it, only
    /// Update lowers it, and Jump refuses while it is positive.
    /// </summary>
    private float stoptime = 0;

    /// <summary>
    /// 玩家状态
    /// </summary>
    public StartType starttype;

    Rigidbody ri;

    /// <summary>
	/// 键盘x的轴向
	/// </summary>
    private float v;

    /// <summary>
    /// 键盘y轴向
    /// </summary>
    private float h;

    /// <summary>
    /// Euler angles for the model child's local rotation. Only y is set, to one of eight 45-degree
    /// headings.
    /// </summary>
    public Vector3 xuanzhuanPos = new Vector3(0, 0, 0);

    public Animator PlayerAim;
    public GameObject model;
    public MonsterMove target;
    public GameObject herocampos;
    public Vector3 mindpos;
    private Vector3 playtargetchazhi;
    private Quaternion xuanzhuanxiangliang;

    /// <summary>
    /// 人物名称
    /// </summary>
    public Hero.HeroNameEnum heronameType;
    /// <summary>
    /// Root rotation captured in Start. Non-boss scenes restore it on every moving frame, so input
    /// axes always map to the same world directions.
    /// </summary>
    private Quaternion chucunxuanzhuanzuobiao;

    private GameObject jiasuEffect;

    public GameObject initXuanzhuanPos;
    private bool luodipanduan;
    /// <summary>
    /// Set 0.2 s after a first jump by JumpLuodipanduan and cleared on each jump, so a second jump
    /// is possible only after that delay.
    /// </summary>
    private bool isjump2jiange;

    public GameObject yinying;
    private Vector3 yingyingpos;

    public GameObject gensuimubiao;
    public bool isAuto;
    public bool isjiasu;
    public Hero hero;

    public int moveSpeed;
    /// <summary>
    /// 狂暴能力移动速度
    /// </summary>
    public int kuangdongmovespeed;

    /// <summary>
    /// 角色mesh模型
    /// </summary>
    public GameObject jueseMesh;
    private SkillEffect chixuhuifu;
    private SkillEffect hudun;
    private SkillEffect tx;
    public Map1_1Manager mapmanager;
    /// <summary>
    /// Effective reduction used by BeiAttack, kept between 0 and 0.9 by Jianmianshanghai and
    /// UnJianmianshanghai. shanghaijianmianZhi is the uncapped running sum those methods adjust.
    /// </summary>
    public float shanghaijianmian;           //伤害减免
    private float shanghaijianmianZhi = 0;

    public AudioSource adio;           //动作声音
    public AudioSource jiaobusheng;

    /// <summary>
    /// Multiplier for joystick movement: 1 normally, 1.5 while boosted, or whatever Jiansu sets,
    /// until UnJiasu restores 1.
    /// </summary>
    public float jiasuSpeed = 1;

    /// <summary>
    /// When false, Update returns at once. Zhanting clears it and Jixu sets it.
    /// </summary>
    public bool isMoveByAll = true;

    public bool isGensui = true;

    /// <summary>
    /// Raised by TigaoDamager and lowered by JianshaoDmager, which never lets it go below 1.
    /// </summary>
    public float damagerBili = 1;
    public List<BuffImae> buffList=new List<BuffImae>();

    public bool isMove { get; set; }

    private Vector3 morenBossXuanzhuan;

    /// <summary>
    /// Tracks whether the footstep source is playing, so it is started or stopped once per change
    /// rather than every frame.
    /// </summary>
    private bool isjiaobusheng = false;

    public ETCJoystick moveInput;

    void Awake()
    {
    }
    void Start()
    {
        chucunxuanzhuanzuobiao = transform.rotation;
        isMove = true;
        ri = GetComponent<Rigidbody>();
        xuanzhuanPos = new Vector3(0, 0, 0);
        ChangeMoveSpeed();
        mindpos = new Vector3(0, 0.5f, 0);
        // Fallback point the hero faces in boss scenes when initXuanzhuanPos is not assigned.
        morenBossXuanzhuan = new Vector3(9.5f, 0, 2.57f);
    }
    void Update()
    {
        if (!isMoveByAll || this.starttype == StartType.Die)
        {
            return;
        }



        // During a stop, footsteps and the run animation are switched off every frame while the
        // timer counts down. Once it reaches zero, the else branch turns movement back on.
        if (stoptime > 0)
        {
            isMove = false;
            jiaobusheng.Stop();
            isjiaobusheng = false;
            PlayerAim.SetBool("IdleToRun", false);

          
            
            stoptime -= Time.deltaTime;

        }
        else
        {
            if (!isMove)
            {
                isMove = true;
            }
        }
        if (isMove)
        {
            // Only these states move from input, and AutoRun follows a teammate. Attack, Dingshen,
            // Chongfeng and the other states leave the hero in place.
            if (starttype == StartType.Idle || starttype == StartType.Run || starttype == StartType.Jump || starttype == StartType.Jump2)
            {
                Move();
            }
            else if (starttype == StartType.AutoRun)
            {
                AutoGensuiMove();
            }

        }
    }



    public void ChangeMoveSpeed()
    {
        // Attribute "10009" plus kuangdongmovespeed. Move scales this by 0.01, so 300 gives 3
        // units per second before jiasuSpeed.
        moveSpeed = hero.Shuxing["10009"] + this.kuangdongmovespeed;
    }

    void Move()
    {
        // Each stick axis is reduced to -1, 0 or 1 with a 0.22 dead zone: 0.5 gives 1, 0.1 gives 0
        // and -0.3 gives -1.
        if (moveInput.axisX.axisValue > 0.22f)
        {
            h = 1;
        }
        else if(moveInput.axisX.axisValue < -0.22f)
        {
            h = -1;
        }
        else
        {
            h = 0;
        }
        if (moveInput.axisY.axisValue > 0.22f)
        {
            v = 1;
        }
        else if (moveInput.axisY.axisValue < -0.22f)
        {
            v = -1;
        }
        else
        {
            v = 0;
        }


        if (isMove)
        {
         if (Mathf.Abs(v) > 0.05f || Mathf.Abs(h) > 0.05f)
                {
                  if (  HeroManager.Instance.sencetype == HeroManager.SenceType.Xiao 
                       || HeroManager.Instance.sencetype == HeroManager.SenceType.Zhucheng
                       || HeroManager.Instance.sencetype == HeroManager.SenceType.Kuangdong)
                     {
                        // Resetting the root rotation keeps Translate working in the starting
                        // frame. The visible heading is carried by the model child instead.
                        transform.rotation = chucunxuanzhuanzuobiao;
                        // left times -h equals right times h, so a positive h moves along local
                        // +x.
                        transform.Translate(Vector3.left * -h * moveSpeed * 0.01f * Time.deltaTime * jiasuSpeed);
                        transform.Translate(Vector3.forward * v * moveSpeed * 0.01f * Time.deltaTime * jiasuSpeed);
                     }
                     else 
                        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Boss)
                         {
                             if (this.initXuanzhuanPos != null)
                             {
                                 playtargetchazhi = this.initXuanzhuanPos.transform.position - transform.position;
                             }
                             else
                             {
                                 playtargetchazhi = morenBossXuanzhuan - transform.position;
                             }
                          // Zeroing y keeps LookRotation level, so the hero turns only around the
                          // vertical axis.
                          playtargetchazhi.y = 0;
                          xuanzhuanxiangliang = Quaternion.LookRotation(playtargetchazhi);
                          // Lerp with factor deltaTime*2 turns the root gradually toward the
                          // point. The Translate calls then move relative to that turning frame,
                          // so forward input heads toward the point.
                          transform.rotation = Quaternion.Lerp(transform.rotation, xuanzhuanxiangliang, Time.deltaTime * 2);
                          transform.Translate(Vector3.left * -h * moveSpeed * 0.01f * Time.deltaTime * jiasuSpeed);
                          transform.Translate(Vector3.forward * v * moveSpeed * 0.01f * Time.deltaTime * jiasuSpeed);
                         }



                     #region 修改方向修改动作

                            // Footsteps are not started while airborne in Jump or Jump2.
                            if (starttype != StartType.Jump && starttype != StartType.Jump2 && !isjiaobusheng)
                            {
                                jiaobusheng.Play();
                                isjiaobusheng = true;
                            }
                            PlayerAim.SetBool("IdleToRun", true);
                            // Maps the quantized input to a model heading: v forward is 0, h right
                            // is 90, and diagonals sit between. For example, v=1 and h=-1 gives
                            // 315.
                            if (v > 0 && h == 0)
                            {
                                xuanzhuanPos.y = 0;
                            }
                            else if (v < 0 && h == 0)
                            {
                                xuanzhuanPos.y = 180;
                            }
                            else if (v == 0 && h > 0)
                            {
                                xuanzhuanPos.y = 90;
                            }
                            else if (v == 0 && h < 0)
                            {
                                xuanzhuanPos.y = 270;
                            }
                            else if (v > 0 && h > 0)
                            {
                                xuanzhuanPos.y = 45;
                            }
                            else if (v < 0 && h < 0)
                            {
                                xuanzhuanPos.y = 225;
                            }
                            else if (v < 0 && h > 0)
                            {
                                xuanzhuanPos.y = 135;
                            }
                            else if (v > 0 && h < 0)
                            {
                                xuanzhuanPos.y = 315;
                            }
                            model.transform.localRotation = Quaternion.Euler(xuanzhuanPos);
                         


                    #endregion
                }
                else
                {
                    // With no input, the footsteps stop once and the run animation ends.
                    if (isjiaobusheng)
                    {
                        jiaobusheng.Stop();
                        isjiaobusheng = false;
                    }
                    PlayerAim.SetBool("IdleToRun", false);
                }

                #region 跳跃动作

                // Jumping and landing are handled only in the Kuangdong scene and only for the
                // Shuangnu hero.
                if (HeroManager.Instance.sencetype == HeroManager.SenceType.Kuangdong)
                {
                    if (Input.GetKeyDown(KeyCode.Space) && heronameType == Hero.HeroNameEnum.Shuangnu)
                    {
                        Jump();
                    }

                        // Landing is checked only after JumpLuodipanduan arms it. This way the
                        // first 0.2 s of a jump, when the hero is still near the ground, does not
                        // count as landing.
                        if (this.luodipanduan)
                        {
                            if (transform.position.y <= 0.1f && heronameType==Hero.HeroNameEnum.Shuangnu)
                            {
                                this.PlayerAim.SetTrigger("jumpluodi");
                                this.starttype = StartType.Idle;
                                this.luodipanduan = false;
                            }
                            
                        }

                    // Keeps the shadow at height 0.1 and at the hero's z, leaving its x unchanged.
                    if (yinying.transform.position.y != 0.05f || yinying.transform.position.z != 0)
                    {
                        if (heronameType == Hero.HeroNameEnum.Shuangnu)
                        { yinying.transform.position = new Vector3(yinying.transform.position.x, 0.1f, transform.position.z); }

                    }
                }
                #endregion
            }
        }

    /// <summary>
    /// Invoked 0.2 s after a first jump; it arms both the landing check and the second jump.
    /// </summary>
    private void JumpLuodipanduan()
    {
        if (!this.luodipanduan)
        {
            this.luodipanduan=true;
        }
        isjump2jiange = true;
    }
    /// <summary>
    /// Picks the teammate to follow by this hero's type, falling back to another when the first
    /// choice is dead. Tanke follows hero3, else hero2; DPS follows hero1, else hero3; any other
    /// type follows hero2, else hero1. The fallback itself is not checked for Die.
    /// </summary>
    void AutoGensuiMove()
    {
        if (hero.Type == Hero.HeroType.Tanke)
        {
            if (HeroManager.Instance.hero3.starttype != StartType.Die)
            {
                GensuiTarget(HeroManager.Instance.hero3.transform);
            }
            else
            {
                GensuiTarget(HeroManager.Instance.hero2.transform);
            }
        }
        else if (hero.Type == Hero.HeroType.DPS)
        {
            if (HeroManager.Instance.hero1.starttype != StartType.Die)
            {
                GensuiTarget(HeroManager.Instance.hero1.transform);
            }
            else
            {
                GensuiTarget(HeroManager.Instance.hero3.transform);
            }
        }
        else
        {
            if (HeroManager.Instance.hero2.starttype != StartType.Die)
            {
                GensuiTarget(HeroManager.Instance.hero2.transform);
            }
            else
            {
                GensuiTarget(HeroManager.Instance.hero1.transform);
            }
        }
    }
    void GensuiTarget(Transform go)
    {
        // Beyond 13.5 units the hero snaps onto the target, between 0.5 and 13.5 it walks toward
        // it, and within 0.5 it idles.
        if (Vector3.Distance(transform.position, go.position) > 13.5f)
        {
            transform.position = go.position;
        }
        else if (Vector3.Distance(transform.position, go.position) > 0.5f)
        {
            if (!isjiaobusheng)
            {
                jiaobusheng.Play();
                isjiaobusheng = true;
            }
            PlayerAim.SetBool("IdleToRun", true);
            xuanzhuanPos.y = 0;
            model.transform.localRotation = Quaternion.Euler(xuanzhuanPos);
            transform.LookAt(go.position);
            // Speed is moveSpeed/100 units per second, so 250 gives 2.5. jiasuSpeed is not applied
            // here.
            transform.Translate(Vector3.forward * Time.deltaTime * (moveSpeed / 100f));
        }
        else
        {
            if (isjiaobusheng)
            {
                jiaobusheng.Stop();
                isjiaobusheng = false;
            }

            PlayerAim.SetBool("IdleToRun", false);
        }
    }

    /// <summary>
    /// Only extends a stop: with 2 s left, a call with 1 leaves 2 and a call with 3 sets 3. The
    /// model heading is reapplied in both cases.
    /// </summary>
    public void StopMoveByTime(float time)
    {
        model.transform.localRotation = Quaternion.Euler(xuanzhuanPos);
        if (stoptime<time)
        {
            stoptime = time;
        }
     
    }

    /// <summary>
    /// 眩晕
    /// </summary>
    /// <param name="yuntime"></param>
    public void Xuanyun(float yuntime)
    {
        // A stun no longer than the remaining stop is ignored. Otherwise the pending stun recovery
        // is replaced, so it fires when this stun ends.
        if (stoptime<yuntime)
        {
            StopMoveByTime(yuntime);
            PlayerAim.SetBool("yun", true);
            CancelInvoke("RtrunZhengchangByShitou");
            Invoke("RtrunZhengchangByShitou", yuntime);

        }
           
    }

    /// <summary>
    /// 被点击
    /// </summary>
    /// <param name="dianjitime"></param>
    public void Beidianji(float dianjitime)
    {
        // Only DPS heroes react, and only when the hit outlasts the current stop. The effect is
        // parented to the hero and destroyed after the same duration. The mesh is lowered by 4
        // until RtrunZhangchangByDianji puts it back at 0.05.
        if (hero.Type == Hero.HeroType.DPS && stoptime < dianjitime)
        {
            var dianjiEffect = Instantiate(HeroManager.Instance.beidianeffect);
            dianjiEffect.transform.SetParent(this.transform);
            dianjiEffect.transform.localPosition = new Vector3(0, 0.5f, 0);
            dianjiEffect.transform.localRotation = Quaternion.Euler(-17, -180, 0);
            Destroy(dianjiEffect.gameObject, dianjitime);
            StopMoveByTime(dianjitime);
            jueseMesh.transform.localPosition = new Vector3(0, -4f, 0);

            CancelInvoke("RtrunZhangchangByDianji");
            Invoke("RtrunZhangchangByDianji", dianjitime);
        }
    }

    /// <summary>
    /// Stun recovery: clears the yun flag and fires skill3push.
    /// </summary>
    void RtrunZhengchangByShitou()
    {
        PlayerAim.SetTrigger("skill3push");
        PlayerAim.SetBool("yun", false);
    }

    void RtrunZhangchangByDianji()
    {
        jueseMesh.transform.localPosition = new Vector3(0, 0.05f, 0);
        PlayerAim.SetTrigger("skill3push");


    }
    /// <summary>
    /// 加速
    /// </summary>
    /// <param name="jaisutiem"></param>
    public void Jiasu(float jaisutiem)
    {
        PlayAudio("jiasu");

        // A boost that is already running is neither extended nor stacked, though the sound still
        // plays on every call.
        if (jiasuEffect == null)
        {
            isjiasu = true;
            jiasuEffect = Instantiate(HeroManager.Instance.chongfengEffectprfab);
            jiasuEffect.transform.SetParent(this.transform);
            jiasuEffect.transform.localPosition = Vector3.zero;
            jiasuSpeed = 1.5f;
            Invoke("UnJiasu", jaisutiem);
        }
    }

    void UnJiasu()
    {
        isjiasu = false;
        if (jiasuEffect != null)
        {
            Destroy(jiasuEffect.gameObject);
            jiasuEffect = null;
        }
        jiasuSpeed = 1;
    }


    /// <summary>
    /// 减速
    /// </summary>
    /// <param name="jiansutime"></param>
    /// <param name="jiansuspeed"></param>
    public void Jiansu(float jiansutime, float jiansuspeed)
    {
        // The slow ends through UnJiasu, which also removes any boost effect and resets the
        // multiplier to 1. So whichever of a boost or a slow ends first ends both.
        jiasuSpeed = jiansuspeed;
        Invoke("UnJiasu", jiansutime);
    }
    public void ChixuHuifu(SkillEffect sf, float t)
    {
        // Only one instance is kept; a repeat call just sets the existing one's deleteTime to t.
        if (this.chixuhuifu != null)
        {
            chixuhuifu.deleteTime = t;
            return;
        }
          chixuhuifu = Instantiate(sf);
        chixuhuifu.transform.SetParent(this.transform);
        chixuhuifu.transform.localPosition = new Vector3(0, 0.8f, 0);
        chixuhuifu.deleteTime = t;
    }

    public void Hudun(SkillEffect sf, float t)
    {
        // Same single-instance rule as ChixuHuifu: a repeat call only refreshes deleteTime.
        if (this.hudun != null)
        {
            hudun.deleteTime = t;
            return;
        }
        hudun = Instantiate(sf);
        hudun.transform.SetParent(this.transform);
        hudun.transform.localPosition = Vector3.zero;
        hudun.deleteTime = t;

    }

    /// <summary>
    /// 恢复血量
    /// </summary>
    /// <param name="zhiliaoliang"></param>
    public void HuifuHp(int zhiliaoliang,bool isbaoji)
    {
        if (starttype == StartType.Die)
        {
            return;
        }
       // Attribute "10224" holds current HP and is capped at hero.Hp, but the popup shows the full
       // heal. For example, 90 HP with max 100 and a heal of 30 gives 100 HP and a popup of 30.
       hero.Shuxing["10224"] += zhiliaoliang;

       if (hero.Shuxing["10224"] > hero.Hp)
        {
            hero.Shuxing["10224"] = hero.Hp;
        }
        UserManager.Instance.HeroChangeShuxingByEvent(hero.Type, UpdataShuxing.Hp);
            DamegerNumberManager.Instance.GetDamagerNumber(this.transform.position + mindpos, zhiliaoliang,
                DamegerNumberManager.DamegerNumberType.ZLnumber, isbaoji);
    }

    /// <summary>
    /// 人物被攻击
    /// </summary>
    /// <param name="damager"></param>
    public void BeiAttack(int damager)
    {
      // Dead heroes and heroes in the Zhucheng scene take no damage.
      if (starttype == StartType.Die || HeroManager.Instance.sencetype == HeroManager.SenceType.Zhucheng)
        {
            return;
        }
        // Defense is subtracted first, then the reduction is applied, and results under 5 become a
        // random 2 to 5. For example, 50 damage with 20 defense and 0.5 reduction gives 15, while
        // 20 damage against 18 defense gives 2, which becomes random.
        damager = damager - hero.Fangyu;
        damager = (int)(damager * (1 - shanghaijianmian));
        if (damager < 5)
        {
            damager = UnityEngine.Random.Range(2, 6);
        }

       hero.Shuxing["10224"] -= damager;
        if (hero.Shuxing["10224"]<=0)
        {
            PlayerAim.SetBool("IdleToRun", false);
            hero.Shuxing["10224"] = 0;
            Die();
            // HeroDie reports whether the whole party is down; control moves on only if it is not.
            bool isQuanmie=  HeroManager.Instance.HeroDie();
            if (isQuanmie==false)
            {
                // The healer's target is moved off this hero. If the player was controlling this
                // hero, its skill manager is stopped and control passes on: Tanke to DPS, else
                // Zhiliao; DPS to Zhiliao, else Tanke; Zhiliao to Tanke, else DPS. The choice
                // depends on whether hero2, hero3 or hero1 is alive.
                if (HeroManager.Instance.jlskillmanager.target == this)
                {
                    HeroManager.Instance.ZhiliaoChangeTarget();
                }
                if (HeroManager.Instance.xuanzehero == this)
                {
                    switch (hero.Type)
                    {
                        case Hero.HeroType.Tanke:
                            HeroManager.Instance.zsskillmanager.TingzhiAllDongzuo();
                            if (HeroManager.Instance.hero2.starttype != StartType.Die)
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.DPS);
                            }
                            else
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.Zhiliao);
                            }
                            break;
                        case Hero.HeroType.DPS:
                            HeroManager.Instance.snskillmanager.TingzhiAllDongzuo();
                            if (HeroManager.Instance.hero3.starttype != StartType.Die)
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.Zhiliao);
                            }
                            else
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.Tanke);
                            }
                            break;
                        case Hero.HeroType.Zhiliao:
                            HeroManager.Instance.jlskillmanager.TingzhiAllDongzuo();
                            if (HeroManager.Instance.hero1.starttype != StartType.Die)
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.Tanke);
                            }
                            else
                            {
                                HeroManager.Instance.ChangeHero(Hero.HeroType.DPS);
                            }
                            break;
                    }
                }
            }
        }
        // The HP change is broadcast, and the popup shows the final damage even on a fatal hit.
        UserManager.Instance.HeroChangeShuxingByEvent(hero.Type, UpdataShuxing.Hp);

            DamegerNumberManager.Instance.GetDamagerNumber(this.transform.position + mindpos, damager,
                DamegerNumberManager.DamegerNumberType.ZishenDamager, false);

    }


    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="co"></param>
    void OnTriggerEnter(Collider co)
    {
        // Only colliders tagged monstereffect cause harm. An effect with isquanbu hits whoever it
        // touches, records this hero as its target, and may apply a side effect. Any other effect
        // counts only when it was aimed at this hero, and never applies side effects.
        if (co.tag == "monstereffect")
        {
            var se = co.GetComponent<SkillEffect>();
            if (se.isquanbu)
            {
                se.Beigongji();
                se.targetHero = this;
                if (se.xiaoguo != SkillEffect.SkillXiaoguo.Null)
                {
                    BeiEffectXiaotuoPanduan(se);
                }
                if (se.damager > 0)
                {
                    BeiAttack(se.damager);
                }
            }
            else
            {
                if (se.targetHero == this)
                {
                    se.targetHero = this;
                    se.Beigongji();
                    if (se.damager > 0)
                    {
                       
                        BeiAttack(se.damager);
                    }
                }
            }

        }
    }

    /// <summary>
    /// 被技能影响的判断
    /// </summary>
    void BeiEffectXiaotuoPanduan(SkillEffect sk)
    {
        // Only Dian has an effect: a 3 s electric stop that Beidianji applies to DPS heroes only.
        switch (sk.xiaoguo)
        {
            case SkillEffect.SkillXiaoguo.Dian:
                Beidianji(3);
                break;

            default:


                break;
        }
        
    }
    /// <summary>
    /// 受到震荡石攻击
    /// </summary>
    /// <param name="other"></param>
    void OnParticleCollision(GameObject other)
    {
        // Each collision spawns the map's impact effect at chest height. Damage comes from the
        // SkillEffect on the particle object's parent.
        tx = Instantiate(mapmanager.zhuangshitou);
        tx.transform.position = transform.position + mindpos;
        BeiAttack(other.transform.parent.GetComponent<SkillEffect>().damager);
    }

    public void TingzhiAllDongzuo()
    {
        // The animator is only touched when the object is active.
        if (gameObject.activeSelf)
        {
            PlayerAim.SetBool("IdleToRun", false);
        }
        // Only the boost is stopped; the stun and electric recoveries and the jump landing arm
        // still run when due.
        CancelInvoke("UnJiasu");
        UnJiasu();
    }



    /// <summary>
    /// 增加人物伤害比例
    /// </summary>
    /// <param name="i"></param>
    public void TigaoDamager(float i)
    {
        damagerBili += i;
    }

    public void JianshaoDmager(float i)
    {
        damagerBili -= i;
        // Floors the ratio at 1: from 1.2, a reduction of 0.5 yields 1.
        if (damagerBili < 1)
        {
            damagerBili = 1;
        }
    }




    /// <summary>
    /// 减免伤害值
    /// </summary>
    /// <param name="i"></param>
    public void Jianmianshanghai(float i)
    {
        // Reductions stack in shanghaijianmianZhi, and the effective value is capped at 0.9. For
        // example, 0.5 plus 0.6 gives a sum of 1.1, but only 0.9 is applied.
        shanghaijianmianZhi += i;
        if (shanghaijianmianZhi >0.9f)
        {
            shanghaijianmian = 0.9f;
        }
        else
        {
            shanghaijianmian = shanghaijianmianZhi;
        }
    }
    /// <summary>
    /// 解除减免伤害
    /// </summary>
    /// <param name="i"></param>
    public void UnJianmianshanghai(float i)
    {
        shanghaijianmianZhi -= i;
        // While the sum stays above 0.9 the cap remains. 1.1 minus 0.3 leaves 0.8, which is then
        // applied. The effective value is floored at 0, though the sum itself may go negative.
        if (shanghaijianmianZhi <=0.9)
        {
            shanghaijianmian = shanghaijianmianZhi;
            if (shanghaijianmian<0)
            {
                shanghaijianmian = 0;
            }
        }
    }



    /// <summary>
    /// 脱离战斗
    /// </summary>
    public void TuoliZhandou()
    {
        TingzhiAllDongzuo();
        target = null;

    }

    public void PlayAudio(string name)
    {
        adio.clip = AudioManager.Instance.GgetAdio(name);
        adio.Play();
    }

    public void Zhanting()
    {

        // Pausing stops Update from moving the hero and silences footsteps; the run animation flag
        // is left as is.
        isMoveByAll = false;
        if (isjiaobusheng)
        {
            jiaobusheng.Stop();
            isjiaobusheng = false;
        }
    }

    public void Jixu()
    {
        isMoveByAll = true;
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void Die()
    {
        // The stun visual (and for DPS the electric one) is reset directly, because the
        // CancelInvoke below removes their scheduled recovery.
        UnJiasu();
        RtrunZhengchangByShitou();
        if (hero.Type == Hero.HeroType.DPS)
        {
            RtrunZhangchangByDianji();
        }
        isjiaobusheng = false;
        jiaobusheng.Stop();

        // Cancels every pending Invoke on this component, including the stun, electric, boost and
        // jump timers.
        CancelInvoke();
        // With Die set, Update returns early, and BeiAttack and HuifuHp ignore the hero until
        // Fuhuo.
        starttype = StartType.Die;

        PlayerAim.SetBool("IdleToRun", false);
        PlayerAim.SetBool("die", true);
        
    }


    public void Fuhuo()
    {
        QingchuBuff();
        // Revives at half of max HP, truncated, so 301 gives 150.
        hero.Shuxing["10224"]= (int)(hero.Hp*0.5f);
        UserManager.Instance.HeroChangeShuxingByEvent(hero.Type, UpdataShuxing.Hp);
        PlayerAim.SetBool("die",false);
        starttype = StartType.Idle;
    }

    public void QingchuBuff()
    {
        if (buffList.Count>0)
        {
            for (int i = 0; i < buffList.Count; i++)
            {

              Destroy(   buffList[i].gameObject);
            }
            buffList.Clear();
        }
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    public void Jump()
    {
        // No jumping while stopped. Otherwise footsteps stop before the state checks.
        if (stoptime>0)
        {
            return;
        }
        if (isjiaobusheng)
        {
            jiaobusheng.Stop();
            isjiaobusheng = false;
        }

        // A first jump needs the hero near the ground (y < 0.1); it sets vertical speed 3.8 and
        // arms the second jump 0.2 s later. A second jump needs state Jump and the armed flag, and
        // sets 4.5. From Jump2, only another ground-level first jump is possible.
        if (starttype !=StartType.Jump)
        {
            if (transform.position.y<0.1f)
            {
                isjump2jiange = false;

                starttype = StartType.Jump;
                this.PlayerAim.SetTrigger("jump");
                ri.velocity = new Vector3(ri.velocity.x, 3.8f, ri.velocity.z);

                CancelInvoke("JumpLuodipanduan");
                Invoke("JumpLuodipanduan", 0.2f);
            }
            
        }
        else
        {
            if (starttype == StartType.Jump && isjump2jiange)
            {
                this.PlayerAim.SetTrigger("jump2");
                ri.velocity = new Vector3(ri.velocity.x, 4.5f, ri.velocity.z);
                starttype = StartType.Jump2;
                isjump2jiange = false;
            }
        }
     
    }

    #region 人物状态类
    /// <summary>
    /// Update moves the hero only in Idle, Run, Jump, Jump2 and AutoRun, and returns early in Die.
    /// </summary>
    public enum StartType
    {
        /// <summary>
        /// 人物上面的状态
        /// </summary>
        Idle,//休息
        Run,//跑步
        Jump,
        Jump2,
        Attack,//攻击
        Dingshen,//定身，眩晕等
        AutoRun,
        AutoAttack,
        AutoRunToTarget,
        Chongfeng,
        Yun,
        Die,
    }
    #endregion
}
