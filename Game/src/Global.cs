/*
 * Holds the shared static state for the whole game. Scene objects register themselves in these
 * fields, as MainMenuControl does, and other scripts read flags, references and the score from
 * here. The component survives scene loads, fills the references it owns in Awake, caches frame
 * timing and the score texts in Update, and quits on the Android back key. StartGame and Reload
 * reset the per-round flags before loading a scene, and DeletePhysics and AddPhysics switch world
 * gravity off and back on.
 */
using UnityEngine;
using Assets.Scripts.Translation;
using UnityEngine.UI;

public class Global : MonoBehaviour {
    public static JsonTranslation JsonTranslation { get; set; }
    public static SoundControl SoundControl { get; set; }

    public static readonly float MAX_BLOCKED_TIME = 5f;
    public static readonly float MAX_TIME_TO_END = 1.5f;
    public static readonly int MAX_SAME_PART_HITED = 6;
    public static readonly int LIMIT_HACK_MAX_SCORE = 1500000;
    public static readonly float ADS_PERCENT = 65f;

    /// <summary>
    /// deltaTime and fixedTime are copied from Time every frame in Update; forcePower starts equal
    /// to defaultForcePower.
    /// </summary>
    public static float
    deltaTime,
	fixedTime,
    defaultForcePower = 10000f, 
	forcePower = 10000f,
    lastHit = 0f,
	gravityWeight = 1f;

    /// <summary>
    /// startGravity stays zero until the first DeletePhysics call fills it.
    /// </summary>
    public static Vector3 
    startGravity = Vector3.zero, 
	puppetPosition = Vector3.zero;

    public static PuppetControl puppetControl;
    public static SmoothFollow smoothFollow;
    public static CameraControl cameraControl;
    public static PowerBar powerBar;
    public static PauseMenu pauseMenu;
    public static SaveManager save;
    public static GooglePlay googlePlay;
    public static PuppetLoad puppetLoad;
    public static PuppetStats stats;
    public static MenuControl menu;
    public static AlertMessage alert;
    public static DiamondManager diamondManager;
    public static MoreOptionsMenu moreOptionsMenu;
    public static BonusChooser bonusChooser;
    public static BonusClicker bonusClicker;
    public static MainMenuControl mainMenuControl;
    public static IAPPurchase iap;
    public static ScreenCapture screen;
    public static PlayerSelection playerSelection;
    public static SliderControl sliderControl;
    public static Transform puppet ,
                            puppetPartSelected = null, 
                            hitButton = null;
    public static GameObject blood;
    public static Color selectedColor = Color.yellow, hitColor = Color.red, baseColor;

    public static int score = 0,
					  level = 0,
					  levelToLaunch = 0;
    /// <summary>
    /// StartGame and Reload set isStarted and clear isPause, isMenu and hasShot. isMenu starts
    /// true, so the in-game button actions do nothing on the menu.
    /// </summary>
    public static bool isStarted = false, 
                       isPause = false, 
                       isMenu = true, 
                       hasShot = false, 
                       canChangePosition = true, 
                       isRigidbodyBlocked = true, 
                       hasAlert = false, 
					   debug = false, 
					   isMenuMove = false;
    
    public static Text scoreText, 
                       maxScoreText,
                       diamondsText;

    public static string admobId = "ca-app-pub-0000000000000000/0000000000";
    public static GoogleMobileAds.Api.InterstitialAd interstitial;

    public static ShopItems currentItem;

