/*
 * Passes the on/off states of the four quality toggles to ItemCaseManager.QDyijianfenjie, then
 * hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class FenJieUI : MonoBehaviour {

    public Toggle pz1;
    public Toggle pz2;
    public Toggle pz3;
    public Toggle pz4;

    public void Fenjie()
    {
        ItemCaseManager.Inctanse.QDyijianfenjie(pz1.isOn, pz2.isOn, pz3.isOn, pz4.isOn);
        Closed();
    }
    public void Closed()
    {
        gameObject.SetActive(false);
    }
	
}
