namespace Assets.Scripts.Model_Scripts
{
    public class KillBossData
    {
        /// <summary>
        /// Null means never beaten; the later values follow in the enum's declared order, so adding
        /// a level in the middle shifts what stored values mean.
        /// </summary>
        public enum KillBossType //一代BOSS难度信息
        {
            Null, //都没打过
            Putong,//普通
            Kuannan,//困难
            Diyu,//地狱
        }

        /// <summary>
        /// Only fields 1_1 to 1_5 are written by MonsterMove.ChangeBossKillType; nothing shown
        /// writes Boss1_6SkillType.
        /// </summary>
        public KillBossType Boss1_1SkillType;//领主
        public KillBossType Boss1_2SkillType;//群魔乱舞
        public KillBossType Boss1_3SkillType;//兽人军团
        public KillBossType Boss1_4SkillType;//二代BOSS
        public KillBossType Boss1_5SkillType;//森林幽灵
        public KillBossType Boss1_6SkillType;//深渊吞噬者
    }
}
