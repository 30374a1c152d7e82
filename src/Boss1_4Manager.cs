/*
 * Runs one boss fight, from its start to the boss's death. Start polls KaishiZhandouPanduan every
 * second until the boss has taken damage. After that the fight locks onto hero_dps, sidelines the
 * other two heroes, and starts two timers: SkillTime every second and DimianGuangquanDamage every
 * 1.5 s. SkillTime picks a skill from a 70-tick cycle and refreshes two pickups. After 180 ticks
 * it also starts a repeating damage ring. Delayed Invoke calls share their state through fields:
 * dianquanpos, skill4pos1/2, isShexianMove and dianquanList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;
public class Boss1_4Manager : MonoBehaviour {
    //行为树控制变量
    private int skillTime;
    /// <summary>
    /// Counts ticks without wrapping. At 180 it starts the KuangbaoDianhuan loop.
    /// </summary>
    private int kuangbaotiem;

    //锁链
    public LineRenderer suolian1;
    public LineRenderer suolian2;
    //勇士
    private PlayerMove hero_tk;
    private PlayerMove hero_dps;
    private PlayerMove hero_zl;

    //锁定位置
    private Vector3 suoding1pos;
    private Vector3 suoding2pos;

    //血条管理器
    private XuetiaoManager xt;
    //boss移动组件
    public MonsterMove mo;


    //1技能-射线伤害
    public GameObject shexiandimian;
    public LineRenderer shexian;
    /// <summary>
    /// Set 2 s after the beam appears and cleared by StopShexian. While it is true, Update moves
    /// the beam's end toward hero_dps.
    /// </summary>
    private bool isShexianMove;
    public GameObject shejianpengzhuangjiance;

    /// <summary>
    /// Shared scratch reference that each spawning method overwrites, so it only holds the latest
    /// instance.
    /// </summary>
    private SkillEffect sk;
    //1技能电球特效
    public SkillEffect dianquantishi;
    public SkillEffect dianquan;
    /// <summary>
    /// Live ground orbs. Skill1_Dianquan adds them, the rtskilleffect callback removes them, and
    /// DimianGuangquanDamage scans them.
    /// </summary>
    private List<SkillEffect> dianquanList = new List<SkillEffect>();

    //2技能旋风龙卷龙卷风预制体
    public SkillEffect longjuanfeng;
    //旋风复制体
    public Animator feng_zuo;
    public Animator feng_you;

    //3技能电球砸地面伤害预制体
    public SkillEffect dianqiu;
    //3技能电击预制体
    public SkillEffect diandao;
    //随机位置点
    Vector2[] suijipos;
    //电球临时存储物体
    private SkillEffect dianqiu1;
    /// <summary>
    /// hero_dps position captured when the hint spawns, so the orb lands there 2 s later even if
    /// the hero has moved.
    /// </summary>
    private Vector3 dianquanpos;

    //4技能强化技能电环
    public SkillEffect kbdianhuan;

    //随机状态BUFF
    public GameObject buff_zl;//战狂BUFF
    public GameObject buff_zs;//狂信徒BUFF
    //循环时间
    private int shuaxinTime_zl;
    private int shuaxinTime_zs;

    //脏数据
    private int damager;//Boss的伤害
    private bool iskuangbao;
    Assets.Scripts.Model_Scripts.KillBossData.KillBossType nandu;
    Assets.Scripts.Model_Scripts.Buff bf;
    /// <summary>
    /// Kept in fields because the delayed Skill4_Dianlu methods take no arguments.
    /// </summary>
    private Vector3 skill4pos1;
    private Vector3 skill4pos2;

    //行为树控制方法
    private void Start() {
        //在这里创建一个地图随机位置方向点
        suijipos = new Vector2[8];
        suijipos[0] = new Vector2(9f, 7f);
        suijipos[1] = new Vector2(6.8f, 8.6f);
        suijipos[2] = new Vector2(4.7f, 9.8f);
        suijipos[3] = new Vector2(6.7f, 2.4f);
        suijipos[4] = new Vector2(3.1f, 3f);
        suijipos[5] = new Vector2(8.5f, -2.5f);
        suijipos[6] = new Vector2(6.3f, -3.7f);
        suijipos[7] = new Vector2(3.5f, -3.1f);

        xt = XuetiaoManager.Instance;
        hero_tk = HeroManager.Instance.hero1;
        hero_dps = HeroManager.Instance.hero2;
        hero_zl = HeroManager.Instance.hero3;

        suoding1pos = new Vector3(11.9f, 0.3f, 5.14f);
        suoding2pos = new Vector3(11.9f, 0.3f, -0.24f);

        mo.ismove = false;

        // Polls at once and every second until KaishiZhandouPanduan cancels it.
        InvokeRepeating("KaishiZhandouPanduan", 0, 1);

        nandu = HeroManager.Instance.bossNandu;
    }
    private void Update() {
        // After death this runs every frame and skips the beam movement.
        if (mo.statType == MonsterMove.MonsterStat.Die) {
            HeroManager.Instance.KaiqiQiehuan();//开启切换 
            return;
        }

        if (isShexianMove) {
            // Moves by half the remaining offset per second. For example, 4 units away at 60 fps
            // gives 4 × 0.5 / 60 ≈ 0.033 units this frame, so it eases in.
            shexiandimian.transform.Translate((hero_dps.transform.position - shexiandimian.transform.position) * Time.deltaTime * 0.5f);//设置地面位移速度
            shexian.SetPosition(1, shexiandimian.transform.position);
            shejianpengzhuangjiance.transform.LookAt(shexiandimian.transform);
            // The probe flies toward the marker at 20 units/s. Within 0.5 it snaps back to the
            // boss, so it sweeps the beam again and again for Boss1_4Shexianjiance to hit hero2.
            shejianpengzhuangjiance.transform.Translate(Vector3.forward * Time.deltaTime * 20);//设置附加物位移速度
            if (Vector3.Distance(shejianpengzhuangjiance.transform.position, shexiandimian.transform.position) < 0.5f) {
                shejianpengzhuangjiance.transform.position = transform.position;
            }
        }
    }
    /// <summary>
    /// Called each second once the fight starts. The else-if chain fires at most one skill per
    /// tick, and BuffShuaxin runs on every tick.
    /// </summary>
    private void SkillTime() {
        if (mo.statType == MonsterMove.MonsterStat.Die) {
            return;
        }
        skillTime++;
        kuangbaotiem++;
        //强化技能创建强化BUFF
        if (kuangbaotiem >= 180 && iskuangbao == false) {
            iskuangbao = true;
            InvokeRepeating("KuangbaoDianhuan", 0, 2);   //启动一个循环特效
        }

        // Schedule per cycle: orbs on 8, 18, 26, 38, 46 and 56; strikes on 20, 44 and 68; wind on
        // 10, 34 and 58; beam on 30 and 60. Tick 70 resets the counter, so the next tick is 1.
        if (skillTime == 8 || skillTime == 18 || skillTime == 26
          || skillTime == 38 || skillTime == 46 || skillTime == 56) {
            //释放电圈
            Skill1_DianquanTishi();
        } 
        else if (skillTime == 20 || skillTime == 44 ||skillTime == 68) {
            //释放砸地伤害
            if (mo.Hp < mo.db.HP * 0.5) {
                Skill4_Dianqiu();
                Skill4_Dianqiu();
            }
            else if (Random.Range(0, 2) == 0) {
                Skill4_Dianqiu(); //释放砸地伤害
                Skill4_Dianqiu(); //释放砸地伤害
            }
            else {
                Skill4_Dianqiu(); //释放砸地伤害
            }
        } 
        else if (skillTime == 10 || skillTime == 34 || skillTime == 58) {
            // Below half HP both sides fire. Otherwise one side is chosen at random.
            if (mo.Hp<mo.db.HP*0.5) {
                Skill2_Feng(true);
                Skill2_Feng(false);
            }
            else if (Random.Range(0, 2) == 0) //号两个时机不同时释放
            {
                Skill2_Feng(true);
            }
            else {
                Skill2_Feng(false);
            }
            
        }
        else if (skillTime == 60 || skillTime == 30) {
            Skill3_Shexian();
        }
        else if (skillTime == 70) {
            skillTime = 0;
        }
        BuffShuaxin();//给boss刷新附加buff
    }
    /// <summary>
    /// Each pickup cycles on its own. Hidden, it counts ticks until 30 and then shows. Shown,
    /// hero_dps coming within 2 units hides it, resets its counter and applies buffs.
    /// </summary>
    private void BuffShuaxin() {
        if (!buff_zl.activeSelf) {
            shuaxinTime_zl++;
            if (shuaxinTime_zl >= 30) {
                buff_zl.SetActive(true);
            }
        }
        else {
            if (Vector3.Distance(hero_dps.transform.position, buff_zl.transform.position) < 2) {
                buff_zl.SetActive(false);
                shuaxinTime_zl = 0;
                // bf is the entry fetched from BuffDict. Its Time and UserNumber are set before
                // each BuffToPlater call.
                GameText.Instance.BuffDict.TryGetValue(50007, out bf);//给輸出加战意
                bf.Time = 15;
                // Putong difficulty gives 100, any other gives 50.
                if (nandu == KillBossData.KillBossType.Putong) {
                    bf.UserNumber = 100;
                }
                else {
                    bf.UserNumber = 50;
                }

                BuffManager.Instance.BuffToPlater(hero_dps, bf);

                GameText.Instance.BuffDict.TryGetValue(50003, out bf);//给输出加暴击
                bf.Time = 6;
                bf.UserNumber = 150;
                BuffManager.Instance.BuffToPlater(hero_dps, bf);
            }
        }

        if (!buff_zs.activeSelf) {
            shuaxinTime_zs++;
            if (shuaxinTime_zs >= 30) {
                buff_zs.SetActive(true);
            }
        }
        else {
            if (Vector3.Distance(hero_dps.transform.position, buff_zs.transform.position) < 2) {
                buff_zs.SetActive(false);
                shuaxinTime_zs = 0;
                GameText.Instance.BuffDict.TryGetValue(50002, out bf);//给输出加剑盾
                bf.Time = 15;
                bf.UserNumber =75;
                // Shield effect attached to the hero, with deleteTime matched to the buff's 15 s.
                SkillEffect sk =Instantiate(HeroManager.Instance.zsskillmanager.dunqiangeffect);
                sk.transform.SetParent(hero_dps.transform);
                sk.transform.localPosition = Vector3.zero;
                sk.deleteTime = bf.Time;
                BuffManager.Instance.BuffToPlater(hero_dps, bf);

                GameText.Instance.BuffDict.TryGetValue(50005, out bf);//给输出加buff
                bf.Time = 15;
                BuffManager.Instance.BuffToPlater(hero_dps, bf);
            }
        }
    }
    //初始化数据并且开启战斗
    private void KaishiZhandouPanduan() {
        // Any damage below max HP starts the fight. Cancelling the poll makes this setup run once.
        if (mo.Hp < mo.db.HP) {
            damager = mo.db.Damager;
            mo.target = hero_dps;
            SuoDing();//锁定输出
            CancelInvoke("KaishiZhandouPanduan");
            // Both loops start with no delay. The same 180 is passed to the countdown.
            InvokeRepeating("DimianGuangquanDamage", 0, 1.5f);
            InvokeRepeating("SkillTime", 0, 1);
            DaoJiShiManager.Instance.Jishikaishi(180);
        }
    }

    #region 第一个技能
    /// <summary>
    /// Disables switching, stops the three skill managers and marks hero_tk and hero_zl as Die and
    /// unable to move. It stuns hero_dps for 5 and draws chains from the fixed points to each
    /// hero's position plus mindpos. MoveHero follows 3 s later.
    /// </summary>
    private void SuoDing() {
        HeroManager.Instance.ChangeHero(Hero.HeroType.DPS);
        HeroManager.Instance.GuanbiQiehuan(); //关闭切换
        //取消行动
        HeroManager.Instance.zsskillmanager.TingzhiAllDongzuo();
        HeroManager.Instance.jlskillmanager.TingzhiAllDongzuo();
        HeroManager.Instance.snskillmanager.TingzhiAllDongzuo();
        hero_tk.starttype = PlayerMove.StartType.Die;
        hero_zl.starttype = PlayerMove.StartType.Die;
        hero_tk.isMoveByAll = false;
        hero_zl.isMoveByAll = false;

        //设置输出晕眩
        hero_dps.Xuanyun(5);

        //设置锁链
        suolian1.gameObject.SetActive(true);
        suolian2.gameObject.SetActive(true);
        suolian1.SetPosition(0, suoding1pos);
        suolian1.SetPosition(1, hero_tk.transform.position + hero_tk.mindpos);

        suolian2.SetPosition(0, suoding2pos);
        suolian2.SetPosition(1, hero_zl.transform.position + hero_zl.mindpos);
        Invoke("MoveHero", 3);

    }
    //3s之后移动两个英雄
    private void MoveHero() {
        suolian1.gameObject.SetActive(false);
        suolian2.gameObject.SetActive(false);

        hero_tk.transform.position = suoding1pos;
        hero_tk.transform.localRotation = Quaternion.Euler(0, 180, 0);
        hero_zl.transform.position = suoding2pos;
        hero_zl.transform.localRotation = Quaternion.Euler(0, 180, 0);

        xt.TargetImageShow(Hero.HeroNameEnum.Shuangnu);
        buff_zs.SetActive(true);
        buff_zl.SetActive(true);
        shuaxinTime_zs = 0;
        shuaxinTime_zl = 0;
    }

    //创建一个电球地面提示
    private void Skill1_DianquanTishi() {

        sk = Instantiate(dianquantishi);
        sk.transform.position = dianquanpos= hero_dps.transform.position;
        // 47 = 2 s delay + 45 s orb life, so the hint and the orb end together.
        sk.deleteTime = 47;

        Invoke("Skill1_Dianquan", 2);
    }
    private void Skill1_Dianquan() {
        sk = Instantiate(dianquan);
        sk.transform.position = dianquanpos;
        sk.deleteTime = 45;
        // The orb receives Destroydimianeffect as rtskilleffect, and that method drops it from
        // dianquanList.
        sk.rtskilleffect = Destroydimianeffect;
        dianquanList.Add(sk);
    }
    //引雷光球销毁事件
    public void Destroydimianeffect(SkillEffect sk) {
        dianquanList.Remove(sk);
    }
    //地面雷球循环伤害
    private void DimianGuangquanDamage() {
        if (mo.statType == MonsterMove.MonsterStat.Die) {
            return;
        }
        for (int i = 0; i < dianquanList.Count; i++) {
            if (Vector3.Distance(dianquanList[i].transform.position, hero_dps.transform.position) < 1.5f) {
                hero_dps.BeiAttack((int)Random.Range(damager * 0.8f, damager * 1.0f));
                break;
            }
        }
    }
    #endregion
    #region 第二个技能旋风
    //创建二技能随机两个龙卷风
    private void Skill2_Feng(bool iszuo =true) {
        // One of four slots is skipped, so three tornadoes spawn and leave a gap. Left side local
        // z values are 5.5, 8, 10.5 and 13; the right side uses the negatives.
        int quekou = Random.Range(0, 4);  //缺口位置
        for (int i = 0; i < 4; i++) {
            if (i == quekou) {
                continue;
            }
            sk = Instantiate(longjuanfeng);
            if (iszuo == true) {
                // Parenting to the Animator's transform makes the tornadoes follow it once "feng"
                // is triggered.
                sk.transform.SetParent(feng_zuo.transform);
                sk.transform.localPosition = new Vector3(0, 0, 5.5f + i * 2.5f);
            }
            else {
                sk.transform.SetParent(feng_you.transform);
                sk.transform.localPosition = new Vector3(0, 0, -5.5f - i * 2.5f);
            }
            sk.deleteTime = 10;
            // 60–80% of damager per tornado.
            sk.damager = (int)Random.Range(damager * 0.6f, damager * 0.8f);
            sk.isquanbu = true;
            sk.ispenzhuangxiaochu = false;
            sk.xiaoguo = SkillEffect.SkillXiaoguo.Dian;
        }
        if (iszuo == true) {
            feng_zuo.SetTrigger("feng");
        }
        else {
            feng_you.SetTrigger("feng");
        }
    }
    #endregion
    #region 技能3旋风阻挡射线
    //创建射线一个
    private void Skill3_Shexian() {
        shexian.gameObject.SetActive(true);
        shexian.SetPosition(1, hero_dps.transform.position);
        shexiandimian.SetActive(true);
        shexiandimian.transform.position = hero_dps.transform.position;
        Invoke("Skill3_DamagerPanduan", 2);
        if (nandu == KillBossData.KillBossType.Putong) {
            Invoke("StopShexian", 15f);
            XuetiaoManager.Instance.MofaShow(true, 15, YuYanChange.Instanc.Y_Monster[60009]);
        }
        else {
            Invoke("StopShexian", 20f);
            XuetiaoManager.Instance.MofaShow(true, 20, YuYanChange.Instanc.Y_Monster[60009]);
        }
    }
    //伤害判断 开启每帧位移
    public void Skill3_DamagerPanduan() {
        isShexianMove = true;
    }

    //射线碰撞回调函数
    public void Skill3_ShexiangDamager() {
        shejianpengzhuangjiance.transform.position = transform.position;//碰撞结束重置自己位置
        hero_dps.BeiAttack((int)Random.Range(damager * 1.2f, damager * 1.5f));
    }
    
    //射线消失
    private void StopShexian() {
        shexian.gameObject.SetActive(false);
        shexiandimian.SetActive(false);
        isShexianMove = false;
    }
    #endregion
    #region 第4个技能落雷电击
    //创建电球砸地面随机位置跟电击几率产生
    private void Skill4_Dianqiu() {

        Vector2 dianqiupos = suijipos[Random.Range(0, suijipos.Length)];
        bool isdianqiu2 = false;
        if (dianqiu1 == null) {
            isdianqiu2 = false;
            skill4pos1 = new Vector3(dianqiupos.x, 0, dianqiupos.y);
        }
        else {
            isdianqiu2 = true;
            skill4pos2 = new Vector3(dianqiupos.x, 0, dianqiupos.y);
        }
        dianqiu1 = Instantiate(dianqiu);

        if (!isdianqiu2) {
            dianqiu1.postarte = skill4pos1;
            // The orb starts 5 units above its target. The strike is invoked at 4.4 s, just before
            // the orb's 4.5 s deleteTime.
            dianqiu1.transform.position = skill4pos1 + new Vector3(0, 5, 0);

            dianqiu1.movespeed = 1;
            dianqiu1.deleteTime = 4.5f;
            Invoke("Skill4_Dianlu", 4.4f);

        }
        else {
            dianqiu1.postarte = skill4pos2;
            dianqiu1.transform.position = skill4pos2 + new Vector3(0, 5, 0);

            dianqiu1.movespeed = 1;
            dianqiu1.deleteTime = 4.5f;
            Invoke("Skill4_Dianlu2", 4.4f);
        }


    }
    //创建电击
    private void Skill4_Dianlu() {
        sk = Instantiate(dianquantishi);
        sk.transform.position = skill4pos1 + new Vector3(0, 0.2f, 0);
        sk.transform.localScale = new Vector3(2, 2, 2);
        sk.deleteTime = 0.5f;

        for (int i = 0; i < 8; i++) {
            sk = Instantiate(diandao);
            sk.transform.position = skill4pos1;
            sk.movespeed = 7;
            sk.transform.rotation = Quaternion.Euler(0, 45 * i, 0);
            sk.damager = (int)Random.Range(damager * 0.8f, damager * 1.0f);//伤害80~100%
            sk.ispenzhuangxiaochu = false;
            sk.isquanbu = true;
            sk.deleteTime = 3;
        }

    }
    /// <summary>
    /// Same strike as Skill4_Dianlu, read from skill4pos2.
    /// </summary>
    private void Skill4_Dianlu2() {
        sk = Instantiate(dianquantishi);
        sk.transform.position = skill4pos2 + new Vector3(0, 0.2f, 0);
        sk.transform.localScale = new Vector3(2, 2, 2);
        sk.deleteTime = 0.5f;

        for (int i = 0; i < 8; i++) {
            sk = Instantiate(diandao);
            sk.transform.position = skill4pos2;
            sk.movespeed = 7;
            sk.transform.rotation = Quaternion.Euler(0, 45 * i, 0);
            sk.damager = (int)Random.Range(damager * 0.8f, damager * 1.0f);//伤害80~100%
            sk.ispenzhuangxiaochu = false;
            sk.isquanbu = true;
            sk.deleteTime = 3;
        }
    }
    #endregion

    #region  技能5强化技能
    //创建一个电环
    private void KuangbaoDianhuan() {
        if (mo.statType == MonsterMove.MonsterStat.Die) {
            return;
        }
        sk = Instantiate(kbdianhuan);
        sk.transform.position = transform.position;
        hero_dps.BeiAttack(damager);
    }

    #endregion
}
