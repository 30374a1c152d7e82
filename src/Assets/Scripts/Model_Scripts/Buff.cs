using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Buff definition. Time and Jiange are integer durations and intervals. isDiejia marks
    /// stacking.
    /// </summary>
    public class Buff
    {

        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 大类  好坏
        /// </summary>
        public BuffBigType BitType{get;set;}
        /// <summary>
        /// 小类 加速 减速 等
        /// </summary>
        public BuffType Type{get;set;}
        public string Icon{get;set;}
        public int Time{get;set;}
        /// <summary>
        /// Whether the buff stacks.
        /// </summary>
        public bool isDiejia { get; set; }
        //人数上限
        public int UserNumber { get; set; }
        /// <summary>
        /// 大类  好坏的属性
        /// </summary>
        public enum BuffBigType
        {
            Buff,
            Debuff
        }
        /// <summary>
        /// 小类 加速 减速 等 属性
        /// </summary>
        public enum BuffType
        {
            /// <summary>
            /// 加速
            /// </summary>
            Jiasu,
            /// <summary>
            /// 移速下降
            /// </summary>
            Jiansu,
            /// <summary>
            /// 增加功击
            /// </summary>
            Jiagong,
            /// <summary>
            /// 降低功击
            /// </summary>
            Jiangong,
            /// <summary>
            /// 减免伤害
            /// </summary>
            ShanghaiJianmian,
            ShanghaiJiashen,
            /// <summary>
            /// 持续掉血
            /// </summary>
            ChixuDiaoxue,
            /// <summary>
            /// 持续回复
            /// </summary>
            ChixueHuifu,
            /// <summary>
            /// 打了不触发
            /// </summary>
            DaodianChufa,

        }
        /// <summary>
        /// Stack or use count.
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// bUff间隔
        /// </summary>
        public int Jiange { get; set; }
    }
}
