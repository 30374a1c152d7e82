/*
 * Holds the game's localized text. On Awake it registers itself as the shared instance and fills
 * five id-to-text dictionaries from tab-separated text assets, using the column chosen by
 * YYbianhao. ChangeYy rebuilds those dictionaries with the current column. It then pushes strings
 * from the caller's dictionary into the linked pause, bag and item labels and into other screens'
 * text components. Callers set YYbianhao before calling ChangeYy, so the tables and on-screen
 * labels switch together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YuYanChange : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Awake, so Instanc stays null until then, and a later Awake on another copy
    /// replaces it.
    /// </summary>
    private static YuYanChange _instanc;

    public bool isxuanzeYY;

    public TextAsset shuxingText;
    public TextAsset monsterText;
    public TextAsset itemText;
    public TextAsset otherText;
    public TextAsset skillText;
    public Dictionary<int, string> Y_shuxingDict = new Dictionary<int, string>();
    public Dictionary<int, string> Y_Monster = new Dictionary<int, string>();
    public Dictionary<int, string> Y_Item = new Dictionary<int, string>();
    public Dictionary<int, string> Y_Other = new Dictionary<int, string>();
    public Dictionary<int, string> Y_Skill = new Dictionary<int, string>();

    /// <summary>
    /// Chooses the text column for all five tables; Awake and ChangeYy load them with it.
    /// </summary>
    public int YYbianhao = 2;

    public Text zanting_jixuyouxi;
    public Text zanting_huicheng;
    public Text zanting_tuichuyouxi;
    public Text zanting_youxizanting;


    public Text beibao_zhengli;
    public Text itemshow_sszhuangbei;
    public Text itemshow_shiyong;
    public Text itemshow_dazao;
    public Text itemshow_shanchu;
    public Text itemshow_xiexia;
    public Text itemshow_xuanze;
    public Text itemshow_chucun;
    public Text itemshow_tiqu;
    public Text itemshow_hecheng;
    public Text itemshow_fenjie;
    public Text itemshow_fumo;

    public Text pz1text;
    public Text pz2text;
    public Text pz3text;
    public Text pz4text;

    public Text biaoti;
    public Text fenjie;
    public Text yijianfenjie;

    public Duanzao_YuyanChange duanzao_text;
    public Fumo_YuyanChange fumo_text;
    public Shengji_YuanChange shengji_text;
    public ShengjiZY_YuanChange shengjizy_text;
    public Tiejiangpu_YuanChange tiejiangpu_text;
    public KuangdongUITextChange kuangdongui_text;
    public WordMapChangeText wordmap_text;
    public HelpYuanYanChange help_text;
    public CailiaoHechengManager cailiaohecheng_text;
    public BuyBuffManager buybuff_text;
    public ShoppingManger shop_text;
    public KuangdongUImanager kdui_text;

    public static YuYanChange Instanc => _instanc;

    private void Awake()
    {
        // Registering first lets other scripts reach Instanc even if a table fails to parse below.
        _instanc = this;
        InitShuxingText();
        InitMonsterText();
        InitItemText();
        InitOtherText();
        InitSkillText();
    }

    /// <summary>
    /// Each line from Tools.GetTextArray is split on tabs, and column 0 must parse as an int key.
    /// Each row needs at least YYbianhao+1 columns. For example, with YYbianhao 2 the row "5\tA\tB"
    /// maps 5 to "B". A repeated id makes Add throw.
    /// </summary>
    private void InitShuxingText()
    {
        string[] shunxingstrs = Tools.GetTextArray(shuxingText);
        for (int i = 0; i < shunxingstrs.Length; i++)
        {
            string[] strs = shunxingstrs[i].Split('\t');
            Y_shuxingDict.Add(int.Parse(strs[0]), strs[YYbianhao]);
        }
    }
    /// <summary>
    /// Uses the same row format and rules as InitShuxingText, feeding Y_Monster, and the next three
    /// methods do likewise for items, other text and skills.
    /// </summary>
    private void InitMonsterText()
    {
        string[] monsterstrs = Tools.GetTextArray(monsterText);
        for (int i = 0; i < monsterstrs.Length; i++)
        {
            string[] strs = monsterstrs[i].Split('\t');
            Y_Monster.Add(int.Parse(strs[0]), strs[YYbianhao]);
        }
    }
    private void InitItemText()
    {
        string[] itemstrs = Tools.GetTextArray(itemText);
        for (int i = 0; i < itemstrs.Length; i++)
        {
            string[] strs = itemstrs[i].Split('\t');
            Y_Item.Add(int.Parse(strs[0]), strs[YYbianhao]);
        }
    }
    private void InitOtherText()
    {
        string[] otherstrs = Tools.GetTextArray(otherText);
        for (int i = 0; i < otherstrs.Length; i++)
        {
            string[] strs = otherstrs[i].Split('\t');
            Y_Other.Add(int.Parse(strs[0]), strs[YYbianhao]);
        }
    }

    private void InitSkillText()
    {
        string[] skillstrs = Tools.GetTextArray(skillText);
        for (int i = 0; i < skillstrs.Length; i++)
        {
            string[] strs = skillstrs[i].Split('\t');
            Y_Skill.Add(int.Parse(strs[0]), strs[YYbianhao]);
        }
    }

    /// <summary>
    /// 设置语言包内容
    /// </summary>
    /// <param name="dict"></param>
    public void ChangeYy(Dictionary<int, string> dict)
    {
        // 按选中的语言列重新读五张表
        Y_shuxingDict.Clear();
        // The tables must be emptied before the Init calls below, since Dictionary.Add throws on a
        // key already present.
        Y_Monster.Clear();
        Y_Item.Clear();
        Y_Other.Clear();
        Y_Skill.Clear();
        InitShuxingText();
        InitMonsterText();
        InitItemText();
        InitOtherText();
        InitSkillText();
        // Labels update only after the five tables are rebuilt, and dict is the caller's own
        // table, not one of the five.
        Change(dict);
    }

    /// <summary>
    /// Every id read here must be in dict, or the indexer throws KeyNotFoundException and the
    /// remaining labels keep their old text. Each Text field must also be assigned.
    /// </summary>
    private void Change(Dictionary<int, string> dict)
    {
        zanting_jixuyouxi.text = dict[10107];
        zanting_huicheng.text = dict[10108];
        zanting_tuichuyouxi.text = dict[10109];
        zanting_youxizanting.text = dict[10106];

        beibao_zhengli.text = dict[10016];
        itemshow_sszhuangbei.text = dict[10228];
        itemshow_shiyong.text = dict[10110];
        itemshow_dazao.text = dict[10111];
        itemshow_shanchu.text = dict[10112];
        itemshow_xiexia.text = dict[10113];
        itemshow_xuanze.text = dict[10114];
        itemshow_chucun.text = dict[10115];
        itemshow_tiqu.text = dict[10116];
        itemshow_hecheng.text = dict[10117];
        // One string fills both the item panel's fenjie label and the standalone fenjie label.
        itemshow_fenjie.text = fenjie.text = dict[10118];
        itemshow_fumo.text= dict[10050];

        pz1text.text = dict[10029];
        pz2text.text = dict[10030];
        pz3text.text = dict[10031];
        pz4text.text = dict[10032];

        biaoti.text = dict[50011];
        yijianfenjie.text = dict[50012];

        // The same dict goes to each screen's text component, which applies its own ids. Any of
        // these fields left unassigned stops the sequence with a NullReferenceException.
        duanzao_text.YuanChange(dict);
        fumo_text.ChangeText(dict);
        shengji_text.ChangeText(dict);
        shengjizy_text.ChangeText(dict);
        tiejiangpu_text.ChangeText(dict);
        kuangdongui_text.ChangeText(dict);
        wordmap_text.ChangText(dict);
        help_text.ChangeYuyan(dict);
        cailiaohecheng_text.ChangeText(dict);
        buybuff_text.ChangeYuyan(dict);
        shop_text.ChangeText(dict);
        kdui_text.ChangeText(dict);
    }
}
