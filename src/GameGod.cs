/*
 * Runs a scene-wide controller around the players. It reads saved settings and progress from
 * PlayerPrefs at startup, drives the camera and scrolling background in LateUpdate, and answers
 * physics queries by passing them to the current Section. It also moves play from a planet section
 * to a coin section and back by loading scenes additively. Awake sets the static instance and
 * builds the arrays and randomizers, and Start restores progress. ActivateSpaceShipMode starts
 * CoinSectionStart, which dismantles the section and loads a coin scene; ResetSection later loads
 * the next numbered section and waits until NewSection has assigned it. Time.timeScale is shared
 * state: play runs at 2 or 1.8, loading at 0 or 0.1, pause at 0, and lastTimeScale carries the
 * value to restore.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class GameGod : MonoBehaviour 
{
    /// <summary>
    /// When true, Awake stops right after setting instance, and the arrow, material and ReportEvent
    /// methods return early, so the component can sit in a menu scene.
    /// </summary>
    public bool menuVersion = false;
    public bool soundOff = false;
    public bool musicOff = false;
    
	// cameras:
	public Transform theCamera;
	public Camera cameraOptions;
	public Camera guiCamera;
	
	// Randomizers:
	private Randomizer chickRandomizer;
	private Randomizer hairRandomizer;
	private Randomizer sectionRandomizer;
	private Randomizer coinSectionRandomizer;
	private Randomizer colorRandomizer;
	private Randomizer parachuteRandomizer;
	private Randomizer airDropRandomizer;
	
	// Flags:
	public bool gameover = false;
	/// <summary>
	/// Pool size given to the section randomizer; ResetSection loads "Section N" with N drawn from
	/// it.
	/// </summary>
	private int availableSections = 31;
	/// <summary>
	/// Countdown of section changes until the next parachute drop; ResetSection drops one when it
	/// reaches zero or below and then refills it.
	/// </summary>
	private int toParachute;
	
	// SuperShader Specials:
	public Material planetRotation;
	
	// Outter classes:
	private Vector3 lastCamPos;
	/// <summary>
	/// Assigned in Awake before the menu check, so menu scenes set it too.
	/// </summary>
	[System.NonSerialized] public static GameGod instance;
	public bool specialSun = false;
	public LensFlare lensFlare;
	public SoccerBall parachute;
	public HelpKit helpKit;
	public Transform ball;
	public GameObject myCoinSection;
	
	// Test:
	public bool debugMode = false;
	/// <summary>
	/// Scene number of the section last loaded by ResetSection or restored from saved progress;
	/// saved under the *_specificSection keys.
	/// </summary>
	private int sectionNumber = 0;
	/// <summary>
	/// Count of completed sections. It sets chicksToSave, the enemy odds in CoinSectionStart and
	/// the difficulty label.
	/// </summary>
	public int numberOfSections = 0;
	public int testSection = 0;
	public AudioListener allSound;
	
	// Section Stuff: //
	public bool cameraStable;
	/// <summary>
	/// Guard for ResetSection(): set when that method starts its work, so it runs once per coin
	/// section. The spaceship-mode exits and the other ResetSection overloads clear it.
	/// </summary>
	private bool changedSection = false;
	/// <summary>
	/// Chicks still needed in the current section. ChickSavedBy decrements it, and InsertChicks
	/// places chicks until chicksInGame reaches it.
	/// </summary>
	private int chicksToSave;
	private int chicksInGame;
	/// <summary>
	/// Next free slot in chickPositions; ResetSection() sets it back to 0.
	/// </summary>
	private int chicksCounter = 0;
	public GameObject blackLayer;
	public GameObject loadingText;
    public KillCounter killCounter;
	
	// The extra shit!
	private bool extraCoinSectionWork = false;
	private bool extraSectionWork = false;
	
	// Tutorial Shit
	public Transform sectionStart;
	
	// other crap:
	private Vector3[] chickPositions;

    // Enemy ships:
    public EnemyUFO[] enemyUFOs; // The UFOs
    /// <summary>
    /// Parallel to enemyUFOs and set true when CoinSectionStart activates that UFO, so ResetSection
    /// knows which ones to send away and deactivate.
    /// </summary>
    public bool[] enemyUFOsB; // Active or not
    public GameObject[] enemyUFOsGO; // The Game Objects

    public EnemyUFO enemyBazookaUFO; // bazooka
    public GameObject enemyBazookaUFOGO; // activate or not
	
	// GUI STUFF!
	public ParticleSystem liquidParticles;
	public Transform player1GUI;
	public Transform player2GUI;
	
	// Camera stuff!
	public float cameraZoom;
	private bool cameraStop = false;
	
	// Who said dehodorant?
	private bool bazookaShip = false;
	
	// Arrow thing:
	public Transform arrowT;
	/// <summary>
	/// World point the guidance arrow steers to, taken from the planet chick in ActivateArrow.
	/// </summary>
	public Vector3 arrowTarget;
	private Transform arrowOrigin;
	private float arrowFloat;
	private Vector3 arrowVector;
	/// <summary>
	/// While true, LateUpdate calls ArrowUpdate every frame.
	/// </summary>
	private bool arrowUpdate = false;
	
	// hoops boiiii
	public bool shootHoops;
	public bool shootHoops2;
	private Vector3 hoopsCameraVector;
	
	// Some stuffs:
	private Vector3 thisVector3;
	/// <summary>
	/// Horizontal camera lead while player1 stands on a planet: 0.8 after a direction of zero or
	/// more was last reported, -0.5 otherwise.
	/// </summary>
	private float directionGoing;
	public Transform hairHolder;
	public Player player2;
	public Player player1;
	public Transform powT;
	public GameObject powG;
	public ParticleEmitter starField;
	public ParticleEmitter highSpeed;
	public Legend legend;
	
	public GameObject boom;
	public Transform boomT;
	
	// Cameras, booiii!
	private bool multiCam;
	private Vector3 multiMidPoint;
	/// <summary>
	/// Scratch result for the zoom calculations in the two-player branch and in TargetCamWork.
	/// </summary>
	private float cameraSize;
	public bool multiplayer;
	
	public Section section;
	/// <summary>
	/// Scratch integers: thisInt is the material loop index in LateUpdate, and otherInt holds the
	/// truncated part inside OffsetControl.
	/// </summary>
	private int thisInt, otherInt;
	
	// RotationMaterials:
	public Material[] rotationMaterials;
	/// <summary>
	/// Per-material count of ReportMaterial registrations; LateUpdate only scrolls materials whose
	/// count is above zero.
	/// </summary>
	private int[] rotationMaterialIDs;
	/// <summary>
	/// Per-material mode from IdentifyMaterial; a value of 2 makes LateUpdate also scroll the
	/// "_Texture3" offset.
	/// </summary>
	private int[] rotationMaterialN;
	public Material asteroidrotation;
	public Material atmosphere;
	public Material parallax1mat;
	public Material parallax2mat;
	/// <summary>
	/// Reused accumulator that the PhysicsHere methods fill and return.
	/// </summary>
	public Vector3 thisForce;
	public Material nebulaParallax;
	/// <summary>
	/// Nebula material read from nebulaParallaxRenderer in Start; LateUpdate sets its colour to
	/// nebulaColor plus the current tint.
	/// </summary>
	private Material nebulaParallaxSun;
	public Material trail;
	public Renderer nebulaParallaxRenderer;
	
	// other things:
	private float thisVelocity, otherVelocity;
	/// <summary>
	/// Camera behaviour LateUpdate ran last: 1 on a planet, 2 and 3 airborne right and left, 72
	/// target focus. Entering a new one zeroes the SmoothDamp velocities, so speed from one
	/// behaviour is not carried into the next.
	/// </summary>
	private int cameraState;
	
	public SpaceChick[] spaceChicks;
	public Transform[] chickHairs;
	
	/// <summary>
	/// Flips between 0 and 1 each LateUpdate to split background work over alternate frames; Awake
	/// also uses it as a loop index and leaves it at 0.
	/// </summary>
	public int frameCounter = 0;
	/// <summary>
	/// Frames counted between coin reports in LateUpdate.
	/// </summary>
	public int frameCounter2 = 0;
	
	// More classes:
	public ShadowGod shadowGod;
	
	private float thisFloat, otherFloat;
	private Vector2 thisVector2;
	private Color thisColor;
	
	// Some editing friendly things:
	public Transform parallaxLayer;
	public Transform parallaxLayer2;
	public bool spaceshipMode = false;
	private bool targetCutscene = false;
	private Transform myTarget;
	private Vector3 myTargetVector;
	private bool vectorFocus = false;
	private bool midPoint = false;
	/// <summary>
	/// Zoom factor for narrow screens: 1 when the aspect is at least 1.5, otherwise 1.5 divided by
	/// the aspect.
	/// </summary>
	private float cameraDif;
	private float starsOffset = 0;
	/// <summary>
	/// Screen width over height, set in Start; ArrowUpdate uses it to turn orthographic size into
	/// half the visible width.
	/// </summary>
	private float sizeRatio;
	/// <summary>
	/// Tint currently added to the nebula colour; LateUpdate eases it toward
	/// spaceColors[currentSpaceColor].
	/// </summary>
	private Color lastColor;
	private Color nebulaColor;
	/// <summary>
	/// After Awake, entries 1 to 8 hold differences from the first entry, and entry 0 is black, so
	/// index 0 adds no tint.
	/// </summary>
	public Color[] spaceColors;
	/// <summary>
	/// Index into spaceColors, chosen by RandomColor, ChangePurple or DemoEnd, or restored from
	/// saved progress.
	/// </summary>
	private int currentSpaceColor;
	
	// Kill Cam
	public AudioClip explosionSound;
	public bool killCam = false;
	/// <summary>
	/// Awake places entry 0 above the view and entry 1 below it.
	/// </summary>
	public Transform[] levelLimit;
	
	// Airdrop Paradise Flag.
	private bool airdropParadise = false;
	
	// Audios
	public AudioSource audioSource, audioSourceMisc;
	public AudioClip stopMusic;
	public AudioClip slowMotion;
	
	// Red ALert!
	public GameObject redAlert;
	private MeshRenderer redAlertRenderer;
	
	public InGameMenus menuGod;
	private bool menusActive = false;
	
	public Transform pauseTransform;
	/// <summary>
	/// On-screen position of the pause menu; while hidden it sits 1000 units above this.
	/// </summary>
	private Vector3 pausePosition;
	
	public GameObject pauseMenu;
	public GameObject pauseButton1, pauseButton2, pauseButton3;
	
	private bool gamePaused = false;
	
	/// <summary>
	/// Time scale that UnpauseGame restores and that SlowMotionMoment climbs back to; PauseGame and
	/// SlowMotionMoment both write it.
	/// </summary>
	private float lastTimeScale;
	
	public GameObject pause1, pause2;
	public GameObject loading2;

	/// <summary>
	/// Music volume captured in Awake; pausing halves it and slow motion caps it.
	/// </summary>
	private float defaultVolume;

	/// <summary>
	/// Whichever pause button is active for the mode; CalculatePauseAndInformPlayers measures this
	/// transform.
	/// </summary>
	private Transform pauseButton;

	public int powersOwned;
	public Missions missions;
	/// <summary>
	/// Holds player1's coin count at the start of a coin section, then the coins gained there once
	/// DeactivateSpaceShipMode runs.
	/// </summary>
	private float missionFloat;
	public Letter letter;
	public bool hasWord;
	public Transform backGround;
	public GameObject sunLight;
	public bool HD;
	public TextMesh difText;
	public MeshRenderer difMat;
	/// <summary>
	/// SetDifficulty indexes this and difColors with values 0 to 8, so both need at least nine
	/// entries.
	/// </summary>
	public string[] difScale;
	public Color[] difColors;
	
    /// <summary>
    /// Passes the position straight to the letter.
    /// </summary>
    public void PlaceLetter(Vector3 v)
    {
        letter.Place(v);
    }

    /// <summary>
    /// Returns the letter's howMany count, which SaveProgress also stores under the *_letter keys.
    /// </summary>
    public int HowManyLetters()
    {
        return this.letter.howMany;
    }
	
    /// <summary>
    /// Setup order matters here: pauseButton must be chosen before its screen rectangle is
    /// measured. The spaceColors offsets must be computed before entry 0 is replaced with black.
    /// The level limits read cameraZoom before the aspect adjustment scales it.
    /// </summary>
    public void Awake()
	{
		// Normal play speed is 2; the pause, loading and slow-motion code all return to 2 or 1.8.
		Time.timeScale = 2f;	
		// With int arguments Random.Range excludes the maximum, so this is always 1. The first
		// ResetSection() lowers it to 0 and the second drops a parachute, unless Start zeroes it
		// for airdrop paradise.
		toParachute = Random.Range(1,2);
		// Read before any pause or slow motion changes the volume.
		defaultVolume = audioSource.volume;
		Application.backgroundLoadingPriority = ThreadPriority.High;
		instance = this;
		// Menu scenes stop here, so none of the setup below runs for them.
		if(menuVersion == true) {
			return;	
		}

        if (PlayerPrefs.GetInt("HD") == 1)
        {
            HD = true;
        }
        else
        {
            HD = false;
        }

        // HD scales the background up by 14% and turns on the sun light.
        if (HD == true)
        {
            backGround.localScale = backGround.localScale * 1.14f;
            sunLight.active = true;
        }

        if (PlayerPrefs.GetInt("musicOff") == 1)
            this.musicOff = true;

        
        if (PlayerPrefs.GetInt("soundOff") == 1)
            this.soundOff = true;
			
		// Any stored word other than "none" gives the letter a word and sets hasWord.
		if(PlayerPrefs.GetString("currentMission_Word") != "none")
		{
			hasWord = true;
			this.letter.theWord = PlayerPrefs.GetString("currentMission_Word");	
		}
			
		// Stores the menu's placed position, then parks the menu 1000 units up until PauseGame
		// brings it back.
		pausePosition = pauseTransform.position;
		
		pauseTransform.position = pausePosition + new Vector3(0, 1000, 0);
		
		// Multiplayer uses the second pause button and reports event 999 with argument 2.
		if(PlayerPrefs.GetInt("multiplayer") == 1)
		{
			this.multiplayer = true;
			pause2.active = true;
			pauseButton = pause2.transform;
			ReportEvent(999, 2);
		}
		else
		{
			pause1.active = true;
			pauseButton = pause1.transform;	
		}
		
		// Needs pauseButton, which the branch just above has set.
		CalculatePauseAndInformPlayers();

        // A second source plays the slow-motion sound, so the music source is left alone.
        audioSourceMisc = (AudioSource)gameObject.AddComponent(typeof(AudioSource));

        // An x of 5000 marks a slot as empty; InsertChicks takes the smallest x, so any real
        // position left of 5000 wins over an empty slot.
        chickPositions = new Vector3[3];
        chickPositions[0].x = 5000;
        chickPositions[1].x = 5000;
        chickPositions[2].x = 5000;
		
		if(menuVersion == false) {
		redAlertRenderer = (MeshRenderer)redAlert.renderer;
		redAlert.animation["shipAlert"].speed = 2.6f;
		}
		
        // Builds both arrays to the length of enemyUFOs, so index i means the same UFO in all
        // three.
        enemyUFOsGO = new GameObject[enemyUFOs.Length];
        enemyUFOsB = new bool[enemyUFOs.Length];

        frameCounter = 0;
        while (frameCounter < enemyUFOsGO.Length)
        {
            enemyUFOsGO[frameCounter] = enemyUFOs[frameCounter].gameObject;
            enemyUFOsB[frameCounter] = false;
            frameCounter++;
        }

        // The bazooka UFO is switched on and off through its prefabGameObject rather than through
        // its own object.
        enemyBazookaUFOGO = enemyBazookaUFO.prefabGameObject;
		
		cameraOptions.useOcclusionCulling = false;
		useGUILayout = false;
		// The first argument matches the size of the pool each Randomize() result indexes.
		chickRandomizer = new Randomizer(spaceChicks.Length, 3);
		parachuteRandomizer = new Randomizer(7, 3);
		colorRandomizer = new Randomizer(spaceColors.Length, 5);
		hairRandomizer = new Randomizer(chickHairs.Length, 3);
		// Coin scenes are named "CoinSection " plus the number this randomizer draws.
		coinSectionRandomizer = new Randomizer(25, 23);
		airDropRandomizer = new Randomizer(3, 3);
        sectionRandomizer = new Randomizer(availableSections, 20, "sectionsUse");

        Physics.IgnoreLayerCollision(16, 19, true);
		// Starting point for the per-frame camera travel that MoveParallax reads.
		lastCamPos = theCamera.position;

        // One registration count and one mode slot per material in rotationMaterials.
        rotationMaterialIDs = new int[rotationMaterials.Length];
        rotationMaterialN = new int[rotationMaterials.Length];

		// Turns entries 1 to 8 into offsets from entry 0, so the array needs at least nine
		// entries. With entry 0 at (0.1, 0.1, 0.2) and an entry at (0.4, 0.1, 0.3), that entry
		// becomes (0.3, 0, 0.1).
		frameCounter = 1;
        while (frameCounter < 9)
        {
            spaceColors[frameCounter].r = spaceColors[frameCounter].r - spaceColors[0].r;
            spaceColors[frameCounter].g = spaceColors[frameCounter].g - spaceColors[0].g;
            spaceColors[frameCounter].b = spaceColors[frameCounter].b - spaceColors[0].b;
			frameCounter++;
        }

        // Entry 0 becomes black so it adds nothing, and the tint starts at nothing.
        this.lastColor = new Color(0, 0, 0);
        spaceColors[0] = this.lastColor;
        
		frameCounter = 0;
		
		// The chick target follows the section count: above 5 gives 3, 3 to 5 gives 2, and below 3
		// gives 1, so 4 sections give 2. ResetSection uses the same rule.
		chicksToSave = 1;
		
        if (numberOfSections > 5)
            chicksToSave = 3;
        else if (numberOfSections > 2)
            chicksToSave = 2;
        else
            chicksToSave = 1;

        Vector3 limitPosition;

		// TOP:
        limitPosition = levelLimit[0].position;
        // The top limit sits half its own height above 1.25 times the zoom, so a zoom of 2 and a
        // height of 1 give y 3.0.
        limitPosition.y = cameraZoom * 1.25f + levelLimit[0].lossyScale.y * 0.5f;
        levelLimit[0].position = limitPosition;
        // BOTTOM:
        limitPosition = levelLimit[1].position;
        // The bottom limit mirrors the top and also uses entry 0's height, giving y -3.0 for the
        // same numbers.
        limitPosition.y = -cameraZoom * 1.25f - levelLimit[0].lossyScale.y * 0.5f;
        levelLimit[1].position = limitPosition;

        // On screens narrower than 3:2, the view zooms out and the GUIs shrink by the same factor.
        // An aspect of 4:3, about 1.333, gives a cameraDif of 1.125.
        if (cameraOptions.aspect >= 1.5f)
            cameraDif = 1f;
        else
        {
            cameraDif = 1.5f / cameraOptions.aspect;
            player1GUI.localScale = player1GUI.localScale / cameraDif;
            player2GUI.localScale = player2GUI.localScale / cameraDif;
        }
        cameraZoom = cameraZoom * cameraDif;
        // In multiplayer both GUIs are another 5% smaller.
        if (multiplayer == true)
        {
            player1GUI.localScale = player1GUI.localScale * 0.95f;
            player2GUI.localScale = player2GUI.localScale * 0.95f;
        }
		
		if(musicOff == true) {
			audioSource.mute = true;	
		}
    }

    /// <summary>
    /// Pauses player1, and player2 only in multiplayer; ActiveThem below undoes it the same way.
    /// </summary>
    public void DeactiveThem()
    {
        player1.PauseMe(true);
		if(multiplayer == true) {
			player2.PauseMe(true);
		}
    }

    public void ActiveThem()
    {
        player1.PauseMe(false);
		if(multiplayer == true) {
			player2.PauseMe(false);	
		}
    }

    /// <summary>
    /// Sends both players to a fixed start point through their OverridePosition coroutines and puts
    /// the camera 10 units to its left.
    /// </summary>
    public void SmallerSectionPosition()
    {
        Vector3 startPosition = new Vector3(-15.99618f, 0.1377544f, 0f);
        player1.StartCoroutine_Auto(player1.OverridePosition(startPosition));
        if (multiplayer)
            player2.StartCoroutine_Auto(player2.OverridePosition(startPosition));
        Vector3 cameraPosition = theCamera.position;
        cameraPosition.x = startPosition.x - 10f;
        theCamera.position = cameraPosition;
        // lastCamPos moves with the camera, so MoveParallax does not read the jump as camera
        // travel.
        this.lastCamPos.x = startPosition.x - 10f;
    }

    /// <summary>
    /// Mutes every AudioSource that exists when it is called, then unmutes the music source unless
    /// music is off. Sources loaded later are not covered, so callers repeat it after each scene
    /// load.
    /// </summary>
    public void ShutUp()
    {
        AudioSource[] array;
        array = (AudioSource[])Object.FindObjectsOfType(typeof(AudioSource));

        int i;
        i = 0;

        for (; i < array.Length; i++)
            array[i].mute = true;
        
		if(musicOff == false) {
			audioSource.mute = false;
		}
    }

    /// <summary>
    /// Sets every count to 0, so nothing scrolls until ReportMaterial registers it again, and every
    /// mode back to 1.
    /// </summary>
    public void ClearRotationMaterials()
    {
        int i;
        i = 0;

        while (i < this.rotationMaterialIDs.Length)
        {
            this.rotationMaterialIDs[i] = 0;
            this.rotationMaterialN[i] = 1;
            i++;
        }
    }

    /// <summary>
    /// Shows the second loading overlay and disables the AudioListener, which silences all audio.
    /// </summary>
    public void FinalLoading()
    {
		loading2.SetActiveRecursively(true);
        allSound.enabled = false;
    }

	public void Start()
	{

        this.useGUILayout = false;
        this.legend.StartCoroutine_Auto(this.legend.ShowLegend(1));
        // The parachute stays hidden until ResetSection drops one.
        this.parachute.myGameObject.SetActiveRecursively(false);
        
		this.arrowVector.z = this.arrowT.position.z;
        
		// Ratio used by ArrowUpdate; 1920 by 1080 gives about 1.78.
		this.thisFloat = Screen.width;
        this.otherFloat = Screen.height;
        this.sizeRatio = this.thisFloat / this.otherFloat;
        Application.targetFrameRate = 1000;
        Application.runInBackground = true;
        this.liquidParticles.playbackSpeed = 0.5f;
        
		// The second player and its GUI only appear in multiplayer, and the camera starts in
		// two-player framing.
		if (this.multiplayer == true)
        {
            this.player2.gameObject.SetActiveRecursively(true);
            this.player2GUI.gameObject.SetActiveRecursively(true);
            this.multiCam = true;
        }
        
		// Advances the star field by 5 seconds so it starts already filled.
		this.starField.Simulate(5f);
        this.player1.multiplayer = this.multiplayer;
        this.player2.multiplayer = this.multiplayer;
        // Base colour; LateUpdate adds the current tint to it each frame.
        this.nebulaParallaxSun = this.nebulaParallaxRenderer.material;
        this.arrowVector.z = this.arrowT.position.z;
        this.thisColor = this.nebulaParallaxSun.color;
        this.nebulaColor = this.thisColor;
        this.directionGoing = 0.5f;
        this.currentSpaceColor = 0;

        // Airdrop paradise zeroes the countdown, so the first ResetSection() drops a parachute.
        if (PlayerPrefs.GetInt("airdropParadise_Flag") == 1)
        {
            this.airdropParadise = true;
            this.toParachute = 0;
        }

        // Saved progress is only resumed outside the two hoops modes.
        if ((this.shootHoops == false) && (this.shootHoops2 == false))
            this.CheckForProgress();

        // A tutorial value of 0 loads the "Tutorial" scene; ResetSection() sets the value to 1
        // once the first section is completed.
        if (PlayerPrefs.GetInt("tutorial") == 0)
        {
            StartCoroutine_Auto(this.ResetSection("Tutorial"));
            this.player1.TutArrow();
        }
        else
            this.player1.NoTutArrow();

        if (this.testSection != 0)
            StartCoroutine_Auto(this.ResetSection(this.testSection));

        // Uses chicksToSave as Awake left it, or as any section load started above has recomputed
        // it.
        this.section.planetChick.Initiate(this.chicksToSave);
        
		// The three bonus hearts apply only to a fresh run, because a resumed run has a section
		// count above 0.
		if ((PlayerPrefs.GetInt("3hearts_Flag") == 1) && (this.numberOfSections == 0))
        {
            this.player1.heartsN = this.player1.heartsN + 3;
            this.player1.UpdateHeartsGUI();
        }

		if (soundOff)
            this.ShutUp();
        
		// Runs after progress is restored, so the label matches the resumed section count.
		this.SetDifficulty();
        System.GC.Collect();
    }

    /// <summary>
    /// Reports event 2 with the coinsNfake total, summed over both players in multiplayer.
    /// </summary>
    public void ReportCoins()
    {
		if(multiplayer == true) {
        	ReportEvent(2, 0, 0, player1.coinsNfake + player2.coinsNfake);	
		} else {
			ReportEvent(2, 0, 0, player1.coinsNfake);
		}
    }

    public void LegendTurnOff()
    {
        this.legend.TurnOff();
    }

    /// <summary>
    /// The coin report and the mission list refresh happen even when the guard below then refuses
    /// to pause.
    /// </summary>
    public void PauseGame()
    {
        this.ReportCoins();
		missions.ClosePopup();
		missions.RefreshListToShow();
        
		// No pause while already paused or while the loading text is showing.
		if ((this.gamePaused == true) || (this.loadingText.active == true))
            return;        
        
		if (this.multiplayer == true)
        {
            this.pause2.active = false;
            this.player2.PauseMe(true);
        }
        else
            this.pause1.active = false;
        
		this.player1.PauseMe(true);
        // Unblocks menu 1 and makes LateUpdate drive menuGod every frame.
        ActivateMenu(1);

        this.audioSource.volume = this.defaultVolume * 0.5f;
        
		// Saved for UnpauseGame. During slow motion this is the slowed value, but SlowMotionMoment
		// then replaces it with 2 when it sees the pause.
		this.lastTimeScale = Time.timeScale;
        Time.timeScale = 0f;
        this.blackLayer.active = true;
        this.pauseTransform.position = this.pausePosition;
        this.pauseMenu.active = true;
        this.pauseMenu.animation.Play();
        this.pauseButton1.active = true;
        this.pauseButton2.active = true;
        this.pauseButton3.active = true;
        this.gamePaused = true;
        this.legend.TurnOff();
    }

    /// <summary>
    /// Undoes each step of PauseGame, including the saved time scale and the full music volume;
    /// does nothing when not paused.
    /// </summary>
    public void UnpauseGame()
    {
        if (this.gamePaused == false)
            return;

        if (this.multiplayer == true)
        {
            this.pause2.active = true;
            this.player2.PauseMe(false);
        }
        else
            this.pause1.active = true;
        
        this.player1.PauseMe(false);
        DeactivateMenu();
        Time.timeScale = this.lastTimeScale;
        this.blackLayer.active = false;
        this.pauseTransform.position = this.pausePosition + new Vector3(0, 1000, 0);
        this.pauseMenu.animation.Stop();
        this.pauseMenu.active = false;
        this.pauseButton1.active = false;
        this.pauseButton2.active = false;
        this.pauseButton3.active = false;
        this.audioSource.volume = this.defaultVolume;
        this.gamePaused = false;
    }

    public void TogglePause()
    {
        if (this.gamePaused == true)
            UnpauseGame();
        else
            PauseGame();
    }

    /// <summary>
    /// Builds the pause button's screen rectangle from its world position and scale. In the result,
    /// x is the left edge and z the right edge in screen pixels, and y is the bottom edge. A button
    /// at x 3 with width 1 has world edges 2.5 and 3.5 before projection. Both players receive the
    /// same value.
    /// </summary>
    public void CalculatePauseAndInformPlayers()
    {
        Vector3 edges;
        edges.x = pauseButton.position.x - pauseButton.lossyScale.x * 0.5f;
        edges.z = pauseButton.position.x + pauseButton.lossyScale.x * 0.5f;
        edges.y = pauseButton.position.y - pauseButton.lossyScale.y * 0.5f;
        Vector3 leftEdge = guiCamera.WorldToScreenPoint(new Vector3(edges.x, pauseButton.position.y, pauseButton.position.z));
        Vector3 bottomEdge = guiCamera.WorldToScreenPoint(new Vector3(pauseButton.position.x, edges.y, pauseButton.position.z));
        Vector3 rightEdge = guiCamera.WorldToScreenPoint(new Vector3(edges.z, pauseButton.position.y, pauseButton.position.z));
        edges = new Vector3(leftEdge.x, bottomEdge.y, rightEdge.x);
        this.player1.pausePos = edges;
        this.player2.pausePos = edges;
    }

    /// <summary>
    /// Same lead rule the PhysicsHere overloads apply.
    /// </summary>
    public void InformDirection(float f)
    {
		if (f >= 0) {
			this.directionGoing = 0.8f;
		} else {
			this.directionGoing = -0.5f;
		}
    }

    /// <summary>
    /// Returns zero during gameover. Otherwise it sets the camera lead from the sign of f and
    /// returns what section.FirstPhysicsHere gives for pos, wh and t.
    /// </summary>
    public Vector3 PhysicsHere(Vector3 pos, float f, Vector3 wh, Transform t)
    {
		if(gameover == true)
			return Vector3.zero;

		thisForce = new Vector3(0,0,0);
		if (f >= 0) {
			this.directionGoing = 0.8f;
		} else {
			this.directionGoing = -0.5f;
		}
		
		thisForce += this.section.FirstPhysicsHere(pos, wh, t);
		
		return thisForce;
    }

    /// <summary>
    /// Same as the overload above, but the force comes from section.PhysicsHere with flag t.
    /// </summary>
    public Vector3 PhysicsHere(Vector3 pos, float f, bool t)
    {
		if(gameover == true)
			return Vector3.zero;
		
		thisForce = new Vector3(0,0,0);
		if (f >= 0) {
			this.directionGoing = 0.8f;
		} else {
			this.directionGoing = -0.5f;
		}
		
		thisForce += this.section.PhysicsHere(pos, t);
		
		return thisForce;
    }

    /// <summary>
    /// Objects get no force in spaceship mode or during the kill cam, as well as during gameover.
    /// </summary>
    public Vector3 PhysicsHereObj(Vector3 pos)
    {
		if(gameover == true) {
			return Vector3.zero;
		}
		if(this.spaceshipMode == true || this.killCam == true) {
			return new Vector3(0,0,0);	
		}
		
		thisForce = new Vector3(0,0,0);
		thisForce += this.section.PhysicsHereObj(pos);

		return thisForce;
    }
	
	/// <summary>
	/// Enemies get no force in spaceship mode or during gameover, but unlike objects they still get
	/// it during the kill cam.
	/// </summary>
	public Vector3 PhysicsHereEnemy(Vector3 pos)
	{
		if(gameover == true) {
			return Vector3.zero;
		}
		if(spaceshipMode == true) {
			return new Vector3(0,0,0);	
		}
		thisForce = new Vector3(0,0,0);
		thisForce += this.section.PhysicsHereEnemy(pos);

        return thisForce;
	}
	
	/// <summary>
	/// arrowFloat is half the visible width: orthographic size is half the view height, and
	/// multiplying by width over height gives the half-width. A target past the left or right edge
	/// pins the arrow to that edge, at a height 80% of the way from the target toward the camera;
	/// camera y 0 and target y 2 give 0.4. A visible target gets the arrow on top of it.
	/// </summary>
	public void ArrowUpdate()
	{
		arrowFloat = (cameraOptions.orthographicSize) * (sizeRatio);
		if(arrowTarget.x < (theCamera.position.x - arrowFloat)) {
				arrowVector.x = theCamera.position.x - arrowFloat;
				arrowVector.y = (theCamera.position.y - arrowTarget.y) * 0.8f + arrowTarget.y;
		} else if (arrowTarget.x > (theCamera.position.x + arrowFloat)) {
				arrowVector.x = theCamera.position.x + (arrowFloat);
				arrowVector.y = (theCamera.position.y - arrowTarget.y) * 0.8f + arrowTarget.y;
		} else {
				arrowVector.x = arrowTarget.x;	
				arrowVector.y = arrowTarget.y;
		}
		
		// Eases 6% of the remaining distance each frame and keeps the arrow's own z.
		arrowT.position = SNVector3Lerp(arrowT.position, arrowVector, 0.06f);
		
		// Forward stays on the z axis and the up axis points from player1 to the target, so the
		// arrow turns toward the target in the screen plane.
		arrowT.rotation = Quaternion.LookRotation(new Vector3(0, 0, 1), arrowTarget - player1.myTransform.position);
		
		// Once the origin is within 1.2 units of the target in x, updates stop and the arrow moves
		// 100 units up out of view.
		if(Mathf.Abs(arrowOrigin.position.x - arrowTarget.x) < 1.2f) {
			arrowUpdate = false;
			arrowT.position = arrowT.position + new Vector3(0,100,0);
		}
	}
	
	/// <summary>
	/// Aims from transform t at the planet chick. The arrow snaps to t only when it is not already
	/// moving, and updates only start beyond 1.2 units in x, the same distance at which ArrowUpdate
	/// stops them.
	/// </summary>
	public void ActivateArrow(Transform t)
	{
		if(menuVersion == true)
			return;
		
		arrowOrigin = t;
		this.arrowTarget = this.section.planetChick.WhereYouAt();
		if(this.arrowUpdate == false) {
				arrowT.position = new Vector3(arrowOrigin.position.x, arrowOrigin.position.y, arrowT.position.z);
		}
		if(Mathf.Abs(arrowOrigin.position.x - arrowTarget.x) > 1.2f) {
			this.arrowUpdate = true;	
		}
	}

	/// <summary>
	/// Stops arrow updates and lifts the arrow 100 units out of view.
	/// </summary>
	public void DeactivateArrow()
	{
		if(menuVersion == true)
			return;
		this.arrowUpdate = false;
		arrowT.position = arrowT.position + new Vector3(0,100,0);
	}
	
	/// <summary>
	/// Camera modes are tried in order, and the first match wins. The kill cam and shootHoops leave
	/// the camera alone, shootHoops2 frames the ball, and spaceship mode follows player1; after
	/// that come the single-player and two-player rules. The background offsets, tint and parallax
	/// are then updated from the camera's final x.
	/// </summary>
	public void LateUpdate()
	{
		// Camera Sutff
		Vector3 cameraPosition;
		Vector2 textureOffset;
		Vector3 starVelocity;
		
		// menuGod is driven from here while ActivateMenu has it active.
		if(menusActive == true) {
			menuGod.MenuControl();	
		}
		
		if(arrowUpdate == true) {
			this.ArrowUpdate();
		}
		
		if(killCam == true) {
			
		} else if(shootHoops == true) {
			
		} else if(shootHoops2 == true) { 
			
			// Frames the ball together with the player farther from it in x, aiming at their
			// midpoint. With the ball at 4, player1 at 0 and player2 at 3, player1 is chosen and
			// the target x is 2.
			if(Mathf.Abs(player1.myTransform.position.x - ball.position.x) > Mathf.Abs(player2.myTransform.position.x - ball.position.x)) { 
				hoopsCameraVector = player1.myTransform.position;
			} else {
				hoopsCameraVector = player2.myTransform.position;	
			}
			
			thisFloat = ball.position.x - hoopsCameraVector.x;
			
			cameraPosition = theCamera.position;
			cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, hoopsCameraVector.x + (thisFloat/2), ref thisVelocity, 1);
			theCamera.position = cameraPosition;
			
		} else if(this.spaceshipMode == true) {
			// Zoom eases toward 0.2 above the base zoom, and x leads player1 by 1.5 with short 0.3
			// s smoothing.
			cameraOptions.orthographicSize = Mathf.Lerp(cameraOptions.orthographicSize, this.cameraZoom + 0.2f, 1 * Time.deltaTime);
			cameraPosition = theCamera.position;
			cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, player1.myTransform.position.x + 1.5f, ref thisVelocity, 0.3f);
			theCamera.position = cameraPosition;
		} else if(this.multiCam == false) {
			if(targetCutscene == true) {
				TargetCamWork();	
			} else if(this.player1.touchingPlanet == true)
	        {
                if (this.cameraState != 1)
                {
                    this.cameraState = 1;
                    this.otherVelocity = 0f;
                    this.thisVelocity = 0f;
                    this.cameraStable = false;
                }
				// On a planet, zoom eases toward the larger of |y| + 0.3 and the base zoom,
				// keeping the player in view vertically; y 2.5 with zoom 2 aims at 2.8.
				this.cameraOptions.orthographicSize = SNFloatLerp(this.cameraOptions.orthographicSize, Mathf.Max(Mathf.Abs(this.player1.myTransform.position.y) + 0.3f, this.cameraZoom), 0.3f * Time.deltaTime);
				// The camera catches up with 1 s smoothing until it is within 0.5 of the lead
				// point, then follows more loosely with 2 s. cameraStable is only cleared when
				// this state is entered again.
				if(cameraStable == true) {
					cameraPosition = theCamera.position;
					cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, player1.myTransform.position.x + directionGoing, ref thisVelocity, 2);
					theCamera.position = cameraPosition;
				} else {
					cameraPosition = theCamera.position;
					cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, player1.myTransform.position.x + directionGoing, ref thisVelocity, 1);
					theCamera.position = cameraPosition;
					if(MathAbs(theCamera.position.x - ( player1.myTransform.position.x + (directionGoing))) < 0.5f) {
						cameraStable = true;
					}
				}
			} else 
			{
				// Airborne, the camera leads 0.7 units in the direction of player1's horizontal
				// velocity, with zero counting as rightward.
				if (this.player1.myRigidbody.velocity.x >= 0f)
                {
                    if (this.cameraState != 2)
                    {
                        this.cameraState = 2;
                        this.otherVelocity = 0f;
                        this.thisVelocity = 0f;
                    }
					cameraPosition = theCamera.position;
					cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, this.player1.myTransform.position.x + 0.7f, ref this.thisVelocity, 1);
					theCamera.position = cameraPosition;
				}
				else
				{
					if (this.cameraState != 3)
					{
						this.cameraState = 3;
                        this.otherVelocity = 0f;
                        this.thisVelocity = 0f;
                    }
					cameraPosition = theCamera.position;
					cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, player1.myTransform.position.x - 0.7f, ref thisVelocity, 1);
					theCamera.position = cameraPosition;
				}
				// Airborne zoom uses the same target as on a planet, but with SmoothDamp over 0.35
				// s.
				this.cameraOptions.orthographicSize = Mathf.SmoothDamp(this.cameraOptions.orthographicSize, Mathf.Max(Mathf.Abs(player1.myTransform.position.y) + 0.3f, this.cameraZoom), ref this.otherVelocity, 0.35f);
			}
		} else {
            // Two-player zoom takes the larger of two candidates, each eased from the current size
            // at one per second scaled by delta time. The first is the vertical gap times
            // cameraDif, with a floor of 1.5. The second is half the horizontal gap plus 0.3, with
            // a floor of the base zoom, times cameraDif.
            thisFloat = player1.myTransform.position.y - player2.myTransform.position.y;
            cameraSize = SNFloatLerp(this.cameraOptions.orthographicSize, Mathf.Max(Mathf.Abs(thisFloat) * cameraDif,1.5f) , 1 * Time.deltaTime);

            thisFloat = player1.myTransform.position.x - player2.myTransform.position.x;
            cameraSize = Mathf.Max(cameraSize, SNFloatLerp(this.cameraOptions.orthographicSize, Mathf.Max(Mathf.Abs(thisFloat * 0.5f) + 0.3f, this.cameraZoom) * this.cameraDif, 1 * Time.deltaTime));
            cameraOptions.orthographicSize = cameraSize;
			
			// Players too far apart for one view hand over to SinglePlayerCam, which clears
			// multiCam at once, and this frame skips the background update. Sizes between 2.5 and
			// 2.56 times cameraDif are only clamped.
			if(Mathf.Abs(cameraOptions.orthographicSize) > 2.56f * cameraDif) {
				StartCoroutine_Auto(SinglePlayerCam());	
				return;
			}
			cameraOptions.orthographicSize = Mathf.Min(Mathf.Abs(cameraOptions.orthographicSize), 2.5f * cameraDif);
			thisFloat = thisFloat * 0.5f;
			
			// player2's x plus half of player1's x minus player2's x is the players' midpoint, and
			// the camera aims 0.5 to its right; players at 4 and 0 give a target of 2.5.
			multiMidPoint = player2.myTransform.position + new Vector3(thisFloat + 0.5f, 0, 0);
			cameraPosition = theCamera.position;
			cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, multiMidPoint.x, ref thisVelocity, 1);
			theCamera.position = cameraPosition;
		}

		// Background stuff:
		
		otherFloat = theCamera.position.x;
		
		thisInt = 0;
		
		// All registered rotation materials share one offset, the fractional part of 0.14 times
		// the camera x; a camera x of 10 gives 0.4.
		thisFloat = OffsetControl(otherFloat * 0.14f);
		
		while(thisInt < rotationMaterials.Length) {
			if(rotationMaterialIDs[thisInt] > 0) {
				textureOffset = this.rotationMaterials[thisInt].mainTextureOffset;
				textureOffset.x = thisFloat;
				this.rotationMaterials[thisInt].mainTextureOffset = textureOffset;
				if(rotationMaterialN[thisInt] == 2) {
				this.rotationMaterials[thisInt].SetTextureOffset("_Texture3", new Vector2(thisFloat, this.rotationMaterials[thisInt].mainTextureOffset.y));
				}
			}
			thisInt++;	
		}
		
		// The asteroid texture scrolls the other way at 0.09 per unit, and the star field's x
		// velocity is set to minus half that offset.
		thisFloat = OffsetControl(-otherFloat*0.09f);
		textureOffset = asteroidrotation.mainTextureOffset;
		textureOffset.x = thisFloat;
		asteroidrotation.mainTextureOffset = textureOffset;
		
		starVelocity = starField.worldVelocity;
		starVelocity.x = -thisFloat*0.5f;
		starField.worldVelocity = starVelocity;
		
		// The nebula offset drifts at -0.05 per second; below, it is written on alternate frames
		// to nebulaParallax or to nebulaParallaxSun.
		thisFloat = OffsetControl(nebulaParallax.mainTextureOffset.x - (0.05f * Time.deltaTime));
		
        // The atmosphere drifts by 0.04 and 0.08 per second, and each part is wrapped by
        // OffsetControl.
        thisVector2 = atmosphere.mainTextureOffset;
		thisVector2.x = thisVector2.x + 0.04f * Time.deltaTime;
		thisVector2.y = thisVector2.y + 0.08f * Time.deltaTime;
		
		thisVector2.x = OffsetControl(thisVector2.x);
		thisVector2.y = OffsetControl(thisVector2.y);
		atmosphere.mainTextureOffset = thisVector2;
		
		// Eases the added tint 0.6% per frame toward the chosen difference color, which is added
		// onto the nebula material's starting color.
		if(this.lastColor != this.spaceColors[currentSpaceColor]) {
			this.lastColor = Color.Lerp(this.lastColor, this.spaceColors[currentSpaceColor], 0.006f);
		}
		
		nebulaParallaxSun.color = this.nebulaColor + this.lastColor;
		thisColor = nebulaParallaxSun.color;
		
		// Work alternates between frames. On one frame parallaxLayer moves, and the nebula and
		// trail take the tinted colour. On the other, parallaxLayer2 moves, and both parallax
		// materials take a brightened copy with red times 1.65 and green and blue times 1.5.
		// lastCamPos updates every frame, so each layer follows only the camera travel of its own
		// frames.
		if(frameCounter >= 1) {
			
			MoveParallax(this.spaceshipMode, 2);
			
			frameCounter = 0;
			nebulaParallax.color = this.thisColor;
			trail.color = this.thisColor;
			
			textureOffset = nebulaParallax.mainTextureOffset;
			textureOffset.x = thisFloat;
			nebulaParallax.mainTextureOffset = textureOffset;
		} else {
			MoveParallax(this.spaceshipMode, 1);
			frameCounter++;
			
			thisColor = new Color(thisColor.r * 1.65f, thisColor.g * 1.5f, thisColor.b * 1.5f);
			
			parallax1mat.color = this.thisColor;
			parallax2mat.color = this.thisColor;
			
			textureOffset = nebulaParallaxSun.mainTextureOffset;
			textureOffset.x = thisFloat;
			nebulaParallaxSun.mainTextureOffset = textureOffset;
		}
		
		// Must come after MoveParallax, which measures camera travel since this value was last
		// stored.
		this.lastCamPos = theCamera.position;
		
		// Coins are reported once every 151 frames: the counter climbs from 0 to 150, reports,
		// then restarts at 0.
		if(frameCounter2 == 150) {
			ReportCoins();
			frameCounter2 = 0;
		} else {
			frameCounter2++;	
		}
	}
	
	/// <summary>
	/// Follows the focus point set by the CameraFocus coroutines: a transform read each frame, or a
	/// fixed vector when vectorFocus is set. The cutscene ends early once player1 gets too far from
	/// the point in x: more than 2.3 units to its left or 1.6 to its right.
	/// </summary>
	public void TargetCamWork()
	{
		if(cameraState != 72) {
			this.cameraState = 72;
            this.otherVelocity = 0f;
            this.thisVelocity = 0f;
		}
		
		if(vectorFocus == false) {
			myTargetVector = myTarget.position;
		}
		Vector3 cameraPosition = theCamera.position;
		cameraPosition.x = Mathf.SmoothDamp(theCamera.position.x, myTargetVector.x, ref thisVelocity, 0.5f);
		theCamera.position = cameraPosition;
		thisFloat = player1.myTransform.position.x - myTargetVector.x;
		if(thisFloat < 0) {
			if(MathAbs(thisFloat)-0.5f > 1.8f) {
					targetCutscene = false;
			}
		} else {
			if(MathAbs(thisFloat)-0.5f > 1.1f) {
					targetCutscene = false;
			}
		}
		// Zoom never shrinks here. It keeps the current size unless player1 is far enough right of
		// the point to need more, eases toward that, and is capped at 2.5; 3 units right asks for
		// 2.6 and gets 2.5.
		cameraSize = cameraOptions.orthographicSize;
		cameraSize = Mathf.Max(cameraSize, (thisFloat*0.8f) + 0.2f);
		cameraOptions.orthographicSize = Mathf.SmoothDamp(cameraOptions.orthographicSize, Mathf.Min(Mathf.Abs(cameraSize), 2.5f), ref otherVelocity, 0.5f);
	}

	/// <summary>
	/// Waits 4 s of scaled time, then has player2 recentre on player1. Once they are within 1 unit
	/// in x the two-player camera returns; otherwise it tries again every 1 s.
	/// </summary>
	public IEnumerator SinglePlayerCam()
	{
		float f = 4f;
		this.multiCam = false;
		
		while(multiCam == false) {
			while (f > 0)
        	{
				f -= Time.deltaTime;
            	yield return null;
        	}
			player2.CenterInCamera(player1.myTransform.position);
			
			if(Mathf.Abs(player2.myTransform.position.x - player1.myTransform.position.x) < 1f) {
				multiCam = true;
			} else {
				f = 1f;	
			}
		}
	}
	
	/// <summary>
	/// Turns attraction on for every chick toward transform t and lets each respond through
	/// LoveIfVisible; ChickOffDehodorant only clears the flag.
	/// </summary>
	public void ChickDehodorant(Transform t)
	{
	    int i;
	    i = 0;
	
	    while (i < this.spaceChicks.Length)
	    {
	        this.spaceChicks[i].attract = true;
	        this.spaceChicks[i].p1 = t;
	        this.spaceChicks[i].LoveIfVisible();
	        ++i;
	    }
	}
	
	public void ChickOffDehodorant()
	{
		int i;
	    i = 0;
	
	    while (i < this.spaceChicks.Length)
	    {
	        this.spaceChicks[i].attract = false;
	        ++i;
	    }
	}
	
	/// <summary>
	/// Keeps the fractional part by subtracting the value truncated toward zero, so 2.75 gives 0.75
	/// and -1.3 gives about -0.3. Results stay between -1 and 1, keeping texture offsets small
	/// however far the camera travels.
	/// </summary>
	public float OffsetControl(float f)
	{
		otherInt = (int)f;
		f = f - otherInt;
		return f;
	}
	
    /// <summary>
    /// Returns whether spaceship mode is on after the call. In multiplayer it switches only once
    /// both players are in spaceship mode and returns false until then. Switching starts
    /// CoinSectionStart and picks a message: the opening line on the first section, legend 3 when
    /// no chicks remain to save, otherwise legend 4.
    /// </summary>
    public bool ActivateSpaceShipMode()
    {
        if (this.spaceshipMode == true)
            return true;

        if (this.multiplayer == true)
        {
            if ((this.player1.spaceshipMode == true) && (this.player2.spaceshipMode == true))
            {
				StartCoroutine_Auto(CoinSectionStart());
                this.spaceshipMode = true;
                this.highSpeed.emit = true;
				
				if(numberOfSections == 0) {
					this.legend.StartCoroutine_Auto(this.legend.ShowLegend("And so a new adventure begins..."));
				}else if(this.chicksToSave == 0) {
					legend.StartCoroutine_Auto(legend.ShowLegend(3));
				} else {
					legend.StartCoroutine_Auto(legend.ShowLegend(4));
				}
                System.GC.Collect();
                return true;
            }

            return false;
        }

        StartCoroutine_Auto(CoinSectionStart());
        this.spaceshipMode = true;
        this.highSpeed.emit = true;
        if (numberOfSections == 0)
        {
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend("And so a new adventure begins..."));
        }else if (this.chicksToSave == 0)
		{
				legend.StartCoroutine_Auto(legend.ShowLegend(3));
		} else {
			legend.StartCoroutine_Auto(legend.ShowLegend(4));
		}

        System.GC.Collect();
        return true;
    }

	/// <summary>
	/// Returns at once if killCam is already set. Otherwise it clears the saved section so the run
	/// cannot be resumed, resumes time if paused, swaps the music for stopMusic played once, hides
	/// the GUIs and controls, and loads "LevelClear" additively.
	/// </summary>
	public IEnumerator KillCam()
	{	
		if(killCam == true) 
			yield break;
		
		if (multiplayer == true)
        {
            this.pause2.active = false;
            this.player2.lookForControls = false;
        }
        else
            this.pause1.active = false;
		
		ClearProgress();
		
		UnpauseGame();
		
		missions.ClosePopup();
		
		legend.StartCoroutine_Auto(legend.ShowLegend("That's an abrupt turn of events."));
		
		// Set after UnpauseGame. From here on SaveProgress and SaveProgress2 do nothing, and
		// PhysicsHereObj returns zero.
		killCam = true;
		
		audioSource.Stop();
		audioSource.clip = stopMusic;
		audioSource.volume = 0.4f;
		audioSource.pitch = 0.85f;
		audioSource.loop = false;
		audioSource.Play();
		
		player1GUI.gameObject.SetActiveRecursively(false);
		player2GUI.gameObject.SetActiveRecursively(false);
		player1.lookForControls = false;
		
		AsyncOperation async = Application.LoadLevelAdditiveAsync("LevelClear");
		yield return async;
		
		// Sources from the newly loaded scene need muting again.
		if(soundOff)
			ShutUp();
		
		legend.TurnOff();
	}
	
	/// <summary>
	/// Each frame moves the camera 1% of the remaining x/y distance toward player1, keeping its z,
	/// until gameover becomes true.
	/// </summary>
	public IEnumerator CameraFlyAway()
	{
		float flyDistance = 0.01f;
		while(gameover == false) {
			theCamera.position = SNVector3Lerp(theCamera.position, player1.myTransform.position, flyDistance);
			yield return null;
		}
	}
	
	/// <summary>
	/// While menusActive is set, LateUpdate calls menuGod.MenuControl every frame.
	/// </summary>
	public void ActivateMenu(int i)
	{
		this.menuGod.Unblock(i);
		this.menusActive = true;
	}

	public void DeactivateMenu()
	{
		this.menusActive = false;
	}

	/// <summary>
	/// Leaves spaceship mode and restores speed 2, though in multiplayer only once both players
	/// have left it. The steps after that run either way: the red alert is hidden, progress is
	/// saved, and a message shows the section and difficulty numbers in debug mode or legend 2
	/// otherwise.
	/// </summary>
	public void DeactivateSpaceShipMode()
    {
		if (multiplayer == true)
        {
            if ((player1.spaceshipMode == false) && (player2.spaceshipMode == false))
            {
                this.spaceshipMode = false;
                this.highSpeed.emit = false;
                Time.timeScale = 2f;
            }
        }
        else
        {
            this.spaceshipMode = false;
            this.highSpeed.emit = false;
            Time.timeScale = 2f;
        }
        this.redAlert.active = false;
        this.SaveProgress();

        if (this.debugMode == true)
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend("Section " + this.sectionNumber + " - Dif " + this.numberOfSections));
        else
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend(2));

        // Coins gained in the coin section: with 40 stored at its start and 55 now, event 6 gets
        // 15.
        this.missionFloat = player1.coinsN - missionFloat;
        ReportEvent(6, (int)missionFloat);

        // Lets the next ResetSection() call do its work.
        this.changedSection = false;
    }

    /// <summary>
    /// Same mode switch, without saving, messages or the coin report.
    /// </summary>
    public void ForceDeactivateSpaceShipMode()
    {
        if (multiplayer == true)
        {
            if ((player1.spaceshipMode == false) && (player2.spaceshipMode == false))
            {
                this.spaceshipMode = false;
                this.highSpeed.emit = false;
                Time.timeScale = 2f;
            }
        }
        else
        {
            this.spaceshipMode = false;
            this.highSpeed.emit = false;
            Time.timeScale = 2f;
        }
        this.changedSection = false;
    }

    /// <summary>
    /// Moves one layer against the camera's travel since lastCamPos: parallaxLayer by 6% when i is
    /// 2, parallaxLayer2 by 2% otherwise, both halved in spaceship mode. A camera step of +1 in x
    /// moves parallaxLayer by -0.06, and starsOffset is wrapped.
    /// </summary>
    public void MoveParallax(bool spaceship, int i)
    {
        if (spaceship == false)
        {
            if (i == 2)
                this.parallaxLayer.position = this.parallaxLayer.position - (this.theCamera.position - this.lastCamPos) * 0.06f;
            else
                this.parallaxLayer2.position = this.parallaxLayer2.position - (this.theCamera.position - this.lastCamPos) * 0.02f;
            this.starsOffset = this.OffsetControl(starsOffset - (this.theCamera.position.x - this.lastCamPos.x) * 0.01f);
        }
        else
        {
            if (i == 2)
                this.parallaxLayer.position = this.parallaxLayer.position - (this.theCamera.position - this.lastCamPos) * 0.03f;
            else
                this.parallaxLayer2.position = this.parallaxLayer2.position - (this.theCamera.position - this.lastCamPos) * 0.01f;
            this.starsOffset = this.OffsetControl(starsOffset - (this.theCamera.position.x - this.lastCamPos.x) * 0.005f);
        }
    }

    /// <summary>
    /// Moves both layers in one call at the same rates and leaves starsOffset alone.
    /// </summary>
    public void MoveParallax(bool spaceship)
    {
        if (spaceship == false)
        {
            this.parallaxLayer.transform.position = this.parallaxLayer.transform.position - (this.theCamera.transform.position - this.lastCamPos) * 0.06f;
            this.parallaxLayer2.transform.position = this.parallaxLayer2.transform.position - (this.theCamera.transform.position - this.lastCamPos) * 0.02f;
        }
        else
        {
            this.parallaxLayer.transform.position = this.parallaxLayer.transform.position - (this.theCamera.transform.position - this.lastCamPos) * 0.03f;
            this.parallaxLayer2.transform.position = this.parallaxLayer2.transform.position - (this.theCamera.transform.position - this.lastCamPos) * 0.01f;
        }
    }

    /// <summary>
    /// Unclamped interpolation: from 2 to 3 with 0.1 gives 2.1, and a factor above 1 overshoots.
    /// </summary>
    public float SNFloatLerp(float from, float to, float howMuch)
    {
        return (to - from) * howMuch + from;
    }

    /// <summary>
    /// Interpolates only x and y and keeps from.z, so a moved transform keeps its depth.
    /// </summary>
    public Vector3 SNVector3Lerp(Vector3 from, Vector3 to, float howMuch)
    {
        return new Vector3((to.x - from.x) * howMuch + from.x, (to.y - from.y) * howMuch + from.y, from.z);
    }
    /// <summary>
    /// This and SqrMagnitude2d below work in x and y only and ignore z.
    /// </summary>
    public Vector3 Subtract2d(Vector3 v, Vector3 v2)
    {
        return new Vector3(v.x - v2.x, v.y - v2.y, 0f);
    }

    public float SqrMagnitude2d(Vector3 v)
    {
        return v.x * v.x + v.y * v.y;
    }

    /// <summary>
    /// Points the single-player camera at t for f seconds of scaled time by setting targetCutscene;
    /// TargetCamWork may clear the flag sooner.
    /// </summary>
    public IEnumerator CameraFocus(Transform t, float f)
    {
        this.myTarget = t;
        this.vectorFocus = false;
        this.targetCutscene = true;
        while (f > 0)
        {
            f -= Time.deltaTime;
            yield return null;
        }
        this.targetCutscene = false;
    }

    /// <summary>
    /// Same as the overload above, but the focus point is fixed, because vectorFocus stops
    /// TargetCamWork from reading a transform.
    /// </summary>
    public IEnumerator CameraFocus(Vector3 v, float f)
    {
        this.myTargetVector = v;
        this.vectorFocus = true;
        this.targetCutscene = true;
        while (f > 0)
        {
            f -= Time.deltaTime;
            yield return null;
        }
        this.targetCutscene = false;
    }

    /// <summary>
    /// Aims halfway between the camera and v, fixed at the moment of the call.
    /// </summary>
    public IEnumerator CameraMidFocus(Vector3 v, float f)
    {
        this.myTargetVector = this.theCamera.position + (v - this.theCamera.position) * 0.5f;
        this.midPoint = true;
        this.vectorFocus = true;
        this.targetCutscene = true;
        while (f > 0)
        {
            f -= Time.deltaTime;
            yield return null;
        }
        this.targetCutscene = false;
    }

    /// <summary>
    /// Does nothing while paused. Otherwise it follows t at time scale 1 for f seconds of scaled
    /// time, then sets the scale to 2.
    /// </summary>
    public IEnumerator SlowMoCameraFocus(Transform t, float f)
    {
        if (this.gamePaused == true)
            yield break;

        this.myTarget = t;
        this.targetCutscene = true;
        Time.timeScale = 1f;
        while (f > 0)
        {
            f -= Time.deltaTime;
            yield return null;
        }
        Time.timeScale = 2f;
        this.targetCutscene = false;
    }
	
	/// <summary>
	/// Takes the new Section and hands its planetoid data and bounds to the players, to player2
	/// only in multiplayer. ResetSection() waits for section to be non-null, so that wait ends
	/// here.
	/// </summary>
	public void NewSection(Section s)
    {
        this.section = s;
        player1.myPlanetoids = s.myPlanetoids;
        player1.myXs = s.myXs;
        player1.rightMost = s.rightMost;
        player1.leftMost = s.leftMost;
		
		
        if (multiplayer == true)
        {
            player2.myPlanetoids = s.myPlanetoids;
            player2.myXs = s.myXs;
            player2.rightMost = s.rightMost;
            player2.leftMost = s.leftMost;
        }
		if(menuVersion == false) {
        // Uses the chicksToSave that ResetSection set before loading this section.
        this.section.planetChick.Initiate(this.chicksToSave);	
		}
    }

    /// <summary>
    /// An i of 1 credits player1, and any other value credits player2. The method decrements
    /// chicksToSave, which ActivateSpaceShipMode later reads for its message; the first section
    /// shows no message.
    /// </summary>
    public void ChickSavedBy(int i)
    {
        if (i == 1) 
            this.player1.OneMoreChick();
        else
            this.player2.OneMoreChick();
        
        this.DeactivateArrow();
        --this.chicksToSave;

        if (numberOfSections == 0)
            return;
        else if (this.chicksToSave == 0)
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend("all chicks saved! time to fly..."));
        else if (this.chicksToSave == 1)
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend("Chick saved! 1 chick left..."));
		else
            this.legend.StartCoroutine_Auto(this.legend.ShowLegend("Chick saved! " + this.chicksToSave + " chicks left..."));
    }
	
    /// <summary>
    /// Setting gameover makes the physics queries return zero and ends CameraFlyAway while the
    /// section is dismantled.
    /// </summary>
    public IEnumerator CoinSectionStart()
    {
		this.gameover = true;
		
		// Coin baseline that DeactivateSpaceShipMode subtracts from.
		this.missionFloat = player1.coinsN;
        // Set below if the bazooka UFO spawns; ResetSection reads it.
        this.bazookaShip = false;

        // Time.time is scaled, so at scale 2 this is about one second of real time.
        float theTime = Time.time;
        while (Time.time - theTime < 2f) {
            yield return null;
        }
		
		// Removes everything belonging to the planet section before the coin scene loads.
		parachute.myGameObject.SetActiveRecursively(false);
        this.section.planetChick.Implode();
        this.chicksInGame = 0;

		player1.RemovePartsBeforeDestroy();
        if (multiplayer == true)
            player2.RemovePartsBeforeDestroy();

		TurnOffChicks();
		shadowGod.Nuke();
		section.Die();
		// Stays null until NewSection assigns the next one, which ResetSection() waits for.
		section = null;
		
		// The game crawls at 0.1 behind the loading screen.
		Time.timeScale = 0.1f;
		
		this.blackLayer.active = true;
        this.loadingText.active = true;
        gameover = false;
		
		AsyncOperation async = Application.LoadLevelAdditiveAsync("CoinSection " + coinSectionRandomizer.Randomize());
		
		// After more than 3 sections each enemy spawns by chance. Range(0, 31) > 10 holds for 20
		// of its 31 values, and Range(0, 21) > 10 for 10 of 21. With exactly 2 sections the first
		// UFO always comes; with 0, 1 or 3 sections none do.
		if (this.numberOfSections > 3)
        {
            if (Random.Range(0, 31) > 10)
            {
                this.enemyUFOsGO[0].SetActiveRecursively(true);
                this.enemyUFOs[0].StartCoroutine_Auto(this.enemyUFOs[0].Activate(this.theCamera.position - new Vector3(8f, 1f, 0f)));
                this.enemyUFOsB[0] = true;
            }
            if (Random.Range(0, 21) > 10)
            {
                this.enemyUFOsGO[1].SetActiveRecursively(true);
                this.enemyUFOs[1].StartCoroutine_Auto(this.enemyUFOs[1].Activate(this.theCamera.position - new Vector3(6f, 0f, 0f)));
                this.enemyUFOsB[1] = true;
            }
            if (Random.Range(0, 21) > 10)
            {
                this.enemyUFOsGO[2].SetActiveRecursively(true);
                this.enemyUFOs[2].StartCoroutine_Auto(this.enemyUFOs[2].Activate(this.theCamera.position - new Vector3(10f, -1f, 0f)));
                this.enemyUFOsB[2] = true;
            }
            if (Random.Range(0, 31) > 10)
            {
                this.enemyBazookaUFOGO.SetActiveRecursively(true);
                this.enemyBazookaUFO.StartCoroutine_Auto(this.enemyBazookaUFO.Activate(this.theCamera.position + new Vector3(100f, 0f, 0f)));
                this.bazookaShip = true;
            }

        }
        else if (this.numberOfSections == 2)
        {
            this.enemyUFOsGO[0].SetActiveRecursively(true);
            this.enemyUFOs[0].StartCoroutine_Auto(this.enemyUFOs[0].Activate(this.theCamera.position - new Vector3(8f, 0f, 0f)));
            this.enemyUFOsB[0] = true;
        }
		
		yield return async;
		
		// For the same section counts, up to five objects named "Heart" in the loaded scene are
		// switched off. Each is renamed, so the next Find reaches another one.
		if (this.numberOfSections == 2 || this.numberOfSections > 3)
		{
			yield return null;
			GameObject heart = null;
			for (int heartCounter = 0; heartCounter < 5; heartCounter++)
			{
				heart = GameObject.Find("Heart");
				if (heart != null)
				{
					heart.active = false;
					heart.name = "Ayo";
				}
			}
			heart = null;
		}
		
        yield return null;
		
		// Coin sections run at 1.8 rather than the 2 restored when spaceship mode ends.
		Time.timeScale = 1.8f;
		this.blackLayer.active = false;
        this.loadingText.active = false;
		
        if (this.soundOff)
            this.ShutUp();
    }

    public void BloodMoney()
    {
        this.player1.BloodMoney();
    }

    /// <summary>
    /// Clamps the count to 0–8 for the label text and colour, so 12 sections show entry 8, and
    /// reports event 13 with the clamped value.
    /// </summary>
    public void SetDifficulty()
    {
        int i;
        i = Mathf.Min(Mathf.Max(this.numberOfSections, 0), 8);
        this.difText.text = this.difScale[i];
        this.difMat.material.color = this.difColors[i];
        ReportEvent(13, i);
    }
	
	/// <summary>
	/// Takes play from the coin section to the next planet section. It removes the coin section,
	/// counts one more section, sends enemies away behind a red alert and low fuel, and freezes
	/// time. It then loads a random "Section N" and waits for NewSection. Finally it places the
	/// parachute, camera and players and resumes at 1.8.
	/// </summary>
	public IEnumerator ResetSection()
    {
        if (this.changedSection == false)
        {
            Object.Destroy(myCoinSection);
            myCoinSection = null;
            this.changedSection = true;
            this.ClearRotationMaterials();
            this.numberOfSections = this.numberOfSections + 1;
            this.SetDifficulty();

            // Completing the first section marks the tutorial as done and reports event 11.
            if (this.numberOfSections == 1)
            {
                ReportEvent(11, 0, 0);

                PlayerPrefs.SetInt("tutorial", 1);
                player1.NoTutArrow();
            }

            // Uses the new count, so reaching 6 sections raises the target to 3 chicks.
            if (this.numberOfSections > 5)
                this.chicksToSave = 3;
            else if (this.numberOfSections > 2)
                this.chicksToSave = 2;
            else
                this.chicksToSave = 1;

            // RequireChick fills the slots again from 0.
            this.chicksCounter = 0;

            float waited = 0.0f;
			shadowGod.Nuke();

            // A bazooka UFO from the coin section is activated again 6 units ahead of the camera
            // and given 25 s of scaled time before the enemies leave.
            if (this.bazookaShip == true)
            {
                this.enemyBazookaUFO.StartCoroutine_Auto(this.enemyBazookaUFO.Activate(this.theCamera.position + new Vector3(6f, 0f, 0f)));

                while (waited < 25f)
                {
                    waited = waited + Time.deltaTime;
                    yield return null;
                }
            }

            if (this.bazookaShip == true)
                this.enemyBazookaUFO.MoveAway();
            if (this.enemyUFOsB[0] == true)
                this.enemyUFOs[0].MoveAway();
            if (this.enemyUFOsB[1] == true)
                this.enemyUFOs[1].MoveAway();
            if (this.enemyUFOsB[2] == true)
                this.enemyUFOs[2].MoveAway();

            // The red alert runs 5 s, then fuel drops, then 2 s more, all in scaled time and
            // before the freeze below.
            redAlert.active = true;
            this.redAlertRenderer.enabled = true;
            redAlert.animation.Play();
            waited = 0;
            while (waited < 5f)
            {
                waited = waited + Time.deltaTime;
                yield return null;
            }
            redAlert.animation.Stop();
            redAlertRenderer.enabled = false;

            player1.LowFuel();

            if (multiplayer == true)
                player2.LowFuel();

            waited = 0;
            while (waited < 2f)
            {
                waited = waited + Time.deltaTime;
                yield return null;
            }
            redAlert.active = false;

            // Time stops while loading; the later waits use yield return null, which still moves
            // on each frame at scale 0.
            Time.timeScale = 0f;
            this.blackLayer.active = true;
            loadingText.active = true;

            this.sectionNumber = this.sectionRandomizer.Randomize();
			
            print(("Section Opened: Section " + this.sectionNumber));
            AsyncOperation async = Application.LoadLevelAdditiveAsync(("Section " + this.sectionNumber));

            // Coin-section enemies are hidden while the new section loads and their flags are
            // cleared; bazookaShip itself stays set until the next CoinSectionStart.
            if (this.bazookaShip == true)
                this.enemyBazookaUFOGO.SetActiveRecursively(false);

            if (this.enemyUFOsB[0] == true)
            {
                this.enemyUFOsGO[0].SetActiveRecursively(false);
                this.enemyUFOsB[0] = false;
            }
            if (this.enemyUFOsB[1] == true)
            {
                this.enemyUFOsGO[1].SetActiveRecursively(false);
                this.enemyUFOsB[1] = false;
            }
            if (this.enemyUFOsB[2] == true)
            {
                this.enemyUFOsGO[2].SetActiveRecursively(false);
                this.enemyUFOsB[2] = false;
            }

            yield return async;
			
		    // Releases assets from the coin section that nothing references any more.
		    Resources.UnloadUnusedAssets();
            System.GC.Collect();

			this.RandomColor();

            while (this.section == null)
            {
                yield return null;
            }

            // A parachute drops when the countdown is used up and at least one section is
            // complete, and the countdown refills to the draw plus 1. In airdrop paradise a refill
            // of 1 becomes 0 and anything larger becomes 1, so the next drop comes within two
            // resets.
            if ((toParachute <= 0) && (numberOfSections > 0))
            {
                parachute.myGameObject.SetActiveRecursively(true);
                parachute.ParachuteRestart();
                toParachute = airDropRandomizer.Randomize() + 1;
                if (this.airdropParadise == true && this.toParachute > 0)
                {
                    if (this.toParachute == 1)
                        this.toParachute = 0;
                    else
                        this.toParachute = 1;
                }
            }
            else
            {
                // Otherwise the countdown goes down by one per reset.
                toParachute--;
            }

            helpKit.Restart();
            this.lastCamPos = this.theCamera.position;
            // The camera jumps to sectionStart's x and the players shift by the same amount, so
            // they keep their place on screen. lastCamPos moves too, so the parallax does not read
            // the jump as motion.
            float shift = this.sectionStart.position.x - theCamera.position.x;

            Vector3 newPosition = theCamera.position;
            newPosition.x = this.sectionStart.position.x;
            theCamera.position = newPosition;
            lastCamPos.x = this.sectionStart.position.x;
            newPosition = player1.myTransform.position;
            newPosition.x = player1.myTransform.position.x + shift;
            player1.myTransform.position = newPosition;

            if (multiplayer == true)
            {
                newPosition = player2.myTransform.position;
                newPosition.x = player2.myTransform.position.x + shift;
                player2.myTransform.position = newPosition;
            }
            // Four frames pass before time resumes.
            System.GC.Collect();
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            Time.timeScale = 1.8f;
            this.blackLayer.active = false;
            this.loadingText.active = false;
        }
        
		// Runs whether or not the guard let the section change happen.
		if (this.soundOff)
            this.ShutUp();
    }

    /// <summary>
    /// Picks the next tint index, which LateUpdate eases toward.
    /// </summary>
    public void RandomColor()
    {
        this.currentSpaceColor = this.colorRandomizer.Randomize();
    }

    /// <summary>
    /// Loads "Section " plus sec directly, as used for restored progress and test sections, without
    /// changing numberOfSections, enemies or the parachute. It kills the current section first, so
    /// section must be set. Everything up to the load runs before the first yield, so chicksToSave
    /// is ready when the caller continues.
    /// </summary>
    public IEnumerator ResetSection(int sec)
    {
        if (this.soundOff)
            this.ShutUp();
        
		this.changedSection = false;
        this.ClearRotationMaterials();
        
		if (this.numberOfSections > 5)
            this.chicksToSave = 3;
        else if (this.numberOfSections > 2)
            this.chicksToSave = 2;
        else
            this.chicksToSave = 1;
        
		this.player1.RemovePartsBeforeDestroy();
        
		if (multiplayer == true)
            player2.RemovePartsBeforeDestroy();
        
		this.section.Die();
       
        this.blackLayer.active = true;
        this.loadingText.active = true;
        
		AsyncOperation async = Application.LoadLevelAdditiveAsync("Section " + sec);
        yield return async;
		yield return null;
        if (this.soundOff)
            this.ShutUp();
        
		this.blackLayer.active = false;
        this.loadingText.active = false;
    }

    /// <summary>
    /// Same as the int overload, but sec is the full scene name.
    /// </summary>
    public IEnumerator ResetSection(string sec)
    {
        if (this.soundOff)
            this.ShutUp();
        
		this.changedSection = false;
        this.ClearRotationMaterials();
        
		if (this.numberOfSections > 5)
            this.chicksToSave = 3;
        else if (this.numberOfSections > 2)
            this.chicksToSave = 2;
        else
            this.chicksToSave = 1;
        
		this.player1.RemovePartsBeforeDestroy();
        
		if (multiplayer == true)
            this.player2.RemovePartsBeforeDestroy();
        
		this.section.Die();
       
        this.blackLayer.active = true;
        this.loadingText.active = true;
        
		AsyncOperation async = Application.LoadLevelAdditiveAsync(sec);
        yield return async;
		yield return null;
        if (this.soundOff)
            this.ShutUp();
        
		this.blackLayer.active = false;
        this.loadingText.active = false;
    }

    /// <summary>
    /// Stores positions in call order in slots 0, 1 and 2; storing the third runs InsertChicks.
    /// </summary>
    public void RequireChick(Vector3 v)
    {
        chickPositions[chicksCounter] = v;
        chicksCounter = chicksCounter + 1;
		if(chicksCounter == 3) {
        	this.InsertChicks();
		}
    }
	
	/// <summary>
	/// Places chicks until chicksInGame reaches chicksToSave, always taking the leftmost remaining
	/// slot and marking it 5000. Slots at 3, -2 and 7 with a target of 2 place chicks at -2, then
	/// 3. When slots 0 and 1 tie in x, the choice falls to slot 1 or 2.
	/// </summary>
	public void InsertChicks()
	{
		Vector3 chickPosition = new Vector3();
		int chick = 0;
	    while (this.chicksInGame < this.chicksToSave)
		{
	        if (this.chickPositions[0].x < this.chickPositions[1].x)
	        {
	            if (this.chickPositions[0].x < this.chickPositions[2].x)
	            {
	                chickPosition = this.chickPositions[0];
	                this.chickPositions[0].x = 5000f;
            	}
	            else
	            {
	                chickPosition = this.chickPositions[2];
	                this.chickPositions[2].x = 5000f;
	            }
	        }
		    else if (this.chickPositions[1].x < this.chickPositions[2].x)
	        {
	            chickPosition = this.chickPositions[1];
	            this.chickPositions[1].x = 5000f;
	        }
	        else
	        {
	            chickPosition = this.chickPositions[2];
	            this.chickPositions[2].x = 5000f;
	        }
		    // The chosen chick comes from chickRandomizer, which covers every entry of
		    // spaceChicks.
		    chick = this.chickRandomizer.Randomize();
		    this.spaceChicks[chick].TurnOn(chickPosition);
		    this.chicksInGame++;
		}
	}

    public void TurnOffChicks()
    {
        int i;
        i = 0;

        while (i < spaceChicks.Length)
        {
            this.spaceChicks[i].TurnOff();
            i++;
        }
    }

    /// <summary>
    /// Reparents hair under hairHolder and reapplies its old local position numbers, not its world
    /// position; always returns null.
    /// </summary>
    public Transform RetrieveHair(Transform hair)
    {
        thisVector3 = hair.localPosition;
        hair.parent = hairHolder;
        hair.localPosition = thisVector3;
        return null;
    }

    /// <summary>
    /// Returns a hair transform drawn by hairRandomizer.
    /// </summary>
    public Transform AskHair()
    {
        return this.chickHairs[this.hairRandomizer.Randomize()];
    }
	
	/// <summary>
	/// Returns the index of m in rotationMaterials and records e as its mode, where 2 adds
	/// "_Texture3" scrolling. Returns 0 in menu scenes or when m is not listed.
	/// </summary>
	public int IdentifyMaterial(Material m, int e)
	{
		if(menuVersion == true) 
			return 0;
		
	    for (int i = 0; i < this.rotationMaterials.Length; i++)
	    {
	        if (this.rotationMaterials[i] == m)
	        {
	            this.rotationMaterialN[i] = e;
	            return i;
	        }
	    }
		
		return 0;
	}

    /// <summary>
    /// Counts registrations up or down; LateUpdate scrolls the material while its count is
    /// positive, and ClearRotationMaterials zeroes the counts at each section change.
    /// </summary>
    public void ReportMaterial(int m, bool t)
    {
        if (t == true)
            this.rotationMaterialIDs[m] = this.rotationMaterialIDs[m] + 1;
        else
            this.rotationMaterialIDs[m] = this.rotationMaterialIDs[m] - 1;
    }

    public Transform Player1Transform()
    {
        return this.player1.myTransform;
    }

    public Transform Player2Transform()
    {
        return this.player2.myTransform;
    }

    public Vector3 Player1Position()
    {
        return this.player1.myTransform.position;
    }
	
	/// <summary>
	/// Makes spaceColors entry 3 the tint target.
	/// </summary>
	public void ChangePurple()
	{
		this.currentSpaceColor = 3;
	}

    public Vector3 Player2Position()
    {
        return this.player2.myTransform.position;
    }

    /// <summary>
    /// Drops player1's fuel, starts its DemoEnd coroutine, stops the high-speed effect, plays the
    /// GUI animation and fades the tint back to entry 0, which adds nothing.
    /// </summary>
    public void DemoEnd()
    {
		player1.LowFuel();
		player1.StartCoroutine_Auto(player1.DemoEnd());
		cameraStop = true;
		highSpeed.emit = false;
		player1GUI.animation.Play();
		currentSpaceColor = 0;
    }

    /// <summary>
    /// Absolute value computed without Mathf.
    /// </summary>
    public float MathAbs(float f)
    {
        if (f < 0)
            f = f * -1;
        return f;
    }

    /// <summary>
    /// Sets the player1 stealth flag on every bazooka, pirate and bomb ship in the current section;
    /// Stealthp2 below does the same for player2.
    /// </summary>
    public void Stealthp1(bool tr)
    {
        int i;
        i = 0;

        while (i < this.section.bazookas.Length)
        {
            this.section.bazookas[i].p1Stealth = tr;
            i++;
        }

        i = 0;

        while (i < this.section.pirates.Length)
        {
            this.section.pirates[i].p1Stealth = tr;
            i++;
        }

        i = 0;

        while (i < this.section.bombships.Length)
        {
            this.section.bombships[i].p1Stealth = tr;
            i++;
        }
    }

    public void Stealthp2(bool tr)
    {
        int i;
        i = 0;

        while (i < this.section.bazookas.Length)
        {
            this.section.bazookas[i].p2Stealth = tr;
            i++;
        }

        i = 0;

        while (i < this.section.pirates.Length)
        {
            this.section.pirates[i].p2Stealth = tr;
            i++;
        }

        i = 0;

        while (i < this.section.bombships.Length)
        {
            this.section.bombships[i].p2Stealth = tr;
            i++;
        }
    }

    /// <summary>
    /// Sums both players in multiplayer only; CoinsPicked below follows the same rule.
    /// </summary>
    public int ChicksSaved()
    {
        if (multiplayer == true)
            return player1.chicksN + player2.chicksN;
        else
            return player1.chicksN;
    }

    public int CoinsPicked()
    {
        if (multiplayer == true)
            return player1.coinsN + player2.coinsN;
        else
            return player1.coinsN;
    }

    public void AdditionalKill()
    {
        this.killCounter.OneMoreKill();
    }

    public int BadGuysDead()
    {
        return this.killCounter.myKills;
    }

    /// <summary>
    /// Drops the scale to 0.5 and climbs back, adding 0.01 per frame below half the target and 0.02
    /// above it. For a target of 2 that is 50 frames to reach 1 and about 50 more to reach 2. Music
    /// pitch follows at half the scale, and volume is capped by the pitch.
    /// </summary>
    public IEnumerator SlowMotionMoment()
    {
        if (this.gamePaused == true)
        {
            Time.timeScale = 0f;
            yield break;
        }
        this.lastTimeScale = Time.timeScale;
        // Scales below 1.8, such as 0.1 while loading or 1 during a slow-motion focus, are
        // replaced by 2 as the target.
        if (this.lastTimeScale < 1.8f)
            this.lastTimeScale = 2f;
        this.audioSource.pitch = 0.25f;
        Time.timeScale = 0.5f;
        this.audioSourceMisc.clip = this.slowMotion;
        this.audioSourceMisc.Play();

        while (Time.timeScale < this.lastTimeScale)
        {
            // Pausing during the climb leaves time stopped and sets 2 as the scale UnpauseGame
            // will restore.
            if (this.gamePaused == true)
            {
                Time.timeScale = 0.0f;
                this.lastTimeScale = 2f;
                yield break;
            }

            if (Time.timeScale < this.lastTimeScale * 0.5f)
                Time.timeScale = Time.timeScale + 0.01f;
            else
                Time.timeScale = Time.timeScale + 0.02f;
            this.audioSource.pitch = Time.timeScale * 0.5f;
            this.audioSource.volume = Mathf.Min(this.defaultVolume, this.audioSource.pitch);
            yield return null;
        }
        Time.timeScale = this.lastTimeScale;
        this.audioSource.pitch = 1f;
        this.audioSource.volume = this.defaultVolume;
    }
	
	/// <summary>
	/// Shows the loading overlay; gameover also zeroes the physics queries and ends CameraFlyAway.
	/// </summary>
	public void ActivateLoading()
	{
		blackLayer.active = true;
		gameover = true;
		loadingText.active = true;
	}

    public void SaveMissionsOnly()
    {
        missions.SaveAndClearMissionProgress();
    }

    /// <summary>
    /// Saves missions and lowers each stored heart count only when the player now has fewer, so
    /// stored hearts never rise here; skipped after the kill cam.
    /// </summary>
    public void SaveProgress2()
    {
        if (killCam == true)
            return;

        missions.SaveAndClearMissionProgress();

        if (multiplayer == false)
        {
            if (PlayerPrefs.GetInt("SP_player1Hearts") > player1.heartsN)
                PlayerPrefs.SetInt("SP_player1Hearts", player1.heartsN);
        }
        else
        {
            if (PlayerPrefs.GetInt("MP_player1Hearts") > player1.heartsN)
                PlayerPrefs.SetInt("MP_player1Hearts", player1.heartsN);
            if (PlayerPrefs.GetInt("MP_player2Hearts") > player2.heartsN)
                PlayerPrefs.SetInt("MP_player2Hearts", player2.heartsN);
        }
    }

    /// <summary>
    /// Writes the run under SP_ keys in single player or MP_ keys in multiplayer, which
    /// CheckForProgress reads back; does nothing after the kill cam.
    /// </summary>
    public void SaveProgress()
    {
        if (killCam == true)
            return;

        missions.SaveAndClearMissionProgress();

        if (multiplayer == false)
        {
            PlayerPrefs.SetInt("SP_Section", this.numberOfSections);
            PlayerPrefs.SetInt("SP_player1Hearts", this.player1.heartsN);
            PlayerPrefs.SetInt("SP_player1Coins", this.player1.coinsN);
            PlayerPrefs.SetInt("SP_player1Chick", this.player1.chicksN);
            PlayerPrefs.SetInt("SP_numberOfKills", this.killCounter.myKills);
            PlayerPrefs.SetInt("SP_specificSection", this.sectionNumber);
            PlayerPrefs.SetInt("SP_worldColor", this.currentSpaceColor);
            PlayerPrefs.SetInt("SP_letter", this.letter.howMany);
        }
        else
        {
            PlayerPrefs.SetInt("MP_Section", this.numberOfSections);
            PlayerPrefs.SetInt("MP_player1Hearts", this.player1.heartsN);
            PlayerPrefs.SetInt("MP_player1Coins", this.player1.coinsN);
            PlayerPrefs.SetInt("MP_player1Chick", this.player1.chicksN);
            PlayerPrefs.SetInt("MP_player2Hearts", this.player2.heartsN);
            PlayerPrefs.SetInt("MP_player2Coins", this.player2.coinsN);
            PlayerPrefs.SetInt("MP_player2Chick", this.player2.chicksN);
            PlayerPrefs.SetInt("MP_numberOfKills", this.killCounter.myKills);
            PlayerPrefs.SetInt("MP_specificSection", this.sectionNumber);
            PlayerPrefs.SetInt("MP_worldColor", this.currentSpaceColor);
            PlayerPrefs.SetInt("MP_letter", this.letter.howMany);
        }
    }

    /// <summary>
    /// A stored section count above 0 means there is a run to resume. The values are read back, the
    /// saved section scene is loaded, the GUIs are refreshed, and everything is written out again.
    /// </summary>
    public void CheckForProgress()
    {
        if (multiplayer == false)
        {
            if (PlayerPrefs.GetInt("SP_Section") > 0)
            {
                this.player1.heartsN = PlayerPrefs.GetInt("SP_player1Hearts");
                this.player1.coinsN = PlayerPrefs.GetInt("SP_player1Coins");
                this.player1.chicksN = PlayerPrefs.GetInt("SP_player1Chick");
                this.killCounter.myKills = PlayerPrefs.GetInt("SP_numberOfKills");
                this.numberOfSections = PlayerPrefs.GetInt("SP_Section");
                // ResetSection(int) runs to its first yield here, using the numberOfSections just
                // restored.
                StartCoroutine_Auto(this.ResetSection(PlayerPrefs.GetInt("SP_specificSection")));
                this.sectionNumber = PlayerPrefs.GetInt("SP_specificSection");
                this.player1.UpdateChicksGUI();
                this.player1.UpdateCoinsGUI();
                this.player1.UpdateHeartsGUI();
                this.currentSpaceColor = PlayerPrefs.GetInt("SP_worldColor");
                this.letter.howMany = PlayerPrefs.GetInt("SP_letter");
                this.SaveProgress();
            }
        }
		else if (PlayerPrefs.GetInt("MP_Section") > 0)
        {
            this.player1.heartsN = PlayerPrefs.GetInt("MP_player1Hearts");
            this.player1.coinsN = PlayerPrefs.GetInt("MP_player1Coins");
            this.player1.chicksN = PlayerPrefs.GetInt("MP_player1Chick");
            this.player2.heartsN = PlayerPrefs.GetInt("MP_player2Hearts");
            this.player2.coinsN = PlayerPrefs.GetInt("MP_player2Coins");
            this.player2.chicksN = PlayerPrefs.GetInt("MP_player2Chick");
            this.killCounter.myKills = PlayerPrefs.GetInt("MP_numberOfKills");
            this.numberOfSections = PlayerPrefs.GetInt("MP_Section");
            StartCoroutine_Auto(this.ResetSection(PlayerPrefs.GetInt("MP_specificSection")));
            this.sectionNumber = PlayerPrefs.GetInt("MP_specificSection");
            this.player1.UpdateChicksGUI();
            this.player1.UpdateCoinsGUI();
            this.player1.UpdateHeartsGUI();
            this.player2.UpdateChicksGUI();
            this.player2.UpdateCoinsGUI();
            this.player2.UpdateHeartsGUI();
            this.currentSpaceColor = PlayerPrefs.GetInt("MP_worldColor");
            this.letter.howMany = PlayerPrefs.GetInt("MP_letter");
            this.SaveProgress();
        }
    }

    /// <summary>
    /// A section count of 0 makes CheckForProgress start a fresh run next time; the other keys stay
    /// as they are.
    /// </summary>
    public void ClearProgress()
    {
        if (multiplayer == false)
            PlayerPrefs.SetInt("SP_Section", 0);
        else
            PlayerPrefs.SetInt("MP_Section", 0);
    }
	
	/// <summary>
	/// The ReportEvent overloads all forward to missions, filling a missing arg1 or arg2 with 0 and
	/// a missing howMuch with 1; menu scenes drop every event.
	/// </summary>
	public void ReportEvent(int typeOf, int arg1, int arg2, int howMuch)
	{
		if(this.menuVersion == true) {
			return;	
		}
		missions.ReportEvent(typeOf, arg1, arg2, howMuch);
	}
	
	public void ReportEvent(int typeOf, int arg1, int arg2)
	{
		if(this.menuVersion == true) {
			return;	
		}
		missions.ReportEvent(typeOf, arg1, arg2, 1);
	}
	
	public void ReportEvent(int typeOf, int arg1)
	{
		if(this.menuVersion == true) {
			return;	
		}
		missions.ReportEvent(typeOf, arg1, 0, 1);
	}
	
    public void ReportEvent(int typeOf)
    {
		if(this.menuVersion == true) {
			return;	
		}
        missions.ReportEvent(typeOf, 0, 0, 1);
    }
}
