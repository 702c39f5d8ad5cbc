/*
 * Awake publishes the singleton, loads the config tables, and registers the UI package and its
 * extension classes. It then creates the audio manager, the SceneManage and DrawEnergys objects
 * and the UI manager. Start builds the saved level, shows the main UI and starts track 0 at full
 * volume. Update counts the ad timers and forwards each frame to the UI manager.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public AudioSourceManager audioSourceManager;
    public UIManager currentUiManager;
    public int game_Level, game_power, Over_State;
    public bool isFireGame, isPlayerSL;
    public float game_ads_gold, game_ads_time;

    void Awake()
    {
        Instance = this;
        DataManager.OnLoadData();
        UIPackage.AddPackage("UI/Main");
        // UIManager.MainUIManager casts the created Guide object to GuidePanel. That cast works
        // only because of this registration, which must come before any CreateObject call.
        UIObjectFactory.SetPackageItemExtension("ui://Main/TipBox", typeof(TipBoxUI));
        UIObjectFactory.SetPackageItemExtension("ui://Main/Guide", typeof(GuidePanel));
        audioSourceManager = gameObject.AddComponent<AudioSourceManager>();
        new GameObject("SceneManage").AddComponent<SceneManage>();
        new GameObject("DrawEnergys").AddComponent<DrawEnergys>();
        currentUiManager = new UIManager();
        // A new save starts at level 1, which makes MainUIManager show the guide.
        game_Level = PlayerPrefs.GetInt(DataEvents.Data_Game_Level, 1);
    }
    void Start()
    {
        OnCreateScene();
        currentUiManager.MainUIManager();
        audioSourceManager.ChangeBGM(0, 100);
    }
    void Update()
    {
        if (game_ads_gold > 0)
        {
            // This stops at most one frame's time below zero. game_ads_time counts up without
            // limit.
            game_ads_gold -= Time.deltaTime;
        }
        game_ads_time += Time.deltaTime;
        currentUiManager.Update();
    }
    public void OnFightCamera()
    {
        Camera.main.transform.DOMove(new Vector3(0, 24, -22), 1f);
    }
    public void OnCreateScene()
    {
        SceneManage.Instance.OnCreatePeople(game_Level);
        Camera.main.transform.position = new Vector3(0, 20, -26);
    }
    public void OnCreateSceneTest()
    {
        Debug.Log("重建场景 Level " + game_Level);
        OnCreateScene();
    }
}
