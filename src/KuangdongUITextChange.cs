/*
 * Copies localized strings into this screen's Text fields through ChangeText, which reads every
 * value from an id-keyed dictionary. Several groups of labels that show the same wording are
 * filled through chained assignment, so each group shares one entry. Some ids are also read by
 * other components; 10063 and 10064 are used for HelpYuanYanChange's maoxian and xunbao titles as
 * well.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KuangdongUITextChange : MonoBehaviour
{
    /// <summary>
    /// 个人记录
    /// </summary>
    public Text gerenjilu;
    public Text dancijuli;
    public Text dancibaoxiang;
    public Text dancijinbi;
    public Text zonghuodebaoxiang;
    public Text zonghuodejinbi;
    public Text kuangdongjineng;
    public Text shengji1;
    public Text shengji2;
    public Text shengji3;
    public Text shengji4;
    public Text shengji5;
    public Text shengji6;

    public Text kaishimaoxian;
    public Text kuangdongkupao;
    public Text kuangdongxunbao;

    public Text xianlu1;
    public Text xianlu2;
    public Text xianlu3;

    public Text fangchutou1;
    public Text fangchutou2;
    public Text fangchutou3;

    public Text jiesuo1;
    public Text jiesuo2;

    public Text yulan1;
    public Text yulan2;
    public Text yulan3;

    public Text xunbaojiasu;

    public Text guankanshiping;
    public Text kanshiping2;

    public Text zhijiewancheng;





    public Text skill1name;
    public Text skill2name;
    public Text skill3name;
    public Text skill4name;
    public Text skill5name;
    public Text skill6name;



    /// <summary>
    /// Every id read here must be present; the dictionary indexer throws on the first missing key
    /// and leaves the later labels unchanged.
    /// </summary>
    public void ChangeText(Dictionary<int, string> d)
    {
        gerenjilu.text  =   d[10056];
        dancijuli.text = d[10057];
        dancibaoxiang.text = d[10058];
        dancijinbi.text = d[10059];
        zonghuodebaoxiang.text = d[10060];
        zonghuodejinbi.text = d[10061];
        kaishimaoxian.text = d[10062];
        kuangdongkupao.text = d[10063];
        kuangdongxunbao.text = d[10064];
        kuangdongjineng.text = d[10065];
        // A chained assignment evaluates d[10051] once and stores that same string in all six
        // shengji labels.
        shengji1.text = shengji2.text=shengji3.text= shengji4.text= shengji5.text= shengji6.text = d[10051];
        xianlu1.text = d[10076];
        xianlu2.text = d[10077];
        xianlu3.text = d[10078];
        // The three fangchutou, two jiesuo and three yulan labels each share one entry, read
        // through the same chained assignment.
        fangchutou1.text =fangchutou2.text= fangchutou3.text = d[10079];
        jiesuo1.text = jiesuo2.text = d[10073];
        yulan1.text = yulan2.text= yulan3.text = d[10080];
        xunbaojiasu.text = d[50004];
        guankanshiping.text = d[50001];
        zhijiewancheng.text = d[50003];


        // The six skill names use consecutive ids, so skillN reads 50004 + N; for example,
        // skill3name reads 50007.
        skill1name.text = d[50005];
        skill2name.text = d[50006];
        skill3name.text = d[50007];
        skill4name.text = d[50008];
        skill5name.text = d[50009];
        skill6name.text = d[50010];
    }
}
