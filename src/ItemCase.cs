/*
 * One bag cell. Show draws the item's icon, quality frame and count, Clear resets the cell to
 * empty, and ClikItem opens ItemShowManager. When the viewer is in Null mode and the item is
 * equipment, the hero's equipped piece of the same type is passed in for comparison.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
using UnityEngine.UI;
using static Assets.Scripts.Model_Scripts.GameEunm;

public class ItemCase : MonoBehaviour {



    public Text ItemCount;
    public Image ItemIcon;
    public Image ItemPingzhi;
    /// <summary>
    /// Stack shown by this cell, or null when the cell is empty; GetItem in the forging screen
    /// writes it directly before calling Show.
    /// </summary>
    public Item item;
    private Color32 pingzhi;



    public void Show()
    {
        // A null item leaves the cell exactly as it was.
        if (item != null)
        {
            // A count of zero or below empties the cell. A count above 1 shows the number, and a
            // count of exactly 1 hides it.
            if (item.Count <= 0)
            {
                Clear();
                return;
            }
            else if (item.Count >1)
            {
                ItemCount.text = item.Count.ToString();
            }
            else if (item.Count==1)
            {
                ItemCount.text = string.Empty;
            }
            else
            {

            }
            ItemIcon.sprite = Resources.Load<Image>("Tubiao/" + item.Icon).sprite;
            ItemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + item.Pingzhistr).sprite;
        }
    }
    public void Clear()
    {
        ItemCount.text = string.Empty;
        item = null;
        ItemIcon.sprite = Resources.Load<Image>("Tubiao/" + "Kong").sprite;
        ItemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + "kong").sprite;
    }

    public  void ClikItem()
    {
        if (item!=null)
        {
            UI_Manager.Instanc.PlayAudio();
        }       
        if (item != null)
        {
            // Comparison is used only in Null mode for equipment whose matching hero slot is
            // filled; every other case opens the single-item view in the current mode.
            if (ItemShowManager.Inctanse.showUItype == ItemShowManager.ItemShowUItype.Null && item.Type == ItemType.Equip)
            {
                if (item.Equiptype == Assets.Scripts.Model_Scripts.GameEunm.EquipType.Toukui && UserManager.Instance.Dhero.Toukui != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.Toukui);
                }
                else if (item.Equiptype == EquipType.Yifu && UserManager.Instance.Dhero.Yifu != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.Yifu);
                }
                else if (item.Equiptype == EquipType.Wuqi && UserManager.Instance.Dhero.Wuqi != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.Wuqi);
                }
                else if (item.Equiptype == EquipType.Xianglian && UserManager.Instance.Dhero.Xianglian != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.Xianglian);

                }
                else if (item.Equiptype == EquipType.Jiezhi && UserManager.Instance.Dhero.JieZhi != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.JieZhi);
                }
                else if (item.Equiptype == EquipType.Fushou && UserManager.Instance.Dhero.Fushou != null)
                {
                    ItemShowManager.Inctanse.ShowItem(item, UserManager.Instance.Dhero.Fushou);
                }
                else
                {
                    ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.Inctanse.showUItype, true);
                }
            }
            else
            {
                ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.Inctanse.showUItype, true);
            }
        }

    }
}
