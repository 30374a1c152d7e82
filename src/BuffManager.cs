/*
 * Attaches buff icons to monsters and heroes and merges repeats. Each method looks through the
 * target's buffList for an entry with the same buff ID. If it finds one, it raises count when the
 * buff stacks, keeps the larger UserNumber and restarts the icon with the new Time. If it finds
 * none, it clones a prefab under a UI container, fills it in and adds it to the list. The
 * singleton is published in Awake, and the buff field holds the icon created most recently.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuffManager : MonoBehaviour {

    public static BuffManager Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Set in Awake, so Instance is null until this component wakes, and a later BuffManager
    /// replaces it.
    /// </summary>
    private static BuffManager _instance;

    public BuffImae buffperfab;
    public BuffImae bossbuffperfab;
    /// <summary>
    /// Overwritten each time a new icon is created.
    /// </summary>
    public BuffImae buff;


    public GameObject zsparent;
    public GameObject jlparent;
    public GameObject snparent;

    public GameObject mubiaoparent;
    public List<Image> buffIconList = new List<Image>();


    void Awake()
    {
        _instance = this;
    }

    public void BuffToMonster(MonsterMove mo, Buff buff2)
    {
        bool isHave = false;

        for (int i = 0; i < mo.buffList.Count; i++)
        {
            if (mo.buffList[i].buff.ID == buff2.ID)
            {
                // Only stacking buffs raise the count, for example 2 to 3. A non-stacking repeat
                // just refreshes the icon.
                if (buff2.isDiejia)
                {
                    mo.buffList[i].count++;
                }
                // Keeps the stronger value on the existing entry. With 5 held, an incoming 8 makes
                // it 8 and an incoming 3 leaves it at 5.
                if (mo.buffList[i].buff.UserNumber < buff2.UserNumber)
                {
                    mo.buffList[i].buff.UserNumber = buff2.UserNumber;
                }
                // Restarts the existing icon with the incoming buff's Time.
                mo.buffList[i].Show(buff2.Time);
                isHave = true;
                break;
            }
        }

        if (!isHave)
        {
            // Monster icons use the boss prefab and all go under the single mubiaoparent
            // container.
            buff = Instantiate(bossbuffperfab);
            buff.transform.SetParent(mubiaoparent.transform);
            // Resetting local position and scale after SetParent puts the icon at the container's
            // origin with unit scale.
            buff.transform.localPosition = Vector3.zero;
            buff.transform.localScale = Vector3.one;
            buff.ismubiao = true;

            buff.mo = mo;
            buff.count = 1;
            buff.buff = buff2;
            buff.Show();

            mo.buffList.Add(buff);
        }
    }

    public bool BuffToPlater(PlayerMove pm,Buff buff2)
    {
        bool isHave = false;

        for (int i = 0; i < pm.buffList.Count; i++)
        {
            if (pm.buffList[i].buff.ID == buff2.ID)
            {
                if (buff2.isDiejia)
                {
                    pm.buffList[i].count++;
                }
                if (pm.buffList[i].buff.UserNumber < buff2.UserNumber)
                {
                    pm.buffList[i].buff.UserNumber = buff2.UserNumber;
                }
                pm.buffList[i].Show(buff2.Time);
                isHave = true;
                buff2 = null;
                break;
            }
        }

        if (!isHave)
        {
            buff = Instantiate(buffperfab);
            // The container depends on the hero type. Any other type skips SetParent and leaves
            // the clone where Instantiate placed it.
            switch (pm.heronameType)
            {
                case Hero.HeroNameEnum.Zhanshi:
                    buff.transform.SetParent(zsparent.transform);
                    break;
                case Hero.HeroNameEnum.Shuangnu:
                    buff.transform.SetParent(snparent.transform);
                    break;
                case Hero.HeroNameEnum.Jingling:
                    buff.transform.SetParent(jlparent.transform);
                    break;
                default:
                    break;
            }
            buff.transform.localPosition = Vector3.zero;
            buff.transform.localScale = Vector3.one;
            buff.ismubiao = false;

            buff.buff = buff2;
            buff.pm = pm;
            buff.count = 1;
            buff.Show();

            pm.buffList.Add(buff);
        }

        // True when an existing entry was refreshed, false when a new icon was made.
        return isHave;

    }
}
