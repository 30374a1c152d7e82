/*
 * Pairs one KuangdongSkillType value with a settable Count; there is no logic.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class KuangdongSkill
    {
        public enum KuangdongSkillType //技能类型
        {
            Jiasu,
            Jiansu,
            Wudi,
            Xijinbi,
            Zhadan,
            Jiansu_me,
            Xuanyun_me,
            Beidian_me
        }


        /// <summary>
        /// type is a public field, not a property like Count.
        /// </summary>
        public KuangdongSkillType type;//技能类型
        public int Count { get; set; }//技能的数量
    }
}
