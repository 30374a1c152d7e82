using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Drop table row for one reward ID.
    /// </summary>
    public class DiaoLuo
    {
        /// <summary>
        /// 掉落Id
        /// </summary>
        public int DiaoluoID { get; set; }
       /// <summary>
       /// 掉落奖励Id
       /// </summary>
        public int JiangliID { get; set; }
        /// <summary>
        /// 致少数量
        /// </summary>
        public int CountMin { get; set; }
        /// <summary>
        /// 多少数量
        /// </summary>
        public int CountMax { get; set; }
    }
}
