/*
 * Fills the Text labels of this panel from a dictionary of strings keyed by integer id. Each
 * YuanChange call overwrites every assigned label, so passing another dictionary relabels the
 * panel without other state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Duanzao_YuyanChange : MonoBehaviour
{

    public Text pt;
    public Text jl;
    public Text xiyou;
    public Text shishi;
    public Text chakanshuxing;
    public Text dazao;
    public Text dazaozhong;
    public Text xuyaocailiao;
    public Text quanbu;
    public Text wuqi;
    public Text fushou;
    public Text yifu;
    public Text xianglian;
    public Text jiezhi;
    public Text toukui;

    /// <summary>
    /// Every key read here must be in dict; a missing one makes the indexer throw
    /// KeyNotFoundException, and the labels after it keep their old text.
    /// </summary>
    public void YuanChange(Dictionary<int, string> dict)
    {
        pt.text = dict[10029];
        jl.text = dict[10030];
        xiyou.text = dict[10031];
        shishi.text = dict[10032];
        chakanshuxing.text = dict[10033];
        dazao.text = dict[10034];
        // Appends a colon to the looked-up string, so an entry "X" is shown as "X:".
        xuyaocailiao.text = dict[10218] + ":";
        quanbu.text = dict[10022];
        wuqi.text = dict[10023];
        fushou.text = dict[10024];
        yifu.text = dict[10025];
        xianglian.text = dict[10026];
        jiezhi.text = dict[10027];
        toukui.text = dict[10028];
    }
}
