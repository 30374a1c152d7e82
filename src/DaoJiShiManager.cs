/*
 * Shows a whole-second countdown in a UI text. Jishikaishi starts it, Jishi ticks once a second
 * and hides the text at zero, and ClerJishi stops it early.
 */
using UnityEngine;
using UnityEngine.UI;

public class DaoJiShiManager : MonoBehaviour
{
    static DaoJiShiManager _instance;

    public Text daojishi;//倒计时

    int jishi;

    bool isjishi;

    public static DaoJiShiManager Instance
    {
        get
        {
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
    }
    public void Jishikaishi(int miao)
    {
        // A call made while a countdown is running is ignored, so the first duration wins.
        if (!isjishi)
        {
            daojishi.gameObject.SetActive(true);
            jishi = miao;
            InvokeRepeating("Jishi", 0, 1);
            isjishi = true;
        }
    }
    void Jishi()
    {
        // The first tick fires at once, so a start value of 300 shows 299 straight away and
        // reaches 0 after about 299 s.
        jishi--;
        daojishi.text = jishi + "";

        if (jishi <= 0)
        {
            daojishi.gameObject.SetActive(false);
            CancelInvoke("Jishi");
            isjishi = false;
        }
    }

    /// <summary>
    /// Hides and resets the value and cancels the repeating Jishi, so a restart runs one timer.
    /// </summary>
    public void ClerJishi()
    {
        CancelInvoke("Jishi");
        isjishi = false;
        daojishi.gameObject.SetActive(false);
        jishi = 0;
    }
}
