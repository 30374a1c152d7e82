/*
 * Drives one monster as a small state machine. A repeating search picks the first hero within
 * chase range, and Update walks toward it, switching between Attack and Attacking by distance.
 * Non-boss monsters schedule a repeating swing whose damage lands 0.7 seconds after the animation
 * trigger. Hits from hero skill effects go through BeigongjiDamager, which retargets, applies
 * damage, refreshes health bars and runs death handling once. Bosses skip Start's setup and need
 * InitBoss after db is set. A stun cancels every pending Invoke, so the timers are rebuilt
 * afterwards by UnYun and Update.
 */
using UnityEngine;
using Assets.Scripts.GameManager;
using Assets.Scripts.Model_Scripts;

/// <summary>
/// Parameterless callback type; the rt field holds one and invokes it when the monster dies.
/// </summary>
public delegate void MonsterMoveRrBossSkill();

public class MonsterMove : MonoBehaviour
{
    /// <summary>
    /// 怪物状态
    /// </summary>
    public enum MonsterStat
    {
        Idle,//站立
        Run,
        Attack,//攻击
        Attacking,//攻击中
        Skill,//技能
        Skill1,
        Skill2,
        Skilling,//技能释放中
        Yun, //眩晕
        Die//死亡

    };

    public int ID;//编号

    /// <summary>
    /// Set in Start; BeigongjiDamager reads hero stats from it, so hits must arrive after Start has
    /// run.
    /// </summary>
    User u;
    public PlayerMove target;//攻击目标
    public MonsterDB db;
    /// <summary>
    /// Set from db.HP by Start for non-bosses or by InitBoss for bosses; death handling runs once
    /// it reaches 0.
    /// </summary>
    public int Hp;//HP;

    /// <summary>
    /// Offset from the monster's position, used for its overhead bar and the stun effect.
    /// </summary>
    public Vector3 toudingpiancha;
    //MP暂时不用


    Monster_Xuetiao xuetiao;

    public MonsterMove.MonsterStat statType = MonsterStat.Idle;//状态

    public float movespeed;//移动速度

    /// <summary>
    /// Distance at which the approach stops and Attacking begins.
    /// </summary>
    public float attackfanwei;//攻击范围

    /// <summary>
    /// 体型差值
    /// </summary>
    public Vector3 mindPos;

    /// <summary>
    /// 自己的位置减去目标位置  坐标差
    /// </summary>
    public float posjuli;

    public bool ismove = true;//
    public bool isKebeiAttack = true;

    /// <summary>
    /// Reused as a scratch value; each case in BeigongjiDamager sets it before it is used.
    /// </summary>
    int beidamager;//被打中的伤害数字  这是一个变量   在重复使用

    bool isbeibaoji;//是否创击的数字

    public GameObject effectpos;

    /// <summary>
    /// Scales Shuangnu hits only; the default 1 leaves them unchanged.
    /// </summary>
    public float beiDamagerBeishu = 1f; //伤害倍数

    SkillEffect beigongjieffcet;

    SkillEffect sk;

    public Animator moAnim;

    /// <summary>
    /// Buff objects attached to this monster; on death every one is destroyed and the list is
    /// cleared.
    /// </summary>
    public System.Collections.Generic.List<BuffImae> buffList = new System.Collections.Generic.List<BuffImae>();

    public MonsterMoveRrBossSkill rt;
    /// <summary>
    /// True while Update has the PtAttack repeat scheduled, so it is not rescheduled every frame.
    /// </summary>
    bool isattack = false;

    public AudioSource adio;

    /// <summary>
    /// Starts at zero and only x and z are written later, so its y stays 0 and LookAt aims at a
    /// point at height 0.
    /// </summary>
    private Vector3 lookmubiao;

    void Start()
    {

        //初始化数据应该
        u = UserManager.Instance.U;
        // Only monster 20004 uses the animator's "teshu" flag. It is cleared when the monster
        // first finds a target or is hit while idle.
        if (ID == 20004)
        {
            moAnim.SetBool("teshu", true);
        }
        if (null != db)//小怪数据初始化
        {
            if (!db.Isboss)
            {
                Hp = db.HP;
                // Speed lands within half a unit of db.MoveSpeed; 3 gives a value between 2.5 and
                // 3.5.
                movespeed = Random.Range(db.MoveSpeed + 0.5f, db.MoveSpeed - 0.5f);
                xuetiao = XuetiaoManager.Instance.GetMonsterxuetiao(transform, toudingpiancha);
                // Each non-boss gets a slightly different reach: db.AttaceFanwei 2 gives 2 to 2.7.
                attackfanwei = Random.Range(db.AttaceFanwei, db.AttaceFanwei + .7f);
            }
            else
            {
                //BOSS数据初始化   在BOSS自己传过来的时候 再初始化
            }

        }

        // The search starts after one second and repeats every 0.3 seconds until GetTarget cancels
        // it.
        InvokeRepeating("SmallUpdata", 1, 0.3f);
        lookmubiao = Vector3.zero;



    }