    /// <summary>
    /// Kept across scene loads so the statics it fills stay valid; the quit paths in Buttons
    /// destroy it by the name Global.
    /// </summary>
    void Awake() {
        DontDestroyOnLoad(gameObject);


        JsonTranslation = new JsonTranslation();
        save = GetComponent<SaveManager>();
        menu = GetComponent<MenuControl>();
		googlePlay = GetComponent<GooglePlay>();

		// The starting scene needs an object named DiamondsText with a Text component, or this
		// line throws.
		diamondsText = GameObject.Find("DiamondsText").GetComponent<Text>();
		diamondsText.text = "x" + save.GetDiamonds();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        currentItem = ShopItems.None;
        // Gravity starts off until AddPhysics restores it.
        DeletePhysics();
        ResetAdmob();
    }
    void DebugTest() {
        print("## DEBUG ##");
    }
    void Start() {
        if (Analytics.instance)  {
            Analytics.instance.LogScreen("Main Menu - " + save.GetCharacter());
        }
        if (Analytics.instance) {
            Analytics.instance.EventTracking("Open main menu");
        }
    }
    /// <summary>
    /// Replaces the interstitial with a new one and starts loading it. It is called at startup and
    /// after each Show.
    /// </summary>
    public static void ResetAdmob() {
        interstitial = new GoogleMobileAds.Api.InterstitialAd(admobId);
        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    void Update() {
        deltaTime = Time.deltaTime;
		fixedTime = Time.fixedTime;
        // While a round runs, the score texts are looked up again every frame so the references
        // follow the loaded scene; if a lookup fails, the last reference found is kept.
        if (isStarted) {
            if (GameObject.Find("ScoreText") != null) {
                scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
            }
            if (GameObject.Find("MaxScoreText") != null) {
                maxScoreText = GameObject.Find("MaxScoreText").GetComponent<Text>();
            }
        }
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
    }
    /// <summary>
    /// Resets the per-round state, then loads the scene named Level + lvl if the build can load it;
    /// from level 3, the Next button asks for Level4. If that scene can't be loaded, level stays
    /// unchanged and the menu loads instead. Unlike Reload, this clears canChangePosition.
    /// </summary>
    public static void StartGame(int lvl) {
        menu.ShowLoading();
        Time.timeScale = 1;
        isMenu = false;
        isPause = false;
        isStarted = true;
        lastHit = 0;
        score = 0;
        isRigidbodyBlocked = true;
        hasShot = false;
        canChangePosition = false;
        menu.NewRecord_HasShowed = false;

        if (Application.CanStreamedLevelBeLoaded("Level" + lvl)) {
            level = lvl;
            if (Analytics.instance) {
                Analytics.instance.LogScreen("Level " + lvl + " - " + save.GetCharacter());
            }
            if (Analytics.instance) {
                Analytics.instance.EventTracking("Start game " + lvl);
            }
            Application.LoadLevel("Level" + lvl);
            diamondManager.Init();
        }
        else {
            Application.LoadLevel("_Menu");
        }
    }
    /// <summary>
    /// Restarts the current scene by index with the same reset as StartGame, but leaves
    /// canChangePosition true, switches gravity off and hides the bonus.
    /// </summary>
    public static void Reload() {
        Time.timeScale = 1;
        isMenu = false;
        isPause = false;
        isStarted = true;
        hasShot = false;
        canChangePosition = true;
        isRigidbodyBlocked = true;
        menu.NewRecord_HasShowed = false;
        score = 0;
        lastHit = 0;
        DeletePhysics();
        bonusChooser.HideBonus();
        if (Analytics.instance) {
            Analytics.instance.EventTracking("Reload game" + level);
        }
        Application.LoadLevel(Application.loadedLevel);
        diamondManager.Init();
    }
    /// <summary>
    /// Records the default gravity on the first call, then sets world gravity to zero.
    /// </summary>
    public static void DeletePhysics() {
        if (startGravity == Vector3.zero) {
            startGravity = new Vector3(0, -9.81f, 0);
        }
        Physics.gravity = Vector3.zero;
    }
    /// <summary>
    /// Restores gravity scaled by gravityWeight: a weight of 0.5 gives (0, -4.905, 0).
    /// </summary>
    public static void AddPhysics() {
        Physics.gravity = startGravity * gravityWeight;
    }
}
