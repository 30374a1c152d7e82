/*
 * Static helpers: one cuts a TextAsset into lines, the other rolls damage with critical hits and
 * random spread.
 */
using UnityEngine;

public class Tools : MonoBehaviour
{
    /// <summary>
    /// 将文本中的内容取出放入一个数组
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string[] GetTextArray(TextAsset text)
    {
        string allWord = text.ToString();//获得文件中的内容（带；）
        string[] allLineWord = allWord.Split('\n');//将文件中回车的内容分开保存对应数组中(带填表说明)
        // Drops the first and last pieces: with 5 pieces, elements 1–3 are returned. Fewer than 2
        // pieces makes the length negative and the allocation throws.
        string[] endLineWord = new string[allLineWord.Length - 2];
        for (int i = 0; i < endLineWord.Length; i++)
        {
            endLineWord[i] = allLineWord[i + 1];
        }
        return endLineWord;
    }

    public static int GetDamager(int jinengshanghai,int jichushanghai,int baojilv,int baojishanghai, out bool isbaoji)
    {
        int damager = 0;
        int r = Random.Range(0,101);
        // r is 0..100. A crit scales the sum by the baojishanghai percent: 100 at 150 gives 150.
        if (r <= baojilv)//暴击
        {
            isbaoji = true;
            damager = (int)((jinengshanghai + jichushanghai) * (baojishanghai / 100.0f));
        }
        else
        {
            isbaoji = false;
            damager = jinengshanghai + jichushanghai;
        }
        // The spread for 150 is Range(−25, 25), which gives −25..24.
        damager+=Random.Range((int)(-damager*0.15)-3,(int)(damager*0.15)+3);
        return damager;
    }
}
