/*
 * Help panel with a main menu and four topic pages. Each Open method shows one page plus the back
 * button and hides the menu. Fanhui hides every open page and brings the menu back, and Guanbi
 * destroys the whole panel.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour {

    public GameObject zhuUI;
    public GameObject tiejiangpu;
    public GameObject kuangdong;
    public GameObject jinengta;
    public GameObject chuansongmen;

    public GameObject fanhui;

    public void Guanbi()
    {
        // The panel is destroyed rather than hidden, so HelpUIManager.Open creates a new copy each
        // time.
        Destroy(this.gameObject);
    }
    public void Fanhui()
    {
        zhuUI.SetActive(true);
        fanhui.SetActive(false);
        if (tiejiangpu.activeSelf == true)
        {
            tiejiangpu.SetActive(false);
        }
        if (kuangdong.activeSelf == true)
        {
            kuangdong.SetActive(false);
        }
        if (jinengta.activeSelf == true)
        {
            jinengta.SetActive(false);
        }
        if (chuansongmen.activeSelf == true)
        {
            chuansongmen.SetActive(false);
        }
    }
    public void OpenTie()
    {
        tiejiangpu.SetActive(true);
        fanhui.SetActive(true);
        zhuUI.SetActive(false);
    }
    public void OpenKuang()
    {
        kuangdong.SetActive(true);
        fanhui.SetActive(true);
        zhuUI.SetActive(false);
    }
    public void OpenJieng()
    {
        jinengta.SetActive(true);
        fanhui.SetActive(true);
        zhuUI.SetActive(false);
    }
    public void OpenChuan()
    {
        chuansongmen.SetActive(true);
        fanhui.SetActive(true);
        zhuUI.SetActive(false);
    }

}
