/*
 * Copies seven strings from an id-keyed dictionary into this component's labels. The ids run
 * 10035–10039, then 10041, and shengjishuoming reads 50013. A missing key throws before the
 * remaining labels are set.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shengji_YuanChange : MonoBehaviour
{

    public Text yitilianshuxing;
    public Text kehuodeshuxing;
    public Text tiliandengji;
    public Text qingchu;
    public Text dianjixuanze;
    public Text tilian;
    public Text shengjishuoming;


    public void ChangeText(Dictionary<int, string> d)
    {
        yitilianshuxing.text = d[10035];
        kehuodeshuxing.text = d[10036];
        tiliandengji.text = d[10037];
        qingchu.text = d[10038];
        dianjixuanze.text = d[10039];
        tilian.text = d[10041];
        shengjishuoming.text = d[50013];
    }
}
