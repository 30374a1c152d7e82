/*
 * Sets five labels from an id-keyed dictionary. dianjixuanze reads key 10039, the same id
 * Shengji_YuanChange uses for its dianjixuanze.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShengjiZY_YuanChange : MonoBehaviour
{
    public Text zhuanyidao;
    public Text daoyixiaoshi;
    public Text xiaoguoyulan;
    public Text dianjixuanze;
    public Text zhuanyi;


    public void ChangeText(Dictionary<int,string>d)
    {
        zhuanyidao.text = d[10043];
        daoyixiaoshi.text = d[10044];
        xiaoguoyulan.text = d[10045];
        dianjixuanze.text = d[10039];
        zhuanyi.text = d[10220];
    }
}
