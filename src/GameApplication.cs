/*
 * A Unity component that sets up global services when it wakes. It registers itself as the shared
 * instance, targets 60 fps, routes sound keys to a proxy and initializes items and the A/B test.
 * It then logs in, hooks ad-click and remote-parameter callbacks to GameManager, tracks an init
 * event and loads the startup scene via the loading scene. On losing focus it schedules three
 * localized notifications.
 */
using UnityEngine;

public class GameApplication : YHApplicationImp
{
    public static string StartupScene = "GameScene";

    private static GameApplication _instance = null;
    public static GameApplication Instance
    {
        get
        {
            // With no instance yet, a new GameObject gets the component. Unity runs Awake inside
            // AddComponent, and Awake sets the instance.
            return _instance ?? new GameObject().AddComponent<GameApplication>();
        }
    }
    

    protected override void Awake()
    {
        _instance = this;
        base.Awake();
        Application.targetFrameRate = 60;

        SampleSound2D.OnKey2Audio = new SampleSound2D.EventKey2AudioInfo(Sound2DKey2AudioProxy.OnKey2Audio);
        SampleSound2D.OnKey2AudioNoParam = new SampleSound2D.EventKey2AudioInfoNoParam(Sound2DKey2AudioProxy.OnKey2AudioNoParam);

        ItemManager.Instance.Initialize();
        
        ABTestManager.SetWithWeights(5, 1, 1, 1, 1);
        Initialization();
    }

    void Initialization()
    {
        Login();
        Input.multiTouchEnabled = false;
        
        RegisterLocalNotification();
        onADWasClicked += () =>
        {
            GameManager.getInstance().OnADWasClicked();
        };
        onGetRemoteParamsCompleted += () =>
        {
            GameManager.getInstance().RefreshRemoteParams();
        };

        GameManager.getInstance().Track("ohayoo_game_init");

        if (StartupScene != "")
        {
            LoadingScene.GotoScene(StartupScene, "LoadingScene");
        }
    }

    private void OnApplicationFocus(bool isFocus)
    {
        ClearAllLocalNotifications();

        if (!isFocus)
        {
            AddCommonLocalNotifications(
                MessageTemplate.Tem("notify:nextday").text.text,
                MessageTemplate.Tem("notify:thirdday").text.text,
                MessageTemplate.Tem("notify:fourthday").text.text
            );
        }
    }
}
