/*
 * Localizes the help panel's labels from an id-keyed dictionary. Each feature has a title label
 * and a matching sm label holding its description, and most titles reuse ids that other components
 * also read. For example, 10017–10020 are the ids Tiejiangpu_YuanChange uses for its tabs, so one
 * dictionary entry changes both screens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HelpYuanYanChange : MonoBehaviour
{

    public Text guanbi;

    public Text fanhui;

    public Text duanzao;
    public Text duanzaosm;

    public Text tilian;
    public Text tiliansm;


    public Text fumo;
    public Text fumpsm;

    public Text zhuanyi;
    public Text zhuanyism;

    public Text maoxian;
    public Text maoxiansm;

    public Text xunbao;
    public Text xunbaosm;

    public Text jineng;
    public Text jinengsm;

    public Text tiaozhan;
    public Text tiaozhansm;

    public Text saodang;
    public Text saodangsm;

    public Text chakanbangzhu;




    /// <summary>
    /// Descriptions come from the consecutive ids 50014–50024. Any missing key throws and stops the
    /// method before the remaining labels are set.
    /// </summary>
    public void ChangeYuyan(Dictionary<int, string> d)
    {
        guanbi.text = d[10121];
        fanhui.text = d[10105];
        duanzao.text = d[10017];
        duanzaosm.text = d[50014];
        tilian.text = d[10018];
        tiliansm.text = d[50015];
        fumo.text = d[10020];
        fumpsm.text = d[50016];
        zhuanyi.text = d[10019];
        zhuanyism.text = d[50017];
        maoxian.text = d[10063];
        maoxiansm.text = d[50018];
        xunbao.text = d[10064];
        xunbaosm.text = d[50019];
        // Unlike the other titles, jineng and tiaozhan take their titles from the 50000 range,
        // interleaved with their descriptions.
        jineng.text = d[50020];
        jinengsm.text = d[50021];
        tiaozhan.text = d[50022];
        tiaozhansm.text = d[50023];
        saodang.text = d[10097];
        saodangsm.text = d[50024];
        chakanbangzhu.text = d[50029];
    }
}
