namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// 玩家单项属性
    /// </summary>
    public class UserDanxiangshuxing
    {
        /// <summary>
        /// HP
        /// </summary>
        public int Hp { get; set; }

        /// <summary>
        /// HP回复
        /// </summary>
        public int HpHuifu { get; set; }

        /// <summary>
        /// MP
        /// </summary>
        public int Mp { get; set; }

        /// <summary>
        /// MP恢复
        /// </summary>
        public int MpaHuifu { get; set; }

        /// <summary>
        /// PP
        /// </summary>
        public int Pp { get; set; }

        /// <summary>
        /// PP恢复
        /// </summary>
        public int PpHuifu { get; set; }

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
        /// 攻击力
        /// </summary>
        public int Damager { get; set; }

        /// <summary>
        /// 防御力
        /// </summary>
        public int Fangyu { get; set; }

        /// <summary>
        /// 暴击
        /// </summary>
        public int Baoji { get; set; }

        /// <summary>
        /// 暴伤
        /// </summary>
        public int Baoshang { get; set; }

        /// <summary>
        /// 移动速度
        /// </summary>
        public double MoveSpeed { get; set; }
    }
}
