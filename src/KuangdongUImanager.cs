/*
 * Drives the HUD of the Kuangdong run mode and relays button presses to KuangdongManager. Start
 * loads the state icons, shows the initial stamina and starts a once-a-second refresh of distance
 * and the chest marker. KuangdongManager.Instance is read as the source of distance, stamina and
 * gold, and the other Kuangdong scripts call back into this class to refresh the chest marker and
 * the gold counter. Pause and resume switch Time.timeScale between 0 and 1. JieshuShow ends the
 * run: it stops movement, pays out gold with the manager's multiplier and updates the per-run best
 * records in the user's data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static Assets.Scripts.Model_Scripts.KuangdongSkill;
using Assets.Scripts.GameManager;

public class KuangdongUImanager :MonoBehaviour {
    //技能按钮的图片
    public Text skill1text;
    public Text skill2text;
    public Text skill3text;    
    public Image skill1image;
    public Image skill2image;
    public Image skill3image;
    //buff图标图片
    private Sprite xuanyun;
    private Sprite beidian;
    private Sprite jiansu;

    public KuangdongBuffImage buff;
    public GameObject buffprent;
    //体力条
    public Image tiliImage;
    public Text tilitext;
    public Text qianjinjulitext;
    public Image baoxiangjuli;
    /// <summary>
    /// Distance at which the last chest was picked up; the chest marker's position is measured from
    /// it.
    /// </summary>
    public int baoxiangjianshaojuli;
    //金币
    public Text jinbi;
    /// <summary>
    /// Holds only the icons for states on the hero (the three _me types), so they can be found and
    /// refreshed instead of duplicated.
    /// </summary>
    public List<KuangdongBuffImage> bufflist;
    public GameObject zantingUI;
    public GameObject jieshuUI;
    public Text julibyjiesu;
    public Text jinbibyjieshu;
    //语言
    public Text qianjitext;
    public Text jinbitext;
    public Text huicheng;
    public Text zantingzhong;
    public Text jixu;
    public Text jieshu;

    void Start () {
        bufflist = new List<KuangdongBuffImage>();
        // Refreshes distance every second after half a second; JieshuShow's CancelInvoke stops it.
        InvokeRepeating("QianjinUpdata",0.5f,1);
        //加载图片
         xuanyun = Resources.Load<Image>("Tubiao/skillui/kuangdong_xuanyun").sprite;
         beidian = Resources.Load<Image>("Tubiao/skillui/kuangdong_beidian").sprite;
         jiansu = Resources.Load<Image>("Tubiao/skillui/kuangdong_jiansu").sprite;
         // Stamina is shown against a fixed maximum of 100, e.g. 60 gives "60 / 100" and a fill of
         // 0.6.
         tilitext.text = KuangdongManager.Instance.tili +" / 100";
         tiliImage.fillAmount = KuangdongManager.Instance.tili / 100f;
    }

    //切换语言
    public void ChangeText(Dictionary<int,string> d)
    {
        // Each key must be present in d, otherwise the Dictionary indexer throws and the remaining
        // labels are left unchanged.
        qianjitext.text = d[40039];
        jinbitext.text = d[40040];

        huicheng.text = d[10108];
        zantingzhong.text = d[10106];
        jixu.text = d[10107];
        jieshu.text = d[10109];
    }

    //更新前进距离
    public void  QianjinUpdata()
    {
        qianjinjulitext.text = (int)KuangdongManager.Instance.qianjinJuli + " m";
        // The marker slides 1.2 units left per metre run since the last chest, starting from 70;
        // e.g. distance 50 with the last chest at 30 gives 70 - 20*1.2 = 46.
        baoxiangjuli.transform.localPosition = new Vector3(70 - (KuangdongManager.Instance.qianjinJuli - baoxiangjianshaojuli)*1.2f, 0, 0);
    }

    /// <summary>
    /// Called by Kuangdong_Baoxiang when a chest is picked up, restarting the marker from x = 70.
    /// </summary>
    public void ShuaxingBaoxiang()
    {
        baoxiangjianshaojuli = (int)KuangdongManager.Instance.qianjinJuli;
    }
    //更新体力条
    public void TilitiaoUpdata(int tili)
    {
        tiliImage.fillAmount = tili/100f;
        tilitext.text = tili + " / 100";
    }

    //改变道具数量
    public void ChangeCount(int i,int count)
    {
        // Only slots 0 to 2 exist; any other index changes nothing.
        switch (i)
        {
            case 0:
                skill1text.text = count + "";
                break;
            case 1:
                skill2text.text = count + "";
                break;
            case 2:
                skill3text.text = count + "";
                break;
            default:
                break;
        }
        
    }

    //改变index位置技能
    public void KuangdongSkillShow(KuangdongSkillType type, int i,int count)
    {
        switch (i)
        {
            case 0:
                // ChangeImage sets the item sprite first; a count of 0 or less then overrides it
                // with the empty-slot sprite.
                ChangeImage(type,ref skill1image);
                skill1text.text = count+"";
                if (count <= 0)
                {
                    skill1image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_kong").sprite;
                }
                break;
            case 1:
                ChangeImage(type, ref skill2image);
                skill2text.text = count + "";
                if (count <= 0)
                {
                    skill2image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_kong").sprite;
                }
                break;
            case 2:
                ChangeImage(type, ref skill3image);
                skill3text.text = count + "";
                if (count <= 0)
                {
                    skill3image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_kong").sprite;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Types without a case here, such as the _me states, leave the current sprite in place.
    /// </summary>
    private void ChangeImage(KuangdongSkillType type,ref Image image)
    {
        switch (type)
        {
            case KuangdongSkillType.Jiansu://减速
                image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_jiansu").sprite;
                break;
            case KuangdongSkillType.Jiasu://加速
                image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_jiasu").sprite;
                break;
            case KuangdongSkillType.Wudi:// 无敌
                image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_wudi").sprite;
                break;
            case KuangdongSkillType.Xijinbi:// 金币
                image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_xijinbi").sprite;
                break;
            case KuangdongSkillType.Zhadan://炸弹
                image.sprite = Resources.Load<Image>("Tubiao/skillui/kuangdongdaoju_zhadan").sprite;
                break;
            default:
                break;
        }
    }

    public void UserSkillShow(int i,float time)
    {
        switch (i)
        {
            // Slots 0 to 2 reuse the slot's current sprite and pass Jiansu, so these icons are
            // never merged or kept in bufflist; cases 3 to 5 are states on the hero and use the
            // preloaded icons.
            case 0:
                GetBuffShow(skill1image.sprite, time, KuangdongSkillType.Jiansu);
                break;
            case 1:
                GetBuffShow(skill2image.sprite, time, KuangdongSkillType.Jiansu);
                break; 
            case 2:
                GetBuffShow(skill3image.sprite, time, KuangdongSkillType.Jiansu);
                break;
            case 3:
                GetBuffShow(xuanyun, time, KuangdongSkillType.Xuanyun_me);
                break;case 4:
                GetBuffShow(beidian, time, KuangdongSkillType.Beidian_me);
                break;
            case 5:
                GetBuffShow(jiansu, time, KuangdongSkillType.Jiansu_me);
                break;
            default:
                break;
        }

    }


    /// <summary>
    /// For a state on the hero that already has an icon, only its timer is reset through
    /// skillnumber and ChangeNumber, so repeated hits do not stack icons. Otherwise a new icon is
    /// created under buffprent; only the _me types are added to bufflist for later lookup.
    /// </summary>
    public void GetBuffShow(Sprite img,float time,KuangdongSkillType type = KuangdongSkillType.Jiansu)
    {
        bool ischang = false;
        //block判断是不是身上状态
        if (type == KuangdongSkillType.Beidian_me || type == KuangdongSkillType.Jiansu_me
            || type == KuangdongSkillType.Xuanyun_me)
        {
            for(int i = 0; i < bufflist.Count; i++)
            {
                if (bufflist[i].type ==type )
                {
                    bufflist[i].skillnumber = time;
                    bufflist[i].ChangeNumber();
                    ischang = true;
                    break;
                }
            }
        }
        if (!ischang)
        {
            KuangdongBuffImage buffit = Instantiate(buff);
            buffit.icon.sprite = img;
            buffit.skillnumber = time;
            buffit.transform.SetParent(buffprent.transform);
            // Reset to one so the icon is not resized when it is placed under the parent.
            buffit.transform.localScale = Vector3.one;
            if (type == KuangdongSkillType.Beidian_me || type == KuangdongSkillType.Jiansu_me
            || type == KuangdongSkillType.Xuanyun_me)
            {
                buffit.type = type;
                bufflist.Add(buffit);
            }
        }
    }

    public void Tilishow()
    {
    }

    //点击技能按钮
    public void ClikeSkill(int j)
    {
        KuangdongManager.Instance.UserDaojuByImager(j);
    }

    public void JinbiShow(int i)
    {
        jinbi.text = "X " + i;
    }

    //暂停
    public void Zanting()
    {
        UI_Manager.Instanc.PlayAudio();
        zantingUI.SetActive(true);
        // Time.timeScale 0 freezes scaled-time movement; Invoke-based timers, including the
        // distance refresh, wait until Jixu sets it back to 1.
        Time.timeScale = 0;
    }

    //继续游戏
    public void Jixu()
    {
        UI_Manager.Instanc.PlayAudio();
        zantingUI.SetActive(false);
        Time.timeScale = 1;
    }

    //结束游戏
    public void Jieshu()
    {
        UI_Manager.Instanc.PlayAudio();
        zantingUI.SetActive(false);
        // Jieshu can be pressed from the pause panel, so JieshuShow sets timeScale back to 1 after
        // the manager's CanInvke call.
        KuangdongManager.Instance.CanInvke();
        JieshuShow();
    }

    public void JieshuShow()
    {
        // Zeroing the hero's run speed and setting iswudu stop further movement and hits once the
        // result panel is shown.
        HeroManager.Instance.xuanzehero.kuangdongmovespeed = 0;
        HeroManager.Instance.xuanzehero.ChangeMoveSpeed();
        KuangdongManager.Instance.iswudu = true;
        Time.timeScale = 1;
        jieshuUI.SetActive(true);
        KuangdongManager.Instance.QianzudangShow();
        // Stops the repeating distance refresh started in Start.
        CancelInvoke();
        // Paid gold is run gold times 1 plus JinbiBeishu percent; e.g. 1000 gold with JinbiBeishu
        // 20 pays 1200, shown as "1200  (+20%)".
        UserManager.Instance.AddMoney((int)(KuangdongManager.Instance.huodeJinbi * (1 + KuangdongManager.Instance.db.JinbiBeishu * 0.01f)));
        julibyjiesu.text = (int)KuangdongManager.Instance.qianjinJuli + " m";
        jinbibyjieshu.text = (int)(KuangdongManager.Instance.huodeJinbi * (1 + KuangdongManager.Instance.db.JinbiBeishu * 0.01f)) + "  (+"
            + KuangdongManager.Instance.db.JinbiBeishu + "%)";

        // huodebaoxiangshu holds the last chest's jiangliID, so the best record stores it plus
        // one; a value of 0 is skipped.
        if (KuangdongManager.Instance.huodebaoxiangshu!=0&& UserManager.Instance.U.KuangDongData.MaxBaoxiang_Danci < KuangdongManager.Instance.huodebaoxiangshu + 1)
        {
            UserManager.Instance.U.KuangDongData.MaxBaoxiang_Danci = KuangdongManager.Instance.huodebaoxiangshu + 1;
        }
        if (UserManager.Instance.U.KuangDongData.MaxJuli_Danci < KuangdongManager.Instance.qianjinJuli)
        {
            UserManager.Instance.U.KuangDongData.MaxJuli_Danci = (int)KuangdongManager.Instance.qianjinJuli;
        }
        if (UserManager.Instance.U.KuangDongData.MaxJinbi_Danci < KuangdongManager.Instance.huodeJinbi * (1 + KuangdongManager.Instance.db.JinbiBeishu * 0.01f))
        {
            UserManager.Instance.U.KuangDongData.MaxJinbi_Danci = (int)
                (KuangdongManager.Instance.huodeJinbi * (1 + KuangdongManager.Instance.db.JinbiBeishu * 0.01f));
        }
    }

    /// <summary>
    /// Resets the hero's jump and stun animation state, closes the Kuangdong UI and starts loading
    /// scene index 2 as the main-city type through MapQieHuan.
    /// </summary>
    public void Huicheng()
    {
        UI_Manager.Instanc.PlayAudio();
        HeroManager.Instance.hero2.PlayerAim.SetTrigger("jumpluodi");
        HeroManager.Instance.hero2.PlayerAim.SetBool("yun", false);
        HeroManager.Instance.ClosedKuangDongui();
        HeroManager.Instance.hero2.yinying.transform.localPosition = new Vector3(0, 0.1f, transform.position.z);
        MapQieHuan.Instance.QiehuanMap(2, HeroManager.SenceType.Zhucheng);
        HeroManager.Instance.hero2.PlayerAim.SetTrigger("jumpluodi");
    }

    public void PlayerJump()
    {
        HeroManager.Instance.hero2.Jump();
    }
}
