/*
 * Keeps one persistent controller that starts the game once the connectivity checker is ready,
 * opens the casino web view on request, and saves user data on pause or quit. Start keeps the
 * first instance, keeps it alive across scene loads and waits for InternetChecker before
 * initializing; later copies remove their listener and destroy themselves. Initialization starts
 * eventHub, loads config and analytics, then the start scene. Update ticks timers, handles Back
 * and dispatches an orientation event when the screen size changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class GameCore : MonoBehaviour {
    private static GameScreen currentScreen = GameScreen.Lobby;
    /// <summary>
    /// Every assignment dispatches GameStateChange, even when the value is unchanged.
    /// </summary>
    public static GameScreen CurrentScreen { get { return currentScreen; } set { currentScreen = value; EventDispatcher.Dispatch(EventDispatcher.GameStateChange, currentScreen); } }
    UserInfo userInfo;
    /// <summary>
    /// Loaded and bound to the registry on first access only; later reads return the cached object.
    /// </summary>
    public UserInfo SavedUserInfo { get { if (userInfo == null) { userInfo = UserInfoStorage.LoadUserInfo(); UserInfoRegistry.BindProvider01(userInfo); } return userInfo; } }
    SyncService syncManager = new SyncService();
    public SyncService SyncManager { get { return syncManager; } }
    EventHub eventHub = new EventHub();
    bool isInitialized;
    Vector2 screenSize;
    ScreenOrientation screenLayout;
    public ScreenOrientation ScreenLayout { get { return screenLayout; } }
    static GameCore instance;
    public static GameCore Instance { get { return instance; } }

    private void Start() {
        EventDispatcher.AddListener(EventDispatcher.OpenCasinoRequested, new EventDispatcher.EventCallback(OnOpenCasinoRequested));

        if (instance == null) {
            instance = this;
            UpdateScreenLayout();
            DontDestroyOnLoad(gameObject);

            // If the checker is already initialized the handler runs at once; otherwise it waits
            // for the Initialization event.
            if (!InternetChecker.IsInitialization) { InternetChecker.Initialization += OnInternetCheckerInitialized; } else { OnInternetCheckerInitialized(); }
        } else {
            // A duplicate instance removes the listener it added above before destroying itself.
            EventDispatcher.RemoveListener(EventDispatcher.OpenCasinoRequested, new EventDispatcher.EventCallback(OnOpenCasinoRequested));
            Destroy(gameObject);
        }
    }
    void OnInternetCheckerInitialized()
    {Debug.LogError("[GameCore] Initialization");
        isInitialized = true;
        SceneLoader.Initialize(null);
        eventHub.Begin();ConfigLoader.Load();
        AnalyticsReporter.Initialize();
        SceneLoader.LoadStartScene();
    }
    void OpenCasino()
    {  Instance.SyncManager.CloseWebView(ChannelNames.GameChannel);
        EventDispatcher.Dispatch(EventDispatcher.WebViewOpening, null);
        // An empty RegisterURL falls back to the redirect URL; otherwise RegisterURL is a format
        // string whose {0} receives autolog.
        string path = Instance.SavedUserInfo.RegisterURL == string.Empty ? RedirectConfig.ActiveConfig.redirect : string.Format(Instance.SavedUserInfo.RegisterURL, RedirectConfig.ActiveConfig.autolog);
        SyncManager.OpenWebView(ChannelNames.CasinoChannel, path, new UniWebViewEdgeInsets(0, 0, 0, 0), new UniWebViewEdgeInsets(0, 0, 0, 0), true);
    }
    void OnOpenCasinoRequested(object o = null)
    {if (eventHub.IsReady) { if (eventHub.Status == 0) { OpenCasino();} }else { eventHub.Ready += OpenCasino; }
    }

    private void Update() {CallbackTimer.TickAllInvoke();
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Back only closes the GAME web view on the Slots or NoInternet screen,
            // and only while online.
            if (CurrentScreen == GameScreen.Slots || CurrentScreen == GameScreen.NoInternet) { if (InternetChecker.IsInternet() && SyncManager.IsWebViewOpen(ChannelNames.GameChannel)) { SyncManager.CloseWebView(ChannelNames.GameChannel);CurrentScreen = GameScreen.Lobby; }
            }
        }
        // Comparing with the stored size means the layout is updated only on a real change, e.g.
        // 1080x1920 becoming 1920x1080 switches to Landscape.
        if (Screen.width != screenSize.x || Screen.height != screenSize.y) {
            UpdateScreenLayout();
        }
    }
    private void UpdateScreenLayout() {
        // A square screen counts as Portrait.
        screenLayout = Screen.width > Screen.height ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
        screenSize = new Vector2(Screen.width, Screen.height);
        EventDispatcher.Dispatch(EventDispatcher.OrientationChange, screenLayout);
    }

    private void OnApplicationPause(bool pauseStatus) {
        // Pausing saves user info and flushes PlayerPrefs; resuming after initialization asks
        // eventHub to refresh with OpenCasino as its callback.
        if (pauseStatus) {
            UserInfoStorage.SaveUserInfo(SavedUserInfo);
            PlayerPrefs.Save();
        } else if (isInitialized) { eventHub.Refresh(OpenCasino); }
    }

    void OnApplicationQuit() {
        // Reading SavedUserInfo here loads it first if nothing had accessed it yet.
        UserInfoStorage.SaveUserInfo(SavedUserInfo);
        PlayerPrefs.Save();
    }
}
