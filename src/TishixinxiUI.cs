using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示信息: a short notice that removes itself after a while
/// </summary>
public class TishixinxiUI : MonoBehaviour
{
    public Text text;

    void Start()
    {
        Destroy(gameObject, 1.5f);//显示一会儿后消失
    }
}
