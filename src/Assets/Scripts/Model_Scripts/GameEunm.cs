/*
 * Groups the game's shared enumerations as nested types of one MonoBehaviour, so other code names
 * them as GameEunm.ItemType, GameEunm.EquipType and so on. The class itself holds no fields or
 * methods; it serves only as a namespace-like container. Item, DuanZao and FumoShuxing take their
 * slot, quality and attribute types from these enums. None of the enums assign explicit values, so
 * each member's integer is its position in the list.
 */
using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    public class GameEunm :MonoBehaviour{

        public enum ItemType
        {
            Daoju,
            Equip,
            Cailiao,
            Chutou,
            Other
        }


        public enum EquipType
        {
            Toukui,
            Yifu,
            Wuqi,
            Xianglian,
            Jiezhi,
            Fushou,
            All
        }

        //装备职业分类
        public enum ItemEquipTypeByHero
        {
            All,
            Bujia,
            Banjia,
            Pijia,
            Zhang,
            Jian,
            Nu,
            MofaFushou,
            Dun,
            FushouNu
        }
        /// <summary>
        /// 白色
        /// 蓝色
        /// 紫色
        /// 橙色
        /// </summary>
        public enum ItemPingzhi { Baise, Lanse,Zise,Chengse, Lvse }

        /// <summary>
        /// 升级时的 属性界面 所有的属性种类
        /// </summary>
        public enum UpdataShuxing
        {
            All,
            Level,
            Hp,
            Mp,
            Nengliang,
            Gold,
            Zuanshi,
            Power,
            Zhili,
            Minjie,
            Baoji,
            Baoshang,
            Fangyu,
            MoveSpeed,
            Skill,
            Tili
        }

        public enum ItemShowButtonType
        {
            Duanzao,
            Xuanze,
            Xiexia,
            Shiyong,
            Wu
            
        }
        /// <summary>
        /// debuff种类
        /// </summary>
        public enum DeBuffType
        {
            Chixudiaoxue,
            Jiansu,
            Shanghaijiasheng
        }

        public enum BossSkillType
        {
            Skill1,
            Skill2,
            Skill3,
            Skill4,
            Skill5,
            Skill6,
            Skill7
        }
    }
}
