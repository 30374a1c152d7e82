/*
 * Drives one buff icon on the player or on a monster. Start applies the effect picked by
 * buff.Type: either a repeating tick such as damage or healing, or a one-off change handed to pm.
 * It also starts the one-second countdown. Show() fills the icon and full duration from buff, and
 * Show(int) refreshes the stack count and remaining time. When the countdown reaches zero the
 * object destroys itself, and OnDestroy unlinks it from the owner's buffList and reverses or
 * finishes the type's effect. buff must be assigned before Start or Show runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;
public class BuffImae : MonoBehaviour {
    /// <summary>
    /// Per-tick amount, buff.UserNumber times count. Both Show overloads recompute it and
    /// Chixuhuifu overwrites it with the heal amount.
    /// </summary>
    public int number;
    public float bili;
    public Image icon; //图标
    public Text daojishi;//剩余时间
    public Text cengshutext;//层数
    /// <summary>
    /// Seconds left. Daojishi lowers it by one per second and destroys the icon at zero.
    /// </summary>
    private int buftime;//BUFF的时间
    /// <summary>
    /// True means the buff sits on mo, false means on pm. Diaoxue and OnDestroy branch on it.
    /// </summary>
    public bool ismubiao;//判断是不是目标身上还是自己身上
    public Hero.HeroNameEnum herotype;
    public int count;
    /// <summary>
    /// Called with pm from OnDestroy for DaodianChufa buffs.
    /// </summary>
    public RtrunFangfaByMonster rt;
    public Buff buff;
    public PlayerMove pm;
    public MonsterMove mo;
    void Start()
    {
        switch (buff.Type)
        {

            case Buff.BuffType.ChixuDiaoxue://持续掉血的BUFF
                // A first delay of 0 ticks at once, then every buff.Jiange seconds until the
                // object is destroyed.
                InvokeRepeating("Diaoxue",0,buff.Jiange);
                break;
            case Buff.BuffType.ChixueHuifu:
                InvokeRepeating("Chixuhuifu", 0, buff.Jiange);
                pm.ChixuHuifu(HeroManager.Instance.jlskillmanager.chixuhuifueffect, buff.Time);
                break;
            case Buff.BuffType.Jiasu://加速
                pm.Jiasu(buff.Time);
                break;
            case Buff.BuffType.Jiagong:
                // UserNumber is a percentage, e.g. 20 gives 0.2f. OnDestroy removes the same
                // product, so UserNumber must not change while the buff lives.
                pm.TigaoDamager(buff.UserNumber * (0.01f));
                break;
            case Buff.BuffType.ShanghaiJianmian:
                pm.Jianmianshanghai(buff.UserNumber * (0.01f));
                break;
            case Buff.BuffType.DaodianChufa:

                break;
        }
        // Countdown runs in one-second steps regardless of buff type, the first a second from now.
        InvokeRepeating("Daojishi", 1, 1);
    }
   /// <summary>
   /// Re-application refresh. Time only ever grows: with 3 seconds left and time 5 it becomes 5,
   /// with 8 left it stays 8. The icon is not loaded here, so Show() must have run first.
   /// </summary>
   public void Show(int time)
    {

        if (buftime < time)
        {
            buftime = time;
        }
        // E.g. UserNumber 15 with count 3 gives 45.
        number = buff.UserNumber * count;
        if (count > 1)
        {
            cengshutext.gameObject.SetActive(true);
            cengshutext.text = count + "";
        }
        else
        {
            cengshutext.gameObject.SetActive(false);
        }
        daojishi.text = buftime.ToString();
    }
    public void Show()
    {
        // Copies the sprite from an Image prefab under Resources, and resets the timer to the full
        // buff.Time.
        icon.sprite = Resources.Load<Image>("Tubiao/bufficon/"+buff.Icon).sprite;
        buftime = buff.Time;
        number = buff.UserNumber * count;
        if (count > 1)
        {
            cengshutext.gameObject.SetActive(true);
            cengshutext.text = count + "";
        }
        else
        {
            cengshutext.gameObject.SetActive(false);
        }
        daojishi.text = buftime.ToString();
    }
    void Diaoxue()
    {
        if (!ismubiao)
        {
            // A dead player takes no tick. The player gets the stack-scaled number, while the
            // monster branch passes buff.UserNumber with Shuangnu as the source.
            if (pm.starttype != PlayerMove.StartType.Die)
            {
                pm.BeiAttack(number);
            }
        }
        else
        {
            // Unity's bool check skips a monster that is already destroyed.
            if (mo)
            {
                mo.BeigongjiDamager(buff.UserNumber, Hero.HeroNameEnum.Shuangnu);
            }
            
        }
    }
    public void Chixuhuifu()
    {
        bool iszhuang;
        // Recomputed every tick from the current Jingling stats. iszhuang is passed straight on to
        // HuifuHp.
        number = Tools.GetDamager(10, UserManager.Instance.U.Jingling.Damger, UserManager.Instance.U.Jingling.Shuxing["10007"], UserManager.Instance.U.Jingling.Shuxing["10008"], out iszhuang);
        pm.HuifuHp(number, iszhuang);
    }
    void Daojishi()
    {
        // For a 3-second buff the text shows 2, 1, 0 at seconds 1, 2 and 3, and the icon is
        // destroyed at 0.
        buftime--;
        daojishi.text = buftime.ToString();
        if (buftime <= 0)
        {
            Destroy(this.gameObject);
        }
    }
    private void OnDestroy()
    {
        // In the Zhucheng scene no list removal or effect reversal happens.
        if (HeroManager.Instance.sencetype == HeroManager.SenceType.Zhucheng) return;
        if (ismubiao)
        {
            if (mo != null && mo.buffList.Contains(this))
            {
                mo.buffList.Remove(this);
            }
        }
        else
        {
            pm.buffList.Remove(this);
            // Only these types are undone. Jiasu and ChixueHuifu got their duration in Start.
            switch (buff.Type)
            {
                case Buff.BuffType.Jiagong:
                    pm.JianshaoDmager(buff.UserNumber * (0.01f));
                    break;
                case Buff.BuffType.ShanghaiJianmian:
                    pm.UnJianmianshanghai(buff.UserNumber * (0.01f));
                    break;
                case Buff.BuffType.DaodianChufa:
                    if (pm != null)
                    {
                   rt(pm);
                    }
                    break;
            }
        }
    }
}
