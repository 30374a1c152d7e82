/*
 * Shows a countdown buff icon. A mask image drains from full to empty over skillnumber seconds,
 * and a text shows the whole seconds left. When the time runs out, the object destroys itself.
 */
using Assets.Scripts.Model_Scripts;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KuangdongBuffImage : MonoBehaviour
{
    public KuangdongSkill.KuangdongSkillType type;
    public Image icon;
    public Image iconZhezhao;
    public Text number;
    public float skillnumber;
    private float skillmaxnumber;

    void Start()
    {
        // Keeps the starting duration as the divisor for the fill ratio. A start of zero or less
        // destroys the icon on the first Update.
        skillmaxnumber = skillnumber;
        InvokeRepeating("ChangeNumber", 0, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (skillnumber > 0)
        {
            skillnumber -= Time.deltaTime;
            iconZhezhao.fillAmount = skillnumber / skillmaxnumber;
        }
        else
        {
            Destroy(gameObject);
            // Only the three _me types are removed from the UI manager's bufflist. Destroy takes
            // effect at the end of the frame, so this line still runs.
            if (type == KuangdongSkill.KuangdongSkillType.Beidian_me || type == KuangdongSkill.KuangdongSkillType.Jiansu_me || type == KuangdongSkill.KuangdongSkillType.Xuanyun_me)
            {
                KuangdongManager.Instance.uimanager.bufflist.Remove(this);
            }
        }
    }
    public void ChangeNumber()
    {
        // The cast truncates, so 2.7 seconds shows as 2. The InvokeRepeating set in Start
        // refreshes this once a second.
        number.text = (int)skillnumber + "";
    }
}
