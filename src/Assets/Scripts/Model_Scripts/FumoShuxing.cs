using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Enchantment with up to four slots. Each has a stat type, a display name and a value, and the
    /// three fields of a slot go together.
    /// </summary>
    public class FumoShuxing
    {
        /// <summary>
        /// 第一个属性类型(共14中属性)  几率
        /// </summary>
        public GameEunm.UpdataShuxing Shuxing1Type { get; set; }
        //属性名字
        public string ShuxingName1 { get; set; }
        /// <summary>
        /// 第一个属性的值
        /// </summary>
        public int Shuxing1 { get; set; }
        /// <summary>
        /// 第2个属性类型
        /// </summary>
        public GameEunm.UpdataShuxing Shuxing2Type { get; set; }

        /// <summary>
        /// Name for slot 2.
        /// </summary>
        public string ShuxingName2 { get; set; }
        /// <summary>
        /// 第2个属性的值
        /// </summary>
        public int Shuxing2 { get; set; }
        /// <summary>
        /// 第3个属性类型
        /// </summary>
        public GameEunm.UpdataShuxing Shuxing3Type { get; set; }
        /// <summary>
        /// Name for slot 3.
        /// </summary>
        public string ShuxingName3 { get; set; }
        /// <summary>
        /// 第3个属性的值
        /// </summary>
        public int Shuxing3 { get; set; }
        /// <summary>
        /// 第4个属性类型
        /// </summary>
        public GameEunm.UpdataShuxing Shuxing4Type { get; set; }
        /// <summary>
        /// Name for slot 4.
        /// </summary>
        public string ShuxingName4 { get; set; }
        /// <summary>
        /// 第4个属性的值
        /// </summary>
        public int Shuxing4 { get; set; }
    }
}
