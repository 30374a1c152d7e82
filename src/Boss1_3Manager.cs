/*
 * Runs a spider boss fight on top of a MonsterMove, steering it by switching mo.statType and
 * scheduling work with Invoke. Update starts a one-second Skill tick when the fight begins. Skill
 * counts ticks toward an enrage, sends the boss burrowing at 75%, 50% and 25% HP, and fires a
 * marked spray strike, explosive spiders and healing spiders on a fixed tick schedule. A burrow
 * walks the boss through two waypoints in Skill1, holds it in Skill2 while tremors spawn minion
 * waves, then walks it back and resumes attacking. Spawned spiders call back into the public
 * damage methods when they touch a player.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;



public class Boss1_3Manager : MonoBehaviour {


    public Boss1_3_XiaozhizhuHuixue hpxiaozhizhu;
    public Boss1_3_XiaozhizhuHuixue zhaxiaozhizhu;
	public MonsterMove xiaozhizhu;
	private MonsterMove xmo;
    private Boss1_3_XiaozhizhuHuixue xzz;

    public GameObject xuanzhuanpos2;
	public GameObject xiapos;
	private bool isdaozhongjian;
	private bool isdaodixia;
	private Transform dtrans;


    public MonsterMove mo;
    private PlayerMove hero1_tk;
    private PlayerMove hero2_dps;
    private PlayerMove hero3_zl;
    private PlayerMove skilltarget;

    /// <summary>
    /// Four fixed spawn points; each spider and minion picks one at random.
    /// </summary>
    private Vector3[] suijipos;

    public GameObject pentupengzhuang;
    public ParticleSystem partic;

    private SkillEffect sk;
    public SkillEffect hongsebaozha;
    public SkillEffect lvsebaozha;
	public SkillEffect xuli;
	public SkillEffect jinggao;
	private SkillEffect jinggaoeffect;

    //游戏阶段相关变量
    private bool isattack;
	/// <summary>
	/// Number of burrows started, 0 to 3; it limits each HP threshold to one use and sets how many
	/// minions each wave spawns.
	/// </summary>
	private int zuandicishu;

 	/// <summary>
 	/// True while the next Skill1 phase means descending; false once underground, so Skill1 then
 	/// means climbing back out.
 	/// </summary>
 	private bool isjinqu=true;

	private int xiaoguaiboshu;
    /// <summary>
    /// Damage base for the boss's own hits and spider effects, cached when the fight starts and
    /// raised tenfold on enrage.
    /// </summary>
    private int damager; 
  

	private bool iskaishi;
	/// <summary>
	/// Skill ticks since the fight began or since the boss last surfaced; it drives the skill
	/// schedule in Skill.
	/// </summary>
	private int skilltime;
	/// <summary>
	/// Skill ticks since the fight began, never reset; reaching 300 triggers the enrage.
	/// </summary>
	private int kuangbaotime;

	private KillBossData.KillBossType nanduType;

	private XuetiaoManager xt;

	// Use this for initialization
	void Start () {
        suijipos = new Vector3[4] {new Vector3(1.31f, 0f, 11.15f), new Vector3(18.2f, 0, 11),
        new Vector3(17.8f, 0, -6.1f), new Vector3(1, 0, -5.6f) };
        hero1_tk = HeroManager.Instance.hero1;
        hero2_dps = HeroManager.Instance.hero2;
        hero3_zl = HeroManager.Instance.hero3;
        dtrans = transform;

		xt = XuetiaoManager.Instance;

		nanduType = HeroManager.Instance.bossNandu;

	}

    // Update is called once per frame
    void Update()
    {
        if (mo.statType == MonsterMove.MonsterStat.Die)
        {
			// On death the boss is moved to the central waypoint if it died below z -1, every
			// pending Invoke is cancelled, and the spray is shut off.
			if(transform.position.z<-1){
				transform.position = xuanzhuanpos2.transform.position;
			}
			CancelInvoke ();
            if (pentupengzhuang.transform.gameObject.activeSelf)
            {
                pentupengzhuang.transform.gameObject.SetActive(false);
                partic.Stop();
            }
            return;
        }


        if (mo.statType == MonsterMove.MonsterStat.Attack || mo.statType == MonsterMove.MonsterStat.Attacking)
        {
            // First combat frame: starts the one-second Skill tick, caches the damage base and
            // passes 300 to DaoJiShiManager.Jishikaishi, the same count at which Skill enrages.
            if (!iskaishi)
            {
                iskaishi = true;
                InvokeRepeating("Skill", 0f, 1f);
                damager = mo.db.Damager;
                DaoJiShiManager.Instance.Jishikaishi(300);
            }

        }

        if (mo.statType == MonsterMove.MonsterStat.Attacking)
        {
            // isattack keeps the repeating auto attack from being scheduled twice; Run or Attack
            // cancels it again.
            if (!isattack)
            {
                InvokeRepeating("PTattack", 1.5f, 1.5f);
                isattack = true;
            }

        }
        else if (mo.statType == MonsterMove.MonsterStat.Run ||
            mo.statType == MonsterMove.MonsterStat.Attack)
        {
            if (isattack)
            {
                CancelInvoke("PTattack");
                isattack = false;
            }
        }
		else if (mo.statType == MonsterMove.MonsterStat.Skill1)
		{
			// Skill1 covers both halves of a burrow, and isjinqu picks which walk runs this frame.
			if(isjinqu){
				ZuanDixia();
			}else{
				PaChulai();
			}

		}
		else if(mo.statType == MonsterMove.MonsterStat.Skilling){
			transform.LookAt (skilltarget.transform);
		}
    }




	private void Skill(){
		if(mo.statType == MonsterMove.MonsterStat.Die){
			return;
		}
		// Enrage example: with a database damage of 50, damager becomes 500 from the 300th tick
		// on.
		kuangbaotime++;
		if(kuangbaotime>=300){
			damager = mo.db.Damager*10;
		}
		// Each threshold fires once, in order, and one tick handles at most one, so a drop from
		// 80% to 20% HP starts one burrow and the later ones wait until the boss leaves the
		// blocked states.
		if (zuandicishu == 0 && mo.Hp < mo.db.HP * 0.75f)
		{
			// A burrow that would interrupt the marked strike or a burrow still under way is deferred
			// to a later tick, not skipped.
			if(mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Skilling && mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skill2){
				zuandicishu++;
				Zuandi();
			}
		}
		else if (zuandicishu == 1 && mo.Hp < mo.db.HP * 0.5f)
		{
			if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Skilling && mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skill2)
			{
				zuandicishu++;
				Zuandi();
			}
		}
		else if (zuandicishu == 2 && mo.Hp < mo.db.HP * 0.25f)
		{
			if (mo.statType != MonsterMove.MonsterStat.Skill && mo.statType != MonsterMove.MonsterStat.Skilling && mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skill2)
			{
				zuandicishu++;
				Zuandi();
			}
		}


		// Because ChulaiAttack resets skilltime to 0, every surfacing replays this schedule from
		// the start; values past 98 match no case.
		skilltime++;
		//标志攻击
		if (skilltime == 10 || skilltime == 35 || skilltime == 60 || skilltime == 85)
		{
			// Matches need an exact tick, so a strike whose tick falls while the boss is busy is
			// skipped.
			if (mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skilling && mo.statType != MonsterMove.MonsterStat.Skill2)
			{
				Skill1_Zhunbei();
			}
		}
		//主角攻击
		else if (skilltime == 5 || skilltime == 23 || skilltime == 48 || skilltime == 73 || skilltime == 98)
		{
			if (mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skill2)
			{
				Xiaozhizhu_hong();
			}
		}
		//大精灵
		else if (skilltime == 20 || skilltime == 40)
		{
			// Healing spiders spawn only on difficulties other than Putong.
			if(nanduType!=KillBossData.KillBossType.Putong){
				if (mo.statType != MonsterMove.MonsterStat.Skill1 && mo.statType != MonsterMove.MonsterStat.Skill2)
				{
					Xiaozhizhu_Lv();
				}
			}
		}
	}




	private void ZuanDixia(){
		if (mo.statType == MonsterMove.MonsterStat.Skill1) {
			// First walk to xuanzhuanpos2, then to xiapos; arrival is checked before the step, so
			// the boss still moves once on the frame it comes within 0.5.
			if (!isdaozhongjian) {
				if (Vector3.Distance (transform.position, xuanzhuanpos2.transform.position) < 0.5f) {
					isdaozhongjian = true;
				}
				transform.LookAt (xuanzhuanpos2.transform);
				transform.Translate (Vector3.forward * Time.deltaTime * mo.db.MoveSpeed);
			} else if (!isdaodixia) {
				if (Vector3.Distance (transform.position, xiapos.transform.position) < 0.5f) {
					isdaodixia = true;
				}
				transform.LookAt (xiapos.transform);
				transform.Translate (Vector3.forward * Time.deltaTime * mo.db.MoveSpeed);
			} else {
				// Underground: Update has no Skill2 branch, so movement stops. Clearing
				// isdaozhongjian makes PaChulai walk to the centre again, Chulai brings the boss
				// back after 20 s, and six tremors in two bursts (1–1.5 s and 5–5.5 s) spawn
				// minions.
				mo.statType = MonsterMove.MonsterStat.Skill2;
				isjinqu = false;
				isdaozhongjian = false;
				Invoke ("Chulai", 20);
				Invoke ("Dizhen", 1);
				Invoke ("Dizhen", 1.2f);
				Invoke ("Dizhen", 1.5f);
				Invoke ("Dizhen", 5f);
				Invoke ("Dizhen", 5.2f);
				Invoke ("Dizhen", 5.5f);
			}
				
		}

	}
	private void PaChulai(){

		if (!isdaozhongjian) {
			// On arrival within the tighter 0.1 tolerance the state becomes Skill, so this method
			// stops running, and ChulaiAttack finishes the return 0.2 s later.
			if (Vector3.Distance(transform.position,xuanzhuanpos2.transform.position)<0.1f) {
				isdaozhongjian = true;
				transform.position = dtrans.position;
				transform.rotation = dtrans.rotation;
				mo.moAnim.SetBool("idletorun",false);
				Invoke("ChulaiAttack",0.2f);
				mo.statType=MonsterMove.MonsterStat.Skill;
				isjinqu=true;
			}
			transform.LookAt (xuanzhuanpos2.transform);
			transform.Translate (Vector3.forward * Time.deltaTime * mo.db.MoveSpeed);
		}
	}
	//随机主角选择
    private void Skilltarget(){
        // A coin flip decides whether the dps or the healer hero is preferred; the other is the
        // fallback, and if both are dead the tank is chosen without a check.
        if (Random.Range(0, 2) == 0)
        {
            if (hero2_dps.starttype != PlayerMove.StartType.Die)
            {
                skilltarget = hero2_dps;
				xt.TargetImageShow (hero2_dps.heronameType);
            }
            else if(hero3_zl.starttype != PlayerMove.StartType.Die){
                skilltarget = hero3_zl;
				xt.TargetImageShow (hero3_zl.heronameType);
            }
            else
            {
                skilltarget = hero1_tk;
				xt.TargetImageShow (hero1_tk.heronameType);
            }
        }
        else
        {
            if (hero3_zl.starttype != PlayerMove.StartType.Die)
            {
                skilltarget = hero3_zl;
				xt.TargetImageShow (hero3_zl.heronameType);
            }
            else if(hero2_dps.starttype != PlayerMove.StartType.Die){
                skilltarget = hero2_dps;
				xt.TargetImageShow (hero2_dps.heronameType);
            }
            else{
                skilltarget = hero1_tk;
				xt.TargetImageShow (hero1_tk.heronameType);
            }
        }

    }
	//自动攻击
    private void PTattack()
    {
        if (mo.target != null)
        {
            // A dead target is swapped via ChangeTarget and that swing is lost; otherwise the hit
            // lands 0.6 s after the animation trigger.
            if (mo.target.starttype == PlayerMove.StartType.Die)
            {
                mo.ChangeTarget();
            }
            else
            {
                mo.moAnim.SetTrigger("attack");
                Invoke("PTattackDamager", 0.6f);
            }
        }
    }

    private void PTattackDamager()
    {
        if (mo.target != null)
        {
            // Rechecked because the target can die during the 0.6 s delay. Example: damager 100
            // gives a float between 90 and 110, truncated to an int.
            if (mo.target.starttype != PlayerMove.StartType.Die)
            {
                mo.target.BeiAttack((int)Random.Range(damager * 0.9f, damager * 1.1f));
            }
        }
    }
	//标志攻击
    private void Skill1_Zhunbei()
    {
        // Entering Skilling makes Update keep the boss facing the chosen hero while the spray
        // charges for 5 s.
        CancelInvoke("PTattack");
        isattack = false;
        mo.moAnim.SetBool("idletorun", false);
        mo.statType = MonsterMove.MonsterStat.Skilling;
        Skilltarget();
        transform.LookAt(skilltarget.transform);

        pentupengzhuang.transform.position = mo.effectpos.transform.position;
        // The spray object is placed at the boss's effect point and turned 90° about Y from the
        // boss's facing.
        pentupengzhuang.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(0, 90, 0));
        Invoke("Skill_1Pentu", 5f);

        //显示前蓄力提示
        xt.MofaShow(false, 5f, YuYanChange.Instanc.Y_Monster[60008]);
        sk = Instantiate(xuli);
        sk.transform.position = mo.effectpos.transform.position;
        sk.transform.SetParent(transform);
        sk.deleteTime = 5f;

    }
	//标志攻击
    private void Skill_1Pentu()
    {
        pentupengzhuang.SetActive(true);
        partic.Play();
        // The spray runs for 7.8 s. StopSkill_1 then returns the boss to Attacking, which makes
        // Update reschedule PTattack because isattack was cleared.
        Invoke("StopSkill_1",7.8f);
        //显示魔法阵提示
        xt.MofaShow(true, 8f, YuYanChange.Instanc.Y_Monster[60008]);
    }

    private void StopSkill_1()
    {
        partic.Stop();
        pentupengzhuang.SetActive(false);
        mo.statType = MonsterMove.MonsterStat.Attacking;
    }

	//吸血小爪  大精灵伤害
    private void Xiaozhizhu_Lv(){
        // Healing spider: ismubiao keeps the prefab's value, Hpnumber is 30% of the boss's max HP,
        // and it starts at a random spawn point.
        xzz = Instantiate(hpxiaozhizhu);
        xzz.boss = this;
        xzz.Hpnumber = (int)(mo.db.HP * 0.3f);
        xzz.mo = mo;
		xzz.transform.position = suijipos[Random.Range(0,4)];
    }
    public void Xiaozhizhu_Lv_Damager(PlayerMove pm)
    {
        // Called by a healing spider that touches a player: a green burst, then HuifuHp with the
        // current damager.
        sk = Instantiate(lvsebaozha);
        sk.transform.position = pm.transform.position;
        pm.HuifuHp(damager, false);
    }



	//爆炸小爪
    private void Xiaozhizhu_hong(){
        // The explosive spider chases the hero chosen by Skilltarget. Outside Putong a 2x warning
        // marker rides on that hero for up to 20 s; jinggaoeffect keeps only the latest marker.
        Skilltarget();
        xzz = Instantiate(zhaxiaozhizhu);
        xzz.ismubiao = true;
        xzz.boss = this;
        xzz.pm = skilltarget;
        xzz.transform.position = suijipos[Random.Range(0, 4)];

		if(nanduType != KillBossData.KillBossType.Putong){
			jinggaoeffect = Instantiate (jinggao);
			jinggaoeffect.transform.SetParent (skilltarget.transform);
			jinggaoeffect.transform.localPosition = new Vector3(0,0.03f,0);
			jinggaoeffect.transform.localScale = new Vector3 (2, 2, 2);
			jinggaoeffect.deleteTime = 20;

		}


    }


    public void Xiaozhizhu_Hong_Damger(PlayerMove pm)
    {
		
        Hong_DmagerByHero(pm);

		// Outside Putong the blast also hits each other hero within 2 units of the struck one,
		// then removes the latest warning marker.
		if(nanduType != KillBossData.KillBossType.Putong){
			if (Vector3.Distance (pm.transform.position, hero1_tk.transform.position) < 2 && pm != hero1_tk) {
				Hong_DmagerByHero (hero1_tk);
			}
			if (Vector3.Distance (pm.transform.position, hero2_dps.transform.position) < 2 && pm != hero2_dps) {
				Hong_DmagerByHero (hero2_dps);
			}
			if (Vector3.Distance (pm.transform.position, hero3_zl.transform.position) < 2 && pm != hero3_zl) {
				Hong_DmagerByHero (hero3_zl);
			}

			if (jinggaoeffect != null) {
				Destroy (jinggaoeffect.gameObject);
			}

		}



    }
    private void Hong_DmagerByHero(PlayerMove pm)
    {
        Buff buff;
        // Applies buff 50013 to the hero. The explosion always spawns, and the damage depends on
        // whether BuffToPlater returned true.
        GameText.Instance.BuffDict.TryGetValue(50013, out buff);
        bool isHave = BuffManager.Instance.BuffToPlater(pm, buff);
        sk = Instantiate(hongsebaozha);
        sk.transform.position = pm.transform.position;
        if (isHave)
        {
            // Each list entry with ID 50013 deals its own hit. Example: damager 100 and number 20
            // give 70–80 × 1.2 = 84–96; on Diyu the roll is multiplied by 4 instead, giving
            // 280–320.
            foreach (BuffImae bi in pm.buffList)
            {
                if (bi.buff.ID == 50013)
                {
					if (nanduType != KillBossData.KillBossType.Diyu) {
						pm.BeiAttack ((int)(Random.Range (damager * 0.7f, damager * 0.8f) * (1 + bi.number * 0.01f)));
					} else {
						pm.BeiAttack ((int)(Random.Range (damager * 0.7f, damager * 0.8f) * 4));
					}
                }
            }
        }
        else
        {
            pm.BeiAttack((int)Random.Range(damager * 0.7f, damager * 0.8f));
        }
    }

    //小爪子
    private void Xiaozhizhu_zi(){


    }
    //刷出小怪
    private void ShuaXiaoguai(){
        // Each Dizhen call counts one wave. Calls 1 to 5 spawn zuandicishu minions each and the
        // sixth only resets the count, so a burrow's six tremors give five waves, for example 10
        // minions on the second burrow.
        xiaoguaiboshu++;
        if(xiaoguaiboshu<6){
            for (int i = 0; i < zuandicishu; i++)
            {
                xmo = Instantiate(xiaozhizhu);
				// Minion stats come from the dictionary entry at the prefab ID offset by
				// difficulty: +0 Putong, +1 Kuannan, +2 Diyu.
				if(nanduType == KillBossData.KillBossType.Putong){
					xmo.db = GameText.Instance.MonsterDict[xmo.ID];
				}else if(nanduType == KillBossData.KillBossType.Kuannan){
					xmo.db = GameText.Instance.MonsterDict[xmo.ID+1];
				}else if(nanduType == KillBossData.KillBossType.Diyu){
					xmo.db = GameText.Instance.MonsterDict[xmo.ID+2];
				}
                int selecetarget = Random.Range(0,3);
                switch (selecetarget)
                {
                    case 0: xmo.target = hero1_tk;
                        break;
                    case 1: xmo.target = hero2_dps;
                        break;
                    case 2: xmo.target = hero3_zl;
                        break;
                }
                xmo.statType = MonsterMove.MonsterStat.Attack;
                xmo.transform.position = suijipos[Random.Range(0,4)];
                // Each minion is sent straight to Attack against a random hero and registered in
                // the scene's monster list.
                MonsterListBySence.Instance.monsterListBysence.Add(xmo);
            }
        }else{
            xiaoguaiboshu = 0;
        }
    }

	//进入钻地阶段
    private void Zuandi()
    {
        // Starts a burrow: auto attacks stop, the heroes' initXuanzhuanPos moves to the central
        // waypoint, tank and dps drop their target, the boss cannot be attacked, and Skill1 makes
        // Update run ZuanDixia.
        CancelInvoke("PTattack");

        mo.moAnim.SetBool("idletorun", true);
        isattack = false;
        hero1_tk.initXuanzhuanPos = xuanzhuanpos2;
        hero2_dps.initXuanzhuanPos = xuanzhuanpos2;
        hero3_zl.initXuanzhuanPos = xuanzhuanpos2;
        hero1_tk.target = null;
        hero2_dps.target = null;

        mo.isKebeiAttack = false;
        mo.statType = MonsterMove.MonsterStat.Skill1;

    }

    private void Dizhen()
    {
        // Calls Zhengpeng on HeroManager's dangqiancame, then spawns a minion wave.
        HeroManager.Instance.dangqiancame.Zhengpeng();
        ShuaXiaoguai();
    }

    private void ChulaiAttack()
    {
        // Ends a burrow: only the healer's initXuanzhuanPos returns to the boss, and the tank
        // becomes the boss's target. The waypoint flags clear for the next burrow, and skilltime
        // restarts the skill schedule.
        hero3_zl.initXuanzhuanPos = gameObject;
        mo.target = hero1_tk;
        mo.isKebeiAttack = true;
        mo.statType = MonsterMove.MonsterStat.Attack;
        isdaozhongjian = false;
        isdaodixia = false;
        skilltime = 0;
    }

    private void Chulai()
    {
        // Runs 20 s after the boss goes down; with isjinqu false, Update now routes Skill1 to
        // PaChulai.
        mo.statType = MonsterMove.MonsterStat.Skill1;
    }






}
