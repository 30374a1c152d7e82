using System;
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;

/// <summary>
/// 玩家=====----
/// </summary>
public class User
{
    /// <summary>
    /// 游戏昵称
    /// </summary>
    public string playname { get; set; }//游戏昵称

    /// <summary>
    /// 角色的物品集合
    /// </summary>
    public List<Item> UserItemList { get; set; }

    /// <summary>
    /// 玩家例如的物品
    ///  
    /// </summary>
    public List<Item> UserChuCunXiang { get; set; }

    /// <summary>
    /// 步卒
    /// </summary>
    public Hero Zhanshi { get; set; }

    /// <summary>
    /// 弓兵
    /// </summary>
    public Hero Shuangnu { get; set; }

    /// <summary>
    /// 精灵
    /// </summary>
    public Hero Jingling { get; set; }

    /// <summary>
    /// 坦克
    /// </summary>
    public Hero Tanke { get; set; }

    /// <summary>
    /// 铁壁
    /// </summary>
    public Hero Dps { get; set; }

    /// <summary>
    /// Save root; MonsterMove reads the Shuangnu and Zhanshi heroes' Shuxing["10007"] and
    /// Shuxing["10008"] when working out damage.
    /// </summary>
    public Hero Zhiliao { get; set; }




    /// <summary>
    /// Level, Exp, Gold and Zuanshi are plain ints with no limits here; callers must stop them from
    /// going negative.
    /// </summary>
    public int Level { get; set; }//等级
    public int Exp { get; set; }//经验
    public int Gold { get; set; }//金币
    public int Zuanshi { get; set; }  //钻石


    /// <summary>
    /// 体力值  用来导航战斗的系数值
    /// </summary>
    public int Tili { get; set; }

    /// <summary>
    /// 体力开始恢复时间
    /// </summary>
    public DateTime TiliStartTime { get; set; }

    /// <summary>
    /// 体力次数恢复
    /// </summary>
    public int TiliHuifuNumber { get; set; }




    /// <summary>
    /// Boss信息
    /// </summary>
    public KillBossData KillBoss { get; set; }

    /// <summary>
    /// 矿洞信息
    /// </summary>
    public KuangDongDB KuangDongData { get; set; }


    /// <summary>
    /// 探险线路1
    /// </summary>
    public XunBaoXianlu Xunbaoxianlu1 { get; set; }

    /// <summary>
    /// 探险线路2
    /// </summary>
    public XunBaoXianlu Xunbaoxianlu2 { get; set; }

    /// <summary>
    /// 探险线路3
    /// </summary>
    public XunBaoXianlu Xunbaoxianlu3 { get; set; }
}
