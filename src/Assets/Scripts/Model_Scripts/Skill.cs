/*
 * Plain data record of one skill, with two nested enums. All its properties are settable and hold
 * no logic.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class Skill
    {
        public enum SkillEffactType//技能效果类型
        {
            Putong,
            Dingshen,
			ChixuShanghai,
            Jitui,
            Jiansu
        }

        public enum SkillUmber //技能名称
        {   //领主3个技能和战士的3个技能
            Skill1,
            Skill2,
            Skill3,
            Skill4,
            TeshuSkill
        }



        public int ID { get; set; }//技能ID
        /// <summary>
        /// Name is an int, not a string, and so is Shuomig.
        /// </summary>
        public int Name { get; set; }//技能名称
        public string Icon { get; set; }//法阵图片
        public int Levle { get; set; }//技能等级
        public int Damager { get; set; }//伤害值
        public int Fanwei { get; set; }//范围
        public int Xiaohao { get; set; }//消耗
        public int CD { get; set; }//CD冷量时间
        public SkillEffactType EffackType { get; set; }//效果类型
        /// <summary>
        /// Holds a Hero.HeroNameEnum value, so each skill is tagged with a hero.
        /// </summary>
        public Hero.HeroNameEnum Type { get; set; } //技能类型
        public int EffackTime { get; set; }//效果持续时间
        public string EffectShuoming { get; set; }//效果说明
        public int Shuomig { get; set; }//说明
        public int UpMoney { get; set; }//升级金币数量
    }

}
