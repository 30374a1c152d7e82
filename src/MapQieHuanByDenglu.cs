/*
 * Opens a loading panel and loads a scene by build index, mirroring progress on the bar and hiding
 * the panel once loading finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapQieHuanByDenglu : MonoBehaviour {  

    public GameObject qiehuanUI;
    public Image tiao;
    private AsyncOperation ao;
    
    void Update()
    {
        if(ao!=null && !ao.isDone)
        {
            tiao.fillAmount = ao.progress;
        }
        else if (qiehuanUI.activeSelf)
        {          
                qiehuanUI.SetActive(false);
            
        }
    }

    //初始地图方法
    public void QiehuanMap(int mapid)
    {
        //2.打开切换图
        qiehuanUI.SetActive(true);
        ao = SceneManager.LoadSceneAsync(mapid);
    }
}
