using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.GameManager;

namespace Assets.Scripts.Model_Scripts
{
    /// <summary>
    /// Hero data: role, skill IDs, six equipment slots and stats.
    /// </summary>
    public class Hero 
    {
        /// <summary>
        /// 英雄名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 定义英雄 类型
        /// </summary>
        public HeroType Type { get; set; }
        /// <summary>
        /// 英雄种子
        /// </summary>
        public enum HeroType
        {
             Tanke,  //坦克
             Zhiliao,//治疗
             DPS     //输出
        }
        /// <summary>
        /// 名字
        /// </summary>
        public enum HeroNameEnum
        {
            Zhanshi,//战士
            Shuangnu,//双女
            Jingling//精灵
        }
        /// <summary>
        /// Which hero model this is, independent of its role Type.
        /// </summary>
        public HeroNameEnum HeroNameEnumType{ get; set; }
        /// <summary>
        /// 技能1  技能ID对应
        /// </summary>
        public int Skill1 { get; set; }
        /// <summary>
        /// 技能2
        /// </summary>
        public int Skill2 { get; set; }
        /// <summary>
        /// 技能3
        /// </summary>
        public int Skill3 { get; set; }
        /// <summary>
        /// 头盔
        /// </summary>
        public Item Toukui { get; set; }
        /// <summary>
        /// 衣服
        /// </summary>
        public Item Yifu { get; set; }
        /// <summary>
        /// 武器
        /// </summary>
        public Item Wuqi { get; set; }
        /// <summary>
        /// 项链
        /// </summary>
        public Item Xianglian { get; set; }
        /// <summary>
        /// 戒指
        /// </summary>
        public Item JieZhi { get; set; }
        /// <summary>
        /// 附手
        /// </summary>
        public Item Fushou { get; set; }
     
        /// <summary>
        /// 各种属性字段
        /// </summary>
        public Dictionary<string, int> Shuxing { get; set; }

        /// <summary>
        /// 当前生命
        /// </summary>
        public int Hp { get; set; }
        /// <summary>
        /// Attack stat.
        /// </summary>
        public int Damger { get; set; }
        public int Baojishanghai { get; set; }
        /// <summary>
        /// Energy recovery.
        /// </summary>
        public int NnengLhuifu { get; set; }
        public int Fangyu { get; set; }
       
        
      
    }
}
