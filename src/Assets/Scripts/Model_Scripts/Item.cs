/*
 * Defines the runtime inventory entry and its attribute records. An Item carries identity, type,
 * slot, quality, price and counts, plus lists of ItemShuxing: base attributes, enchant attributes,
 * the enchant-screen copy, and a per-level list of attribute lists. ItemShuxing pairs an attribute
 * ID with its value, an extra value and a ratio, and offers constructors for partial or full
 * initialization and for copying.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Model_Scripts
{
    public class Item
    {


        public int ID { get; set; }
        public GameEunm.ItemType Type { get; set; }
        public GameEunm.EquipType Equiptype { get; set; }
        /// <summary>
        /// Declared as short, unlike the other int fields.
        /// </summary>
        public short ItemPos { get; set; }
        public int Count { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// 道具 等级技能
        /// </summary>
        public int Level { get; set; }

        public int Jiage { get; set; }
        /// <summary>
        /// 装备 品质 0 白色, 1 蓝色, 2 紫色, 3 橙色, 4 绿色
        /// </summary>
        public GameEunm.ItemPingzhi Pingzhi { get; set; }
        /// <summary>
        /// ping种 描述
        /// </summary>
        public string Pingzhistr { get; set; }
        /// <summary>
        /// 品质颜色
        /// </summary>
        public string PingzhiColor { get; set; }
        /// <summary>
        /// 基础属性
        /// </summary>
        public List<ItemShuxing> JichuShuxing { get; set; }

        /// <summary>
        /// 附魔属性
        /// </summary>
        public List<ItemShuxing> FumoShuxing { get; set; }
        /// <summary>
        /// 附魔界面属性
        /// </summary>
        public List<ItemShuxing> FumoShuxingByJiemian {get;set;}

        /// <summary>
        /// 第几级  具体属性
        /// </summary>
        public List<List<ItemShuxing>> Shengjishuxing { get; set; }
       /// <summary>
       /// 说明
       /// </summary>
        public string Shuoming { get; set; }

        /// <summary>
        /// 拥有数量
        /// </summary>
        public int UserNumber { get; set; }

        /// <summary>
        /// 装备 根据职业模式 的装备类型
        /// </summary>
        public GameEunm.ItemEquipTypeByHero TypeByHero {get;set;}
    }

    /// <summary>
    /// 道具属性参数
    /// </summary>
    public class ItemShuxing
    {
        public int ShuxigID { get; set; }
        public int ShuxingZhi { get; set; }
        public int FujiaShuxingzhi { get; set; }
        public int Bili { get; set; }


        /// <summary>
        /// FujiaShuxingzhi and Bili stay at their default of 0.
        /// </summary>
        public ItemShuxing(int shuxingID, int shuxingZhi)
        {
            ShuxigID = shuxingID;
            ShuxingZhi = shuxingZhi;
        }
        public ItemShuxing(int shuxingID, int shuxingZhi, int fujiaShuxingzhi)
        {
            ShuxigID = shuxingID;
            ShuxingZhi = shuxingZhi;
            FujiaShuxingzhi = fujiaShuxingzhi;
        }
        public ItemShuxing()
        {

        }

        /// <summary>
        /// Copies all four fields into a new object, so the copy can be edited without changing the
        /// source record; it reads every field of it, so a null argument throws.
        /// </summary>
        public ItemShuxing(ItemShuxing it)
        {
            this.ShuxigID = it.ShuxigID;
            this.ShuxingZhi = it.ShuxingZhi;
            this.FujiaShuxingzhi = it.FujiaShuxingzhi;
            this.Bili = it.Bili;
        }
    }
}
