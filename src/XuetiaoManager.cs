/*
 * Keeps the battle HUD bars in step with game state. Awake stores a single instance, which other
 * code reaches through Instance. Start subscribes to the hero change event and the three role
 * attribute events, then syncs every party bar; OnDestroy removes the same handlers. The selected
 * target's health bar refreshes on request, a boss skill bar counts down in Update after MofaShow
 * starts it, and GetMonsterxuetiao spawns floating bars for monsters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;
/// <summary>
/// 血条管理器
/// </summary>
public class XuetiaoManager : MonoBehaviour
{
    /// <summary>
    /// 实例
    /// </summary>
    static XuetiaoManager _instance;
    /// <summary>
    /// 血条
    /// </summary>
    public Monster_Xuetiao monsterxuetiao;
    /// <summary>
    /// UIcam
    /// </summary>
    public Camera UIcame;
    /// <summary>
    /// 当前选择的boss血条
    /// </summary>
    public MonsterMove monster;
    /// <summary>
    /// 当前选择target的血条
    /// </summary>
    public Image targetxuetiao;
    /// <summary>
    /// Fill image and label of the target health bar, both set by UpdeteXuetieoShow.
    /// </summary>
    public Image targetxuetiaoimage;
    public Text xuetiaoText;
    /// <summary>
    /// 当前选择target的技能条
    /// </summary>
    public Image jinengtiao;
    /// <summary>
    /// Fill image, countdown label and skill name of the skill bar, driven by MofaShow and Update.
    /// </summary>
    public Image targetjinengtiaoimage;
    public Text jinengText;
    public Text jinengName;

    /// <summary>
    /// 坦克能量显示
    /// </summary>
    public List<Image> tankenenglianglist = new List<Image>();
    /// <summary>
    /// 血量条image
    /// </summary>
    public Image playerXuetiaoImage;
    /// <summary>
    /// 血条数值text
    /// </summary>
    public Text playerXuetiaoText;
    /// <summary>
    /// 玩家信息
    /// </summary>
    User u;

    public Image tankexuetiaoimage;
    public Text tankexuetiaotext;

    public Image dpsxuetiaoimage;
    public Text dpsxuetiaotext;

    public Image zhiliaoxuetiaoimage;
    public Text zhiliaoxuetiaotext;

    public Image ZhiliaoMubiaoImage;

    public List<Image> dpsnenglianglist = new List<Image>();
    public List<Image> zhiliaonenglianglist = new List<Image>();

    /// <summary>
    /// 技能
    /// </summary>
    private float jinengtime;
    /// <summary>
    /// Length of the current skill, used to turn the time left into a fill fraction.
    /// </summary>
    private float jinengMaxtime;
    /// <summary>
    /// While true, Update counts the skill timer down.
    /// </summary>
    private bool jinengjishi;
    private int MaxHp;
    /// <summary>
    /// Set by MofaShow: true fills the bar with the time left, false with the time passed.
    /// </summary>
    private bool isskillzhengfan=true;
    public Image targetzsimag;
    public Image targetsnimag;
    public Image targetjlimag;

    public Text mubiaotext;

    public static XuetiaoManager Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A later instance replaces the stored one.
        _instance = this;
    }

    private void Start()
    {
        HeroManager.Instance.OnChangeHero += ChangeHero;
        UserManager.Instance.OnTankeShuxingChange += OnTankeNengliangChange;
        UserManager.Instance.OnDpsShuxingChange += OnDpsNengliangChange;
        UserManager.Instance.OnZhiliaoshuxingChange += OnZhiliaoNengliangChange; 
        u = UserManager.Instance.U;
        mubiaotext.text = YuYanChange.Instanc.Y_Other[40048];
        // Runs after u is set, because every handler it calls reads the party through u.
        InitShuxing();
    }

    private void Update()
    {
        // Counts down each frame; with 2 seconds in total and 0.5 left, the fill is 0.25 forward
        // or 0.75 reversed. When time runs out the name and countdown are hidden and the fill is
        // emptied, but the skill bar itself stays shown.
        if (jinengjishi)
        {
            if (jinengtime > 0)
            {
                jinengtime -= Time.deltaTime;
                jinengText.text = jinengtime.ToString("0.00");
                if (isskillzhengfan)
                {
                    targetjinengtiaoimage.fillAmount = jinengtime / jinengMaxtime;
                }
                else
                {
                    targetjinengtiaoimage.fillAmount = 1 - jinengtime / jinengMaxtime;
                }
                
            }
            else
            {
                jinengjishi = false;
                jinengName.gameObject.SetActive(false);
                jinengText.gameObject.SetActive(false);
                targetjinengtiaoimage.fillAmount = 0;
            }
        }

    }

    void InitShuxing()
    {
        // Draws the energy pips, then the health bars, for all three roles, so they are correct
        // before any change event fires.
        OnTankeNengliangChange(GameEunm.UpdataShuxing.Nengliang);
        OnDpsNengliangChange(GameEunm.UpdataShuxing.Nengliang);
        OnZhiliaoNengliangChange(GameEunm.UpdataShuxing.Nengliang);
        OnTankeNengliangChange(GameEunm.UpdataShuxing.Hp);
        OnDpsNengliangChange(GameEunm.UpdataShuxing.Hp);
        OnZhiliaoNengliangChange(GameEunm.UpdataShuxing.Hp);
    }

    void ChangeHero(Hero.HeroType type)
    {

        // Follows the newly selected hero's target; the label refresh is skipped in Boss scenes,
        // and with no target the old monster stays.
        if (HeroManager.Instance.xuanzehero.target != null)
        {
            monster = HeroManager.Instance.xuanzehero.target;
            if (HeroManager.Instance.sencetype != HeroManager.SenceType.Boss)
            {
                UpdeteXuetieoShow();
            }
        }
    }

    private void OnDestroy()
    {
        HeroManager.Instance.OnChangeHero -= ChangeHero;
        UserManager.Instance.OnTankeShuxingChange -= OnTankeNengliangChange;
        UserManager.Instance.OnDpsShuxingChange -= OnDpsNengliangChange;
        UserManager.Instance.OnZhiliaoshuxingChange -= OnZhiliaoNengliangChange;
    }
    /// <summary>
    /// 获得当前的target
    /// </summary>
    /// <param name="mo"></param>
    public void GetTarget(MonsterMove mo)
    {

        // A null target hides both bars; otherwise the skill bar shows only for a boss, and the
        // health text is redrawn.
        monster = mo;
        if (monster != null)
        {
            targetxuetiao.gameObject.SetActive(true);
            if(mo.db.Isboss)
            {
                jinengtiao.gameObject.SetActive(true);
            }
            else
            {
                jinengtiao.gameObject.SetActive(false);
            }
            UpdeteXuetieoShow();
        }
        else
        {
            targetxuetiao.gameObject.SetActive(false);
            jinengtiao.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新target血量
    /// </summary>
    public void UpdeteXuetieoShow()
    {
        // Needs a non-null monster. The fill is current over maximum health: 750 of 1000 gives
        // 0.75, and the text ends in 750 / 1000 (75.00%).
        targetxuetiaoimage.fillAmount = (float)monster.Hp / monster.db.HP;
        xuetiaoText.text = YuYanChange.Instanc.Y_Monster[int.Parse(monster.db.ModleNumber)] + "  " + monster.Hp + " / " + monster.db.HP + " (" + ((float)monster.Hp / monster.db.HP * 100).ToString("0.00") + "%)";
    }

    /// <summary>
    /// 得到怪物血条
    /// </summary>
    /// <param name="t"></param>
    /// <param name="piancha"></param>
    /// <returns></returns>
    public Monster_Xuetiao GetMonsterxuetiao(Transform t, Vector3 piancha)
    {
        Monster_Xuetiao xuetiao = null;
        // Each call makes a new bar from the prefab under this object at half scale. It gets the
        // world camera current at this moment and the UI camera, and the caller keeps the returned
        // bar.
        xuetiao = Instantiate(monsterxuetiao);
        xuetiao.transform.SetParent(this.transform);
        xuetiao.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        xuetiao.piancha = piancha;
        xuetiao.target = t;
        xuetiao.cam = HeroManager.Instance.dangqiancame.cam;
        xuetiao.UIcam = UIcame;
        return xuetiao;
    }

    /// <summary>
    /// 显示技能条
    /// </summary>
    /// <param name="iszheng">是否是正向</param>
    /// <param name="time">时间</param>
    /// <param name="name">技能名</param>
    public void MofaShow(bool iszheng, float time, string name)
    {

        jinengtiao.gameObject.SetActive(true);
        jinengjishi = true;
        jinengName.gameObject.SetActive(true);
        jinengText.gameObject.SetActive(true);
        jinengName.text = name;
        // The time left and the total both start at the given length; a length of 0 or less ends
        // the countdown on the next frame.
        jinengtime = jinengMaxtime = time;
        isskillzhengfan = iszheng;
    }
    /// <summary>
    /// 标记选中职业
    /// </summary>
    /// <param name="type"></param>
    public void TargetImageShow(Hero.HeroNameEnum type)
    {
        // Shows exactly one of the three class markers; any other value leaves the markers
        // unchanged.
        switch (type)
        {
            case Hero.HeroNameEnum.Zhanshi:
                targetzsimag.gameObject.SetActive(true);
                targetsnimag.gameObject.SetActive(false);
                targetjlimag.gameObject.SetActive(false);
                break;
            case Hero.HeroNameEnum.Shuangnu:
                targetzsimag.gameObject.SetActive(false);
                targetsnimag.gameObject.SetActive(true);
                targetjlimag.gameObject.SetActive(false);
                break;
            case Hero.HeroNameEnum.Jingling:
                targetjlimag.gameObject.SetActive(true);
                targetzsimag.gameObject.SetActive(false);
                targetsnimag.gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// 清除标记
    /// </summary>
    public void ClearTargetImage()
    {
        targetjlimag.gameObject.SetActive(false);
        targetzsimag.gameObject.SetActive(false);
        targetsnimag.gameObject.SetActive(false);
    }

    /// <summary>
    /// 改变坦克怒气
    /// </summary>
    void OnTankeNengliangChange(GameEunm.UpdataShuxing type)
    {
        if (type == GameEunm.UpdataShuxing.Nengliang)
        {
            // Pip i is shown when the value under key 10226 is above i, so a value of 3 lights the
            // first three pips.
            for (int i = 0; i < tankenenglianglist.Count; i++)
            {
                if (u.Tanke.Shuxing["10226"] > i)
                {
                    tankenenglianglist[i].gameObject.SetActive(true);
                }
                else
                {
                    tankenenglianglist[i].gameObject.SetActive(false);
                }
            }
        }
        else if (type == GameEunm.UpdataShuxing.Hp)
        {
            // The fill is the value under key 10224 over the role's Hp, and the label is that
            // fraction as a truncated percent, so 0.456 shows 45%. The Dps and Zhiliao handlers
            // below follow the same two branches.
            tankexuetiaoimage.fillAmount = (float)u.Tanke.Shuxing["10224"] / u.Tanke.Hp;
            tankexuetiaotext.text = (int)(tankexuetiaoimage.fillAmount * 100) + "%";
        }
    }
    /// <summary>
    /// 改变Dps的怒气
    /// </summary>
    void OnDpsNengliangChange(GameEunm.UpdataShuxing type)
    {
        if (type == GameEunm.UpdataShuxing.Nengliang)
        {
            for (int i = 0; i < dpsnenglianglist.Count; i++)
            {
                if (u.Dps.Shuxing["10226"] > i)
                {
                    dpsnenglianglist[i].gameObject.SetActive(true);
                }
                else
                {
                    dpsnenglianglist[i].gameObject.SetActive(false);
                }
            }
        }
        else if (type == GameEunm.UpdataShuxing.Hp)
        {
            dpsxuetiaoimage.fillAmount = (float)u.Dps.Shuxing["10224"] / u.Dps.Hp;
            dpsxuetiaotext.text = (int)(dpsxuetiaoimage.fillAmount * 100) + "%";
        }
    }
    /// <summary>
    /// 改变治疗的怒气
    /// </summary>
    void OnZhiliaoNengliangChange(GameEunm.UpdataShuxing type)
    {
        if (type == GameEunm.UpdataShuxing.Nengliang)
        {
            for (int i = 0; i < zhiliaonenglianglist.Count; i++)
            {
                if (u.Zhiliao.Shuxing["10226"] > i)
                {
                    zhiliaonenglianglist[i].gameObject.SetActive(true);
                }
                else
                {
                    zhiliaonenglianglist[i].gameObject.SetActive(false);
                }
            }
        }
        else if (type == GameEunm.UpdataShuxing.Hp)
        {
            zhiliaoxuetiaoimage.fillAmount = (float)u.Zhiliao.Shuxing["10224"] / u.Zhiliao.Hp;
            zhiliaoxuetiaotext.text = (int)(zhiliaoxuetiaoimage.fillAmount * 100) + "%";
        }
    }
    

    public void ClerXuetiao()
    {
        // Stops any skill countdown and destroys the current target's buff objects, then drops the
        // target and hides both bars.
        jinengjishi = false;
        jinengtime = 0;
        targetjinengtiaoimage.fillAmount = 0;
        if (monster != null)
        {
            if (monster.buffList.Count > 0)
            {
                for (int i = 0; i < monster.buffList.Count; i++)
                {
                    Destroy(monster.buffList[i].gameObject);
                }
            }
        }
        monster = null;
        targetxuetiao.gameObject.SetActive(false);
        jinengtiao.gameObject.SetActive(false);
    }
}
