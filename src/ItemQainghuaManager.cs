/*
 * Hosts the choice screen for strengthening an item and shows one sub-panel at a time.
 * OpenDuanzaoUI and OpenZhuanyiUI first destroy any panel already open, then hide xuanzeUI and
 * show the back button. Each then instantiates its prefab as a child at zero position and unit
 * scale and sets ItemShowManager.showUItype. ZiUifanhui destroys the panel, restores the choice
 * screen and sets showUItype back to ShuxingUI.
 */
using Assets.Scripts.Model_Scripts;
using UnityEngine;

public class ItemQainghuaManager : MonoBehaviour
{
    public GameObject xuanzeUI;
    public ItemShengjiManager itemshengjiUI;
    public ItemFumoManager itemfumoUI;
    public DuanzaoShowManager duanzaoUI;
    public ShengjiZhuanyi zhuanyiUI;
    public GameObject fanhuiButton;
    public Item item;
    /// <summary>
    /// Holds the single open sub-panel so the next open or the back button can destroy it first.
    /// </summary>
    public GameObject instantiateUI;
    void Start()
    {
        UI_Manager.Instanc.PlayAudio();
    }
    public void Qianghua(Item it)
    {
        item = it;
    }

    public void OpenDuanzaoUI()
    {
        UI_Manager.Instanc.PlayAudio();
        if (instantiateUI!=null)
        {
            Destroy(instantiateUI.gameObject);
        }
        xuanzeUI.gameObject.SetActive(false);
        fanhuiButton.SetActive(true);
      instantiateUI=  Instantiate(duanzaoUI).gameObject;
        // The panel is parented under this object before its local position and scale are reset,
        // so it sits at this object's origin at its natural size.
        instantiateUI.transform.SetParent(this.transform);
        instantiateUI.transform.localPosition = Vector3.zero;
        instantiateUI.transform.localScale = Vector3.one;

        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.Duanzao;
    }

    public void OpenZhuanyiUI()
    {
        UI_Manager.Instanc.PlayAudio();
        if (instantiateUI != null)
        {
            Destroy(instantiateUI.gameObject);
        }
        xuanzeUI.gameObject.SetActive(false);
        fanhuiButton.SetActive(true);
        instantiateUI = Instantiate(zhuanyiUI).gameObject;
        instantiateUI.transform.SetParent(this.transform);
        instantiateUI.transform.localPosition = Vector3.zero;
        instantiateUI.transform.localScale = Vector3.one;

        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShengjiZhuanyi;
    }


    public void ZiUifanhui()
    {
        UI_Manager.Instanc.PlayAudio();
        if (instantiateUI != null)
        {
            Destroy(instantiateUI.gameObject);
        }
        xuanzeUI.gameObject.SetActive(true);
        fanhuiButton.SetActive(false);
        ItemShowManager.Inctanse.showUItype = ItemShowManager.ItemShowUItype.ShuxingUI;
    }

}
