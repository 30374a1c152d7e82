/*
 * Sets this component's five labels from an id-keyed dictionary. ChangeText needs keys 10047–10050
 * and 10219, or the indexer throws partway through.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class Fumo_YuyanChange : MonoBehaviour
{

    public Text zbfumoshuxing;
    public Text fumoshuxing;
    public Text tihuanshuxing;
    public Text fumo;
    public Text fangyucailiao;
    public void ChangeText(Dictionary<int,string> dict)
    {
        zbfumoshuxing.text = dict[10047];
        fumoshuxing.text = dict[10048];
        tihuanshuxing.text = dict[10049];
        fumo.text = dict[10050];
        fangyucailiao.text = dict[10219];
    }
}
