/*
 * Grants items from text typed into an InputField: when Clike is invoked, three fixed words add
 * preset batches through ItemCaseManager.Inctanse, and any other text is taken as an item ID with
 * an optional count. Typed IDs are granted only if GameText.Instance.itemTextDict contains them,
 * so GameText must have loaded its tables before a typed ID is handled. The other public methods
 * each make one direct call, to open ShengliUI, move to the boss map or add Zuanshi.
 */
using UnityEngine;
using UnityEngine.UI;

public class GmManager : MonoBehaviour {

    public InputField text;

    public bool isoo = false;

    /// <summary>
    /// Lets the "ca" batch run once per component instance; later "ca" inputs do nothing until the
    /// component is created again.
    /// </summary>
    bool isFirstCa = true;

    /// <summary>
    /// The whole input is compared exactly, so "CA" or "ca " with a trailing space falls through to
    /// the numeric branch, fails to parse and adds nothing.
    /// </summary>
    public void Clike()
    {
        if(text.text == "ca")
        {
            if(isFirstCa)
            {
                // Adds the 20 consecutive IDs 1010078 to 1010097, each as a stack of 8888.
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010078, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010079, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010080, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010081, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010082, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010083, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010084, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010085, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010086, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010087, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010088, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010089, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010090, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010091, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010092, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010093, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010094, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010095, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010096, 8888));
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010097, 8888));
                isFirstCa = false;
            }
            
        }
        else if (text.text == "caca")
        {
            // Adds 18 single items: the IDs from 1010011 to 1010075 in steps of 4, plus 1010099.
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010011, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010015, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010019, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010023, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010027, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010031, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010035, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010039, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010043, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010047, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010051, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010055, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010059, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010063, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010067, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010071, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010075, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010099, 1));
        }
        else if (text.text == "cacaca")
        {
            // Same pattern shifted down by one: 1010010 to 1010074 in steps of 4, plus 1010098,
            // one of each.
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010010, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010014, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010018, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010022, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010026, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010030, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010034, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010038, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010042, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010046, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010050, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010054, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010058, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010062, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010066, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010070, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010074, 1));
            ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(1010098, 1));
        }
        else if (text.text != string.Empty)
        {
            int id, count;
            // Text longer than 7 characters is split on spaces into an ID and a count, so "1010078
            // 50" grants 50 of item 1010078. A 7-digit ID on its own is exactly 7 characters and
            // goes to the single-item branch instead.
            if(text.text.Length > 7)
            {
                string[] parts = text.text.Split(' ');
                // Only ids present in the item table are granted, so an unknown id, or a text that
                // is not a number, adds nothing.
                if (int.TryParse(parts[0], out id) && GameText.Instance.itemTextDict.ContainsKey(id) && int.TryParse(parts[1], out count))
                {
                    ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(id, count));
                }
            }
            else if (int.TryParse(text.text, out id) && GameText.Instance.itemTextDict.ContainsKey(id))
            {
                ItemCaseManager.Inctanse.AddNewItem(ItemCaseManager.Inctanse.GetItem(id, 1));
            }
        }
    }

    public void TextBoss()
    {
        // Uses the fixed ID 280007 and reads nothing from the input field.
        ShengliUIMnager.Instance.OpenShengliUI(280007);
    }

    public void Chuansong()
    {
        HeroManager.Instance.MapChange(HeroManager.SenceType.Boss);
        // Loads the scene by build index 11, so this depends on the scene order in the build
        // settings; MapQieHuan keeps the boss type for the map that loads.
        MapQieHuan.Instance.QiehuanMap(11, HeroManager.SenceType.Boss);
    }

    public void AddZuanshi()
    {
        // Each call adds another 100 Zuanshi; no count or limit is kept here.
        UserManager.Instance.AddZuanshi(100);
    }
}
