/*
 * Drives the start screen through launches on one save and checks that the language choice and the
 * deleted save behave as expected. It also checks what starting the game loads. Expected texts
 * come straight from the shipped tab-separated language tables through Cell, so the checks follow
 * the files rather than fixed strings. Each Launch restarts at scene 0 while PlayerPrefs persist,
 * so a second launch in the same test shows what the save kept.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start screen: language, deleting the save, starting the game.</summary>
public class StartTests : Play
{
    /// <summary>The text of id in column col of a shipped language table.</summary>
    static string Cell(string table, int id, int col)
    {
        // The first line of a table is a header and is skipped, and column 0 holds the id. First
        // throws if no row has that id, which fails the test.
        return File.ReadAllLines(Path.Combine(BuildSettings.TextFolder, "Yuyan", table))
            .Skip(1).Select(l => l.Split('\t')).First(c => c[0] == id.ToString())[col];
    }

    /// <summary>
    /// The property looks up the live manager on each use, so after a relaunch it returns the new
    /// instance.
    /// </summary>
    StarGmaeUiManager Start => Live<StarGmaeUiManager>();

    [Fact]
    public void FirstLaunchPicksLanguageAndKeepsIt()
    {
        Launch();
        // With a fresh save the language picker is shown. Choosing 1 and confirming stores YY = 1
        // and reloads every text dictionary from column 1.
        Assert.True(Start.xuanzeyuyanUI.activeSelf);
        Do("call StarGmaeUiManager.XuanzeYuyan 1");
        Do("call StarGmaeUiManager.ChangeYuan");
        Assert.False(Start.xuanzeyuyanUI.activeSelf);
        Assert.Equal(Cell("yuyanText.txt", 10233, 1), Start.kaishi.text);
        Assert.Equal(Cell("otherText.txt", 40030, 1), YuYanChange.Instanc.Y_Other[40030]);
        Assert.Equal(Cell("itemText.txt", 1010106, 1), YuYanChange.Instanc.Y_Item[1010106]);
        Assert.Equal(1, PlayerPrefs.GetInt("YY"));

        // On the second launch YY is already set, so the picker stays hidden and the texts come
        // back in language 1.
        Launch();
        Assert.False(Start.xuanzeyuyanUI.activeSelf);
        Assert.Equal(Cell("yuyanText.txt", 10233, 1), Start.kaishi.text);
        Assert.Equal(Cell("shuxingText.txt", 10002, 1), YuYanChange.Instanc.Y_shuxingDict[10002]);
        Assert.Equal(Cell("otherText.txt", 40048, 1), Live<XuetiaoManager>().mubiaotext.text);
        NoErrors();
    }

    [Fact]
    public void SettingsChangeLanguage()
    {
        Launch();
        // ChangeYuan with no choice keeps the default language. When the picker is reopened from
        // settings, yingyu is the toggle shown on.
        Do("call StarGmaeUiManager.ChangeYuan");
        Do("call StarGmaeUiManager.OpenShezhi");
        Do("call StarGmaeUiManager.OpenChangeYuanUI");
        Assert.False(Start.shezhiUI.activeSelf);
        Assert.True(Start.xuanzeyuyanUI.activeSelf);
        Assert.True(Start.yingyu.isOn);
        Do("call StarGmaeUiManager.XuanzeYuyan 6");
        Do("call StarGmaeUiManager.ChangeYuan");
        Assert.Equal(6, PlayerPrefs.GetInt("YY"));
        Assert.Equal(Cell("otherText.txt", 40021, 6), YuYanChange.Instanc.Y_Other[40021]);
        Assert.Equal(Cell("yuyanText.txt", 50027, 6), Start.queding.text);
    }

    [Fact]
    public void DeletingTheSaveMakesTheNextStartAFirstLaunch()
    {
        Launch();
        Do("call StarGmaeUiManager.XuanzeYuyan 1");
        Do("call StarGmaeUiManager.ChangeYuan");
        Do("call StarGmaeUiManager.OpenShanchuShuju");
        Assert.True(Start.shanchuUI.activeSelf);
        // Deleting empties the saved "User" string. The next launch then treats the save as new,
        // shows the picker again and has YYbianhao back at 2.
        Do("call StarGmaeUiManager.ShanchuShuju");
        Assert.False(Start.shanchuUI.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("User"));

        Launch();
        Assert.True(Start.xuanzeyuyanUI.activeSelf);
        Assert.Equal(2, YuYanChange.Instanc.YYbianhao);
    }

    [Fact]
    public void StartingTheGameLoadsTheTown()
    {
        Launch();
        Do("call StarGmaeUiManager.ChangeYuan");
        Do("call StarGmaeUiManager.KaishiGame");
        Do("wait 2");
        // Two seconds after KaishiGame the active scene is index 1, the town.
        Assert.Equal(1, Engine.active.index);
        User u = UserManager.Instance.U;
        // The new-player gift: 30 diamonds and the stamina item.
        Assert.Equal(30, u.Zuanshi);
        Assert.Contains(u.UserItemList, it => it.ID == 1010106);
        JinbiZuanshiTiliShow show = Live<JinbiZuanshiTiliShow>();
        Assert.Equal(u.Gold.ToString(), show.money.text);
        Assert.Equal("30", show.zuanshi.text);
        Assert.Equal(u.Tili.ToString(), show.tili.text);
        Assert.Contains(u.Tili.ToString(), Screen());
        Do("wait 10");
        NoErrors();
    }

    [Fact]
    public void ShippedTablesParseWhole()
    {
        Launch();
        GameText gt = GameText.Instance;
        // Every table has one header line, so a table whose lines all parse gives a dictionary of
        // line count minus 1.
        int Rows(string f) { return File.ReadAllLines(Path.Combine(BuildSettings.TextFolder, f)).Length - 1; }
        Assert.Equal(Rows("itemText.txt"), gt.itemTextDict.Count);
        Assert.Equal(Rows("skillText.txt"), gt.skillTextDict.Count);
        Assert.Equal(Rows("duanZaoText.txt"), gt.duanZaoDict.Count);
        Assert.Equal(Rows("monsterDB.txt"), gt.MonsterDict.Count);
        Assert.Equal(Rows("senceMonsterDB.txt"), gt.SenceMonstDBList.Count);
        Assert.Equal(Rows("diaoluoText.txt"), gt.DiaoluoDict.Count);
        // The Jiangli folder holds one file per reward list, so the file count is compared with
        // the number of lists.
        Assert.Equal(Directory.GetFiles(Path.Combine(BuildSettings.TextFolder, "Jiangli")).Length, gt.JiangliListDict.Count);
        Assert.Equal(Rows("kuangdongskillText.txt"), gt.KuangdongskilldbDict.Count);
        Assert.Equal(Rows("buffText.txt"), gt.BuffDict.Count);
        Assert.Equal(Rows("tilianshiCountText.txt"), gt.TilianshiCountDict.Count);
        YuYanChange yy = YuYanChange.Instanc;
        Assert.Equal(Rows("Yuyan/otherText.txt"), yy.Y_Other.Count);
        Assert.Equal(Rows("Yuyan/itemText.txt"), yy.Y_Item.Count);
        Assert.Equal(Rows("Yuyan/skillText.txt"), yy.Y_Skill.Count);
        Assert.Equal(Rows("Yuyan/monsterText.txt"), yy.Y_Monster.Count);
        Assert.Equal(Rows("Yuyan/shuxingText.txt"), yy.Y_shuxingDict.Count);
        // Every item id the tables name is an item with a name.
        Assert.All(gt.duanZaoDict.Keys, id => Assert.True(gt.itemTextDict.ContainsKey(id) && yy.Y_Item.ContainsKey(id)));
        // Reward entries with ItemID 1000000 or 0 are left out of this check.
        Assert.All(gt.JiangliListDict.Values.SelectMany(l => l).Where(j => j.ItemID != 1000000 && j.ItemID != 0),
            j => Assert.True(gt.itemTextDict.ContainsKey(j.ItemID)));
        NoErrors();
    }

    [Fact]
    public void NoticesFollowTheLanguageAndGoAway()
    {
        Launch();
        Do("call StarGmaeUiManager.XuanzeYuyan 1");
        Do("call StarGmaeUiManager.ChangeYuan");
        Do("call StarGmaeUiManager.KaishiGame");
        Do("wait 1");
        // Return to town while in town only shows a notice.
        Do("call UI_Manager.HuiCheng");
        Assert.Contains(Cell("otherText.txt", 40029, 1), Screen());
        Do("wait 3");
        Assert.DoesNotContain(Cell("otherText.txt", 40029, 1), Screen());
    }
}
