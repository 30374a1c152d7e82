/*
 * Regenerates stats for the three heroes held by HeroManager. Two seconds after Start it caches
 * their Hero objects, subscribes to UserManager's attribute-change events and starts repeating
 * timers. Every 3 seconds each living hero's "10224" value grows. hero1 and hero3 each gain one
 * "10226" point per interval, and that interval is derived from their own NnengLhuifu. Each change
 * is reported through UserManager.HeroChangeShuxingByEvent, and the subscribed events re-time the
 * "10226" ticks when a Nengliang update arrives.
 */
using Assets.Scripts.GameManager;
using Assets.Scripts.Model_Scripts;
using UnityEngine;

public class HeroZidongHuifu : MonoBehaviour
{
    private Hero hero1;
    private Hero hero2;
    private Hero hero3;

	void Start ()
    {
        // Invoke and InvokeRepeating find methods by their string names, so renaming any of these
        // methods silently stops its timer.
        Invoke("StartHuifu", 2f);
	}

    private void StartHuifu()
    {
        hero1 = HeroManager.Instance.hero1.hero;
        hero2 = HeroManager.Instance.hero2.hero;
        hero3 = HeroManager.Instance.hero3.hero;
        UserManager.Instance.OnTankeShuxingChange += OnTankeShuxingChange;
        UserManager.Instance.OnZhiliaoshuxingChange += OnjinglingShuxingChange;

        TankeNenglianghuifuChange();
        JinglingNenglianghuifu();
        InvokeRepeating("HPhuifu", 0f, 3f);
    }


    void OnDestroy()
    {
        UserManager.Instance.OnTankeShuxingChange -= OnTankeShuxingChange;
        UserManager.Instance.OnZhiliaoshuxingChange -= OnjinglingShuxingChange;
    }

    public void OnTankeShuxingChange(GameEunm.UpdataShuxing shuxing)
    {
        // Only All and Nengliang updates re-time the tick; other attribute changes keep the
        // current interval.
        if (shuxing == GameEunm.UpdataShuxing.All || shuxing == GameEunm.UpdataShuxing.Nengliang)
        {
            TankeNenglianghuifuChange();
        }
    }

    public void OnjinglingShuxingChange(GameEunm.UpdataShuxing shuxing)
    {
        if (shuxing == GameEunm.UpdataShuxing.All || shuxing == GameEunm.UpdataShuxing.Nengliang)
        {
            JinglingNenglianghuifu();
        }
    }

    private void TankeNenglianghuifuChange()
    {
        // Cancelling first keeps a single repeating timer; without it each attribute event would
        // add another. The interval is NnengLhuifu tenths of a second, so 30 gives one point every
        // 3 seconds.
        CancelInvoke("Hero1Nenglianghuifu");
        InvokeRepeating("Hero1Nenglianghuifu", hero1.NnengLhuifu * 0.1f, hero1.NnengLhuifu * 0.1f);
    }

    private void JinglingNenglianghuifu()
    {
        CancelInvoke("Hero3Nenglianghuifu");
        InvokeRepeating("Hero3Nenglianghuifu", hero3.NnengLhuifu * 0.1f, hero3.NnengLhuifu * 0.1f);

    }

    private void OnJisuShuxingChange()
    {
        
    }

    private void OnHuifuShuxingChange()
    {
        
    }

    private void Hero1Nenglianghuifu()
    {
        if (HeroManager.Instance.hero1.starttype != PlayerMove.StartType.Die)
        {
            // The value climbs by one per tick and stops once it reaches 5; dead heroes get no
            // tick.
            if (hero1.Shuxing["10226"] < 5)
            {
                hero1.Shuxing["10226"]++;
                UserManager.Instance.HeroChangeShuxingByEvent(Hero.HeroType.Tanke, GameEunm.UpdataShuxing.Nengliang);
            }

        }
    }

    private void Hero3Nenglianghuifu()
    {
        if (HeroManager.Instance.hero3.starttype != PlayerMove.StartType.Die)
        {
            if (hero3.Shuxing["10226"] < 5)
            {
                hero3.Shuxing["10226"]++;
                UserManager.Instance.HeroChangeShuxingByEvent(Hero.HeroType.Zhiliao, GameEunm.UpdataShuxing.Nengliang);
            }
        }
    }


    private void HPhuifu()
    {
        if (HeroManager.Instance.hero1.starttype != PlayerMove.StartType.Die)
        {
            if (hero1.Shuxing["10224"] < hero1.Hp)
            {
                // Each tick adds three times the "10011" value and then clamps to Hp: with Hp 100,
                // current 95 and "10011" 4, the sum 107 is cut back to 100.
                hero1.Shuxing["10224"] += hero1.Shuxing["10011"] * 3;
                if (hero1.Shuxing["10224"] > hero1.Hp)
                {
                    hero1.Shuxing["10224"] = hero1.Hp;
                }
                UserManager.Instance.HeroChangeShuxingByEvent(hero1.Type, GameEunm.UpdataShuxing.Hp);
            }
        }

        if (HeroManager.Instance.hero2.starttype != PlayerMove.StartType.Die)
        {
            if (hero2.Shuxing["10224"] < hero2.Hp)
            {
                hero2.Shuxing["10224"] += hero2.Shuxing["10011"] * 3;
                if (hero2.Shuxing["10224"] > hero2.Hp)
                {
                    hero2.Shuxing["10224"] = hero2.Hp;
                }
                UserManager.Instance.HeroChangeShuxingByEvent(hero2.Type, GameEunm.UpdataShuxing.Hp);
            }
        }

        if (HeroManager.Instance.hero3.starttype != PlayerMove.StartType.Die)
        {
            if (hero3.Shuxing["10224"] < hero3.Hp)
            {
                hero3.Shuxing["10224"] += hero3.Shuxing["10011"] * 3;
                if (hero3.Shuxing["10224"] > hero3.Hp)
                {
                    hero3.Shuxing["10224"] = hero3.Hp;
                }
                UserManager.Instance.HeroChangeShuxingByEvent(hero3.Type, GameEunm.UpdataShuxing.Hp);
            }
        }

        // The HP display refreshes on every tick, even when no hero changed.
        UI_Manager.Instanc.shuxingshow.HpShow();
    }
}
