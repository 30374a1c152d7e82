/*
 * Rolls rewards from GameText drop tables: a drop ID gives a DiaoLuo entry whose JiangliID selects
 * a weighted list of Jiangli entries, and a count from CountMin to CountMax sets how many draws
 * are made. The 1000000 entry is paid as money through UserManager. Other draws are either added
 * to the bag through ItemCaseManager or returned as an item-ID-to-count dictionary.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.GameManager
{
    public class JiangliManager :MonoBehaviour{

        private Dictionary<int, int> huodeItem;

        /// <summary>
        /// 根据奖励ID，直接获取奖励
        /// </summary>
        /// <param name="id">掉落ID</param>
        public static void GetJiangLiItemByJiangliTextID(int id)
        {
            DiaoLuo dl;
            GameText.Instance.DiaoluoDict.TryGetValue(id, out dl);
            List<Jiangli> jl;
            GameText.Instance.JiangliListDict.TryGetValue(dl.JiangliID, out jl);
            // Integer Random.Range excludes its upper bound, so the +1 makes CountMax reachable:
            // CountMin 1 and CountMax 3 give 1, 2 or 3 draws.
            AddItem(jl, UnityEngine.Random.Range(dl.CountMin, dl.CountMax + 1));
        }

        public static Dictionary<int, int> GetJiangli_ButongByCount(int id, int count = 0)
        {
            DiaoLuo dl;
            GameText.Instance.DiaoluoDict.TryGetValue(id, out dl);
            List<Jiangli> jl;
            GameText.Instance.JiangliListDict.TryGetValue(dl.JiangliID, out jl);
            // A nonzero count replaces the drop's rolled count; the default 0 means roll it.
            if (count != 0)
                return GetDuoItemDict(jl, count);
            else
                return GetDuoItemDict(jl, UnityEngine.Random.Range(dl.CountMin, dl.CountMax + 1));
        }

        private static void AddItem(List<Jiangli> jl, int count)
        {
            // Money is paid only when the first entry is the 1000000 entry, and it comes on top of
            // the item draws below.
            if(jl[0].ItemID == 1000000)
            {
                UserManager.Instance.AddMoney(UnityEngine.Random.Range(jl[0].CountMin, jl[0].CountMax + 1));
            }
            if (count <= 1)
            {
                int itemCount = 0;
                int itemid = GetOneItem(jl, out itemCount);
                // An itemid of 0 means the weighted roll picked nothing, so no item is added.
                if (itemid != 0) ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(itemid, itemCount));
            }
            else
            {
                Dictionary<int, int> di = GetDuoItemDict(jl, count);
                if (di.Count > 0)
                {
                    foreach (KeyValuePair<int, int> d in di)
                    {
                        ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(d.Key, d.Value));
                    }
                }
            }

        }

        /// <summary>
        /// Weighted pick of one entry. The total counts every weight, but the running sum skips
        /// money and 0 entries, so their weight becomes a chance of nothing. With money 20, A 30
        /// and B 50, a roll of 1..30 gives A, 31..80 gives B, and 81..100 returns 0 with count 1.
        /// </summary>
        private static int GetOneItem(List<Jiangli> jl, out int count)
        {
            int itemID = 0;
            int TotalQZ = 0;
            count = 1;
            for (int i = 0; i < jl.Count; i++)
            {
                TotalQZ += jl[i].QZ;
            }
            int suiji = UnityEngine.Random.Range(1, TotalQZ + 1);
            TotalQZ = 0;
            for (int i = 0; i < jl.Count; i++)
            {
                if (jl[i].ItemID == 1000000 || jl[i].ItemID == 0) continue;
                TotalQZ += jl[i].QZ;
                if (TotalQZ >= suiji)
                {
                    itemID = jl[i].ItemID;
                    count = UnityEngine.Random.Range(jl[i].CountMin, jl[i].CountMax + 1);
                    break;
                }
            }
            return itemID;
        }

        private static Dictionary<int, int> GetDuoItemDict(List<Jiangli> jl, int cishu)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            // Draws run on a copy, so removing a picked entry leaves the GameText list unchanged.
            // Each pass retotals the shrunken list, so no entry is picked twice and later draws
            // favour what remains.
            List<Jiangli> jll = new List<Jiangli>(jl);
            for (int j = 0; j < cishu; j++)
            {
                int count = 1;
                int itemID = 0;
                int TotalQZ = 0;
                for (int i = 0; i < jll.Count; i++)
                {
                    TotalQZ += jll[i].QZ;
                }
                int suiji = UnityEngine.Random.Range(1, TotalQZ + 1);
                TotalQZ = 0;
                for (int i = 0; i < jll.Count; i++)
                {
                    //排除暂时不能掉落钱和没有填写物品名称的可能性
                    if (jll[i].ItemID == 1000000 || jll[i].ItemID == 0) continue;
                    TotalQZ += jll[i].QZ;
                    if (TotalQZ >= suiji)
                    {
                        itemID = jll[i].ItemID;
                        count = UnityEngine.Random.Range(jll[i].CountMin, jll[i].CountMax + 1);
                        dic.Add(itemID, count);
                        jll.Remove(jll[i]);
                        break;
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Rolls only the money part of a drop, returning 0 when the first entry is not the 1000000
        /// entry; nothing is paid to the user here.
        /// </summary>
        public static int GetMoneyByJLid(int id)
        {
            int money = 0;
            DiaoLuo dl;
            GameText.Instance.DiaoluoDict.TryGetValue(id, out dl);
            List<Jiangli> jl;
            GameText.Instance.JiangliListDict.TryGetValue(dl.JiangliID, out jl);
            if (jl[0].ItemID == 1000000)
            {
                money = UnityEngine.Random.Range(jl[0].CountMin, jl[money].CountMax + 1);
            }
            return money;
        }

    }
}
