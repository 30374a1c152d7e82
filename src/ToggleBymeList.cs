/*
 * Keeps exactly one ToggleByme in the list selected, with Start selecting the entry at index 0.
 */
using System.Collections.Generic;
using UnityEngine;


public class ToggleBymeList : MonoBehaviour {
    /// <summary>
    /// toggle按钮
    /// </summary>
    public List<ToggleByme> ToggleList;

    void Start() {
        //进入游戏时激活第一个按钮   
        ClikeButton(0);
    }

    /// <summary>
    /// Calls Xuaanze on the entry at index and Quxiaoxuanze on every other entry. An index outside
    /// 0..Count-1 deselects all of them, and an empty list does nothing.
    /// </summary>
    public void ClikeButton(int index)
    {
        //遍历里面的每个按钮
        for (int i = 0; i < ToggleList.Count; i++) {

            if (i == index) {
                //激活按钮
                ToggleList[i].Xuaanze();
            }
            //如果不是当前的按钮
            else {
                //取消点亮
                ToggleList[i].Quxiaoxuanze();
            
            }
        
        }

    
    }





}