    /// <summary>
    /// Boss setup, used instead of Start's branch, and db must already be set. Values are exact,
    /// and no overhead bar is made; XuetiaoManager tracks this monster instead.
    /// </summary>
    public void InitBoss()
    {
        Hp = db.HP;
        movespeed = db.MoveSpeed;
        attackfanwei = db.AttaceFanwei;

        XuetiaoManager.Instance.GetTarget(this);
    }

    // Update is called once per frame
    void Update()
    {
        // With ismove false the state machine halts, but attacks already scheduled by Invoke keep
        // firing.
        if (!ismove) return;

        if (null == db)
        {
            return;
        }
        if (statType == MonsterStat.Die)
        {
            return;
        }

        // Only Idle, Attack and Attacking act here; a Yun monster matches none of them and stays
        // still.
        if (statType == MonsterStat.Idle)//待机
        {
            // Idle and Attack stop the attack timer. This also resets isattack, which a stun
            // leaves true, so Attacking can schedule the timer again.
            if (!db.Isboss && isattack)
            {
                isattack = false;
                CancelInvoke("PtAttack");
            }
        }
        else if (statType == MonsterStat.Attack)
        {

            if (!db.Isboss && isattack)
            {
                isattack = false;
                CancelInvoke("PtAttack");
            }

            // Moves along the monster's own facing; the LookAt below keeps that facing on the
            // target.
            if (Vector3.Distance(target.transform.position, transform.position) > attackfanwei)//目标距离大于自身攻击范围  开始向目标移动
            {
                moAnim.SetBool("idletorun", true);
                transform.Translate(Vector3.forward * movespeed * Time.deltaTime);//朝着目标走
            }
            else
            {
                statType = MonsterStat.Attacking;//进入攻击
            }
            if (null != target)
            {
                lookmubiao.x = target.transform.position.x;
                lookmubiao.z = target.transform.position.z;
                transform.LookAt(lookmubiao);
            }

        }
        else if (statType == MonsterStat.Attacking)
        {
            if (!db.Isboss && !isattack)
            {
                isattack = true;
                // First swing 0.5 seconds after coming into range, then one every 2 seconds.
                InvokeRepeating("PtAttack", 0.5f, 2f);
            }
            moAnim.SetBool("idletorun", false);
            //先默认用动画
            /*
             * 攻击部分（怪物一般就代表范围攻击）  攻击时暂不打开持续更新目标的协同
             */
            if (Vector3.Distance(target.transform.position, transform.position) > attackfanwei) //目标距离范围大于攻击距离  则继续向目标移动   攻击时关闭获取目标的协同
            {
                // Going back to Attack lets that branch cancel the timer, so a target stepping out
                // of reach interrupts the swing cycle.
                statType = MonsterStat.Attack;//回到攻击
            }
            if (null != target)
            {
                lookmubiao.x = target.transform.position.x;
                lookmubiao.z = target.transform.position.z;
                transform.LookAt(lookmubiao);
            }
        }
    }

    /// <summary>
    /// 小的协同为了刷新位置目标，以及当前对象速度过快问题
    /// </summary>
    void SmallUpdata()
    {
        if (null != db)
        {
            GetTarget();
        }

    }

    /// <summary>
    /// 找敌人（小怪打英雄）   默认目标为
    /// [0] hero1  战士英雄==========
    /// [1] hero2  双弩
    /// [2] hero3  精灵 
    /// </summary>
    void GetTarget()
    {
        // Once any target exists the repeating search stops. Only UnYun restarts it, when a stun
        // ends with no target.
        if (null != target)//找到目标终止协同
        {
            CancelInvoke("SmallUpdata");
        }

        // Heroes are checked in the order hero1, hero2, hero3. The first one within
        // db.ZhuijiFanwei wins, even if a later one is closer.
        if (statType == MonsterStat.Idle)
        {
            //范围获取目标
            if (Vector3.Distance(transform.position, HeroManager.Instance.hero1.transform.position) < db.ZhuijiFanwei)
            {
                target = HeroManager.Instance.hero1;
                statType = MonsterStat.Attack;
                if (ID == 20004)
                {
                    moAnim.SetBool("teshu", false);
                }
            }
            else if (Vector3.Distance(transform.position, HeroManager.Instance.hero2.transform.position) < db.ZhuijiFanwei)
            {
                target = HeroManager.Instance.hero2;
                statType = MonsterStat.Attack;
                if (ID == 20004)
                {
                    moAnim.SetBool("teshu", false);
                }
            }
            else if (Vector3.Distance(transform.position, HeroManager.Instance.hero3.transform.position) < db.ZhuijiFanwei)
            {
                target = HeroManager.Instance.hero3;
                statType = MonsterStat.Attack;
                if (ID == 20004)
                {
                    moAnim.SetBool("teshu", false);
                }
            }
        }
    }

