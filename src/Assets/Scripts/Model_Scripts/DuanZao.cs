using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Forging recipe: up to four materials, each an ID and a count, plus a gold and diamond cost.
    /// </summary>
    public class DuanZao  {

        public int ID { get; set; }
        public string Icon { get; set; }
        public GameEunm.EquipType Type { get; set; }
        /// <summary>
        /// 品质
        /// </summary>
        public GameEunm.ItemPingzhi Pingzhi { get; set; }
        //表格
        public int Leixing { get; set; }
        /// <summary>
        /// 材料一(第一字段)ID
        /// </summary>
        public int CliaoID_1 { get; set; }
        /// <summary>
        /// 材料一 数量
        /// </summary>
        public int CliaoNumber_1 { get; set; }
        /// <summary>
        /// 材料二
        /// </summary>
        public int CliaoID_2 { get; set; }
        /// <summary>
        /// Amount of material two.
        /// </summary>
        public int CliaoNumber_2 { get; set; }
        /// <summary>
        /// 材料三
        /// </summary>
        public int CliaoID_3 { get; set; }
        /// <summary>
        /// Amount of material three.
        /// </summary>
        public int CliaoNumber_3 { get; set; }
        /// <summary>
        /// 材料四
        /// </summary>
        public int CliaoID_4 { get; set; }
        /// <summary>
        /// Amount of material four.
        /// </summary>
        public int CliaoNumber_4 { get; set; }
        /// <summary>
        /// 金币
        /// </summary>
        public int Gold { get; set; }
        /// <summary>
        /// 钻石
        /// </summary>
        public int Zuanshi { get; set; }
    }
}
