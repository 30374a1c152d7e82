/*
 * Shows one mining skill row with its description, the next level's description and upgrade cost,
 * and stars for its level. Show must run before Clike, because Clike reads the db and manager that
 * Show stores; the upgrade itself is passed to KupaoManager.UpSkillLevel with the row's Type.
 * Level 4 is the highest: at that level the upgrade button and the next-level text are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Model_Scripts;

public class KupaoSkillUiShow : MonoBehaviour
{
    public KuangDongSkillDB.Kuangdong_SkillType Type;
    private KuangDongSkillTextDB db;
    private KupaoManager manager;
    public Text shuoming;
    public Text xiayijishuoming;
    public Text money;
    public GameObject upBotton;
    public Image xingxing1, xingxing2, xingxing3, xingxing4;
    public void Show(KuangDongSkillTextDB db, KupaoManager manager)
    {
        this.db = db;
        this.manager = manager;
        shuoming.text = YuYanChange.Instanc.Y_Skill[db.ID];
        if (db.Level < 4)
        {
            KuangDongSkillTextDB xiayijidb;
            // The next level's entry is looked up at the ID that follows this level's ID.
            GameText.Instance.KuangdongskilldbDict.TryGetValue(db.ID + 1, out xiayijidb);
            xiayijishuoming.text = YuYanChange.Instanc.Y_Other[10053] + ": " + YuYanChange.Instanc.Y_Skill[xiayijidb.ID];
            money.text = db.UpJinbi + "";
        }
        else
        {
            upBotton.SetActive(false);
            xiayijishuoming.gameObject.SetActive(false);
        }
        XingXing();
    }
    public void Clike()
    {
        UI_Manager.Instanc.PlayAudio();
        if (db.Level < 4)
        {
            manager.UpSkillLevel(Type);
        }
    }
    private void XingXing()
    {
        // Levels 1 to 4 turn that many stars white; any other level changes nothing, and stars
        // already white stay as they are.
        switch (db.Level)
        {
            case 1:
                xingxing1.color = Color.white;
                break;
            case 2:
                xingxing1.color = Color.white;
                xingxing2.color = Color.white;
                break;
            case 3:
                xingxing1.color = Color.white;
                xingxing2.color = Color.white;
                xingxing3.color = Color.white;
                break;
            case 4:
                xingxing1.color = Color.white;
                xingxing2.color = Color.white;
                xingxing3.color = Color.white;
                xingxing4.color = Color.white;
                break;

        }
    }
}
