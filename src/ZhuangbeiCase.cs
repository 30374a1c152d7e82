/*
 * Shows the current hero's equipped item for the single slot chosen by type. Start caches the icon
 * and pingzhi child Images. Show then reads the hero from UserManager and either loads both
 * sprites from Resources under Tubiao or blanks the slot through Clear. ClikItem opens the item
 * details only when Show has stored an item. Show and Clear write through the cached Images, so
 * they must run after Start.
 */
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class ZhuangbeiCase : MonoBehaviour
{

    /// <summary>
    /// Only the six EquipType values handled in Show change anything; for any other value, Show
    /// leaves the sprites and item as they were.
    /// </summary>
    public GameEunm.EquipType type;
    Image icon;
    Image pingzhi;
    /// <summary>
    /// Item last shown in this slot. It is null before any successful Show and after Clear, which
    /// makes ClikItem do nothing.
    /// </summary>
    Item item;
    Hero h;

    void Start() {
        // transform.Find looks up a direct child by name. If no child is named icon or pingzhi, it
        // returns null and the GetComponent call throws.
        icon = transform.Find("icon").GetComponent<Image>();
        pingzhi = transform.Find("pingzhi").GetComponent<Image>();
    }

    /// <summary>
    /// 显示装备
    /// </summary>
    public void Show() {
        // Reads the hero again on every call, so Show reflects equipment changes made since the
        // previous call.
        h = UserManager.Instance.Dhero;
        // Each case follows the same pattern: if the hero's matching slot holds an item, load its
        // two sprites and remember it; otherwise clear the slot.
        switch (type)
        {
            case GameEunm.EquipType.Toukui:
                if (h.Toukui != null)
                {
                    // Loads the asset at "Tubiao/" plus the item's Icon from a Resources folder
                    // and copies its sprite; an Icon value "a1" loads Tubiao/a1. If no such asset
                    // exists, Load returns null and reading sprite throws.
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.Toukui.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.Toukui.Pingzhistr).sprite;
                    item = h.Toukui;
                }
                else {
                    Clear();
                }
                break;
            case GameEunm.EquipType.Yifu:
                if (h.Yifu != null)
                {
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.Yifu.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.Yifu.Pingzhistr).sprite;
                    item = h.Yifu;
                }
                else
                {
                    Clear();
                }
                break;
            case GameEunm.EquipType.Wuqi:
                if (h.Wuqi != null)
                {
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.Wuqi.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.Wuqi.Pingzhistr).sprite;
                    item = h.Wuqi;
                }
                else
                {
                    Clear();
                }
                break;
            case GameEunm.EquipType.Xianglian:
                if (h.Xianglian != null)
                {
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.Xianglian.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.Xianglian.Pingzhistr).sprite;
                    item = h.Xianglian;
                }
                else
                {
                    Clear();
                }
                break;
            case GameEunm.EquipType.Jiezhi:
                if (h.JieZhi != null)
                {
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.JieZhi.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.JieZhi.Pingzhistr).sprite;
                    item = h.JieZhi;
                }
                else
                {
                    Clear();
                }
                break;
            case GameEunm.EquipType.Fushou:
                if (h.Fushou != null)
                {
                    icon.sprite = Resources.Load<Image>("Tubiao/" + h.Fushou.Icon).sprite;
                    pingzhi.sprite = Resources.Load<Image>("Tubiao/" + h.Fushou.Pingzhistr).sprite;
                    item = h.Fushou;
                }
                else
                {
                    Clear();
                }
                break;
            default:
                break;
        }
    }

    public void ClikItem()
    {
        // Does nothing for an empty slot. Otherwise it plays the UI sound and opens the item view
        // in ShuxingUI mode.
        if (item != null)
        {
			UI_Manager.Instanc.PlayAudio();
            ItemShowManager.Inctanse.ShowItem(item, ItemShowManager.ItemShowUItype.ShuxingUI, true);
        }
    }

    public void Clear()
    {
        // Both images take the sprite of the Tubiao/kong asset, and item is reset so a later click
        // opens nothing.
        icon.sprite = Resources.Load<Image>("Tubiao/kong").sprite;
        pingzhi.sprite = Resources.Load<Image>("Tubiao/kong").sprite;
        item = null;
    }
}
