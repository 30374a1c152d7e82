/*
 * Handles pickup of a Kuangdong chest whose rewards scale with jiangliID. On touching the Player
 * it restarts the UI chest marker, grants stamina, diamonds from jiangliID 5 up, a drop reward,
 * 600 gold, and records jiangliID as the chest count.
 */
using UnityEngine;
using Assets.Scripts.GameManager;

public class Kuangdong_Baoxiang : MonoBehaviour {

    public int jiangliID;
    int diaoluoid;
	// Use this for initialization
	void Start () {
        // Integer division groups chests by three: jiangliID 7 gives 290001 + 2 = 290003.
        diaoluoid = 290001 + jiangliID/3;
        
    }

    void OnTriggerEnter(Collider co)
    {
        if (co.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            KuangdongManager.Instance.uimanager.ShuaxingBaoxiang();
            // Stamina falls by 5 per level with a floor of 5: jiangliID 0 gives 30, 4 gives 10, 5
            // or more gives 5.
            if (30 - jiangliID * 5 > 5)
            {
                KuangdongManager.Instance.GetTili(30 - jiangliID*5);
            }
            else
            {
                KuangdongManager.Instance.GetTili(5);
            }
            if (jiangliID >= 5)
            {
                // The int upper bound is exclusive; e.g. jiangliID 10 gives Range(3, 5), so 3 or 4
                // diamonds.
                UserManager.Instance.AddZuanshi(Random.Range(3, (int)(jiangliID * 0.5f)));
            }
          
            JiangliManager.GetJiangLiItemByJiangliTextID(diaoluoid);
            KuangdongManager.Instance.huodebaoxiangshu = jiangliID;
            KuangdongManager.Instance.huodeJinbi += 600;
            KuangdongManager.Instance.uimanager.JinbiShow(KuangdongManager.Instance.huodeJinbi);
        }
    }
}
