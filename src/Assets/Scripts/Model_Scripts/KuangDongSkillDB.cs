namespace Assets.Scripts.Model_Scripts
{
    public class KuangDongSkillDB
    {

        /// <summary>
        /// The comments give how each raw integer is scaled, for example a time of 1500 divided by
        /// 1000 gives 1.5 seconds.
        /// </summary>
        public enum Kuangdong_SkillType //技能效果类型
        {
            Speed, //加速 + （/10 *100%）
            Jinbi,//金币加倍【输入倍数】
            Fujiatili,//航续增加 +【输入整数】
            Meicitili, //每次增加挥舞次数 +【输入整数】
            XuanyunTime, //眩晕时间 +（/1000 ）
            BuffTime, //持续时间 +（/1000 ）
        }
        /// <summary>
        /// Level of the skill-duration upgrade; the comment gives the values 1, 2 and 3.
        /// </summary>
        public int SkillTimeLevel { get; set; } //技能时间等级; 1.2.3
        public int MoveSpeed_KD { get; set; }//移动速度
        public int XuanyunTime { get; set; }//眩晕时间
        public int FujiaTili { get; set; }//航续增加挥舞次数
        public int JinbiBeishu { get; set; }   //金币数量倍数
        public int MeiciZengjiaTili { get; set; }//矿洞英雄每次收集增加的挥舞次数
    }
}
