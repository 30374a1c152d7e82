/*
 * Fills a boss drop preview panel. It sets the description and a name with a difficulty suffix,
 * then creates copies of drop prefabs chosen by a comma-separated id string inside slot parents.
 * Closd destroys every copy that Show made and hides the panel. Copies from repeated Show calls
 * pile up in the private list until Closd runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossDiaoluoShow : MonoBehaviour
{

    /// <summary>
    /// 掉落宝箱
    /// </summary>
    public List<GameObject> diaoluoList = new List<GameObject>();

    /// <summary>
    /// 宝箱显示的父类物体
    /// </summary>
    public List<GameObject> diaoluoParentList = new List<GameObject>(); 

    private GameObject dl;
    /// <summary>
    /// boss掉落说明
    /// </summary>
    public Text shuoming;
    public Text bossname;
    private List<GameObject> diaoluoShowList=new List<GameObject>(); 

    /// <summary>
    /// shuomingid indexes the description text, and the entry just before it is the boss name. The
    /// suffix comes from Y_Other and is chosen by bossNandu. Any difficulty other than Putong or
    /// Kuannan gets the third suffix.
    /// </summary>
    public void Show(string id, int shuomingid)
    {

        shuoming.text = YuYanChange.Instanc.Y_Monster[shuomingid];
        if (HeroManager.Instance.bossNandu == Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Putong)
        {
            bossname.text = YuYanChange.Instanc.Y_Monster[shuomingid - 1] + "(" + YuYanChange.Instanc.Y_Other[10029] + ")";

        }
        else if (HeroManager.Instance.bossNandu == Assets.Scripts.Model_Scripts.KillBossData.KillBossType.Kuannan)
        {
            bossname.text = YuYanChange.Instanc.Y_Monster[shuomingid - 1] + "(" + YuYanChange.Instanc.Y_Other[10095] + ")";
        }
        else
        {
            bossname.text = YuYanChange.Instanc.Y_Monster[shuomingid - 1] + "(" + YuYanChange.Instanc.Y_Other[10096] + ")";
        }

       

        var ids = id.Split(',');


        // Only the entries between the first and the last are read. For "a,3,5,b" Length is 4, so
        // i runs 0 and 1, and diaoluoList[2] and diaoluoList[4] go under parents 0 and 1. Values
        // are 1-based prefab positions, and each inner entry needs its own parent slot.
        for (int i = 0; i < ids.Length - 2; i++)
        {
            int index = int.Parse(ids[i + 1]);
            dl = Instantiate(diaoluoList[index - 1]);
            dl.transform.SetParent(diaoluoParentList[i].transform);
            // Resetting the local position and scale puts the copy at its slot's origin at unit
            // size, whatever the prefab's own transform.
            dl.transform.localPosition = Vector3.zero;
            dl.transform.localScale=Vector3.one;
            diaoluoShowList.Add(dl);

        }

    }


    public void Closd()
    {

        if (diaoluoShowList.Count > 0)
        {

            for (int i = 0; i < diaoluoShowList.Count; i++)
            {
                Destroy(diaoluoShowList[i].gameObject);
                
            }

            diaoluoShowList.Clear();
        }
        gameObject.SetActive(false);


    }
}
