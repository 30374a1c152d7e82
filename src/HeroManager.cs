/*
 * Runs a party of three heroes (hero1, hero2, hero3): it binds their data from UserManager, picks
 * which one the player controls, and sets each companion's AI state from whether the controlled
 * hero has a target. It also moves the healer's target and its marker, finds nearby monsters to
 * attack, and resets the scene, cameras and UI when the map changes. MapChange is the central
 * entry point. It sets sencetype first and then calls ChangeHero, which reads sencetype to decide
 * camera parenting. ChangeHero writes xuanzehero, which Update and GetTarget then read every
 * frame.
 */
using System;
using UnityEngine;

using Assets.Scripts.Model_Scripts;

public class HeroManager : MonoBehaviour {
  /// <summary>
  /// Backing field for Instance, set in Awake; if several instances exist, the one whose Awake ran
  /// last is kept.
  /// </summary>
  private static HeroManager _intstance;

  /// <summary>
  /// Gate for ChangeHero: while false, every hero switch request is ignored. MapChange always
  /// reopens it.
  /// </summary>
  private bool isqiehuan = true;
  public enum SenceType
  {
    Xiao,
    Boss,
    Zhucheng,
    Kuangdong
  }
  /// <summary>
  /// Current scene kind. Boss makes Update drive the boss camera and makes ChangeHero parent the
  /// camera to the chosen hero.
  /// </summary>
  public SenceType sencetype = SenceType.Zhucheng;
   public KillBossData.KillBossType bossNandu = KillBossData.KillBossType.Putong;
  public delegate void OnChangeHeroEvent(Hero.HeroType type);

  /// <summary>
  /// Raised at the end of every ChangeHero call that gets past the switch gate and the death check,
  /// with the chosen type.
  /// </summary>
  public event OnChangeHeroEvent OnChangeHero;

  public PlayerMove hero1;
  public PlayerMove hero2;
  public PlayerMove hero3;

  public ZhanshiSkillManager zsskillmanager;
  public ShuangnuSkillManager snskillmanager;
  public JinglingSkillManager jlskillmanager;
  public CameraMove cam_boss;
  public CameraMove cam_xiao;
  /// <summary>
  /// Active camera (cam_boss or cam_xiao), chosen by MapChange before it calls ChangeHero.
  /// </summary>
  [HideInInspector]
  public CameraMove dangqiancame;

  /// <summary>
  /// Controlled hero, assigned by ChangeHero; Update, GetTarget and the boss-scene LookAt all read
  /// it.
  /// </summary>
  [HideInInspector]
  public PlayerMove xuanzehero;
  public GameObject chongfengEffectprfab;

  public enum HeroShuxingType
  {
    Tanke,
    Zhiliao,
    DPS
  }


  /// <summary>
  /// Read-only access to the instance registered in Awake.
  /// </summary>
  public static HeroManager Instance
  {
    get
    {
      return _intstance;
    }
  }

  // Use this for initialization
  void Awake() {
    // Registers the instance and binds the three PlayerMove components to the user's hero records,
    // so UserManager.Instance.U must already be loaded when this Awake runs.
    _intstance = this;
    hero1.hero = UserManager.Instance.U.Zhanshi;
    hero2.hero = UserManager.Instance.U.Shuangnu;
    hero3.hero = UserManager.Instance.U.Jingling;
  }
  void Start()
  {
        
    // Starting in Zhucheng also runs Huicheng, which revives heroes and selects hero1.
    MapChange(SenceType.Zhucheng);
  }
  public int bossBianhao;
  public bool istongguo;
  public GameObject beidianeffect;
	// Update is called once per frame
	void Update () {

    // Keys 1, 2 and 3 map to Tanke, DPS and Zhiliao; the else-if chain handles at most one switch
    // per frame.
    if (Input.GetKeyDown(KeyCode.Alpha1))  //选择坦克 
        {
      ChangeHero(Hero.HeroType.Tanke);
    }else
    if(Input.GetKeyDown(KeyCode.Alpha2))
    {
      ChangeHero(Hero.HeroType.DPS);
    }else
    if (Input.GetKeyDown(KeyCode.Alpha3))
    {
      ChangeHero(Hero.HeroType.Zhiliao);
    }

    // Q cycles the healer's target, but only while the Jingling hero is the one being controlled.
    if(xuanzehero.heronameType == Hero.HeroNameEnum.Jingling)
    {
      if (Input.GetKeyDown(KeyCode.Q))
      {
        ZhiliaoChangeTarget();
      }
    }

    // Boss camera easing: each frame covers 30% of the remaining distance to herocampos, so a
    // 10-unit gap becomes 7 then 4.9. Rotation closes 50% per frame.
    if(sencetype == SenceType.Boss)
    {
      
        dangqiancame.transform.position = Vector3.Lerp(dangqiancame.transform.position , xuanzehero.herocampos.transform.position , 0.3f);
        dangqiancame.transform.rotation = Quaternion.Lerp(dangqiancame.transform.rotation , xuanzehero.herocampos.transform.rotation , 0.5f);
    }
  }

