/*
 * Builds the red side for a level: OnCreatePeople empties HongParent, then spawns one People for
 * each entry of the level's AllPos. AllPos is a ';'-separated list of "type,x,z" entries, and the
 * type (1-4) also picks that level's stat string.
 */
using UnityEngine;
public class SceneManage : MonoBehaviour
{
    public static SceneManage Instance;
    public GameObject HongParent;

    void Awake()
    {
        Instance = this;
        HongParent = new GameObject("HongParent");
    }
    public void OnCreatePeople(int level)
    {
        for (int i = HongParent.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(HongParent.transform.GetChild(i).gameObject);
        }
        LevelBase item = DataManager.cfg_LevelBase_list[level];
        string[] values = { item.BuBing, item.GongJianShou, item.DunPai, item.PaoBing };
        foreach (string pos in item.AllPos.Split(';'))
        {
            string[] s = pos.Split(',');
            int type = int.Parse(s[0]);
            // x and z place the unit on the ground plane, with y left at 0.
            People.OnCreate(type, values[type - 1], new Vector3(float.Parse(s[1]), 0, float.Parse(s[2])), HongParent, true);
        }
    }
}
