/*
 * Lets the player paint their own units while drawing is switched on. Each press-and-drag stroke
 * becomes one line of People spawned under LanParent, and each spawn takes its type's Power from
 * GameManager's game_power. BackLast refunds and destroys the most recent line. OnCleanList
 * destroys every drawn unit and resets the chosen type to 1.
 */
using System.Collections.Generic;
using UnityEngine;
public class DrawEnergys : MonoBehaviour
{
    public static DrawEnergys Instance;
    public GameObject LanParent;
    public bool isDrawWar;
    private int select_type = 1;
    private bool isNewLine;
    private Vector3 last_pos;
    private List<List<People>> lines = new List<List<People>>();

    void Awake()
    {
        Instance = this;
        LanParent = new GameObject("LanParent");
    }
    public void OnSelectPrefab(int type)
    {
        select_type = type;
    }
    void Update()
    {
        if (!isDrawWar)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            isNewLine = true;
        }
        if (!Input.GetMouseButton(0))
        {
            return;
        }
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        int power = DataManager.cfg_BingLockBase_list[select_type].Power;
        // The first point of a stroke skips the spacing test, and later points must be at least
        // one world unit from the last spawn. If power is short nothing spawns and isNewLine stays
        // set, so a later affordable point still opens a new line.
        if ((!isNewLine && Vector3.Distance(pos, last_pos) < 1f) || GameManager.Instance.game_power < power)
        {
            return;
        }
        if (isNewLine)
        {
            lines.Add(new List<People>());
            isNewLine = false;
        }
        // Stats come from the row for the saved upgrade count. select_type is 1-based, so type 1
        // takes BuBing and type 4 takes PaoBing.
        PlayerUpBase item = DataManager.cfg_PlayerUpBase_number_list[PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Total_Number)];
        string[] values = { item.BuBing, item.GongJianShou, item.DunPai, item.PaoBing };
        lines[lines.Count - 1].Add(People.OnCreate(select_type, values[select_type - 1], pos, LanParent, false));
        GameManager.Instance.game_power -= power;
        last_pos = pos;
    }
    public void BackLast()
    {
        if (lines.Count == 0)
        {
            return;
        }
        foreach (People people in lines[lines.Count - 1])
        {
            // The bool test skips units that were already destroyed, so they are not refunded.
            if (people)
            {
                GameManager.Instance.game_power += DataManager.cfg_BingLockBase_list[people.type].Power;
                Destroy(people.gameObject);
            }
        }
        lines.RemoveAt(lines.Count - 1);
    }
    public void OnCleanList()
    {
        for (int i = LanParent.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(LanParent.transform.GetChild(i).gameObject);
        }
        lines.Clear();
        select_type = 1;
    }
}