    /// <summary>
    /// Picks the first living hero in the order hero1, hero2, hero3. If all are dead, the monster
    /// idles and cancels every Invoke, including the search.
    /// </summary>
    public void ChangeTarget()
    {
        if (HeroManager.Instance.hero1.starttype != PlayerMove.StartType.Die)
        {
            target = HeroManager.Instance.hero1;
        }
        else if (HeroManager.Instance.hero2.starttype != PlayerMove.StartType.Die)
        {
            target = HeroManager.Instance.hero2;
        }
        else if (HeroManager.Instance.hero3.starttype != PlayerMove.StartType.Die)
        {
            target = HeroManager.Instance.hero3;
        }
        else
        {
            target = null;
            statType = MonsterStat.Idle;
            CancelInvoke();
            isattack = false;
        }
    }


    void PtAttack()
    {

        if (statType == MonsterStat.Yun) return;




        // A dead target is swapped before the swing; if ChangeTarget finds no one, target becomes
        // null and the swing is skipped.
        if (target.starttype == PlayerMove.StartType.Die)//英雄死亡  切换目标
        {
            ChangeTarget();
        }


        if (null != target)
        {
            moAnim.SetTrigger("attack");
            // Damage is delayed to match the animation, so PTattackDamage re-checks the target and
            // state when it runs.
            Invoke("PTattackDamage", 0.7f);
        }
    }

    void PTattackDamage()
    {
        if (null == target || statType == MonsterStat.Yun || statType == MonsterStat.Die)
        {
            return;
        }

        // The range test uses db.AttaceFanwei plus 1, which is looser than Start's reach of at
        // most 0.7 extra. Damage is 80–120% of db.Damager, truncated: a Damager of 100 gives 80 to
        // 120.
        if (Hp >= 0 && Vector3.Distance(target.transform.position, transform.position) < db.AttaceFanwei + 1)
        {

            target.BeiAttack((int)Random.Range(db.Damager * 0.8f, db.Damager * 1.2f));
        }
    }

    /// <summary>
    /// Stuns for time seconds. CancelInvoke drops the swing timer, any pending damage, the search
    /// and any earlier UnYun. A new stun therefore restarts the countdown.
    /// </summary>
    public void Yun(float time)
    {
        CancelInvoke();
        statType = MonsterStat.Yun;
        Invoke("UnYun", time);
        moAnim.SetBool("idletorun", false);

        // The stun effect is parented at the overhead offset and lives exactly as long as the
        // stun.
        sk = Instantiate(HeroManager.Instance.yuneffect);
        sk.transform.SetParent(this.transform);//设置对象到父对象上
        sk.transform.position = this.transform.position + toudingpiancha;
        sk.deleteTime = time;
    }

