/*
 * Shows gold, diamonds and stamina, and refills stamina over time while it is below 30. Once a
 * second, InitTiliHuifu adds the seconds since TiliStartTime to the carried remainder and grants
 * one point per 180 seconds, up to 30. Two hours or more away restores stamina to 30 at once.
 * Show(true) restarts the interval after stamina is spent.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class JinbiZuanshiTiliShow : MonoBehaviour
{

    public Text money;
    public Text zuanshi;
    public Text tili;
    public Text tiliTimeshow;
    private User u;
   /// <summary>
   /// Ticks copied from TiliStartTime; elapsed time is measured from this value.
   /// </summary>
   private TimeSpan startTime;
   private TimeSpan nowTime;
    private bool ishuifu;
    private int jiangetimeby;
    /// <summary>
    /// Seconds left over past the last whole 180-second step, carried into the next count.
    /// </summary>
    private int jiangetimeYushu;
    private int jiangetime;

    // Use this for initialization
    void Start()
    {
         u= UserManager.Instance.U;
        Show();
        // The once-a-second tick starts only below the cap of 30.
        if (u.Tili<30)
        {
            startTime = new TimeSpan(u.TiliStartTime.Ticks);
                ishuifu = true;
            InvokeRepeating("InitTiliHuifu", 0, 1);
        }
        
    }
    /// <summary>
    /// 显示金币
    /// </summary>
    public void Show(bool istili=false)
    {
        money.text = u.Gold.ToString();
        zuanshi.text = u.Zuanshi.ToString();
        tili.text = u.Tili.ToString();
        if (istili)
        {


        // Using stamina restarts the 180-second interval from now, without the carried seconds,
        // and starts the once-a-second tick if it is not already running.
        u.TiliStartTime = DateTime.Now;
            startTime = new TimeSpan(u.TiliStartTime.Ticks);
            jiangetimeYushu = 0;

            if (!ishuifu)
            {

            InvokeRepeating("InitTiliHuifu", 0, 1);
            ishuifu = true;
            }
        }

    }

    public void AddTili()
    {
        tili.text = u.Tili.ToString();
    }
    /// <summary>
    /// 体力恢复
    /// </summary>
    public void InitTiliHuifu()
    {
        // Counts only when the start time is not in the future.
        if (DateTime.Compare(u.TiliStartTime, DateTime.Now) <= 0)
        {
            nowTime = new TimeSpan(DateTime.Now.Ticks);
            // Duration makes the difference positive whichever time comes first.
            TimeSpan d = startTime.Subtract(nowTime).Duration();
            if (d.Days >= 1 || d.Hours >=2)
            {
                u.TiliHuifuNumber = 0;
                u.Tili = 30;
                CancelInvoke();
                ishuifu = false;
                TimeShow();
            }
            else
            {
                 jiangetime = d.Hours * 3600 + d.Minutes * 60 + d.Seconds;
                jiangetimeby = jiangetimeYushu + jiangetime;
                if (jiangetimeby>=180)
                {
                    u.TiliStartTime = DateTime.Now;
                    startTime= new TimeSpan(u.TiliStartTime.Ticks);
                    // For example, 400 elapsed seconds plus 20 carried gives 420, which adds 2
                    // points and carries 60.
                    u.Tili += jiangetimeby / 180;
                    jiangetimeYushu = jiangetimeby % 180;

                    if (u.Tili>=30)
                    {
                        u.Tili = 30;
                        CancelInvoke();
                        ishuifu = false;

                    }
                }
                TimeShow();
            }
            Show();
        }
    }
    private void TimeShow()
    {
        int shengyu;
       // Seconds until the next point, shown as m:ss; 170 shows "2:50" and 65 shows "1:05".
       shengyu= 180 - jiangetimeby % 180;
        if (shengyu%60>=10)
        {
        tiliTimeshow.text =(shengyu / 60)+":"+(shengyu % 60);
        }
        else
        {
            tiliTimeshow.text = (shengyu / 60) + ":0" + (shengyu % 60);
        }
        if (u.Tili>=30)
        {
            tiliTimeshow.text = "00:00";

            jiangetimeby = 0;
            jiangetimeYushu = 0;
        }
    }

}
