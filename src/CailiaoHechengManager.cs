/*
 * Combines a material stack at five source items per new item. HechengShow must run first. It
 * shows the source, builds the target through GetItem(it.ID + 1, 1) and sets the quantity bounds.
 * JiaJia, JianJian and Max move the quantity between 1 and max. HeCheng checks the stack, adds the
 * new items to the bag and then takes the source items away, clearing or refreshing that slot.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CailiaoHechengManager : MonoBehaviour {

    public ItemCase item_yuan;
    public ItemCase item_new;
    public Text count;

    private Item newitem;
    private int number;
    private int max;
    public Text zuida;
    public Text hecheng;

    public void ChangeText(Dictionary<int, string> d)
    {
        zuida.text = d[10102];
        hecheng.text = d[10117];
    }

    public void HechengShow(Item it)
    {
        item_yuan.item = it;
        item_yuan.Show();
        // The target is the next ID. For example, source 2001 yields 2002.
        newitem = ItemCaseManager.Inctanse.GetItem(it.ID + 1, 1);
        item_new.item = newitem;
        item_new.Show();
        number = 1;
        count.text = number + "";
        // Integer division: 14 gives 2 and 4 gives 0. With 0, number starts at 1, which is above
        // max, so JiaJia cannot raise it.
        max = it.Count / 5;
    }

    public void JiaJia()
    {        
        if (number < max)
        {
            number++;
            count.text = number + "";
        }
    }

    public void JianJian()
    {       
        if (number > 1)
        {
            number--;
            count.text = number + "";
        }
    }

    public void Max()
    {
        // Can set number to 0. HeCheng then rejects it.
        number = max;
        count.text = number + "";
    }

    public void HeCheng()
    {
        // Refused unless the stack still holds five for each one made.
        if (number < 1 || item_yuan.item.Count < number * 5)
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40022]);
            return;
        }
        // The quantity is written into the target item before it is handed to the bag.
        newitem.Count = number;
        bool isHeCheng=ItemCaseManager.Inctanse.AddNewItem(newitem);
        if (isHeCheng)
        {
            // Destroy takes effect at the end of the frame, so the rest of this method still runs.
            Clsed();
            // For example, 14 with number 2 leaves 4.
            item_yuan.item.Count = item_yuan.item.Count - number * 5;
            for (int i = 0; i < ItemCaseManager.Inctanse.ItemCaseList.Count; i++)
            {
                if (ItemCaseManager.Inctanse.ItemCaseList[i].item == item_yuan.item)
                {
                    // An emptied stack clears its slot and leaves the user's item list. Otherwise
                    // the slot redraws its new count.
                    if (item_yuan.item.Count == 0)
                    {
                        ItemCaseManager.Inctanse.ItemCaseList[i].Clear();
                        UserManager.Instance.U.UserItemList.Remove(item_yuan.item);
                    }
                    else
                    {
                        ItemCaseManager.Inctanse.ItemCaseList[i].Show();
                    }
                    break;
                }
            }
        }
    }

    public void Clsed()
    {
        Destroy(this.gameObject);
    }

}