    void UnYun()
    {
        // Waking from a stun returns to Attack when there is a target; with none it stands idle
        // and the target search that Yun cancelled starts again.
        if (null != target)
        {
            statType = MonsterStat.Attack;
        }
        else
        {
            statType = MonsterStat.Idle;
            InvokeRepeating("SmallUpdata", 0, 0.3f);
        }
    }
    public void AddHp(int i)
    {
        // Capped at db.HP; this method sets no lower bound.
        Hp += i;
        if (Hp > db.HP)
        {
            Hp = db.HP;
        }
        if (!db.Isboss && xuetiao.xuetiao != null)
        {
            // Bar width is 78 at full health: Hp 50 of 200 gives 19.5.
            xuetiao.xuetiao.rectTransform.sizeDelta = new Vector2((float)Hp / (float)db.HP * 78, xuetiao.xuetiao.rectTransform.sizeDelta.y);
        }

        // The tracked bar refreshes for any monster while Jingling is selected; otherwise it
        // refreshes only when this monster is the selected hero's target.
        if (null != XuetiaoManager.Instance.monster && HeroManager.Instance.xuanzehero.heronameType == Hero.HeroNameEnum.Jingling)
        {
            XuetiaoManager.Instance.UpdeteXuetieoShow();
        }
        else if (null != XuetiaoManager.Instance.monster && HeroManager.Instance.xuanzehero.target == this)
        {
            XuetiaoManager.Instance.UpdeteXuetieoShow();
        }
    }
    void OnTriggerEnter(Collider co)
    {
        // Only objects tagged playeffect hurt the monster, and each must carry a SkillEffect.
        if (co.gameObject.tag == "playeffect")
        {
            SkillEffect skillEffect = co.gameObject.GetComponent<SkillEffect>();
            //判断碰到的物体是什么    他的伤害值传递   给目标使用
            if (skillEffect.ismubiao)
            {
                // A targeted effect hurts only its own target; an untargeted one hurts whatever it
                // touches.
                if (skillEffect.target == this && skillEffect.target.name == this.name)
                {
                    skillEffect.Beigongji();
                    BeigongjiDamager(skillEffect.damager, skillEffect.heroType);
                }
            }
            else
            {
                skillEffect.Beigongji();
                BeigongjiDamager(skillEffect.damager, skillEffect.heroType);
            }


        }
    }

