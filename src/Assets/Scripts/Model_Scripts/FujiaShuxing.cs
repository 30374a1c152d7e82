using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// 装备附加的属性
    /// </summary>
    public class FujiaShuxing
    {
        /// <summary>
        /// 力量
        /// </summary>
        public int Power { get; set; }
        /// <summary>
        /// 智力
        /// </summary>
        public int Zhili { get; set; }
        /// <summary>
        /// 敏捷
        /// </summary>
        public int Minjie { get; set; }
        /// <summary>
        /// 暴击 
        /// </summary>
        public int Baoji { get; set; }
        /// <summary>
        /// 暴击伤害
        /// </summary>
        public int Baoshang { get; set; }
        /// <summary>
        /// 移动速度
        /// </summary>
        public int MoveSpeed { get; set; }
        /// <summary>
        /// 体力恢复
        /// </summary>
        public int PpHuifu { get; set; }
        /// <summary>
        /// 生命恢复
        /// </summary>
        public int HpHuifu { get; set; }
        /// <summary>
        /// 能量恢复
        /// </summary>
        public int MpHuifu { get; set; }
        /// <summary>
        /// 体力消耗减少
        /// </summary>
        public int PpXiaohao { get; set; }
        /// <summary>
        /// 攻击
        /// </summary>
        public int Damager { get; set; }
        /// <summary>
        /// 血量
        /// </summary>
        public int Hp { get; set; }
        /// <summary>
        /// 防御
        /// </summary>
        public int Fangyu { get; set; }
        
    }
}
