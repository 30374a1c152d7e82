using UnityEngine;
using UnityEngine.Advertisements;
using Assets.Scripts.Model_Scripts;

public delegate void GuanggaoRetrun();

/// <summary>
/// Shows a rewarded video ad and runs the ret callback. The last instance to run Awake is the one
/// returned by Instance.
/// </summary>
public class UnityAdsExample : MonoBehaviour
{
    private static UnityAdsExample _instanc;

    public static UnityAdsExample Instanc
    {
        get
        {
            return _instanc;
        }
    }

    public GuanggaoRetrun ret;
    void Awake()
    {
        _instanc = this;
    }

    // Implement a function for showing a rewarded video ad:
    public void ShowRewardedAd()
    { 
        if (Advertisement.IsReady())
        {
            // ret runs when the ad ends, and only if it was watched to the end (not skipped or
            // failed). If no ad is ready, a localized notice shows instead.
            ShowOptions options = new ShowOptions();
            options.resultCallback = result =>
            {
                if (result == ShowResult.Finished && ret != null)
                {
                    ret();
                }
            };
            Advertisement.Show(options);
        }
        else
        {
            UI_Manager.Instanc.GetTishixinxiui(YuYanChange.Instanc.Y_Other[40052]);
        }
    }
}