    /// <summary>
    /// 计算并处理被攻击后的事件
    /// </summary>
    /// <param name="damager"></param>
    /// <param name="herotype"></param>
    public void BeigongjiDamager(int damager, Hero.HeroNameEnum herotype)
    {
        if (statType == MonsterStat.Idle && ID == 20004)
        {
            moAnim.SetBool("teshu", false);
        }
        switch (herotype)
        {

            case Hero.HeroNameEnum.Shuangnu:
                // A Shuangnu hit assigns hero2 only when there is no target. A Zhanshi hit below
                // pulls the monster onto hero1 from any other hero.
                if (target == null)//没有目标
                {
                    target = HeroManager.Instance.hero2;
                    // 死亡和眩晕中不改状态
                    if (statType != MonsterStat.Die && statType != MonsterStat.Yun)
                    {
                        statType = MonsterStat.Attack;
                    }
                }
                // Damage comes from Tools.GetDamager using the hero's "10007" and "10008" stats,
                // which also sets isbeibaoji. It is then scaled by beiDamagerBeishu and truncated.
                beidamager = (int)(Tools.GetDamager(0, damager, u.Shuangnu.Shuxing["10007"], u.Shuangnu.Shuxing["10008"], out isbeibaoji) * beiDamagerBeishu);
                DamegerNumberManager.Instance.GetDamagerNumber(transform.position + mindPos, beidamager, DamegerNumberManager.DamegerNumberType.SNdamager, isbeibaoji);//伤害数字
                break;
            case Hero.HeroNameEnum.Zhanshi:
                if (target == null || target != HeroManager.Instance.hero1)
                {
                    target = HeroManager.Instance.hero1;
                    // 死亡和眩晕中不改状态
                    if (statType != MonsterStat.Die && statType != MonsterStat.Yun)
                    {
                        statType = MonsterStat.Attack;
                    }
                }
                beigongjieffcet = Instantiate(HeroManager.Instance.zsskillmanager.beiZSattack);//被公击效果
                beigongjieffcet.transform.SetParent(effectpos.transform);//设置对象到父对象上
                beigongjieffcet.transform.localScale = Vector3.one;
                beigongjieffcet.transform.position = effectpos.transform.position;
                beigongjieffcet.transform.rotation = effectpos.transform.rotation;

                beidamager = Tools.GetDamager(0, damager, u.Zhanshi.Shuxing["10007"], u.Zhanshi.Shuxing["10008"], out isbeibaoji);
                DamegerNumberManager.Instance.GetDamagerNumber(transform.position + mindPos, beidamager, DamegerNumberManager.DamegerNumberType.ZSdamager, isbeibaoji);//伤害数字

                break;
            // Other hero types deal the amount given, as it is.
            default:
                // These hits neither retarget the monster nor show a damage number.
                beidamager = damager;
                break;
        }



        // Floored at 0 so the bar width below never goes negative.
        Hp -= beidamager;
        if (Hp < 0)
        {
            Hp = 0;
        }

        // Only non-bosses own an overhead bar, and the hit sound plays only in this branch.
        if (!db.Isboss && xuetiao.xuetiao != null)
        {
            adio.Play();
            xuetiao.xuetiao.rectTransform.sizeDelta = new Vector2((float)Hp / (float)db.HP * 78, xuetiao.xuetiao.rectTransform.sizeDelta.y);
        }
        if (null != XuetiaoManager.Instance.monster && HeroManager.Instance.xuanzehero.heronameType == Hero.HeroNameEnum.Jingling)
        {
            //精灵单独显示怪物血条
            XuetiaoManager.Instance.UpdeteXuetieoShow();
        }
        else if (null != XuetiaoManager.Instance.monster && HeroManager.Instance.xuanzehero.target == this)
        {
            XuetiaoManager.Instance.UpdeteXuetieoShow();
        }



        // The statType check limits death handling to one run. Later hits still reach here with Hp
        // at 0 but find Die already set, and the retarget branches above leave Die alone.
        if (Hp <= 0 && statType != MonsterStat.Die)
        {
            //死亡后移除数据
            moAnim.SetBool("die", true);

            // A boss opens the win screen with its JiangliID. Other monsters give a reward only
            // when JiangliID is non-zero.
            if (db.Isboss)
            {
                //BOSS掉落
                ShengliUIMnager.Instance.OpenShengliUI(db.JiangliID);
            }
            else if (db.JiangliID != 0)
            {
                JiangliManager.GetJiangLiItemByJiangliTextID(db.JiangliID);
            }

            if (null != rt)
            {
                // Subscribers run before the buffs are cleared and before the state becomes Die.
                rt.Invoke();
            }

            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].gameObject != null)
                {
                    Destroy(buffList[i].gameObject);//buffd对象删除
                }
            }

            buffList.Clear();//队列删除对象
            statType = MonsterStat.Die;

            //更新怪物列表
            MonsterListBySence.Instance.monsterListBysence.Remove(this);

            //怪物击杀
            HeroManager.Instance.ClearTarget(this);
            //英雄队列打死后移除
            if (!db.Isboss)
            {
                // A non-boss stops updating, loses its overhead bar now and is destroyed after 3
                // seconds. A boss object is left in place.
                enabled = false;//禁用脚本运行
                Destroy(gameObject, 3);//胜利后销毁对象
                if (xuetiao != null)
                {
                    Destroy(xuetiao.gameObject);
                }
            }
            else
            {
                //boss通过则不记录
                if (!HeroManager.Instance.istongguo)
                {
                    ChangeBossKillType();//BOSS难度分
                }
            }

            // Outside Boss scenes, the tracked bar lets go of this monster if it is showing it.
            if (HeroManager.Instance.sencetype != HeroManager.SenceType.Boss && null != XuetiaoManager.Instance.monster && XuetiaoManager.Instance.monster == this)
            {
                XuetiaoManager.Instance.GetTarget(null);
            }//所以除了BOSS外，其他地方都销毁血条

        }

    }


    /// <summary>
    /// Drops the monster from hero targeting and health bars without death effects, rewards or list
    /// removal. The GameObject itself is not destroyed here.
    /// </summary>
    public void DestroyMonster()
    {
        HeroManager.Instance.ClearTarget(this);
        if (xuetiao != null)
        {
            Destroy(xuetiao.gameObject);
        }
        if (HeroManager.Instance.sencetype != HeroManager.SenceType.Boss && null != XuetiaoManager.Instance.monster && XuetiaoManager.Instance.monster == this)
        {
            XuetiaoManager.Instance.GetTarget(null);
        }
    }

    /// <summary>
    /// 修改BOSS击杀类型
    /// </summary>
    void ChangeBossKillType()
    {
        // bossBianhao packs series and boss together. For 13, 13 / 10 = 1 and 13 % 10 = 3, so
        // bossNandu goes into Boss1_3SkillType. A tens digit other than 1 changes nothing.
        switch (HeroManager.Instance.bossBianhao / 10)
        {
            case 1://一代BOSS
                switch (HeroManager.Instance.bossBianhao % 10)
                {
                    case 1://领主
                        u.KillBoss.Boss1_1SkillType = HeroManager.Instance.bossNandu;
                        break;
                    case 2://群魔
                        u.KillBoss.Boss1_2SkillType = HeroManager.Instance.bossNandu;
                        break;
                    case 3://兽人
                        u.KillBoss.Boss1_3SkillType = HeroManager.Instance.bossNandu;
                        break;
                    case 4://2代BOSS
                        u.KillBoss.Boss1_4SkillType = HeroManager.Instance.bossNandu;
                        break;
                    case 5://森林
                        u.KillBoss.Boss1_5SkillType = HeroManager.Instance.bossNandu;
                        break;
                    default:
                        break;
                }
                break;
            case 2://二代Boss
                break;
            default:
                break;
        }
    }
}
