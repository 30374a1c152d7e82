/*
 * Relabels the map screen's Text fields: seven mu entries, boss and difficulty labels, difficulty
 * choices, and the saodang labels. ChangText reads each string from an id-keyed dictionary. Many
 * ids are shared with other components, so editing one dictionary entry changes matching labels on
 * several screens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WordMapChangeText : MonoBehaviour
{
    public Text shijieditu;

    public Text mu1;
    public Text mu2;
    public Text mu3;
    public Text mu4;
    public Text mu5;
    public Text mu6;
    public Text mu7;
    public Text boss;
    public Text nandu;

    public Text shanghai;
    public Text shengming;

    public Text xuanzenandu;
    public Text putong;
    public Text kunnan;
    public Text diyu;

    public Text chakanbossjiangli;
    public Text kaishitiaozhan;

    public Text xuanzeboss;
    public Text saodangjiangli;
    public Text guanbi;
    public Text saodangzhong;
    public Text fanhui;
    public Text saodang5diantili;
    public Text zuida;
    public Text shaoyudiaoluo;
    public Text saodang1;
    public Text saodang2;
    /// <summary>
    /// Every id read here must exist in d, or the indexer throws and the labels after it stay
    /// unchanged.
    /// </summary>
    public void ChangText(Dictionary<int,string>d)
    {
        shijieditu.text = d[10092];
        // mu1–mu7 read the consecutive ids 10085–10091, so muN reads 10084 + N; for example, mu4
        // reads 10088.
        mu1.text = d[10085];
        mu2.text = d[10086];
        mu3.text = d[10087];
        mu4.text = d[10088];
        mu5.text = d[10089];
        mu6.text = d[10090];
        mu7.text = d[10091];
        boss.text = d[10094];
        nandu.text = d[10093];
        shanghai.text = d[10001];
        shengming.text = d[10005];
        xuanzenandu.text = d[10099];
        // putong reuses 10029, the id Duanzao_YuyanChange assigns to pt.
        putong.text = d[10029];
        kunnan.text = d[10095];
        diyu.text = d[10096];
        chakanbossjiangli.text = d[10100];
        kaishitiaozhan.text = d[10098];
        xuanzeboss.text = d[10221];
        saodangjiangli.text = d[10104];
        // guanbi and fanhui read 10121 and 10105, the same ids HelpYuanYanChange uses for its own
        // guanbi and fanhui.
        guanbi.text = d[10121];
        saodangzhong.text = d[10222];
        fanhui.text = d[10105];
        saodang5diantili.text = d[10101];
        zuida.text = d[10102];
        shaoyudiaoluo.text = d[10103];
        // One chained assignment gives both saodang labels d[10097], the id HelpYuanYanChange's
        // saodang title also uses.
        saodang1.text = saodang2.text = d[10097];
    }

}
