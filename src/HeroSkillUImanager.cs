/*
 * Drives the skill panel for one of three heroes. HeroSkillShow picks the hero and loads the icons
 * for three of its skills from the Skill records that GameText indexes by ID. HeroOneSkillShow
 * selects one of those skills, and SkillShungxingShow fills in its localized details plus a
 * preview of the next level. Upgrading goes through a confirm dialog, then UpSkillLevel spends
 * gold, writes next.ID into the hero's skill slot, redraws the panel and tells that hero's skill
 * manager. heronumber, skillnumber and next are shared state: UpSkillLevel relies on the next
 * computed by the last SkillShungxingShow.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
public class HeroSkillUImanager : MonoBehaviour
{

    private User u;

    public Image jineng1icon, jineng2icon, jineng3icon, jineng4icon, teshujinengicon;
    public Text money, xiayiji, xiayijidamage, xiayijitexiao, shengji;
    public Image xuanzejinengicon;
    public Text name_xuanzejineng, xiaohao_xuanzejineng, shuoming_xuanzejineng, level_xuanzejineng, damage_xuanzejineng, texiao_xuanzejineng;

    /// <summary>
    /// Skill records keyed by skill ID; each level of a skill is a separate record, and the next
    /// level is found at ID + 1.
    /// </summary>
    private Dictionary<int, Skill> skillTextDict;

    private Hero xuanzeHero;
    /// <summary>
    /// next holds the record for the selected skill's next level, set in SkillShungxingShow and
    /// consumed by UpSkillLevel.
    /// </summary>
    private Skill heroSkill1, heroSkill2, heroSkill3, heroSkill4, heroSkill5, xuanzeSkill, next;

    /// <summary>
    /// heronumber (0 to 2) picks the hero and skillnumber (0 to 2) picks the slot; together they
    /// decide which field UpSkillLevel writes.
    /// </summary>
    private short heronumber, skillnumber;


    // Use this for initialization
    void Start()
    {
        skillTextDict = GameText.Instance.skillTextDict;

        u = UserManager.Instance.U;

        // heronumber starts at 0, so this first call keeps skillnumber at 0 and shows the first
        // skill.
        HeroSkillShow(0);

        shengji.text = YuYanChange.Instanc.Y_shuxingDict[10051];

    }

    public void HeroSkillShow(int i)
    {
        // Switching to another hero resets the selection to its first skill; redrawing the same
        // hero keeps the current slot.
        if (i != heronumber)
        {
            
            skillnumber = 0;
        }
        UI_Manager.Instanc.PlayAudio();
        switch (i)
        {
            case 0:
                xuanzeHero = u.Zhanshi;
                heronumber = 0;
                break;
            case 1:
                xuanzeHero = u.Shuangnu;
                heronumber = 1;
                break;
            case 2:
                xuanzeHero = u.Jingling;
                heronumber = 2;
                break;
        }
        // A missing ID leaves the out variable null.
        skillTextDict.TryGetValue(xuanzeHero.Skill1, out heroSkill1);
        skillTextDict.TryGetValue(xuanzeHero.Skill2, out heroSkill2);
        skillTextDict.TryGetValue(xuanzeHero.Skill3, out heroSkill3);

        // Each icon is a prefab under Tubiao/skillui holding an Image component; only that Image's
        // sprite is copied.
        jineng1icon.sprite = Resources.Load<Image>("Tubiao/skillui/" + heroSkill1.Icon).sprite;
        jineng2icon.sprite = Resources.Load<Image>("Tubiao/skillui/" + heroSkill2.Icon).sprite;
        jineng3icon.sprite = Resources.Load<Image>("Tubiao/skillui/" + heroSkill3.Icon).sprite;

        
        HeroOneSkillShow(skillnumber);
    }

    public void HeroOneSkillShow(int i)
    {
        UI_Manager.Instanc.PlayAudio();
        // An index outside 0 to 2 keeps the previous xuanzeSkill and skillnumber.
        switch (i)
        {
            case 0:
                xuanzeSkill = heroSkill1;
                skillnumber = 0;
                break;
            case 1:
                xuanzeSkill = heroSkill2;
                skillnumber = 1;
                break;
            case 2:
                xuanzeSkill = heroSkill3;
                skillnumber = 2;
                break;
        }
        if(xuanzeSkill !=null)
        {
            SkillShungxingShow();
        }

    }

    public void SkillShungxingShow()
    {
        xuanzejinengicon.sprite = Resources.Load<Image>("Tubiao/skillui/" + xuanzeSkill.Icon).sprite;
        name_xuanzejineng.text = YuYanChange.Instanc.Y_Skill[xuanzeSkill.Name];
        xiaohao_xuanzejineng.text = YuYanChange.Instanc.Y_Other[10232] + ":" + xuanzeSkill.Xiaohao;
        shuoming_xuanzejineng.text = YuYanChange.Instanc.Y_Skill[xuanzeSkill.Shuomig];
        level_xuanzejineng.text = YuYanChange.Instanc.Y_Other[10052] + ":" + xuanzeSkill.Levle;
        damage_xuanzejineng.text = YuYanChange.Instanc.Y_Other[10054] + ":" + xuanzeSkill.Damager + "%";
        texiao_xuanzejineng.text = YuYanChange.Instanc.Y_Skill[xuanzeSkill.Shuomig];
        money.text = xuanzeSkill.UpMoney + "";
        // Level 6 is the cap. Below it, the next record is the current ID plus one, so a skill
        // with ID 1003 previews record 1004.
        if (xuanzeSkill.Levle < 6)
        {
            skillTextDict.TryGetValue(xuanzeSkill.ID + 1, out next);
            xiayiji.text = YuYanChange.Instanc.Y_Other[10053] + ":";
            xiayijidamage.text = YuYanChange.Instanc.Y_Other[10054] + ":" + next.Damager + "%";
            xiayijitexiao.text = YuYanChange.Instanc.Y_Skill[next.Shuomig];
        }
        else
        {
            xiayiji.text = YuYanChange.Instanc.Y_Other[10150]; //"已满级";
            xiayijidamage.text = "";
            xiayijitexiao.text = "";
        }
    }

    /// <summary>
    /// Opens a confirm dialog only when the skill is below level 6 and the user's gold is at least
    /// UpMoney; otherwise it shows the matching message.
    /// </summary>
    public void UpSkillLevelButton()
    {
        UI_Manager.Instanc.PlayAudio();
        if (xuanzeSkill.Levle < 6)
        {
            if (u.Gold >= xuanzeSkill.UpMoney)
            {
                TishiKuangUI tishi = UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30001] + xuanzeSkill.UpMoney + YuYanChange.Instanc.Y_Other[30002]);
                // Confirming runs UpSkillLevel, which charges the price and advances the selected
                // skill.
                tishi.queding1.onClick.AddListener(UpSkillLevel);

            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30004]);
            }
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[10150]);
        }
    }

    /// <summary>
    /// Charges UpMoney by adding its negative. It then replaces the selected slot's skill ID with
    /// next.ID, the record found at ID + 1 in the last SkillShungxingShow.
    /// </summary>
    public void UpSkillLevel()
    {
        UserManager.Instance.AddMoney(-xuanzeSkill.UpMoney);

        switch (skillnumber)
        {
            case 0:
                xuanzeHero.Skill1 = next.ID;
                break;
            case 1:
                xuanzeHero.Skill2 = next.ID;
                break;
            case 2:
                xuanzeHero.Skill3 = next.ID;
                break;
        }
        // Redrawing the same hero keeps skillnumber, so the panel shows the upgraded skill.
        // SkillChange lets the matching in-game skill manager pick up the new ID.
        switch (heronumber)
        {
            case 0:
                HeroSkillShow(0);
                HeroManager.Instance.zsskillmanager.SkillChange();
                break;
            case 1:
                HeroSkillShow(1);
                HeroManager.Instance.snskillmanager.SkillChange();
                break;
            case 2:
                HeroSkillShow(2);
                HeroManager.Instance.jlskillmanager.SkillChange();
                break;
        }
    }
}