  /// <summary>
  /// Moves the healer's target to the next living hero in a cycle: Tanke goes to hero2 then hero3,
  /// DPS goes to hero3 then hero1, and any other type goes to hero1 then hero2. The marker's x is
  /// set to -170, -10 or 150 for hero1, hero2 or hero3. If both candidates are dead, nothing
  /// changes.
  /// </summary>
  public void ZhiliaoChangeTarget()
  {
    if (jlskillmanager.target.hero.Type == Hero.HeroType.Tanke)
    {
      if (hero2.starttype != PlayerMove.StartType.Die)
      {
        jlskillmanager.target = hero2;
        XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-10f, -208f, 0f);
      }
      else if (hero3.starttype != PlayerMove.StartType.Die)
        {
              jlskillmanager.target = hero3;
                  XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(150f, -208f, 0f);
            }
      else
      {

      }
    }else if(jlskillmanager.target.hero.Type ==Hero.HeroType.DPS)
    {
      if (hero3.starttype != PlayerMove.StartType.Die)
      {
        jlskillmanager.target = hero3;
        XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(150f, -208f, 0f);
      }
      else if (hero1.starttype != PlayerMove.StartType.Die)
      {
        jlskillmanager.target = hero1;
        XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-170f, -208f, 0f);
      }
      else
      {

      }
    }else
    {
      if (hero1.starttype != PlayerMove.StartType.Die)
      {
        jlskillmanager.target = hero1;
        XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-170f, -208f, 0f);
      }
      else if (hero2.starttype != PlayerMove.StartType.Die)
      {
        jlskillmanager.target = hero2;
        XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-10f, -208f, 0f);
      }
    }
  }
  /// <summary>
  /// Switches control to the hero of the given type. It does nothing while switching is closed or
  /// when that hero's state is Die. Every case does the same setup: refresh the skill buttons,
  /// reset the healer's target to the first living hero in the order hero1, hero2, hero3, and point
  /// the camera at the chosen hero. The other living heroes become AutoRun if the relevant target
  /// is null and AutoAttack otherwise.
  /// </summary>
  public void ChangeHero(Hero.HeroType type)
  {

    if (isqiehuan)
    {
      switch (type)
      {
        case Hero.HeroType.Tanke:
          if (hero1.starttype == PlayerMove.StartType.Die)
            return;
          SkillUIBottonManager.Instance.ChangeHero(type);

          //============改变治疗目标=============================
          if (hero1.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero1;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-170f, -208f, 0f);
          }
          else
            if (hero2.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero2;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-10f, -208f, 0f);
          }
          else
          if (hero3.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero3;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(150f, -208f, 0f);
          }

          // The healer-target marker is hidden here and shown only in the Zhiliao case.
          XuetiaoManager.Instance.ZhiliaoMubiaoImage.gameObject.SetActive(false);

          // Values of 1 or less are zeroed, for example 0.8 becomes 0, while 1.5 is left as it is.
          if (zsskillmanager.stoppushskilltime <= 1)
          {
            zsskillmanager.stoppushskilltime = 0;
          }
          // Only the boss camera is parented to the hero; in other scenes cam_xiao just gets a new
          // target.
          if (sencetype == SenceType.Boss)
          {
            dangqiancame.transform.SetParent(hero1.transform);
          }
          dangqiancame.target = hero1.gameObject;
          xuanzehero = hero1;
          hero1.starttype = PlayerMove.StartType.Idle;
          HeroXuanzeUi.Instacn.Cilketanke();


          // Companions copy hero1's engagement: if hero1 has no target they run, otherwise they
          // attack. Dead companions are skipped so their Die state stays.
          if (hero1.target == null)
          {
            if (hero2.starttype != PlayerMove.StartType.Die)
            {
              hero2.starttype = PlayerMove.StartType.AutoRun;
            }
            if (hero3.starttype != PlayerMove.StartType.Die)
            {
              hero3.starttype = PlayerMove.StartType.AutoRun;
            }
          }
          else
          {
            if (hero2.starttype != PlayerMove.StartType.Die)
            {
              hero2.starttype = PlayerMove.StartType.AutoAttack;
            }
            if (hero3.starttype != PlayerMove.StartType.Die)
            {
              hero3.starttype = PlayerMove.StartType.AutoAttack;
            }
          }
          break;
        case Hero.HeroType.DPS:
          if (hero2.starttype == PlayerMove.StartType.Die)
            return;
          SkillUIBottonManager.Instance.ChangeHero(type);

          //============改变治疗目标=============================
          if (hero1.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero1;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-170f, -208f, 0f);
          }
          else
          if (hero2.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero2;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-10f, -208f, 0f);
          }
          else
          if (hero3.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero3;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(150f, -208f, 0f);
          }

          XuetiaoManager.Instance.ZhiliaoMubiaoImage.gameObject.SetActive(false);
          if (sencetype == SenceType.Boss)
          {
            dangqiancame.transform.SetParent(hero2.transform);
          }
          dangqiancame.target = hero2.gameObject;
          xuanzehero = hero2;
          HeroXuanzeUi.Instacn.Clikedps();
          if (hero2.target == null)
          {
            if (hero1.starttype != PlayerMove.StartType.Die)
            {
              hero1.starttype = PlayerMove.StartType.AutoRun;
            }
            if (hero3.starttype != PlayerMove.StartType.Die)
            {
              hero3.starttype = PlayerMove.StartType.AutoRun;
            }
          }
          else
          {
            if (hero1.starttype != PlayerMove.StartType.Die)
            {
              hero1.starttype = PlayerMove.StartType.AutoAttack;
            }
            if (hero3.starttype != PlayerMove.StartType.Die)
            {
              hero3.starttype = PlayerMove.StartType.AutoAttack;
            }
          }
          hero2.starttype = PlayerMove.StartType.Idle;
          break;
        case Hero.HeroType.Zhiliao:
          if (hero3.starttype == PlayerMove.StartType.Die)
            return;

          SkillUIBottonManager.Instance.ChangeHero(type);

          //============改变治疗目标=============================
          if (hero1.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero1;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-170f, -208f, 0f);
          }
          else
          if (hero2.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero2;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(-10f, -208f, 0f);
          }
          else
          if (hero3.starttype != PlayerMove.StartType.Die)
          {
            jlskillmanager.target = hero3;
            XuetiaoManager.Instance.ZhiliaoMubiaoImage.rectTransform.localPosition = new Vector3(150f, -208f, 0f);
          }

          XuetiaoManager.Instance.ZhiliaoMubiaoImage.gameObject.SetActive(true);

          if (sencetype == SenceType.Boss)
          {
            dangqiancame.transform.SetParent(hero3.transform);
          }
          dangqiancame.target = hero3.gameObject;
          xuanzehero = hero3;
          HeroXuanzeUi.Instacn.Clikezhiliao();
          // With hero3 controlled, hero2's state follows hero1's target and hero1's state follows
          // hero2's target, because hero3 is not checked for a target here.
          if (hero1.target == null)
          {
            if (hero2.starttype != PlayerMove.StartType.Die)
            {
              hero2.starttype = PlayerMove.StartType.AutoRun;
            }
          }
          else
          {
            if (hero2.starttype != PlayerMove.StartType.Die)
            {
              hero2.starttype = PlayerMove.StartType.AutoAttack;
            }
          }
          if (hero2.target == null)
          {
            if (hero1.starttype != PlayerMove.StartType.Die)
            {
              hero1.starttype = PlayerMove.StartType.AutoRun;
            }
          }
          else
          {
            if (hero1.starttype != PlayerMove.StartType.Die)
            {
              hero1.starttype = PlayerMove.StartType.AutoAttack;
            }
          }
          hero3.starttype = PlayerMove.StartType.Idle;
          break;
      }

      // In boss scenes the new hero turns to face its initXuanzhuanPos when one is assigned.
      if ((sencetype == SenceType.Boss)&&(xuanzehero.initXuanzhuanPos != null))
      {
        xuanzehero.transform.LookAt(xuanzehero.initXuanzhuanPos.transform.position);
      }
      
      OnChangeHero(type);

    }
  }



  /// <summary>
  /// Picks the nearest attackable monster within 20 units of the controlled hero. When iszidong is
  /// true, it only considers monsters in Attack or Attacking state and fills the empty target of
  /// hero1 (iszs) or hero2. The match uses &lt;=, so with two monsters at equal distance the later
  /// one in the list wins. Monsters at 5 and 12 units end with the 5-unit one.
  /// </summary>
  public void GetTarget(bool iszidong = false ,bool iszs = true) 
    {
    float zuijinJuli =0;
    MonsterMove zuijinMonster = null;


    if(MonsterListBySence.Instance.monsterListBysence.Count > 0)
    {
      // The search starts from the 20-unit range. A closer or equal one replaces it, so the
      // nearest attackable monster in range wins.
      zuijinJuli = 20;

      foreach (MonsterMove m in MonsterListBySence.Instance.monsterListBysence)
      {
        if (Vector3.Distance(m.transform.position, xuanzehero.transform.position) < 20)
        {
          if (!iszidong)
          {
            if ((Vector3.Distance(m.transform.position, xuanzehero.transform.position) <= zuijinJuli))
            {
              if (m.isKebeiAttack)
              {

                zuijinJuli = Vector3.Distance(m.transform.position, xuanzehero.transform.position);
                zuijinMonster = m;
              }
            }
          }
          else
          {
            if ((Vector3.Distance(m.transform.position, xuanzehero.transform.position) <= zuijinJuli))
            {
              // In automatic mode, only monsters already attacking are eligible, so idle monsters
              // are not pulled in.
              if ((m.statType == MonsterMove.MonsterStat.Attack) || (m.statType == MonsterMove.MonsterStat.Attacking))
              {
                if (m.isKebeiAttack)
                {
                  zuijinJuli = Vector3.Distance(m.transform.position, xuanzehero.transform.position);
                  zuijinMonster = m;
                }
              }
            }
          }
        }
      }
    }
    // Existing targets are never replaced; only a null target is filled. hero3 never receives a
    // target here.
    if(zuijinMonster !=null)
    {
      if (!iszidong)
      {
        if(hero1.target ==null)
        {
          hero1.target = zuijinMonster;
        }
        if(hero2.target == null)
        {
          hero2.target = zuijinMonster;
        }
        // Reports the controlled hero's current target, which may be one it already had rather
        // than the monster just found.
        XuetiaoManager.Instance.GetTarget(xuanzehero.target);
      }
      else
      {
        // The auto-assignment only happens while zsskillmanager.pm (or snskillmanager.pm) is in
        // AutoAttack or AutoRun, so a player-driven Idle hero is left alone.
        if (iszs)
        {
          if ((zsskillmanager.pm.starttype == PlayerMove.StartType.AutoAttack) ||
          (zsskillmanager.pm.starttype == PlayerMove.StartType.AutoRun))
          {
                        if (hero1.target == null)
                        {
                            hero1.target = zuijinMonster;
                        }
                    }
        }
        else
        {
          if((snskillmanager.pm.starttype == PlayerMove.StartType.AutoAttack) ||
          (snskillmanager.pm.starttype == PlayerMove.StartType.AutoRun))
          {

                        if (hero2.target == null)
                        {
                            hero2.target = zuijinMonster;
                        }

                    }
        }
       
      }
    }
  }

  /// <summary>
  /// Drops a monster from hero1's and hero2's targets; hero3's target is not checked.
  /// </summary>
  public void ClearTarget(MonsterMove mo)
  {
    if (hero1.target == mo)
    {
      hero1.target = null;
    }
    if (hero2.target == mo)
    {
      hero2.target = null;
    }
  }

  /// <summary>
  /// GuanbiQiehuan and KaiqiQiehuan close and reopen the isqiehuan gate that ChangeHero checks.
  /// </summary>
  public void GuanbiQiehuan()
  {
    isqiehuan = false;
  }
  public void KaiqiQiehuan()
  {
    isqiehuan = true;
  }

  /// <summary>
  /// Resets for a new scene: clears buffs, saves the user and stores the scene type. It restores
  /// time scale, clears the health bars and timers, lines up the heroes and reopens switching. Then
  /// it sets up the scene camera and selects a hero. The order matters, because ChangeHero reads
  /// sencetype and isqiehuan.
  /// </summary>
  public void MapChange(SenceType type)
  {
    //切场景，清理状态
    BuyBuffManager.Instance.ClearBuff();
        UserManager.Instance.SaveUser();

        sencetype = type;
    print(type);

         
    // Restores normal game speed in case the previous scene left it paused or scaled.
    Time.timeScale = 1.0f;
    //============清理治疗目标======
    XuetiaoManager.Instance.ClerXuetiao();
    DaoJiShiManager.Instance.ClerJishi();

    //重置位置
    hero1.transform.localPosition = new Vector3(0, 0.3f, 4);
    // The heroes are placed in a column 0.6 units apart along z (4, 3.4, 2.8).
    hero2.transform.localPosition = new Vector3(0, 0.3f, 3.4f);
    hero3.transform.localPosition = new Vector3(0, 0.3f, 2.8f);
    
    hero1.isMoveByAll = true;
    hero3.isMoveByAll = true;
    
    //============清理切换角色判定============
    KaiqiQiehuan();


    //============切换场景摄像机状态=============
    if (type == SenceType.Boss)
    {
      cam_boss.gameObject.SetActive(true);
      cam_xiao.gameObject.SetActive(false);
      dangqiancame = cam_boss;
      // Selects the first hero that is still alive. If all three are dead, the Zhiliao call
      // returns at ChangeHero's death check and the selection stays unchanged.
      if (hero1.starttype != PlayerMove.StartType.Die)
      {
        ChangeHero(Hero.HeroType.Tanke);
      }
      else
      if (hero2.starttype != PlayerMove.StartType.Die)
      {
        ChangeHero(Hero.HeroType.DPS);
      }
      else
      {
        ChangeHero(Hero.HeroType.Zhiliao);
      }
    }
    else if ((type == SenceType.Zhucheng)|| (type == SenceType.Kuangdong)||type == SenceType.Xiao)
    {
      cam_boss.gameObject.SetActive(false);
      cam_xiao.gameObject.SetActive(true);
      dangqiancame = cam_xiao;
      dangqiancame.target = hero1.gameObject;
      // Places the camera 3.3 units behind hero1 on x at z 2.5, keeping its current height.
      dangqiancame.transform.position =new Vector3(dangqiancame.target.transform.position.x - 3.3f, dangqiancame.transform.position.y, 2.5f);
      if (type == SenceType.Zhucheng)
      {
                Huicheng();
        UI_Manager.Instanc.OpenJiaohuEffect();
      }

      // In Kuangdong, only hero2 is used, so InitKuangdong selects DPS instead of Tanke.
      if(type == SenceType.Kuangdong)
      {
        InitKuangdong();
      }
      else
      {
        ChangeHero(Hero.HeroType.Tanke);
      }
    }

    //============清理技能状态============
    jlskillmanager.TingzhiAllDongzuo();
    zsskillmanager.TingzhiAllDongzuo();
    snskillmanager.TingzhiAllDongzuo();

    
      // The bag button and interaction effect are turned off in every scene except Zhucheng, where
      // Huicheng has just turned them on.
      if (type != SenceType.Zhucheng)
      {
        UI_Manager.Instanc.beibaoButton.SetActive(false);
        UI_Manager.Instanc.GuabiJiaohuEffect();
      }

    // Buffs on all three heroes are cleared last, after the skill managers have stopped their
    // actions.
    hero1.QingchuBuff();
    hero2.QingchuBuff();
    hero3.QingchuBuff();
  }

  /// <summary>
  /// Returns the party to town. It restores the bag button and the boss camera's local pose, clears
  /// the health bars and revives dead heroes. It then selects Tanke and schedules ZaiFuhuo to check
  /// again after 2 seconds.
  /// </summary>
  public void Huicheng()
  {
    UI_Manager.Instanc.beibaoButton.SetActive(true);
        //============切换场景摄像机状态=============
        cam_boss.transform.localPosition = new Vector3(0f, 2.2f, -3.29f);
        // The boss camera is tilted 18 degrees down on x, relative to its parent.
        cam_boss.transform.localRotation = Quaternion.Euler(new Vector3(18f, 0, 0));
        //============清理治疗目标======
        XuetiaoManager.Instance.ClerXuetiao();
        //============回复血量=========
        if (hero1.starttype == PlayerMove.StartType.Die)
        {
          // Only heroes in Die state are revived; living heroes keep their current values.
          hero1.Fuhuo();
        }
        if (hero2.starttype == PlayerMove.StartType.Die)
        {
          hero2.Fuhuo();
        }
        if (hero3.starttype == PlayerMove.StartType.Die)
        {
          hero3.Fuhuo();
        }    
        // A negative mesh height on hero2 is reset to 0.05.
        if(hero2.jueseMesh.transform.localPosition.y <0)
        {
            hero2.jueseMesh.transform.localPosition = new Vector3(0,0.05f,0);
        }
        ChangeHero(Hero.HeroType.Tanke);

        // Called by name, so renaming ZaiFuhuo silently breaks this call.
        // 只留一个检查，再次回城替换前一个
        CancelInvoke("ZaiFuhuo");
        Invoke("ZaiFuhuo", 2);

  }

  /// <summary>
  /// Two seconds after Huicheng, this checks whether any hero's Shuxing["10224"] is still zero or
  /// below. If so, it reruns the town reset. Because MapChange(Zhucheng) and Huicheng each schedule
  /// another check, this repeats every 2 seconds until all three values are positive.
  /// </summary>
  public void ZaiFuhuo()
  {
    
    if(hero1.hero.Shuxing["10224"] <= 0||
       hero2.hero.Shuxing["10224"] <= 0||
       hero3.hero.Shuxing["10224"] <= 0
      )
    {
      MapChange(SenceType.Zhucheng);
      Huicheng();
    }
  }
   //怪物重选攻击目标
  public void MonsterChangeTarget(PlayerMove mo)
  {
    // Every monster aiming at mo is given the first hero in the order hero1, hero2, hero3 whose
    // state is not Die. mo itself can be picked again if its state is not yet Die.
    foreach(MonsterMove mm in MonsterListBySence.Instance.monsterListBysence)
        {
      if(mm.target == mo)
            {
        if (hero1.starttype != PlayerMove.StartType.Die)
        {
          mm.target = hero1;
        }
        else if (hero2.starttype != PlayerMove.StartType.Die)
        {
          mm.target = hero2;
        }
        else if(hero3.starttype != PlayerMove.StartType.Die)
        {
          mm.target = hero3;
        }
        else
        {
          // With no living hero left, the monster drops its target and goes Idle.
          mm.target = null;
          mm.statType = MonsterMove.MonsterStat.Idle;
        }
      }
    }
  }

  public KuangdongUImanager kdui;
  [HideInInspector]
  public KuangdongUImanager kuangdongui;
  public GameObject zhujiemian;
  public GameObject kduiprent;

  /// <summary>
  /// Sets up the Kuangdong scene with hero2 alone: it selects DPS, hides the other two heroes and
  /// the main interface, and places a fresh copy of the kdui prefab under kduiprent.
  /// </summary>
  void InitKuangdong()
  {
    
    hero2.transform.localPosition = new Vector3(0,0,4);
    // Selection happens while hero1 and hero3 are still active; if hero2 is dead, ChangeHero
    // returns and the previous selection stays.
    ChangeHero(Hero.HeroType.DPS);

    hero1.gameObject.SetActive(false);
    hero3.gameObject.SetActive(false);

    zhujiemian.SetActive(false);
    kuangdongui = Instantiate(kdui);
    kuangdongui.transform.SetParent(kduiprent.transform);
    // Index 0 makes the new panel the first child, so Unity UI draws it behind its siblings.
    kuangdongui.transform.SetSiblingIndex(0);
    kuangdongui.transform.localPosition = Vector3.zero;
    kuangdongui.transform.localScale =Vector3.one;
  }

  public void ClosedKuangDongui()
  {
    // Unity reports a destroyed object as equal to null, so a second call skips the Destroy. hero1
    // and hero3 are reactivated either way.
    if(kuangdongui !=null)
    {
      Destroy(kuangdongui.gameObject);
      zhujiemian.SetActive(true);
    }
    hero1.gameObject.SetActive(true);
    hero3.gameObject.SetActive(true);
  }

  /// <summary>
  /// Returns true only when all three heroes are in Die state. In that case it also opens the
  /// failure screen for atmapid on every call.
  /// </summary>
  public bool HeroDie()
  {
    if(hero1.starttype == PlayerMove.StartType.Die&& hero2.starttype == PlayerMove.StartType.Die && hero3.starttype == PlayerMove.StartType.Die)
    {
      ShengliUIMnager.Instance.OpenShibaiUI(atmapid);
    }
    return (hero1.starttype == PlayerMove.StartType.Die && hero2.starttype == PlayerMove.StartType.Die && hero3.starttype == PlayerMove.StartType.Die);
  }

  public int atmapid;
  public SkillEffect yuneffect;
}
