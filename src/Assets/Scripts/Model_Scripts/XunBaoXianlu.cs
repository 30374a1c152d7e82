using System;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// A treasure route is worth saving because its progress is measured from StratTime, which lets
    /// it finish while the game is closed.
    /// </summary>
    public class XunBaoXianlu
    {
        public int XianluNumber { get; set; } //线路编号
        public bool IsJiesuo { get; set; } //是否解锁
        public bool IsWorke { get; set; } //是否正在巡逻
        /// <summary>
        /// Route length; the comment says it defaults to one hour.
        /// </summary>
        public int Time { get; set; } //巡逻时间  暂默认 1小时
        public DateTime StratTime { get; set; } //巡逻开始时间
        /// <summary>
        /// Up to five reward slots are stored as flat ID and count pairs.
        /// </summary>
        public int ChutouID { get; set; } //挑选兵ID
        public int Item1ID { get; set; } //物品ID
        public int Item1Count { get; set; } //物品数量
        public int Item2ID { get; set; } //物品ID
        public int Item2Count { get; set; } //物品数量
        public int Item3ID { get; set; } //物品ID
        public int Item3Count { get; set; } //物品数量
        public int Item4ID { get; set; } //物品ID
        public int Item4Count { get; set; } //物品数量
        public int Item5ID { get; set; } //物品ID
        public int Item5Count { get; set; } //物品数量
        /// <summary>
        /// Number of ad speed-ups already used on this route.
        /// </summary>
        public int GgJiasuCount { get; set; } //广告加速次数
    }
}
