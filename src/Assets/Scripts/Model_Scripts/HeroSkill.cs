using UnityEngine;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// A hero's skill set: four skills plus the basic attack.
    /// </summary>
    public class HeroSkill  {
        /// <summary>
        /// 技能1
        /// </summary>
        public Skill Skill1 { get; set; }
        /// <summary>
        /// 技能2
        /// </summary>
        public Skill Skill2 { get; set; }
        /// <summary>
        /// 技能3
        /// </summary>
        public Skill Skill3 { get; set; }
        /// <summary>
        /// 技能4
        /// </summary>
        public Skill Skill4 { get; set; }
        /// <summary>
        ///普攻
        /// </summary>
        public Skill PtAttack { get; set; }
    }
}
