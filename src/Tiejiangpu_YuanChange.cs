/*
 * Labels xuanzezhuangbei and four tab texts from an id-keyed dictionary. The tab ids 10017–10020
 * match the titles in HelpYuanYanChange.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tiejiangpu_YuanChange : MonoBehaviour
{
    public Text xuanzezhuangbei;

    public Text duanzao;

    public Text tilian;

    public Text zhuanyi;

    public Text fumo;


    public void ChangeText(Dictionary<int, string> d)
    {
        xuanzezhuangbei.text = d[10021];
        duanzao.text = d[10017];
        tilian.text = d[10018];
        zhuanyi.text = d[10019];
        fumo.text = d[10020];
    }
}
