namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Mining save data; the Skill*ID fields hold skill IDs, not effect values, so effects must be
    /// looked up separately.
    /// </summary>
    public class KuangDongDB //矿洞数据
    {
        public int Skill1ID_Jinbi { get; set; }//技能1的技能ID   --收集金币
        public int Skill2ID_Speed { get; set; }//技能2的技能ID  --角色移动速度
        public int Skill3ID_XuanyunTime { get; set; }//技能3的技能ID   --炸弹会使角色眩晕
        public int Skill4ID_FujiaTili { get; set; }//技能4的技能ID   --增加技能的挥动次数
        public int Skill5ID_SkillTime { get; set; }//技能5的技能ID   --技能的持续时间
        public int Skill6ID_MeciTili { get; set; }//技能6的技能ID   --每次收集矿物增加挥动次数
        /// <summary>
        /// Danci fields hold single-run bests and Quanbu fields hold lifetime totals; they must be
        /// updated separately.
        /// </summary>
        public int MaxJuli_Danci { get; set; } //单次最远距离
        public int MaxBaoxiang_Danci { get; set; }//单次最多宝箱
        public int MaxJinbi_Danci { get; set; }//单次最多金币
        public int MaxBaoxiang_Quanbu { get; set; }//历史最多宝箱
        public int MaxJinbi_Quanbu { get; set; }//历史总计金币
        public string ceshi { get; set; }
    }
}
