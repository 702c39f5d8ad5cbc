/*
 * A fighting unit. OnCreate builds one from a type, a "health,attack" string and a side. While
 * isFireGame is set, each frame the unit finds the nearest enemy, walks toward it until it is
 * within FireDis, then hits it every FireTime seconds.
 */
using UnityEngine;
public class People : MonoBehaviour
{
    public int type;
    public bool isHong;
    public float health, attack;
    private float fire_time;
    private BingLockBase cfg;

    public static People OnCreate(int type, string value, Vector3 pos, GameObject parent, bool isHong)
    {
        GameObject go = new GameObject((isHong ? "Hong" : "Lan") + type);
        go.transform.position = pos;
        go.transform.SetParent(parent.transform);
        People people = go.AddComponent<People>();
        string[] s = value.Split(',');
        people.type = type;
        people.isHong = isHong;
        people.health = float.Parse(s[0]);
        people.attack = float.Parse(s[1]);
        // The dictionary throws KeyNotFoundException when the type has no BingLockBase row.
        people.cfg = DataManager.cfg_BingLockBase_list[type];
        return people;
    }
    void Update()
    {
        if (!GameManager.Instance.isFireGame)
        {
            return;
        }
        // Hong units target the children of DrawEnergys.LanParent, and the others target
        // SceneManage.HongParent. An empty side leaves target null, and the unit stays idle.
        Transform enemys = (isHong ? DrawEnergys.Instance.LanParent : SceneManage.Instance.HongParent).transform;
        People target = null;
        float dis = float.MaxValue;
        for (int i = 0; i < enemys.childCount; i++)
        {
            float d = Vector3.Distance(transform.position, enemys.GetChild(i).position);
            if (d < dis)
            {
                dis = d;
                target = enemys.GetChild(i).gameObject.GetComponent<People>();
            }
        }
        if (target == null)
        {
            return;
        }
        // The countdown runs while the unit walks as well, and it starts at 0, so the first hit
        // lands on the first frame in range.
        fire_time -= Time.deltaTime;
        if (dis > cfg.FireDis)
        {
            transform.position = transform.position + (target.transform.position - transform.position).normalized * (cfg.Speed * Time.deltaTime);
        }
        else if (fire_time <= 0)
        {
            fire_time = cfg.FireTime;
            float[] rate = { cfg.Attack1, cfg.Attack2, cfg.Attack3, cfg.Attack4 };
            // Damage scales by the row's rate for the target's type. For example, attack 10
            // against a type 2 target with Attack2 = 1.5 deals 15. Types outside 1–4 throw
            // IndexOutOfRangeException.
            target.OnHit(attack * rate[target.type - 1]);
        }
    }
    public void OnHit(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
