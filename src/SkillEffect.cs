/*
 * Drives one spawned skill effect. Each frame it counts down deleteTime and destroys itself at
 * zero. It moves Dandao effects toward a monster, a stored point or a hero, and moves
 * Zhengqianfang effects straight ahead. DimianXiaoguoByPlay effects instead track which of the
 * three heroes stand within 2.5 units and heal them every 2 s. Beigongji spawns the hit effect and
 * may destroy the effect, and OnDestroy then invokes whichever callbacks other code attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Model_Scripts;

/// <summary>
/// Callbacks fired from OnDestroy, taking the monster target, the hero target or this effect.
/// </summary>
public delegate void RtrunFangfaByHero(MonsterMove mo);
public delegate void RtrunFangfaByMonster(PlayerMove pm);
public delegate void RtSkillDestroyEvent(SkillEffect sk);

public class SkillEffect :MonoBehaviour
{
   
    //伤害目标
    public SkillEffectType skillType;
    /// <summary>
    /// 打目标的特效
    /// </summary>
    [HideInInspector]
    public MonsterMove target;
    [HideInInspector]
    public PlayerMove targetHero;
    /// <summary>
    /// Seconds left before Update destroys the object; 0 or less destroys it on the first Update.
    /// </summary>
    public float deleteTime;
    public SkillEffect beigongjitexiao;
    public int damager;
    public float movespeed;//移动速度
    public bool isbaoji;//是否是暴击

    public enum SkillEffectType
    {
        Dandao,//目标飞向怪物对象
        Mubiaoshenshang, //目标受伤特效
        ShuangnuSkill2,//曙光女神2技能
        Zhengqianfang,//向前方发射
        DimianXiaoguoByPlay,//对玩家的点生效果
        DimianXiaoguoByAll,//对所有人的点生效果
        DimianXiaoguoByMonster,//对怪物的点生效果
    }

    public enum SkillXiaoguo
    {
        Dingshen,
        Xuanyun,
        Dian,
        Jiansu,
        Null,
    }

    [HideInInspector]
    public SkillXiaoguo xiaoguo=SkillXiaoguo.Null;

    [HideInInspector]
    public Hero.HeroNameEnum heroType;

    public bool ischixu;//ct是否持续触发
    public bool isheroskill=true;//是否是玩家的效果
    public bool isquanbu;//ct是否对全部怪物生效

    public PlayerMove pm;//ct回复对象

    /// <summary>
    /// Fallback aim point for a hero Dandao with no target; the zero vector means there is none.
    /// </summary>
    public Vector3 postarte;

    public float beigongjideletime=0.3f;
    public bool ispenzhuangxiaochu=true;//碰撞是否销毁
	
    public bool ismubiao=true;//是否跟随目标

    List <PlayerMove> dimiantexiaoplayList=new List<PlayerMove>();//地面位置的玩家

    void Start()
    {
        if (skillType == SkillEffectType.DimianXiaoguoByPlay)
        {
            // Presence is refreshed every 0.3 s from the start, and heals run every 2 s from 1 s,
            // so each heal uses positions at most 0.3 s old.
            InvokeRepeating("DimiantexiaoEvent", 0, 0.3f);//点名小效果碰撞
            InvokeRepeating("ChixuHuifuByDimian", 1, 2);//持续回复血
        }
    }

    /// <summary>
    /// 地面上玩家的效果
    /// </summary>
    void DimiantexiaoEvent()
    {
        if (Vector3.Distance(transform.position, HeroManager.Instance.hero1.transform.position) < 2.5f)
        {
            if (!dimiantexiaoplayList.Contains(HeroManager.Instance.hero1))
            {
                dimiantexiaoplayList.Add(HeroManager.Instance.hero1);
            }
        }
        else
        {
            // Remove on an absent hero does nothing, so leaving the area needs no Contains check.
            dimiantexiaoplayList.Remove(HeroManager.Instance.hero1);
        }
        if (Vector3.Distance(transform.position, HeroManager.Instance.hero2.transform.position) < 2.5f)
        {
            if (!dimiantexiaoplayList.Contains(HeroManager.Instance.hero2))
            {
                dimiantexiaoplayList.Add(HeroManager.Instance.hero2);
            }
        }
        else
        {
            dimiantexiaoplayList.Remove(HeroManager.Instance.hero2);
        }
        if (Vector3.Distance(transform.position, HeroManager.Instance.hero3.transform.position) < 2.5f)
        {
            if (!dimiantexiaoplayList.Contains(HeroManager.Instance.hero3))
            {
                dimiantexiaoplayList.Add(HeroManager.Instance.hero3);
            }
        }
        else
        {
            dimiantexiaoplayList.Remove(HeroManager.Instance.hero3);
        }
    }
    /// <summary>
    /// 点名的范围血技能回血
    /// </summary>
    void ChixuHuifuByDimian()
    {
        for (int i = 0; i < dimiantexiaoplayList.Count; i++)
        {
            int _huifu = 0;
            // Passes this effect's damager and two stats from the user's Jingling table. isbaoji
            // is overwritten on each call and handed on as the critical flag.
            _huifu = Tools.GetDamager(0, damager, UserManager.Instance.U.Jingling.Shuxing["10007"], UserManager.Instance.U.Jingling.Shuxing["10008"], out isbaoji);
            dimiantexiaoplayList[i].HuifuHp(_huifu, isbaoji);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (deleteTime > 0)
        {
            deleteTime -= Time.deltaTime;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the movement below still runs this
            // frame.
            Destroy(gameObject);
        }
        if (skillType == SkillEffectType.Dandao)
        {
            if (isheroskill)
            {
                if (target != null)
                {
                    // Moves before turning, so each step follows the heading set in the previous
                    // frame. The aim point is the target's position plus its mindPos offset.
                    transform.Translate(Vector3.forward * movespeed * Time.deltaTime);//移动

                    transform.LookAt(target.mindPos + target.transform.position);
                }
                else if (postarte != Vector3.zero)
                {
                    // With no target, a non-zero postarte becomes the aim. Arrival is not detected
                    // here, so the effect keeps flying until deleteTime runs out unless Beigongji
                    // is called.
                    transform.Translate(Vector3.forward * movespeed * Time.deltaTime);//移动

                    transform.LookAt(postarte);
                }
                else
                {
                    // A lost target with no fallback point plays the hit effect and ends the
                    // projectile, even when ispenzhuangxiaochu is false.
                    Beigongji();
                    Destroy(gameObject);
                }
            }
            else
            {
                if (targetHero != null)
                {
                    transform.Translate(Vector3.forward * movespeed * Time.deltaTime);//移动

                    transform.LookAt(targetHero.mindpos + targetHero.transform.position);
                }
                else
                {
                    Beigongji();
                    Destroy(gameObject);
                }
            }
        }
        else if(skillType==SkillEffectType.Zhengqianfang)
        {
            transform.Translate(Vector3.forward * movespeed * Time.deltaTime);//移动
        }
    }
    public void Beigongji()
    {
        if (beigongjitexiao != null)
        {
            SkillEffect se = Instantiate(beigongjitexiao);
            se.transform.position = gameObject.transform.position;
            // The hit effect appears at this effect's position and lasts beigongjideletime
            // seconds, 0.3 by default.
            se.deleteTime = beigongjideletime;
        }
        if (ispenzhuangxiaochu)
        {
            Destroy(gameObject);
        }
    }

    public void ChixuHuifuByPlay(PlayerMove pl,int damager)
    {
        this.damager = damager;
        pm = pl;
    }

    public RtrunFangfaByHero rthero;

    public RtrunFangfaByMonster rtmonster;

    public RtSkillDestroyEvent rtskilleffect;
    
    void OnDestroy()
    {
        if (rthero != null)
        {
            // The hero callback fires only when there is a monster target. rtmonster fires even
            // when targetHero is null, and rtskilleffect is not cleared after use.
            if (target != null)
            {
                rthero.Invoke(target);
            }
            rthero = null;
        }
        if (rtmonster != null)
        {
            rtmonster.Invoke(targetHero);
            rtmonster = null;
        }
        if (rtskilleffect != null)
        {
            rtskilleffect.Invoke(this);

        }
    }

}
