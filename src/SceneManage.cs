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
        while (HongParent.transform.childCount > 0)
        {
            Destroy(HongParent.transform.GetChild(0).gameObject);
        }
        LevelBase item = DataManager.cfg_LevelBase_list[level];
        string[] values = { item.BuBing, item.GongJianShou, item.DunPai, item.PaoBing };
        foreach (string pos in item.AllPos.Split(';'))
        {
            string[] s = pos.Split(',');
            int type = int.Parse(s[0]);
            People.OnCreate(type, values[type - 1], new Vector3(float.Parse(s[1]), 0, float.Parse(s[2])), HongParent, true);
        }
    }
}
