namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Spawn row; Boshu 0 marks the boss wave, and Jiaodu is the facing angle in whole degrees.
    /// </summary>
    public class SenceMonsterDB
    {
        public int MapID { get; set; } //层数
        public int Boshu { get; set; } //波数 0表示是BOSS
        public int MonsterID { get; set; } //怪物ID
        public float Posx { get; set; }//x坐标
        public float Posz { get; set; }//z坐标
        public int Jiaodu { get; set; }//角度
    }
}
