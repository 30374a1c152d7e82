/*
 * Controls the mine-run screen. Start looks up each of six upgradeable skills by the user's stored
 * skill ID, shows each one in its KupaoSkillUiShow slot, copies its Number into a new
 * KuangDongSkillDB and shows the best single-run records. UpSkillLevel spends gold, raises the
 * stored ID by one so the next lookup finds the following key, and reloads that skill. The other
 * buttons switch between the run and treasure-hunt panels, start a run by changing maps, and
 * unlock routes 2 and 3 with diamonds.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using UnityEngine.UI;

public class KupaoManager : MonoBehaviour {

    User u;
    /// <summary>
    /// Receives each skill's Number; it is created only in Start and then updated per skill by
    /// InitDataByType.
    /// </summary>
    KuangDongSkillDB db;
    public Text maxjuli_danci;
    public Text maxbaoxiang_danci;
    public Text maxjinbi_danci;
    public Text maxbaoxiang_quanbu;
    public Text maxjinbi_quanbu;

    public KupaoSkillUiShow skill1_jinbi;
    public KupaoSkillUiShow skill2_xuanyuntime;
    public KupaoSkillUiShow skill3_bufftime;
    public KupaoSkillUiShow skill4_speed;
    public KupaoSkillUiShow skill5_fujiatili;
    public KupaoSkillUiShow skill6_meicitili;

    /// <summary>
    /// The numbers in these field names do not match the UI slots: skill2db holds XuanyunTime
    /// (Skill3ID), skill3db holds BuffTime (Skill5ID), skill4db holds Speed (Skill2ID) and skill5db
    /// holds Fujiatili (Skill4ID).
    /// </summary>
    KuangDongSkillTextDB skill1db;
    KuangDongSkillTextDB skill2db;
    KuangDongSkillTextDB skill3db;
    KuangDongSkillTextDB skill4db;
    KuangDongSkillTextDB skill5db;
    KuangDongSkillTextDB skill6db;
    //库跑UI界面
    public GameObject kupaoUI;
    //巡宝UI界面
    public GameObject xunbaoUI;


    public KDXuanbaoXianlu xianlu1;
    public KDXuanbaoXianlu xianlu2;
    public KDXuanbaoXianlu xianlu3;

    public XunbaoXianLuManager xunbaomanager;

    void Start()
    {
        u = UserManager.Instance.U;

        // Must exist before the InitDataByType calls, because each case writes into it.
        db = new KuangDongSkillDB();
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.BuffTime);
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.Fujiatili);
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.Jinbi);
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.Meicitili);
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.Speed);
        InitDataByType(KuangDongSkillDB.Kuangdong_SkillType.XuanyunTime);

        Show();
        UI_Manager.Instanc.PlayAudio();
    }
    //初始化数据
    public void InitDataByType(KuangDongSkillDB.Kuangdong_SkillType type)
    {
        // Each case looks up the row for the user's current ID, passes it with this manager to its
        // slot and copies Number into db; UpSkillLevel calls this again after raising the ID.
        switch (type)
        {
            case KuangDongSkillDB.Kuangdong_SkillType.Jinbi:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill1ID_Jinbi, out skill1db);
                skill1_jinbi.Show(skill1db, this);
                db.JinbiBeishu = skill1db.Number;
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Speed:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill2ID_Speed, out skill4db);
                skill4_speed.Show(skill4db, this);
                db.MoveSpeed_KD = skill4db.Number;
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.BuffTime:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill5ID_SkillTime, out skill3db);
                skill3_bufftime.Show(skill3db, this);
                db.SkillTimeLevel = skill3db.Number;
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.XuanyunTime:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill3ID_XuanyunTime, out skill2db);
                skill2_xuanyuntime.Show(skill2db, this);
                db.XuanyunTime = skill2db.Number;
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Fujiatili:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill4ID_FujiaTili, out skill5db);
                skill5_fujiatili.Show(skill5db, this);
                db.FujiaTili = skill5db.Number;
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Meicitili:
                GameText.Instance.KuangdongskilldbDict.TryGetValue(u.KuangDongData.Skill6ID_MeciTili, out skill6db);
                skill6_meicitili.Show(skill6db, this);
                db.MeiciZengjiaTili = skill6db.Number;
                break;
        }
    }
    //Show界面
    public void Show()
    {
        // Appending string.Empty turns the numeric record into display text.
        maxjuli_danci.text = u.KuangDongData.MaxJuli_Danci + string.Empty;
        maxbaoxiang_danci.text = u.KuangDongData.MaxBaoxiang_Danci + string.Empty;
        maxjinbi_danci.text = u.KuangDongData.MaxJinbi_Danci + string.Empty;
    }
    //升级技能
    public void UpSkillLevel(KuangDongSkillDB.Kuangdong_SkillType type)
    {
        // Each case checks the gold against the current row's UpJinbi, deducts it by passing a
        // negative amount to AddMoney, increments the stored ID and reloads. For example, 500 gold
        // with UpJinbi 300 leaves 200 and moves ID 1001 to 1002.
        switch (type)
        {
            case KuangDongSkillDB.Kuangdong_SkillType.BuffTime:
                if (u.Gold >= skill3db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill3db.UpJinbi);
                    u.KuangDongData.Skill5ID_SkillTime++;
                    InitDataByType(type);
                }
                else
                {
                    // Shows localized prompt 30004 when there is not enough gold.
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;

            case KuangDongSkillDB.Kuangdong_SkillType.Fujiatili:
                if (u.Gold >= skill5db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill5db.UpJinbi);
                    u.KuangDongData.Skill4ID_FujiaTili++;
                    InitDataByType(type);
                }
                else
                {
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Jinbi:
                if (u.Gold >= skill1db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill1db.UpJinbi);
                    u.KuangDongData.Skill1ID_Jinbi++;
                    InitDataByType(type);
                }
                else
                {
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Meicitili:
                if (u.Gold >= skill6db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill6db.UpJinbi);
                    u.KuangDongData.Skill6ID_MeciTili++;
                    InitDataByType(type);
                }
                else
                {
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.Speed:
                if (u.Gold >= skill4db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill4db.UpJinbi);
                    u.KuangDongData.Skill2ID_Speed++;
                    InitDataByType(type);
                }
                else
                {
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;
            case KuangDongSkillDB.Kuangdong_SkillType.XuanyunTime:
                if (u.Gold >= skill2db.UpJinbi)
                {
                    UserManager.Instance.AddMoney(-skill2db.UpJinbi);
                    u.KuangDongData.Skill3ID_XuanyunTime++;
                    InitDataByType(type);
                }
                else
                {
                    UI_Manager.Instanc.GetTishiKuang(YuYanChange.Instanc.Y_Other[30004]);
                }
                break;
        }
    }
    //巡宝界面切换库跑界面
    public void QieHuan_kupao()
    {
        // These two switch methods keep exactly one of the two panels active.
        UI_Manager.Instanc.PlayAudio();
        kupaoUI.SetActive(true);
        xunbaoUI.SetActive(false);
    }
    //库跑界面切换巡宝界面
    public void QieHuan_xunbao()
    {
        UI_Manager.Instanc.PlayAudio();
        kupaoUI.SetActive(false);
        xunbaoUI.SetActive(true);
    }
    //开始探索
    public void StartKupaoButton()
    {
        UI_Manager.Instanc.PlayAudio();
        // Closes the UI, then switches to map 3 as a Kuangdong scene.
        UI_Manager.Instanc.Closed_UI();
        MapQieHuan.Instance.QiehuanMap(3, HeroManager.SenceType.Kuangdong);
    }

    public void Xianlu2Jiesuo()
    {
        UI_Manager.Instanc.PlayAudio();
        // Route 2 costs 5 diamonds and route 3 costs 10; on payment the route is marked unlocked
        // and its display is refreshed.
        if (u.Zuanshi >= 5)
        {
            UserManager.Instance.AddZuanshi(-5);
            u.Xunbaoxianlu2.IsJiesuo = true;
            xianlu2.Show();
        }
        else
        {
            // Shows localized prompt 30006 when there are not enough diamonds.
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }
    }

    public void Xianlu3Jiesuo()
    {
        UI_Manager.Instanc.PlayAudio();
        if (u.Zuanshi >= 10)
        {
            UserManager.Instance.AddZuanshi(-10);
            u.Xunbaoxianlu3.IsJiesuo = true;
            xianlu3.Show();
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[30006]);
        }
    }
}
