/*
 * Runs the storage chest UI. Start places each stored item into the slot at ItemPos minus 100,
 * switches item display to chest mode and plays audio. TianJiaItem moves an item from the bag into
 * storage by merging it into a matching stack or taking the first empty slot, and it reports a
 * full chest. TiquItem moves an item back to the bag and frees its slot only if the bag accepts
 * it.
 */
using Assets.Scripts.Model_Scripts;
using static Assets.Scripts.Model_Scripts.GameEunm;
using System.Collections.Generic;
using UnityEngine;

public class ChuCunXiangManager : MonoBehaviour {

    private User u;
    public List<ItemCase> chucunxiangList = new List<ItemCase>();

    void Start()
    {
        u = UserManager.Instance.U;
        for (int i = 0; i < u.UserChuCunXiang.Count; i++)
        {
            // ItemPos 100 maps to slot 0, so chucunxiangList needs an entry for every stored
            // position.
            chucunxiangList[u.UserChuCunXiang[i].ItemPos - 100].item = u.UserChuCunXiang[i];
            chucunxiangList[u.UserChuCunXiang[i].ItemPos - 100].Show();
        }

        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.Chucunxiang;

        UI_Manager.Instanc.PlayAudio();
    }

    public void TianJiaItem(Item it)
    {
        bool isHave=false;
        // Equipment never merges and always needs its own slot.
        if (it.Type != ItemType.Equip)
        {
            foreach (ItemCase caseitem in chucunxiangList)
            {
                // The 9999 test looks at the stack before adding. A stack at 9998 that receives 5
                // becomes 10003.
                if (caseitem.item!=null&&caseitem.item.ID == it.ID && caseitem.item.Count < 9999)
                {
                    caseitem.item.Count += it.Count;
                    caseitem.Show();
                    isHave = true;

                    // After a merge the item is removed from the bag.
                    ItemCaseManager.Inctanse.DeleteItem(it);
                    break;
                }
            }
        }

        if (!isHave)
        {
            // The limit counts stored items, so the 36th is refused with a message.
            if (u.UserChuCunXiang.Count < 35)
            {
                u.UserChuCunXiang.Add(it);
                for (int i = 0; i < chucunxiangList.Count; i++)
                {
                    if (chucunxiangList[i].item == null)
                    {
                        chucunxiangList[i].item = it;
                        chucunxiangList[i].Show();
                        // Records the slot as ItemPos, for example slot 3 becomes 103, which
                        // matches the mapping used in Start.
                        it.ItemPos = (short)(i + 100);
                        break;
                    }
                }
                ItemCaseManager.Inctanse.DeleteItem(it);
            }
            else
            {
                UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40001]);
            }
        }
    }

    public void TiquItem(Item it)
    {
        // If AddNewItem returns false, the item stays in storage untouched.
        bool isHave=ItemCaseManager.Inctanse.AddNewItem(it);
        if (isHave)
        {
            for (int i = 0; i < chucunxiangList.Count; i++)
            {
                if (chucunxiangList[i].item == it)
                {
                    chucunxiangList[i].Clear();
                    u.UserChuCunXiang.Remove(it);
                    break;
                }
            }
        }
    }

}
