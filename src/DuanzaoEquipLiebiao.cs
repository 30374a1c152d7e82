/*
 * List entry that passes itself to the DuanzaoShowManager five parents up on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuanzaoEquipLiebiao : MonoBehaviour {
    public Text Name;
    public int dzid;
    public void Cilke()
    {
        transform.parent.parent.parent.parent.parent.GetComponent<DuanzaoShowManager>().DuanzaoShow(this);
    }
}
