/*
 * Runs the start screen. On Start it reads the saved language code "YY" from PlayerPrefs, or
 * stores 2 and opens the picker on first launch, then builds textDict from one tab-separated
 * column of yuyanText and pushes it to yuyanUI and the button labels. Choosing a language only
 * records the code, and ChangeYuan applies and saves it. The screen also opens the settings and
 * save-deletion panels, and its start button switches maps through denglu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主界面ui
/// </summary>
public class StarGmaeUiManager : MonoBehaviour
{
    public Dictionary<int, string> textDict = new Dictionary<int, string>();
    public TextAsset yuyanText;
    public YuYanChange yuyanUI;
    public GameObject xuanzeyuyanUI;
    public MapQieHuanByDenglu denglu;
    public Toggle zhongwen;
    public Toggle yingyu;
    public Toggle hanwen;
    public Toggle riyu;
    public Toggle taiyu;
    public Toggle fayu;
    public Toggle fanti;
    public Toggle deyu;
    public Toggle eyu;
    public Text kaishi;
    public Text xuanzeyuyan;
    /// <summary>
    /// The language code is used as the column index into each line of yuyanText.
    /// </summary>
    private int yuyanBianhao = 2;
    private bool isyouYuyan;
    public AudioSource au;
    public Text shanchushuju;
    public Text queding;
    public Text quxiao;
    public GameObject shanchuUI;
    public GameObject shezhiUI;

    void Start()
    {
        // GetInt returns 0 for a missing key, so a first launch saves 2 and shows the picker. In
        // that branch yuyanUI.YYbianhao is not set here.
        if (PlayerPrefs.GetInt("YY") == 0)
        {
            PlayerPrefs.SetInt("YY", 2);
            isyouYuyan = false;
        }
        else
        {
            yuyanBianhao = PlayerPrefs.GetInt("YY");
            yuyanUI.YYbianhao = yuyanBianhao;
            isyouYuyan = true;
        }

        if (!isyouYuyan)
        {
            xuanzeyuyanUI.SetActive(true);
        }
        InitYuyan();
    }

    /// <summary>
    /// 选择语言
    /// </summary>
    /// <param name="i"></param>
    public void XuanzeYuyan(int i)
    {
        // Only records the choice; ChangeYuan applies it.
        yuyanBianhao = i;
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    private void InitYuyan()
    {
        InitYuyanDict();
        yuyanUI.ChangeYy(textDict);
        ChangeButtonText();
    }

    public void ChangeYuan()
    {
        // The text is rebuilt only when the code differs, but the picker closes either way.
        if (yuyanUI.YYbianhao != yuyanBianhao)
        {

            PlayerPrefs.SetInt("YY", yuyanBianhao);
            yuyanUI.isxuanzeYY = true;
            yuyanUI.YYbianhao = yuyanBianhao;

            InitYuyanDict();
            yuyanUI.ChangeYy(textDict);
            ChangeButtonText();
        }

        xuanzeyuyanUI.SetActive(false);
    }

    /// <summary>
    /// 初始化语言
    /// </summary>
    private void ChangeButtonText()
    {
        // Every key read here must be present in textDict, or the indexer throws.
        kaishi.text = textDict[10233];
        xuanzeyuyan.text = textDict[10234];
        shanchushuju.text = textDict[50025];
        queding.text = textDict[50027];
        quxiao.text = textDict[50028];
    }

    /// <summary>
    /// 开启修改语言界面
    /// </summary>
    public void OpenChangeYuanUI()
    {
        GuanbiShezhi();
        yuyanBianhao = yuyanUI.YYbianhao;
        xuanzeyuyanUI.SetActive(true);
        // Preselects the toggle for the current code; codes 8 and 9, and any code not listed,
        // leave the toggles as they are.
        switch (yuyanUI.YYbianhao)
        {
            case 1:
                zhongwen.isOn = true;
                break;
            case 2:
                yingyu.isOn = true;
                break;
            case 3:
                hanwen.isOn = true;
                break;
            case 4:
                riyu.isOn = true;
                break;
            case 5:
                taiyu.isOn = true;
                break;
            case 6:
                fanti.isOn = true;
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }

    /// <summary>
    /// 准备游戏开始按钮
    /// </summary>
    public void KaishiGame()
    {
        denglu.QiehuanMap(1);
    }

    /// <summary>
    /// 初始化语言
    /// </summary>
    private void InitYuyanDict()
    {
        if (textDict.Count > 0)
        {
            textDict.Clear();
        }
        string[] textArray = Tools.GetTextArray(yuyanText);
        for (int i = 0; i < textArray.Length; i++)
        {
            // Column 0 is the integer id and column YYbianhao is the text; for example,
            // "10233\tA\tB" with code 2 maps 10233 to B. A duplicate id makes Add throw.
            string[] array = textArray[i].Split('\t');
            textDict.Add(int.Parse(array[0]), array[yuyanUI.YYbianhao]);
        }
    }

    /// <summary>
    /// 打开删除存储数据界面
    /// </summary>
    public void OpenShanchuShuju()
    {
        shanchuUI.SetActive(true);
    }

    public void ShanchuShuju()
    {
        // Deletes every stored key, including "YY", so the next Start treats the game as a first
        // launch.
        PlayerPrefs.DeleteAll();
        GuanbiShanchuShuju();
    }

    public void GuanbiShanchuShuju()
    {
        shanchuUI.SetActive(false);
    }

    public void OpenShezhi()
    {
        shezhiUI.SetActive(true);
    }

    public void GuanbiShezhi()
    {
        shezhiUI.SetActive(false);
    }
}
