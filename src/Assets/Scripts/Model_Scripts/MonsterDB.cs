/*
 * Plain record of one monster's settings, read by MonsterMove. Isboss picks its setup path, HP
 * caps its health, and JiangliID decides what death hands out.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class MonsterDB
    {
        public int ID { get; set; } //编号
        public string Name { get; set; } //名称
        public bool Isboss { get; set; } //是否BOSS
        public int HP { get; set; } //HP
        public string ModleNumber { get; set; } //模型编号
        public int MP { get; set; } //魔法值
        public int Damager { get; set; } //攻击力
        public float MoveSpeed { get; set; } //移动速度
        /// <summary>
        /// Compared with distances to heroes while an idle monster searches for a target.
        /// </summary>
        public int ZhuijiFanwei { get; set; } //追击范围
        public bool IsJianzhan { get; set; } //是否间战
        public string AttaceEffectName { get; set; } //攻击特效名称
        public int AttaceFanwei { get; set; } //攻击范围
        public int JiangliID { get; set; } //奖励ID
        public string DiaoluoShow { get; set; } //掉落展示
    }
}
