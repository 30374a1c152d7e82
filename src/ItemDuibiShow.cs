/*
 * Fills a comparison panel for one Item. It loads the icon and grade frame from Resources under
 * Tubiao and sets the localized name, adding "  +level" when Level is above 0. The name is colored
 * from PingzhiColor, and ItemShowManager sets the hero-type text. For equipment, ItemShowManager
 * builds base stats and then enchant stats under shuxingUI, with an empty text row between them.
 */
using System.Collections.Generic;
using Assets.Scripts.Model_Scripts;
using UnityEngine;
using UnityEngine.UI;

public class ItemDuibiShow : MonoBehaviour
{
    public Image itemIcon;
    public Image pingzhi;
    public Text itemName;
    public Text shuoming;
    public Text shuxingP;
    public Text leixing;
    private Text zshuxing;
    private List<Text> shuxingList = new List<Text>();
    public RectTransform shuxingUI;

    public void ShowItem(Item it)
    {
        itemIcon.sprite = Resources.Load<Image>("Tubiao/" + it.Icon).sprite;
        pingzhi.sprite = Resources.Load<Image>("Tubiao/" + it.Pingzhistr).sprite;
        itemName.text = YuYanChange.Instanc.Y_Item[it.ID]+(it.Level>0?"  +"+it.Level+"":string.Empty);
        // PingzhiColor must be "r,g,b" with each part from 0 to 255, e.g. "0,255,255" gives cyan
        // at full alpha. Any other form makes byte.Parse throw.
        string[] rgb = it.PingzhiColor.Split(',');
        itemName.color = new Color32(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]), 255);
        ItemShowManager.Inctanse.ItemLeixingTextShow(it.TypeByHero, ref leixing);


        if (it.Type == GameEunm.ItemType.Equip)
        {
            if (it.JichuShuxing.Count > 0)
            {
                
                ItemShowManager.Inctanse.GetShuxingPrefab(shuxingUI.transform, it.JichuShuxing,true);
            }
            
        
        }
        // The empty separator row is added for every item type, not only equipment.
        ItemShowManager.Inctanse.InstanshuxingText(shuxingUI.transform, string.Empty, true);
        if (it.Type == GameEunm.ItemType.Equip)
        {

            if (it.FumoShuxing.Count > 0)
            {

                ItemShowManager.Inctanse.GetShuxingPrefab(shuxingUI.transform, it.FumoShuxing,false);
            }


        }

    }
    public void Colsed()
    {
        for (int i = 0; i < shuxingList.Count; i++)
        {
            Destroy(shuxingList[i].gameObject);
        }
        shuxingList.Clear();
    }
}
