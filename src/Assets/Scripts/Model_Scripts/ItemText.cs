/*
 * Holds one item's definition as plain settable properties with no logic of their own. It groups
 * identifiers and enum categories, display strings, and a minimum and maximum integer for each of
 * eight stats.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class ItemText
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public GameEunm.ItemType Type { get; set; }
        public GameEunm.EquipType Equiptype { get; set; }
        public string Icon { get; set; }
        public int Level { get; set; }
        public int Jiage { get; set; }
        public GameEunm.ItemPingzhi Pingzhi { get; set; }
        public string Pingzhistr { get; set; }
        public string PingzhiColor { get; set; }
        /// <summary>
        /// PowerMin and PowerMax, like every later Min/Max pair, are independent properties.
        /// Nothing here checks that the minimum does not exceed the maximum.
        /// </summary>
        public int PowerMin { get; set; }
        public int PowerMax { get; set; }
        public int ZhiliMin { get; set; }
        public int ZhiliMax { get; set; }
        public int MinjieMin { get; set; }
        public int MinjieMax { get; set; }
        public int DamagerMin { get; set; }
        public int DamagerMax { get; set; }
        public int HpMin { get; set; }
        public int HpMax { get; set; }
        public int FangyuMin { get; set; }
        public int FangyuMax { get; set; }
        public int BaojiMin { get; set; }
        public int BaojiMax { get; set; }
        public int BaoshangMin { get; set; }
        public int BaoshangMax { get; set; }
        public int UseNumber { get; set; }

        public string Shuoming { get; set; }

        public GameEunm.ItemEquipTypeByHero TypeByHero { get; set; }
    }
}
