/*
 * A slot that shows one item's icon and quality frame, loaded from Resources under "Tubiao/". It
 * is filled from a held Item or from an ItemText description. A click is routed by type either to
 * the item detail view or to the XunbaoXianLuManager above it. Clear blanks the slot to the Kong
 * sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Assets.Scripts.Model_Scripts;
public class CailiaoCase : MonoBehaviour {
    public Image itemIcon;//道具图标
    public Image itemPingzhi;
    public Text Count;//道具个数
    /// <summary>
    /// When both item and itt are set, ClikItem uses item. Neither Show overload nor Clear resets
    /// the other field.
    /// </summary>
    public Item item;
    public ItemText itt;
    public Button buton;
    /// <summary>
    /// Set by the slot's owner. It selects what a click on a held Item does.
    /// </summary>
    public CailiaoCaseMin.CailiaocaseShowType type;
    /// <summary>
    /// 显示物品详细图标
    /// </summary>
    /// <param name="it"></param>
    public void Show(Item it) {
        this.item = it;
        // Loads an Image prefab and copies its sprite, so each path must hold such a prefab.
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + it.Icon).sprite;
        itemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + it.Pingzhistr).sprite;
        // A count of 1 or less hides the number.
        if (it.Count > 1) {
            Count.gameObject.SetActive(true);
            Count.text = it.Count + "";
        }
        else
        {
            Count.gameObject.SetActive(false);
        }

    }
    public void Show(ItemText itt)
    {
        this.itt = itt;
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + itt.Icon).sprite;
        itemPingzhi.sprite = Resources.Load<Image>("Tubiao/" + itt.Pingzhistr).sprite;
        // For Equip the Count text keeps whatever state it had.
        if (itt.Type != GameEunm.ItemType.Equip)
        {
            Count.gameObject.SetActive(true);
            Count.text = "???";
        }
    }

    /// <summary>
    /// 点击显示具体物品
    /// </summary>
    public void ClikItem() {
        if (item != null) {
            UI_Manager.Instanc.PlayAudio();
            switch (type)
            {
                case CailiaoCaseMin.CailiaocaseShowType.ZhuangbeiShengji:
                    // Only the click sound plays for this mode.
                    break;
                case CailiaoCaseMin.CailiaocaseShowType.XuanzeBeiShengjiItem:
                    ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.ShengjiBeiZhuanyi, true);
                    break;
				case CailiaoCaseMin.CailiaocaseShowType.XuanzeChutou:
					// This slot must sit exactly four levels below the object holding
					// XunbaoXianLuManager.
					transform.parent.parent.parent.parent.GetComponent<XunbaoXianLuManager>().XuanzeChutou(item);
                    break;
				case CailiaoCaseMin.CailiaocaseShowType.Null:
                    // In Null mode only materials or Daoju items open the detail view.
                    if(item.Type == GameEunm.ItemType.Cailiao ||item.Type == GameEunm.ItemType.Daoju)
                        ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.Null, true);
                    break;
                case CailiaoCaseMin.CailiaocaseShowType.Show:
                    ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.Null, true);
                    break;

            }
        }
        else if (itt != null)
        {
            // The ItemText path plays no sound and uses the overload without the bool.
            ItemShowManager.Inctanse.ShowItem(itt, ItemShowManager.ItemShowUItype.Null);
        }
    }
    public void Clear() {
        itemIcon.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        itemPingzhi.sprite = Resources.Load<Image>("Tubiao/Kong").sprite;
        Count.gameObject.SetActive(false);
    }
}
