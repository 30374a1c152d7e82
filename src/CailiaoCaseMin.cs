/*
 * Fills the huadong content with one CailiaoCase copy per matching item in the current user's
 * UserItemList, in list order. The first overload matches items that share it's Equiptype and
 * TypeByHero, excluding it itself; the second matches items of one ItemType. Each copy is parented
 * under huadong at scale 1, given the display mode, and then shown with its item. Des removes this
 * whole object.
 */
using UnityEngine;
using Assets.Scripts.Model_Scripts;
public class CailiaoCaseMin : MonoBehaviour
{
    User u;
    public RectTransform huadong;
    public CailiaoCase cailiaocase;
    /// <summary>
    /// 显示一排货架
    /// </summary>
    /// <param name="it"></param>
    /// <param name="type"></param>
    public void XuanzeCailiaoCaseListShow(Item it, CailiaocaseShowType type)
    {
        u = UserManager.Instance.U;
        int count = 0;
        for (int i = 0; i < u.UserItemList.Count; i++)
        {
            if (u.UserItemList[i].Equiptype == it.Equiptype && u.UserItemList[i] != it && u.UserItemList[i].TypeByHero == it.TypeByHero)
            {
                count++;
                CailiaoCase cc = Instantiate(cailiaocase);
                cc.transform.SetParent(huadong.transform);
                cc.transform.localScale = new Vector3(1, 1, 1);
                cc.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                // type is set before Show is called, so Show already sees the display mode.
                cc.type = type;
                cc.Show(u.UserItemList[i]);
                // Cases sit three to a row and nine fit, so the content grows 56 taller at the
                // 10th, 13th and 16th case: 10 matches add 56, and 13 add 112.
                if (count > 9 && count % 3 == 1)
                {
                    huadong.sizeDelta = new Vector2(huadong.sizeDelta.x, huadong.sizeDelta.y + 56);
                }
            }
        }
    }
    /// <summary>
    /// 显示一排货架
    /// </summary>
    /// <param name="type"></param>
    /// <param name="type2"></param>
    public void XuanzeCailiaoCaseListShow(GameEunm.ItemType type, CailiaocaseShowType type2)
    {
        u = UserManager.Instance.U;
        int count = 0;
        for (int i = 0; i < u.UserItemList.Count; i++)
        {
            if (u.UserItemList[i].Type == type)
            {
               
                count++;
                CailiaoCase cc = Instantiate(cailiaocase);
                cc.transform.SetParent(huadong.transform);
                cc.transform.localScale = new Vector3(1, 1, 1);
                cc.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                cc.type = type2;
                cc.Show(u.UserItemList[i]);
                if (count > 9 && count % 3 == 1)
                {
                    huadong.sizeDelta = new Vector2(huadong.sizeDelta.x, huadong.sizeDelta.y + 56);
                }
            }
        }
    }
    public void Des()
    {
        Destroy(this.gameObject);
    }
    public enum CailiaocaseShowType
    {
        ZhuangbeiShengji,
        XuanzeChutou,
        XuanzeBeiShengjiItem,
        Show,
        Null
    }
}
