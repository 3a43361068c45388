using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public fields are scene references set in the Unity Inspector, where the Header attributes
/// only group them; nearly all behaviour is driven from FixedUpdate, Update and chains of delayed
/// Invoke and iTween callbacks.
/// </summary>
public class GamePlayManagerScript : MonoBehaviour
{
    /// <summary>
    /// Character prefabs indexed by MyGameConstants.currentPlayerIndex and currentOpponentIndex;
    /// CreatePlayer and CreateOpponentPlayer take child 0 of the spawned prefab as the animated
    /// model, so each prefab must keep its PlayerController there.
    /// </summary>
    [Header("All Characters")]
    public GameObject[] allCharacters;
    /// <summary>
    /// The spawned root of the player's character; its position is what travels between tiles,
    /// while playerChar, its first child, carries the animations, turn rotation and the fling of
    /// fail animations.
    /// </summary>
    protected internal GameObject currentPlayer;
    /// <summary>
    /// Root of the versus opponent, spawned by CreateOpponentPlayer and destroyed by
    /// DestroyOpponentPlayer after the pooled props are moved off it.
    /// </summary>
    protected internal GameObject opponentPlayer;
    /// <summary>
    /// World point CreatePlayer and StartGame put the player on; CreateThemes sets it from the
    /// basic theme when no checkpoint is crossed, and the set builders replace it with a checkpoint
    /// theme's spawn point when a run resumes further along.
    /// </summary>
    protected internal Vector3 playerSpawnPos;

    /// <summary>
    /// Only allversusThemes is read by this class, in VersusModeSetUp; the other arrays in this
    /// group are Inspector references.
    /// </summary>
    [Header("All Themes")]
    public GameObject basicTheme;
    public GameObject[] intermediateThemes;
    public GameObject[] expertThemes;
    public GameObject[] twoColumnThemes;
    public GameObject[] twoColumnEasyModeThemes;
    /// <summary>
    /// VersusModeSetUp moves element 0 to basicThemePos and takes its TilesController tiles as the
    /// versus board.
    /// </summary>
    public GameObject[] allversusThemes;

    /// <summary>
    /// CreateThemes places element 0 at basicThemePos as the first piece of every run; every later
    /// piece is positioned at the previous piece's themeEndPoint.
    /// </summary>
    [Header("List of Themes")]
    public GameObject[] basicSetOfThemes;

    /// <summary>
    /// Pools for CreatingSetThemes_1: two different intermediate pieces facing front, then one
    /// right-turning piece rotated by rightMoveThemesRot. The pools hold scene objects that are
    /// moved rather than spawned, so building a set twice moves the same pieces again.
    /// </summary>
    [Header("Set 1 Themes")]
    public GameObject[] set1_intermediateSetOfThemes;
    public GameObject[] set1_expertSetOfThemes;
    public GameObject[] set1_twoColumnSetOfThemes;
    public GameObject[] set1_RightTurningSetOfThemes;

    /// <summary>
    /// Pools for CreatingSetThemes_2, laid as one front piece, one left piece rotated by -90
    /// degrees, then one piece from the right pool turned back to face front.
    /// </summary>
    [Header("Set 2 Themes")]
    public GameObject[] set2_frontSetOfThemes;
    public GameObject[] set2_leftSetOfThemes;
    public GameObject[] set2_rightSetOfThemes;

    /// <summary>
    /// CreatingSetThemes_3 lays one left piece followed by one front piece from these pools.
    /// </summary>
    [Header("Set 3 Themes")]
    public GameObject[] set3_leftSetOfThemes;
    public GameObject[] set3_frontSetOfThemes;

    /// <summary>
    /// Pools for CreatingSetThemes_4, which lays pieces in the same shape as set 1 but for other
    /// checkpoints and without the statue.
    /// </summary>
    [Header("Set 4 Themes")]
    public GameObject[] set4_intermediateSetOfThemes;
    public GameObject[] set4_expertSetOfThemes;
    public GameObject[] set4_twoColumnSetOfThemes;
    public GameObject[] set4_RightTurningSetOfThemes;

    /// <summary>
    /// Pools for CreatingSetThemes_5, laid front, left, then the right pool facing front, as in set
    /// 2.
    /// </summary>
    [Header("Set 5 Themes")]
    public GameObject[] set5_frontSetOfThemes;
    public GameObject[] set5_leftSetOfThemes;
    public GameObject[] set5_rightSetOfThemes;

    /// <summary>
    /// CreatingSetThemes_6 lays one left piece and one front piece, as in set 3.
    /// </summary>
    [Header("Set 6 Themes")]
    public GameObject[] set6_leftSetOfThemes;
    public GameObject[] set6_frontSetOfThemes;

    /// <summary>
    /// Character-unlock bases, one per checkpoint index; a set builder shows charBase[n] on
    /// checkPointTheme[n] when n equals the saved CheckPointsCrossed, and
    /// CelebrationAfterCharacterUnlock shows the next one.
    /// </summary>
    [Header("Character Unlock Sets")]
    public GameObject[] charBase;

    /// <summary>
    /// Indexed like charBase; OffAllCharUnlockBase shows the entry for the current checkpoint while
    /// its character is still locked and the matching giftBox once it is unlocked.
    /// </summary>
    [Header("Unlocking Characters")]
    public GameObject[] unlockingCharacters;

    /// <summary>
    /// Camera rig moved as a whole to follow the player; its child 0 holds the viewing offset,
    /// which StartGame resets to tempCamPos.
    /// </summary>
    [Header("Main Camera")]
    public GameObject mainCamera;

    /// <summary>
    /// Lerp factor for player and opponent movement and for the camera. The normal camera follows
    /// at (playerSpeed - 12) * deltaTime, so 13 gives a factor of 1 * deltaTime and any value of 12
    /// or less stops the follow; a booster flight sets 2 and the arrival check restores 13.
    /// </summary>
    [Header("Player Movement Speed")]
    public float playerSpeed;

    /// <summary>
    /// Neutral parent that RemovingAllChildsOfCurrentPlayer returns every pooled prop to, because
    /// destroying a GameObject also destroys its children.
    /// </summary>
    [Header("GamePlay Objects")]
    public GameObject gamePlayObjects;

    /// <summary>
    /// Pooled fail props; ExplodeBomb parents one to the acting character with
    /// SetFailObjectToCharacterParent and animates it, and the resume, power-up and CreatePlayer
    /// paths hide it again.
    /// </summary>
    [Header("All Fail Objects")]
    public GameObject cage;
    public GameObject woodenCage;
    public GameObject prison;
    public GameObject hammer;
    public GameObject spikeBall;
    public GameObject trap;
    public GameObject fireBall;
    public GameObject statue;
    public GameObject sawBlade;
    public GameObject rollingBall;
    public GameObject booster;
    public GameObject upperHook;
    /// <summary>
    /// The two jaws of the upper hook; SetFailObjectToCharacterParent zeroes them,
    /// UpperHookAnimation closes them to 230 and -230 degrees in z, and ResetUpperHook opens them
    /// to 180 and -180.
    /// </summary>
    public GameObject upperHook_L_Trap;
    public GameObject upperHook_R_Trap;
    public GameObject fireWheel;
    public GameObject cyclone;
    public GameObject thunder;
    public GameObject woodenLog;
    public GameObject boomerang;
    public GameObject rock;
    public GameObject stickyGlue;
    public GameObject ropeHanging;

    /// <summary>
    /// Achievement flag group that ShowFlagAnimation moves beside the player while smallPole and
    /// smallFlag rise from below; CreatePlayer parks the group at resetFlagPos.
    /// </summary>
    [Header("Small Flag")]
    public GameObject smallFlags;
    public GameObject smallPole;
    public GameObject smallFlag;

    /// <summary>
    /// Checkpoint flag group; CelebrationAfterCharacterUnlock moves it to the freed character and
    /// raises pole and flag, and CreateThemes and ResetGame park it at resetFlagPos.
    /// </summary>
    [Header("Checkpoint Flag")]
    public GameObject checkpointflags;
    public GameObject checkpointpole;
    public GameObject checkpointflag;

    /// <summary>
    /// Single key pickup that ShowKeyOnPath places on a theme's key spawn point every fifth game;
    /// versus setup switches it off.
    /// </summary>
    [Header("Keys")]
    public GameObject key;

    /// <summary>
    /// correctStepEffect and wrongStepEffect are moved onto the tapped tile for half a second on
    /// each accepted or rejected hop.
    /// </summary>
    [Header("Effects")]
    public GameObject correctStepEffect;
    public GameObject wrongStepEffect;
    public GameObject batEffect;
    /// <summary>
    /// Indexed by tempGoldValue, the same random index that chose the RewardGold amount, so it
    /// needs at least as many entries as RewardGold.
    /// </summary>
    public GameObject[] goldEffects;
    /// <summary>
    /// Entry 0 is the bomb burst and entry 1 the cage effect; wooden cage and prison also use entry
    /// 1, which is why FailEffectsOff maps fail values 6 and 7 to 1 before hiding.
    /// </summary>
    public GameObject[] failEffects;
    public GameObject celebrationEffect;
    public GameObject rockEffect;
    public GameObject powerUpEffect;

    /// <summary>
    /// Shown in place of unlockingCharacters[i] when checkpoint i's character is already unlocked.
    /// </summary>
    [Header("Gift Box")]
    public GameObject[] giftBox;

    /// <summary>
    /// Written by ShowCelebrationEffect as the player position raised four units.
    /// </summary>
    protected internal Vector3 celebrationEffectPos;

    #region Private Variables

    /// <summary>
    /// Target the player lerps toward. PlayerMove refreshes it from the tapped tile on every step,
    /// BoosterCalculation pushes it further along the path, and the arrival test compares it with
    /// the player position to two decimals.
    /// </summary>
    private Vector3 updatedPlayerPosition;
    /// <summary>
    /// Set by an accepted hop or a booster flight; while true FixedUpdate calls PlayerMove on every
    /// physics step.
    /// </summary>
    private bool movePlayer;
    /// <summary>
    /// Gate for accepting taps in Update; PlayerMove clears it while the player travels and
    /// arrival, ChangeChance, StartGame and ResumeGame set it again.
    /// </summary>
    private bool canMove;
    /// <summary>
    /// Set 1.75 seconds after ChangeChance hands over the turn; while it is set and it is not the
    /// player's turn, FixedUpdate steps OpponentMovement. It is cleared when the opponent's landing
    /// tile is found.
    /// </summary>
    protected internal bool canMoveOpponent;
    /// <summary>
    /// Direction of travel on the current path segment; it chooses which hop rules PlayerMovement
    /// applies and which way boosters, fail props and the flung character move.
    /// </summary>
    protected internal MovingPath movingPath;
    private Ray ray;
    /// <summary>
    /// The last tile raycast from Update, shared state: PlayerMove, both step effects and
    /// CheckResult all read it, so the tile they act on is whichever tile was tapped last.
    /// </summary>
    private RaycastHit hit;

    #endregion

    #region Timer Variables

    /// <summary>
    /// RunTimer adds one to runningTime per call and sets the fill to runningTime / totalFillTime;
    /// once runningTime has reached totalFillTime the next call explodes. With totalFillTime 10,
    /// five calls show the icon half full and the eleventh call triggers ExplodeBomb.
    /// </summary>
    [Header("Timer")]
    public Image timerFillIcon;
    public GameObject timerSet;
    public float totalFillTime;
    private float runningTime;


    #endregion

    #region Gold Animation Variables
    [Header("Gold Animation Text")]
    public Text goldTextAnimation;
    public Text boosterStepsText;

    #endregion

    #region Artist Animation
    [Header("Surprise Animation Text")]
    public GameObject surpriseText;

    #endregion

    #region Check pointFree Gift

    /// <summary>
    /// Free-gift trigger colliders. CheckPopUpColldiers enables the first while FirstFreeGift is
    /// unrecorded, and the character-unlock one while that gift is unclaimed and the CharFourth
    /// character is locked; both are disabled in versus mode.
    /// </summary>
    [Header("Free Gifts colliders")]
    public GameObject firstFreeGiftcollider;
    public GameObject charUnlockFreeGiftcollider;
    /// <summary>
    /// Marks the checkpoint a run resumed from; it is moved to checkPointIndicationFlagResetPos on
    /// ResetGame and in versus setup.
    /// </summary>
    public GameObject checkPointIndicationFlag;

    #endregion

    #region Versus Mode Variables

    /// <summary>
    /// The treasure box drops in when the opponent is created, and reachedTreasureBox makes
    /// ExplodeBomb return without effect; the "your turn" text slides to x 200 for the player's
    /// turn and to x -200 otherwise.
    /// </summary>
    [Header("Versus Mode")]
    public GameObject treasureBox;
    public GameObject treasureBoxCollider;
    protected internal bool reachedTreasureBox;
    public GameObject yourTurnText;
    /// <summary>
    /// VersusModeSetUp switches all groups off and then one at random back on for each round.
    /// </summary>
    public GameObject[] versusModeThemeGroups;

    #endregion


    /// <summary>
    /// Shared material whose main texture ChangeBrickTexure replaces with a random entry of
    /// allBrickTextures on every theme build and versus setup; every renderer using this material
    /// changes together.
    /// </summary>
    [Header("Path Material")]
    public Material bricksMaterial;
    public Texture[] allBrickTextures;

    #region Complete Death Texts

    /// <summary>
    /// Hint text per fail value; in normal mode ShowDeadText shows deadTexts[tempFailTypeValue] for
    /// 3.5 seconds, so there must be an entry for every fail value SelectFailType can return.
    /// </summary>
    [Header("Hint Texts")]
    public Text[] deadTexts;

    #endregion

    #region Continue Text

    /// <summary>
    /// Shown for two seconds after each ResumeGame.
    /// </summary>
    public GameObject continueText;

    #endregion

    #region Gamestates

    /// <summary>
    /// FixedUpdate moves and follows only in GamePlay or CharacterUnlock. ExplodeBomb switches to
    /// PreLevelFail and ShowFlagAnimation to Celebrataion, which freezes movement and camera until
    /// AfterCelebration, ResumeDelay, ContinueGameWithDelay or StartGameWithDelay set GamePlay
    /// again.
    /// </summary>
    protected internal GameStatus gameStatus;

    #endregion

    #region Selected Player

    /// <summary>
    /// Child 0 of currentPlayer, holding the PlayerController; it is turned on lane changes and
    /// thrown about by fail animations while currentPlayer stays on the tile, and CreatePlayer and
    /// ResumeGame reset its local pose.
    /// </summary>
    protected internal GameObject playerChar;

    #endregion

    #region Opponent Player

    /// <summary>
    /// Child 0 of opponentPlayer, animated and flung the same way as playerChar when the opponent
    /// is acting.
    /// </summary>
    protected internal GameObject opponentPlayChar;

    #endregion

    #region Bools to Check

    /// <summary>
    /// In versus mode, true while it is the human player's turn: Update ignores taps while it is
    /// false, and fail code targets the opponent's objects and power-ups. playerMoved is set by
    /// ResetPlayCharRotation after a hop, and a versus gold tile passes the turn only when it is
    /// set.
    /// </summary>
    protected internal bool playerChance;
    protected internal bool playerMoved;
    private bool timerStarted;
    /// <summary>
    /// RunTimer advances only while this is true.
    /// </summary>
    private bool canrunTimer = true;

    /// <summary>
    /// showOpponentEffect makes the camera follow the opponent during its intro, from 2 to 3.5
    /// seconds after CreateOpponentPlayer; startAIMode then lets the camera follow whoever has the
    /// turn.
    /// </summary>
    protected internal bool startAIMode;
    protected internal bool showOpponentEffect;

    #endregion

    /// <summary>
    /// Set in Awake to the instance that woke last.
    /// </summary>
    public static GamePlayManagerScript Instance;

    /// <summary>
    /// CreateThemes adds one before laying the track, and ShowBooster shows the booster when the
    /// count is a multiple of 3; starting at 2 makes the first build count 3 and able to show it,
    /// then builds 6, 9 and so on.
    /// </summary>
    private int sessionsPlayedCount = 2;

    private Vector3 charTurn;
    /// <summary>
    /// Mouse positions at press and release; Update treats a release more than 10 pixels away from
    /// the press on either axis as a swipe and ignores it.
    /// </summary>
    private Vector3 startPos;
    private Vector3 endPos;
    private bool dontMovePlayer;

    private Vector3 currentPlayerPos;
    #region Opponent Vars

    /// <summary>
    /// Fixed world point for the opponent on the versus board; the player is placed at
    /// cuurentPlayerPosVersusTheme on the same board.
    /// </summary>
    private Vector3 opponentPlayerSpawnPos = new Vector3(26.8f, 0.5f, -0.3f);
    private Vector3 heightPos;
    private Vector3 updatedOpponentPosition;
    private Vector3 currentOpponentPos;
    /// <summary>
    /// Tiles of the versus board. OpponentMovement finds the opponent's tile by rounded x and z and
    /// parses that tile's name as its index into versusThemeTilesId, so board tile names must be
    /// integer strings.
    /// </summary>
    private GameObject[] versusThemeAllTiles;
    /// <summary>
    /// Keeps the tile scan in OpponentMovement to once per opponent move; ChangeChance clears it
    /// for the next turn.
    /// </summary>
    private bool checkingTile;
    private int tempOpponentSelectTile;
    private Vector3 opponetCharTurn;
    /// <summary>
    /// Set by ChangeChance so SelectRandomTile chooses a target once per turn; each OpponentMove
    /// method clears it.
    /// </summary>
    private bool checkPosition;
    private int selectedOpponentTileIndex;

    #endregion

    /// <summary>
    /// Index of the tile the player last landed on, parsed from the tile's name in CheckResult; it
    /// keeps its previous value when the hit has no transform.
    /// </summary>
    private int tempTileIndex;
    /// <summary>
    /// Keeps CheckResult to one run per arrival: the arrival test stays true on every later physics
    /// step, and only a non-booster PlayerMove step clears the flag again.
    /// </summary>
    private bool alreadyCheckingResult;

    #region Booster Vars

    /// <summary>
    /// Number of tiles a booster skips, drawn from MyGameConstants.BoosterSteps; BoosterCalculation
    /// moves the target only for the values 2, 3 and 5.
    /// </summary>
    private int boosterSteps;
    private int currentBoosterStepsValue;

    #endregion
    #region Effect Positions

    private Vector3 goldEffectPos;
    /// <summary>
    /// Random index into RewardGold chosen by GiveGold in normal mode; it also picks the
    /// goldEffects entry and the "+" text, so opponent and versus awards reuse the last index
    /// chosen.
    /// </summary>
    private int tempGoldValue;
    private Vector3 batEffectPos;

    #endregion
    #region Fail Animations

    /// <summary>
    /// Fail type of the sequence in progress; ShowPreLevelFail, ResumeGame and
    /// ContinueGameWithPowerUp read it to pick buttons and the matching exit animation.
    /// </summary>
    protected internal FailType failType;

    #endregion


    /// <summary>
    /// Fail index chosen by SelectFailType; it selects the ExplodeBomb case, the hint text and the
    /// effect FailEffectsOff hides.
    /// </summary>
    private int tempFailTypeValue;
    /// <summary>
    /// Per-case delays set by ExplodeBomb: how long the fail animation plays before the fail page
    /// or versus result, and before a saved character continues.
    /// </summary>
    private float delayTimePreLevelFail;
    private float delayTimePowerUp;

    #region Fail Count

    /// <summary>
    /// Value read from the persisted "DieCount" key; the first TotalFailTypes deaths in normal mode
    /// go through the fail types in order before they turn random.
    /// </summary>
    private int failCount;

    #endregion


    private int currentTextNum;
    private Vector3 fireBallRot;
    /// <summary>
    /// Snapshot of the current theme's bricks taken by EarthQuakeAnimation; BricksFall and
    /// ResetAllThemeBricks act on this snapshot, with bricksLength as its length.
    /// </summary>
    private GameObject[] currentThemeBricks;
    private int bricksLength;
    private Vector3 tempBrickPos;
    private int playerIndexforShouting;

    #region Gold Vars
    /// <summary>
    /// Gold total the counter animation last counted to; UpdateGoldEffect tweens from it to the new
    /// total and then stores that total.
    /// </summary>
    private int prevCoinsEarned;
    #endregion
    #region Flag Pos
    private Vector3 flagPos;
    #endregion
    #region Wheel Rot
    private Vector3 fireWheelRot;
    #endregion

    #region Theme Index Variables

    /// <summary>
    /// Random picks per set builder; the two intermediate indices of sets 1 and 4 are kept
    /// different by the CheckThirdThemeRepeat methods.
    /// </summary>
    private int set1_firstIntermediateIndex;
    private int set1_secondIntermediateIndex;
    private int set1_rightTurningIndex;
    private int set2_frontIndex;
    private int set2_leftIndex;
    private int set2_rightIndex;
    private int set3_leftIndex;
    private int set3_frontIndex;
    private int set4_firstIntermediateIndex;
    private int set4_secondIntermediateIndex;
    private int set4_rightTurningIndex;
    private int set5_frontIndex;
    private int set5_leftIndex;
    private int set5_rightIndex;
    private int set6_leftIndex;
    private int set6_frontIndex;

    #endregion

    /// <summary>
    /// The piece placed last. Every builder positions the next piece at previousTheme's
    /// themeEndPoint and then makes the new piece previousTheme, so the builders must run in order
    /// and each depends on the one before.
    /// </summary>
    private GameObject previousTheme;
    /// <summary>
    /// Piece placed just before a checkpoint piece; when a run resumes from that checkpoint the
    /// builders switch its tiles off.
    /// </summary>
    private GameObject playerSpawnBeforeTheme;
    /// <summary>
    /// Copy of the tiles of the piece placed last, filled by CheckAllTiles.
    /// </summary>
    private GameObject[] allTiles;
    private int brickTextureValue;

    /// <summary>
    /// Spot 100 units above the origin that the indication flag is moved to when no resume
    /// checkpoint applies; the flag stays active.
    /// </summary>
    private Vector3 checkPointIndicationFlagResetPos = new Vector3(0, 100f, 0);

    #region Direction Looks

    /// <summary>
    /// Euler angles for facing each path direction; CreatePlayer turns the player root to
    /// righttLook and CreateOpponentPlayer turns the opponent to leftLook.
    /// </summary>
    protected internal Vector3 frontLook = new Vector3(0f, -90f, 0);
    protected internal Vector3 righttLook = new Vector3(0f, 0f, 0f);
    protected internal Vector3 leftLook = new Vector3(0f, 180f, 0f);
    protected internal Vector3 backLook = new Vector3(0f, 90, 0f);

    #endregion


    /// <summary>
    /// Rotation ResetPlayCharRotation and ResetOpponentCharRotation ease each model toward after a
    /// lane-change turn; it matches the pose set by CreatePlayer and ResumeGame through
    /// playerCharRot.
    /// </summary>
    private Quaternion charStraight = new Quaternion(0, 90, 0, 90);
    private Quaternion OpponentCharStraight = new Quaternion(0, 90, 0, 90);

    #region Reset Character Camera Position

    /// <summary>
    /// resetFlagPos parks both flag groups 100 units up; tempCamPos is the local offset of the
    /// camera's child, 1 up and 15 back, set by StartGame.
    /// </summary>
    private Vector3 resetFlagPos = new Vector3(0f, 100f, 0f);
    private Vector3 tempCamPos = new Vector3(0f, 1f, -15f);

    #endregion


    #region Player Character Editable

    /// <summary>
    /// Local offset of playerChar under its root; CreatePlayer and ResumeGame set x to -0.1 for
    /// character index 3 and to 0 for all others.
    /// </summary>
    private Vector3 playerCharPos = new Vector3(0, -0.5f, 0);
    private Quaternion playerCharRot = new Quaternion(0, 90, 0, 90);

    #endregion

    /// <summary>
    /// Local offsets applied to each fail prop after it is parented to the character. Props that
    /// arrive from above start high and are tweened down: the prison at 8, the saw blade 15 up and
    /// 15 back, the hook at 25 and the wooden log at 6.5.
    /// </summary>
    private Vector3 cagePos = new Vector3(0, -1f, 0);
    private Vector3 woodenCagePos = new Vector3(0, -1f, 0);
    private Vector3 prisonPos = new Vector3(0, 8f, 0);
    private Vector3 hammerPos = new Vector3(-1, 4.2f, 0);
    private Vector3 hammerRot = new Vector3(0, 90f, 90f);
    private Vector3 spikeBallPos = new Vector3(0.1f, 5.3f, 0.3f);
    private Vector3 firBallPos = new Vector3(0.1f, 0.5f, 1.1f);
    private Vector3 failEffectsPos = new Vector3(0f, -0.5f, -0.1f);
    private Vector3 sawBladePos = new Vector3(0f, 15f, -15f);
    private Vector3 rollingBallPos = new Vector3(0f, 0.75f, 0f);
    private Vector3 upperHookPos = new Vector3(0f, 25f, 0f);
    private Vector3 fireWheelPos = new Vector3(0f, 1.15f, 0);
    private Vector3 woodenLogPos = new Vector3(0f, 6.5f, -0.4f);
    private Vector3 woodenLogRot = new Vector3(90f, 0f, 0f);
    private Vector3 boomerangPos = new Vector3(15f, 0.85f, 15f);
    private Vector3 rockPos = new Vector3(0f, 0.5f, 0f);
    private Vector3 powerUpEffectPos = new Vector3(0f, 0.2f, 0f);
    private Vector3 stickyGluePos = new Vector3(0f, -0.5f, -0f);
    private Vector3 stickyGlueScale = new Vector3(1f, 0f, 1f);
    private Vector3 trapPos = new Vector3(0f, -0.5f, -0f);

    /// <summary>
    /// The basic theme and the versus board both sit at basicThemePos; the rotations turn front,
    /// right and left pieces to 0, 90 and -90 degrees of yaw.
    /// </summary>
    private Vector3 basicThemePos = new Vector3(0, 0f, 1.485f);
    private Vector3 frontMoveThemesRot = new Vector3(0f, 0f, 0f);
    private Vector3 rightMoveThemesRot = new Vector3(0f, 90f, 0f);
    private Vector3 leftMoveThemesRot = new Vector3(0f, -90f, 0f);

    /// <summary>
    /// Piece holding checkpoint n's unlock base for n from 0 to 9; each set builder fills the slots
    /// of its checkpoints, for example set 1's second intermediate piece fills 0, 4 and 8.
    /// </summary>
    private GameObject[] checkPointTheme = new GameObject[10];
    /// <summary>
    /// ResetAllThemes moves every object tagged Themes to this point, 100 units up, before a
    /// rebuild or a versus round.
    /// </summary>
    private Vector3 tempPos = new Vector3(0f, 100, 0f);

    /// <summary>
    /// One of these is picked at random as the chat box line for checkpoint 0's locked character.
    /// </summary>
    private string[] ChatBoxTexts = new string[] { "Save Me", "Help Me" };
    /// <summary>
    /// ResetStatuePosition moves the statue here, 100 units up, away from the track.
    /// </summary>
    private Vector3 statuePos = new Vector3(0, 100, 0);

    /// <summary>
    /// Where the player stands on the versus board; CreateOpponentPlayer moves currentPlayer here.
    /// </summary>
    private Vector3 cuurentPlayerPosVersusTheme = new Vector3(0.6f, 0.5f, -0.265f);

    /// <summary>
    /// Local pose of opponentPlayChar under its root, set once by CreateOpponentPlayer.
    /// </summary>
    private Vector3 opponentCharPos = new Vector3(0, -0.5f, 0);
    private Quaternion opponentCharRot = new Quaternion(0, 90, 0, 90);

    #region SingleTon
    /// <summary>
    /// Registers the singleton; Awake runs before any Start in the scene, so Start code can already
    /// use Instance.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    #endregion

    #region Unity Callbacks
    /// <summary>
    /// Builds the track and the player first, because the camera is then snapped to currentPlayer,
    /// which CreateThemes creates through CreatePlayer. The remaining steps hide transient text,
    /// the celebration effect, the hint texts and the continue text in case the scene left them on.
    /// </summary>
    void Start()
    {
        CreateThemes();

        UIManager.Instance.CreateFirstEnvironment();

        mainCamera.transform.position = currentPlayer.transform.position;

        if (goldTextAnimation.gameObject.activeSelf)
        {
            goldTextAnimation.gameObject.SetActive(false);
        }

        // The booster text is hidden by zero scale rather than deactivated, because
        // BoosterStepsFlyingAnimation shows it by scaling it to one.
        boosterStepsText.gameObject.transform.localScale = Vector3.zero;

        if (surpriseText.activeInHierarchy)
        {
            surpriseText.SetActive(false);
        }
        if (celebrationEffect.activeInHierarchy)
        {
            celebrationEffect.SetActive(false);
        }

        for (int i = 0; i < deadTexts.Length; i++)
        {
            deadTexts[i].gameObject.SetActive(false);
        }

        continueText.SetActive(false);
    }

    /// <summary>
    /// Treats a press and release within 10 pixels on each axis as a tap and then raycasts it;
    /// swipes, taps while canMove is false, taps outside GamePlay and taps on the opponent's turn
    /// are dropped. Example: press at (100, 200) and release at (108, 195) differ by 8 and 5, so
    /// the ray is cast; a release at (115, 200) differs by 15 and is ignored.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The press position is recorded in every state so that a later release can always be
            // compared against it.
            startPos = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (canMove)
            {
                if (gameStatus == GameStatus.GamePlay)
                {
                    if (MyGameConstants.inVersusMode && !playerChance)
                    {
                        return;
                    }
                    endPos = Input.mousePosition;
                    if (endPos.x > startPos.x)
                    {
                        if ((endPos.x - startPos.x) > 10f)
                        {
                            return;
                        }
                    }
                    else if (startPos.x > endPos.x)
                    {
                        if ((startPos.x - endPos.x) > 10f)
                        {
                            return;
                        }
                    }

                    if (endPos.y > startPos.y)
                    {
                        if ((endPos.y - startPos.y) > 10f)
                        {
                            return;
                        }
                    }
                    else if (startPos.y > endPos.y)
                    {
                        if ((startPos.y - endPos.y) > 10f)
                        {
                            return;
                        }
                    }
                    // The ray uses the release position; only colliders tagged Tiles lead to a
                    // hop, and hit keeps this tile for the movement, effects and result code that
                    // follow.
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.CompareTag("Tiles"))
                        {
                            PlayerMovement(currentPlayer);
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region Player Movement
    /// <summary>
    /// Accepts a tap only on a neighbouring tile ahead of the player: within 1.5 units on both axes
    /// and, along the travel axis, not behind after rounding. An accepted hop may turn playerChar,
    /// plays the jump animation with a sound half a second later, shows the correct-step effect and
    /// sets movePlayer for FixedUpdate; a tile out of range shows the wrong-step effect. Tapping
    /// the tile the player stands on does nothing, and tutorial mode ignores all taps.
    /// </summary>
    private void PlayerMovement(GameObject playerOnPath)
    {
        if (MyGameConstants.inTutorial)
        {
            return;
        }
        // Forward travel is along +z with lanes along x. Example: player at (0, 0.5, 0) and tile
        // at (1.1, 0, 1.2) give dx 1.1 and dz 1.2, both below 1.5, and since rounded x changes
        // from 0 to 1 the character turns by 135 degrees.
        if (movingPath == MovingPath.MoveForward)
        {
            if (hit.transform.position.x > playerOnPath.transform.position.x)
            {
                if ((hit.transform.position.x - playerOnPath.transform.position.x) < 1.5f)
                {
                    if ((hit.transform.position.z - playerOnPath.transform.position.z) < 1.5f)
                    {
                        // Mathf.Sign returns 1 for zero, so a tile whose z difference rounds to 0
                        // passes; only a difference that rounds to -1 or less, such as -0.6,
                        // counts as behind.
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.z - playerOnPath.transform.position.z)) != -1)
                        {
                            // Positions are compared as one-decimal text, so tapping the player's
                            // own tile returns here before any sound, effect or movement.
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            // A turn is applied only when the hop also changes lane, meaning the
                            // rounded x differs; the angle is added to the root's yaw and given to
                            // playerChar, which ResetPlayCharRotation later eases back.
                            if (Mathf.Round(hit.transform.position.x) != Mathf.Round(playerOnPath.transform.position.x))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 135f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
            else
            {
                // The same rules for a tile at or below the player's x; this lane change turns the
                // character by 45 degrees instead of 135.
                if ((playerOnPath.transform.position.x - hit.transform.position.x) < 1.5f)
                {
                    if ((hit.transform.position.z - playerOnPath.transform.position.z) < 1.5f)
                    {
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.z - playerOnPath.transform.position.z)) != -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            if (Mathf.Round(hit.transform.position.x) != Mathf.Round(playerOnPath.transform.position.x))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 45f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
        }

        else if (movingPath == MovingPath.MoveLeft)
        {
            // Left travel is along -x with lanes along z. Here the rounded x difference must be
            // negative, so the tile has to lie at least about half a unit ahead, and no turn is
            // applied. Example: player x 5 and tile x 3.9 give round(-1.1) = -1 and pass; tile x
            // 5.3 gives 0 and shows the wrong-step effect.
            if (hit.transform.position.z > playerOnPath.transform.position.z)
            {
                if ((hit.transform.position.z - playerOnPath.transform.position.z) < 1.5f)
                {
                    if ((playerOnPath.transform.position.x - hit.transform.position.x) < 1.5f)
                    {
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.x - playerOnPath.transform.position.x)) == -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
            else
            {
                // Same left-travel rules for a tile at or below the player's z.
                if ((playerOnPath.transform.position.z - hit.transform.position.z) < 1.5f)
                {
                    if ((playerOnPath.transform.position.x - hit.transform.position.x) < 1.5f)
                    {
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.x - playerOnPath.transform.position.x)) == -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
        }

        else if (movingPath == MovingPath.MoveRight)
        {
            // Right travel is along +x with lanes along z; a rounded x difference of -1 or less is
            // behind. A lane change towards higher z turns the character by 45 degrees.
            if (hit.transform.position.z > playerOnPath.transform.position.z)
            {
                if ((hit.transform.position.z - playerOnPath.transform.position.z) < 1.5f)
                {
                    if ((hit.transform.position.x - playerOnPath.transform.position.x) < 1.5f)
                    {
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.x - playerOnPath.transform.position.x)) != -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            if (Mathf.Round(hit.transform.position.z) != Mathf.Round(playerOnPath.transform.position.z))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 45f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
            else
            {
                // Same right-travel rules for a tile at or below the player's z; that lane change
                // turns by 135 degrees.
                if ((playerOnPath.transform.position.z - hit.transform.position.z) < 1.5f)
                {
                    if ((hit.transform.position.x - playerOnPath.transform.position.x) < 1.5f)
                    {
                        if (Mathf.Sign(Mathf.RoundToInt(hit.transform.position.x - playerOnPath.transform.position.x)) != -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            if (Mathf.Round(hit.transform.position.z) != Mathf.Round(playerOnPath.transform.position.z))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 135f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
        }

        else if (movingPath == MovingPath.MoveBack)
        {
            // Back travel is along -z with lanes along x. Each z is rounded before subtracting, so
            // the test compares tile rows: player z 0.4 and tile z 0.6 round to 0 and 1, give -1,
            // and are rejected. A lane change towards higher x turns by 45 degrees.
            if (hit.transform.position.x > playerOnPath.transform.position.x)
            {
                if ((hit.transform.position.x - playerOnPath.transform.position.x) < 1.5f)
                {
                    if ((playerOnPath.transform.position.z - hit.transform.position.z) < 1.5f)
                    {
                        if (Mathf.Sign((Mathf.RoundToInt(playerOnPath.transform.position.z) - Mathf.RoundToInt(hit.transform.position.z))) != -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            if (Mathf.Round(hit.transform.position.x) != Mathf.Round(playerOnPath.transform.position.x))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 45f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
            else
            {
                // Same back-travel rules for a tile at or below the player's x; that lane change
                // turns by 135 degrees.
                if ((playerOnPath.transform.position.x - hit.transform.position.x) < 1.5f)
                {
                    if ((playerOnPath.transform.position.z - hit.transform.position.z) < 1.5f)
                    {
                        if (Mathf.Sign((Mathf.RoundToInt(playerOnPath.transform.position.z) - Mathf.RoundToInt(hit.transform.position.z))) != -1)
                        {
                            if (playerOnPath.transform.position.x.ToString("F1") == hit.transform.position.x.ToString("F1") && playerOnPath.transform.position.z.ToString("F1") == hit.transform.position.z.ToString("F1"))
                            {
                                return;
                            }
                            Invoke("PlayJumpSound", 0.5f);

                            if (Mathf.Round(hit.transform.position.x) != Mathf.Round(playerOnPath.transform.position.x))
                            {
                                charTurn = playerOnPath.transform.eulerAngles;
                                charTurn.y += 135f;
                                playerChar.transform.eulerAngles = charTurn;
                            }
                            playerChar.GetComponent<PlayerController>().CallJumpAnim();
                            movePlayer = true;
                            ShowCorrectStepEffect();
                        }
                        else
                        {
                            ShowWrongStepEffect();
                        }
                    }
                    else
                    {
                        ShowWrongStepEffect();
                    }
                }
                else
                {
                    ShowWrongStepEffect();
                }
            }
        }


    }

    #endregion


    #region In Game Buttons

    /// <summary>
    /// Restarts from scratch: zeroes CheckPointsCrossed, parks the flags, moves all pieces away and
    /// rebuilds the track, then replaces the character. CreateThemes already calls CreatePlayer,
    /// which only moves the existing character; after Destroy, the call 0.25 seconds later sees
    /// currentPlayer compare equal to null, as destroyed Unity objects do, and spawns a fresh one.
    /// The props are reparented first so Destroy does not take them along.
    /// </summary>
    public void ResetGame()
    {
        GameDataHandler.Instance.GameData.CheckPointsCrossed = 0;
        OffAllCharUnlockBase();

        checkpointflags.transform.position = resetFlagPos;

        checkPointIndicationFlag.transform.position = checkPointIndicationFlagResetPos;
        ResetAllThemes();
        CreateThemes();
        RemovingAllChildsOfCurrentPlayer();
        Destroy(currentPlayer);
        Invoke("CreatePlayer", 0.25f);
    }
    #endregion

    private void PlayJumpSound()
    {
        AudioManager.Instance.jumpAudioSource.Play();
    }

    /// <summary>
    /// Puts the effect on the tapped tile and schedules its own hide 0.5 seconds later; each call
    /// schedules another hide, so two quick taps hide the effect 0.5 seconds after the first.
    /// </summary>
    private void ShowCorrectStepEffect()
    {
        correctStepEffect.transform.position = hit.transform.position;
        correctStepEffect.SetActive(true);
        Invoke("CorrectStepEffectOff", 0.5f);
    }

    private void CorrectStepEffectOff()
    {
        correctStepEffect.SetActive(false);
    }

    /// <summary>
    /// Plays the wrong-move sound and shows the effect on the tapped tile for half a second, with
    /// the same scheduling as the correct-step effect.
    /// </summary>
    private void ShowWrongStepEffect()
    {
        AudioManager.Instance.wrongMoveAudioSource.Play();
        wrongStepEffect.transform.position = hit.transform.position;
        wrongStepEffect.SetActive(true);
        Invoke("WrongStepEffectOff", 0.5f);
    }

    private void WrongStepEffectOff()
    {
        wrongStepEffect.SetActive(false);
    }

    /// <summary>
    /// Runs movement and camera only in GamePlay or CharacterUnlock. In normal mode the arrival
    /// test runs on every physics step whether or not the player is moving, and
    /// alreadyCheckingResult keeps CheckResult to once per hop; in versus mode it steps whichever
    /// side has the turn and the camera follows the intro or the active side.
    /// </summary>
    private void FixedUpdate()
    {
        if (gameStatus == GameStatus.GamePlay || gameStatus == GameStatus.CharacterUnlock)
        {
            #region Player

            if (movePlayer)
            {
                PlayerMove();
            }

            #endregion

            #region FollowCamera

            if (!MyGameConstants.inVersusMode)
            {
                if (currentPlayer)
                {
                    currentPlayerPos = currentPlayer.transform.position;
                    // Arrival means all three coordinates equal the target as two-decimal text. On
                    // arrival taps are allowed again, and a finished booster flight restores speed
                    // 13 and the back button before the tile result is checked.
                    if (updatedPlayerPosition.x.ToString("F2") == currentPlayerPos.x.ToString("F2") && updatedPlayerPosition.y.ToString("F2") == currentPlayerPos.y.ToString("F2") && updatedPlayerPosition.z.ToString("F2") == currentPlayerPos.z.ToString("F2"))
                    {
                        movePlayer = false;
                        canMove = true;
                        if (MyGameConstants.movePlayerInBoosterState)
                        {
                            MyGameConstants.movePlayerInBoosterState = false;
                            playerSpeed = 13f;
                            UIManager.Instance.gamePlayBackBtn.interactable = true;
                        }
                        CheckResult();
                    }
                }
            }
            else
            {
                if (currentPlayer && opponentPlayer)
                {
                    if (playerChance)
                    {
                        CheckMovement(currentPlayer);
                    }
                    else if (!playerChance && canMoveOpponent)
                    {
                        OpponentMovement();
                    }
                }
            }


            if (!MyGameConstants.inVersusMode)
            {
                if (currentPlayer != null)
                {
                    if (!MyGameConstants.movePlayerInBoosterState)
                    {
                        // With the normal speed of 13 the lerp factor is 1 * deltaTime, so the
                        // camera trails the player; during a booster flight it uses playerSpeed,
                        // 2, times deltaTime instead. Inside FixedUpdate Time.deltaTime returns
                        // the fixed time step.
                        mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, currentPlayer.transform.position, (playerSpeed - 12f) * Time.deltaTime);
                    }
                    else
                    {
                        mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, currentPlayer.transform.position, playerSpeed * Time.deltaTime);
                    }
                }
            }
            else
            {
                if (currentPlayer && opponentPlayer)
                {
                    if (startAIMode)
                    {
                        if (playerChance)
                        {
                            CameraFollow(currentPlayer);
                        }
                        else
                        {
                            CameraFollow(opponentPlayer);
                        }
                    }
                    // During the opponent intro this call runs after the turn-based follow, so the
                    // opponent gets the camera.
                    if (showOpponentEffect)
                    {
                        CameraFollow(opponentPlayer);
                    }
                }
            }

            #endregion
        }
    }

    /// <summary>
    /// Versus camera lerp; with playerSpeed 13 the factor is 4 * deltaTime, four times the
    /// normal-mode follow.
    /// </summary>
    private void CameraFollow(GameObject player)
    {
        mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, player.transform.position, (playerSpeed - 9f) * Time.deltaTime);
    }

    /// <summary>
    /// Versus arrival test for the player; unlike the normal path it does not set canMove, which
    /// ChangeChance restores when the turn passes.
    /// </summary>
    private void CheckMovement(GameObject player)
    {
        currentPlayerPos = player.transform.position;
        if (updatedPlayerPosition.x.ToString("F2") == currentPlayerPos.x.ToString("F2") && updatedPlayerPosition.y.ToString("F2") == currentPlayerPos.y.ToString("F2") && updatedPlayerPosition.z.ToString("F2") == currentPlayerPos.z.ToString("F2"))
        {
            movePlayer = false;
            CheckResult();
        }
    }

    #region Find Opponent Player Next Tile

    /// <summary>
    /// Hands the turn to the opponent: re-arms the opponent's one-shot target pick and tile scan,
    /// clears playerChance and playerMoved, slides the turn banner away and lets the opponent start
    /// moving 1.75 seconds later.
    /// </summary>
    private void ChangeChance()
    {
        canMove = true;
        checkPosition = true;
        checkingTile = false;
        if (playerChance)
        {
            playerChance = false;
        }

        playerMoved = false;

        Invoke("StartOpponentMove", 1.75f);
        OffYourTurnAnim();
    }

    private void StartOpponentMove()
    {
        canMoveOpponent = true;
    }

    #endregion

    #region Rotation Of Player Character
    /// <summary>
    /// Invoked 0.25 seconds after each PlayerMove step, so it runs many times per hop; each call
    /// marks the hop as made and eases playerChar one Lerp step toward charStraight, straightening
    /// a lane-change turn gradually.
    /// </summary>
    private void ResetPlayCharRotation()
    {
        playerMoved = true;
        playerChar.transform.localRotation = Quaternion.Lerp(playerChar.transform.localRotation, charStraight, Time.deltaTime);
    }
    #endregion

    #region Player Moving Tiles

    /// <summary>
    /// Called on every physics step while movePlayer is set: it blocks taps, aims at the tapped
    /// tile at the player's own height and lerps part of the way there. With speed 13 and a fixed
    /// step of 0.02 seconds, each step covers 26 percent of the remaining distance.
    /// </summary>
    private void PlayerMove()
    {
        if (currentPlayer)
        {
            canMove = false;
            // During a booster flight the target set by BoosterCalculation is kept; otherwise it
            // is re-read from the tapped tile on every step.
            if (!MyGameConstants.movePlayerInBoosterState)
            {
                updatedPlayerPosition = hit.collider.transform.position;
            }
            updatedPlayerPosition.y = currentPlayer.transform.position.y;
            currentPlayer.transform.position = Vector3.Lerp(currentPlayer.transform.position, updatedPlayerPosition, playerSpeed * Time.deltaTime);

            // The tapped tile is switched off, so it cannot be chosen again and inactive colliders
            // no longer catch the raycast.
            hit.transform.gameObject.SetActive(false);
            if (!MyGameConstants.movePlayerInBoosterState)
            {
                alreadyCheckingResult = false;
            }
            Invoke("ResetPlayCharRotation", 0.25f);
        }
    }

    #endregion

    #region Opponent Movement

    /// <summary>
    /// Steps the opponent's turn: SelectRandomTile picks a target once, the opponent lerps toward
    /// it, and on arrival the board tile under it gives the index for CheckOpponentResult.
    /// canMoveOpponent is cleared only when a tile matches.
    /// </summary>
    private void OpponentMovement()
    {
        SelectRandomTile();

        opponentPlayer.transform.position = Vector3.Lerp(opponentPlayer.transform.position, updatedOpponentPosition, playerSpeed * Time.deltaTime);

        currentOpponentPos = opponentPlayer.transform.position;
        if (updatedOpponentPosition.x.ToString("F2") == currentOpponentPos.x.ToString("F2") && updatedOpponentPosition.y.ToString("F2") == currentOpponentPos.y.ToString("F2") && updatedOpponentPosition.z.ToString("F2") == currentOpponentPos.z.ToString("F2"))
        {
            if (!checkingTile)
            {
                checkingTile = true;
                for (int i = 0; i < versusThemeAllTiles.Length; i++)
                {
                    // Matching uses whole-unit text ("F0"), so the opponent only has to be within
                    // about half a unit of a tile's centre on each axis.
                    if (currentOpponentPos.x.ToString("F0") == versusThemeAllTiles[i].transform.position.x.ToString("F0"))
                    {
                        if (currentOpponentPos.z.ToString("F0") == versusThemeAllTiles[i].transform.position.z.ToString("F0"))
                        {
                            selectedOpponentTileIndex = int.Parse(versusThemeAllTiles[i].name);
                            CheckOpponentResult();
                            canMoveOpponent = false;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the turn to the player and slides the turn banner in.
    /// </summary>
    private void GivePlayerChance()
    {
        playerChance = true;
        ShowYourturnAnim();
    }


    /// <summary>
    /// Chooses the opponent's next tile once per turn from its rounded lane z: lane 0 may go left,
    /// straight or right, lane 1 only left or straight, lane -1 only right or straight, which keeps
    /// it on three lanes. Every move advances 1.145 along -x; left changes z by -1.2 and right by
    /// +1.2, so lane 1 moving left ends near z -0.2, which rounds to lane 0.
    /// </summary>
    private void SelectRandomTile()
    {
        if (checkPosition)
        {
            opponentPlayChar.GetComponent<PlayerController>().CallJumpAnim();
            Invoke("PlayJumpSound", 0.5f);

            // Random.Range with integer bounds excludes the upper bound, so (0, 3) gives 0, 1 or 2
            // and (0, 2) gives 0 or 1.
            if (Mathf.Round(opponentPlayer.transform.position.z) == 0)
            {
                tempOpponentSelectTile = Random.Range(0, 3);
                if (tempOpponentSelectTile == 0)
                {
                    OpponentMoveLeft();
                }
                else if (tempOpponentSelectTile == 1)
                {
                    OpponentMoveStraight();
                }
                else if (tempOpponentSelectTile == 2)
                {
                    OpponentMoveRight();
                }
            }
            else if (Mathf.Round(opponentPlayer.transform.position.z) == 1)
            {
                tempOpponentSelectTile = Random.Range(0, 2);
                if (tempOpponentSelectTile == 0)
                {
                    OpponentMoveLeft();
                }
                else if (tempOpponentSelectTile == 1)
                {
                    OpponentMoveStraight();
                }
            }
            else if (Mathf.Round(opponentPlayer.transform.position.z) == -1)
            {
                tempOpponentSelectTile = Random.Range(0, 2);
                if (tempOpponentSelectTile == 0)
                {
                    OpponentMoveRight();
                }
                else if (tempOpponentSelectTile == 1)
                {
                    OpponentMoveStraight();
                }

            }
            checkPosition = false;
        }
        // This runs on every physics step of the opponent's move, easing its model back from the
        // turn a little each time.
        Invoke("ResetOpponentCharRotation", 0.25f);
    }

    private void OpponentMoveLeft()
    {
        updatedOpponentPosition = opponentPlayer.transform.position;
        updatedOpponentPosition.x -= 1.145f;
        updatedOpponentPosition.z -= 1.2f;
        checkPosition = false;

        // The left lane change turns the opponent's model by 45 degrees of yaw; the right change
        // uses 135, and straight moves keep the current facing.
        opponetCharTurn = opponentPlayer.transform.eulerAngles;
        opponetCharTurn.y += 45f;
        opponentPlayChar.transform.eulerAngles = opponetCharTurn;
    }

    private void OpponentMoveStraight()
    {
        updatedOpponentPosition = opponentPlayer.transform.position;
        updatedOpponentPosition.x -= 1.145f;
        checkPosition = false;
    }

    private void OpponentMoveRight()
    {
        updatedOpponentPosition = opponentPlayer.transform.position;
        updatedOpponentPosition.x -= 1.145f;
        updatedOpponentPosition.z += 1.2f;
        checkPosition = false;

        opponetCharTurn = opponentPlayer.transform.eulerAngles;
        opponetCharTurn.y += 135f;
        opponentPlayChar.transform.eulerAngles = opponetCharTurn;
    }

    private void ResetOpponentCharRotation()
    {
        opponentPlayChar.transform.localRotation = Quaternion.Lerp(opponentPlayChar.transform.localRotation, OpponentCharStraight, Time.deltaTime);
    }
    #endregion


    #region Check Tile Interactions

    /// <summary>
    /// Gold tiles give the opponent a step and return the turn after one second. A bomb tile
    /// explodes only once the opponent has more than five steps; before that it counts as gold, so
    /// at 5 steps a bomb raises the count to 6, and at 6 steps the next bomb explodes.
    /// </summary>
    private void CheckOpponentResult()
    {
        if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            if (ThemeController.Instance.versusThemeTilesId[selectedOpponentTileIndex] == ThemeController.Instance.Gold())
            {
                GiveOpponentGold();
                Invoke("GivePlayerChance", 1f);
            }
            else if (ThemeController.Instance.versusThemeTilesId[selectedOpponentTileIndex] == ThemeController.Instance.Bomb())
            {
                if (MyGameConstants.versusModeOpponentSteps > 5)
                {
                    ExplodeBomb();
                }
                else
                {
                    GiveOpponentGold();
                    Invoke("GivePlayerChance", 1f);
                }
            }
        }
    }

    /// <summary>
    /// Counts below 10 are padded to two digits, so 7 shows as "07"; the burst reuses tempGoldValue
    /// from the player's last award.
    /// </summary>
    private void GiveOpponentGold()
    {
        GoldCollectionEffect(opponentPlayer);
        MyGameConstants.versusModeOpponentSteps++;
        if (MyGameConstants.versusModeOpponentSteps < 10)
        {
            UIManager.Instance.cpuStepsText.text = "0" + MyGameConstants.versusModeOpponentSteps;
        }
        else
        {
            UIManager.Instance.cpuStepsText.text = MyGameConstants.versusModeOpponentSteps.ToString();
        }
        iTween.PunchScale(UIManager.Instance.cpuStepsText.gameObject, iTween.Hash("X", 1.0025f, "y", 1.0025f, "time", 0.75f, "easetype", iTween.EaseType.linear));
    }


    /// <summary>
    /// Runs once per arrival. It reads the landed tile's index from its name and compares that
    /// tile's id in the table for the current theme type with the gold and bomb ids. Intermediate
    /// themes turn bombs on tiles 0 to 2, and both two-column themes bombs on tiles 0 and 1, into
    /// gold, so the first tiles of those themes never explode. Afterwards a collected booster
    /// starts its flight and the key and statue flags are cleared.
    /// </summary>
    private void CheckResult()
    {
        if (alreadyCheckingResult)
        {
            return;
        }
        alreadyCheckingResult = true;
        // If the hit has no transform any more, the previous tile index is used.
        if (hit.transform)
        {
            tempTileIndex = int.Parse(hit.transform.name);
        }
        if (MyGameConstants.themeType == ThemeType.BasicTheme)
        {
            if (ThemeController.Instance.basicThemeTilesId[tempTileIndex] == ThemeController.Instance.Gold())
            {
                GiveGold();
            }
            else if (ThemeController.Instance.basicThemeTilesId[tempTileIndex] == ThemeController.Instance.Bomb())
            {
                ExplodeBomb();
            }
        }
        else if (MyGameConstants.themeType == ThemeType.IntermediateTheme)
        {
            if (ThemeController.Instance.intermediateThemeTilesId[tempTileIndex] == ThemeController.Instance.Gold())
            {
                GiveGold();
            }
            else if (ThemeController.Instance.intermediateThemeTilesId[tempTileIndex] == ThemeController.Instance.Bomb())
            {
                if (tempTileIndex <= 2)
                {
                    GiveGold();
                }
                else
                {
                    ExplodeBomb();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnTheme)
        {
            if (ThemeController.Instance.twoColumnThemeTilesId[tempTileIndex] == ThemeController.Instance.Gold())
            {
                GiveGold();
            }
            else if (ThemeController.Instance.twoColumnThemeTilesId[tempTileIndex] == ThemeController.Instance.Bomb())
            {
                if (tempTileIndex <= 1)
                {
                    GiveGold();
                }
                else
                {
                    ExplodeBomb();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.TwoColumnThemeEasyMode)
        {
            if (ThemeController.Instance.twoColumnThemeEasyModeTilesId[tempTileIndex] == ThemeController.Instance.Gold())
            {
                GiveGold();
            }
            else if (ThemeController.Instance.twoColumnThemeEasyModeTilesId[tempTileIndex] == ThemeController.Instance.Bomb())
            {
                if (tempTileIndex <= 1)
                {
                    GiveGold();
                }
                else
                {
                    ExplodeBomb();
                }
            }
        }
        else if (MyGameConstants.themeType == ThemeType.VersusTheme)
        {
            if (ThemeController.Instance.versusThemeTilesId[tempTileIndex] == ThemeController.Instance.Gold())
            {
                GiveGold();
                // In versus mode the turn passes only after a hop has been made, one second after
                // the gold award.
                if (playerMoved)
                {
                    Invoke("ChangeChance", 1f);
                }
            }
            else if (ThemeController.Instance.versusThemeTilesId[tempTileIndex] == ThemeController.Instance.Bomb())
            {
                ExplodeBomb();
            }
        }

        // The tile check runs first, and ExplodeBomb returns early while collectedBooster is set,
        // so a bomb under a collected booster does not kill before the flight starts.
        if (MyGameConstants.collectedBooster)
        {
            Booster();
        }
        if (MyGameConstants.collectedKey)
        {
            MyGameConstants.collectedKey = false;
        }

        if (MyGameConstants.statueState)
        {
            MyGameConstants.statueState = false;
        }
    }

    #endregion


    /// <summary>
    /// Plays the flying-start animation and waits for its length before BoosterCalculation;
    /// character index 10 uses the second clip and all others the first. The back button stays
    /// disabled until the flight's arrival check in FixedUpdate enables it.
    /// </summary>
    private void Booster()
    {
        playerChar.GetComponent<PlayerController>().CallFlyingStartAnim();
        UIManager.Instance.gamePlayBackBtn.interactable = false;
        if (MyGameConstants.currentPlayerIndex == 10)
        {
            Invoke("BoosterCalculation", playerChar.GetComponent<PlayerController>().flyingStartClip[1].length);
        }
        else
        {
            Invoke("BoosterCalculation", playerChar.GetComponent<PlayerController>().flyingStartClip[0].length);
        }
    }

    /// <summary>
    /// Draws a skip count from BoosterSteps, slows the player to speed 2 and pushes the target on
    /// along the path: 2.4, 3.4 or 5.6 units for 2, 3 or 5 steps, along +x for MoveRight, -z for
    /// MoveBack and +z for MoveForward. Any other count, or a MoveLeft path, leaves the target in
    /// place while the steps are still counted.
    /// </summary>
    private void BoosterCalculation()
    {
        currentBoosterStepsValue = Random.Range(0, MyGameConstants.BoosterSteps.Length);
        boosterSteps = MyGameConstants.BoosterSteps[currentBoosterStepsValue];
        BoosterStepsFlyingAnimation();
        playerSpeed = 2f;
        movePlayer = true;
        MyGameConstants.movePlayerInBoosterState = true;
        if (boosterSteps == 2)
        {
            if (movingPath == MovingPath.MoveRight)
            {
                updatedPlayerPosition.x += 2.4f;
            }
            else if (movingPath == MovingPath.MoveBack)
            {
                updatedPlayerPosition.z -= 2.4f;
            }
            else if (movingPath == MovingPath.MoveForward)
            {
                updatedPlayerPosition.z += 2.4f;
            }
        }
        else if (boosterSteps == 3)
        {
            if (movingPath == MovingPath.MoveRight)
            {
                updatedPlayerPosition.x += 3.4f;
            }
            else if (movingPath == MovingPath.MoveBack)
            {
                updatedPlayerPosition.z -= 3.4f;
            }
            else if (movingPath == MovingPath.MoveForward)
            {
                updatedPlayerPosition.z += 3.4f;
            }
        }
        else if (boosterSteps == 5)
        {
            if (movingPath == MovingPath.MoveRight)
            {
                updatedPlayerPosition.x += 5.6f;
            }
            else if (movingPath == MovingPath.MoveBack)
            {
                updatedPlayerPosition.z -= 5.6f;
            }
            else if (movingPath == MovingPath.MoveForward)
            {
                updatedPlayerPosition.z += 5.6f;
            }
        }

        // Each skipped tile fills the level bar and adds to currentSteps, so a draw of 3 adds 3 to
        // the step counter at once.
        for (int i = 0; i < boosterSteps; i++)
        {
            UIManager.Instance.LevelUpFill();
            MyGameConstants.currentSteps++;
            UIManager.Instance.gamePlayStepsCount.text = MyGameConstants.currentSteps.ToString();
        }
        MyGameConstants.collectedBooster = false;
    }

    /// <summary>
    /// In normal mode a landing counts one step, fills the level bar, adds a random RewardGold
    /// amount to currentGoldEarned, animates both counters and the "+" text, and checks step
    /// achievements and the bat effect. In versus mode it only counts a player step, padded to two
    /// digits like the opponent's. Both end with the gold burst under the player.
    /// </summary>
    private void GiveGold()
    {
        if (!MyGameConstants.inVersusMode)
        {
            UIManager.Instance.LevelUpFill();
            MyGameConstants.currentSteps++;
            UIManager.Instance.gamePlayStepsCount.text = MyGameConstants.currentSteps.ToString();
            // This index is reused by GoldCollectionEffect, GoldEffectOff and GoldFlyingAnimation,
            // so the burst and the text match the amount awarded.
            tempGoldValue = Random.Range(0, MyGameConstants.RewardGold.Length);
            MyGameConstants.currentGoldEarned = MyGameConstants.currentGoldEarned + MyGameConstants.RewardGold[tempGoldValue];
            UpdateGoldEffect();

            iTween.PunchScale(UIManager.Instance.gamePlayStepsCount.gameObject, iTween.Hash("X", 1.0025f, "y", 1.0025f, "time", 0.75f, "easetype", iTween.EaseType.linear));
            // The gold counter's punch starts 0.15 seconds after the steps counter's.
            iTween.PunchScale(UIManager.Instance.gamePlayGoldCount.gameObject, iTween.Hash("X", 1.0025f, "y", 1.0025f, "time", 0.75f, "delay", 0.15f, "easetype", iTween.EaseType.linear));

            GoldFlyingAnimation();
            CheckInGameAchievementsUnlock();

            ShowBatEffect();
        }
        else
        {
            MyGameConstants.versusModePlayerSteps++;
            if (MyGameConstants.versusModePlayerSteps < 10)
            {
                UIManager.Instance.youStepsText.text = "0" + MyGameConstants.versusModePlayerSteps;
            }
            else
            {
                UIManager.Instance.youStepsText.text = MyGameConstants.versusModePlayerSteps.ToString();
            }
            iTween.PunchScale(UIManager.Instance.youStepsText.gameObject, iTween.Hash("X", 1.0025f, "y", 1.0025f, "time", 0.75f, "easetype", iTween.EaseType.linear));
        }

        GoldCollectionEffect(currentPlayer);
    }

    /// <summary>
    /// Puts the burst at the character's x and z just below ground, at y -0.01, and hides it after
    /// 0.8 seconds; GoldEffectOff hides whichever entry tempGoldValue names when it runs.
    /// </summary>
    private void GoldCollectionEffect(GameObject player)
    {
        goldEffectPos = player.transform.position;
        goldEffectPos.y = -0.01f;
        goldEffects[tempGoldValue].transform.position = goldEffectPos;
        goldEffects[tempGoldValue].SetActive(true);
        Invoke("GoldEffectOff", 0.8f);
        AudioManager.Instance.goldCollectingAudioSource.Play();
    }

    /// <summary>
    /// Tweens the gold counter from prevCoinsEarned to the new total over 0.5 seconds, with iTween
    /// calling CurrentValueUpdateText on each update; the new total is stored at once, so an
    /// overlapping award starts its count from it.
    /// </summary>
    private void UpdateGoldEffect()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", prevCoinsEarned, "to", MyGameConstants.currentGoldEarned, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "CurrentValueUpdateText", "oncomplete", "OnValueToComplete", "oncompletetarget", gameObject));
        prevCoinsEarned = MyGameConstants.currentGoldEarned;
    }

    private void GoldEffectOff()
    {
        goldEffects[tempGoldValue].SetActive(false);
    }

    /// <summary>
    /// Shows the amount just awarded, for example "+ 25" when RewardGold[tempGoldValue] is 25, and
    /// hides it 0.75 seconds later.
    /// </summary>
    private void GoldFlyingAnimation()
    {
        goldTextAnimation.gameObject.SetActive(true);

        goldTextAnimation.text = "+ " + MyGameConstants.RewardGold[tempGoldValue];

        Invoke("GoldTextOff", 0.75f);
    }

    private void GoldTextOff()
    {
        goldTextAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Pops the "+ n" booster text up with an overshooting ease over 0.75 seconds; the oncomplete
    /// callback BoosterScaleZero then shrinks it back over another 0.75.
    /// </summary>
    public void BoosterStepsFlyingAnimation()
    {
        boosterStepsText.text = "+ " + boosterSteps;
        iTween.ScaleTo(boosterStepsText.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "BoosterScaleZero", "oncompletetarget", gameObject));
    }

    private void BoosterScaleZero()
    {
        iTween.ScaleTo(boosterStepsText.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.75f, "easetype", iTween.EaseType.easeInBack));
    }


    /// <summary>
    /// Shows the bats on every sixth step (6, 12, 18 and so on), 32 units along x and 4.5 up from
    /// the player, with their sound, for ten seconds.
    /// </summary>
    private void ShowBatEffect()
    {
        if (MyGameConstants.currentSteps % 6 == 0)
        {
            batEffectPos = currentPlayer.transform.position;
            batEffectPos.x = batEffectPos.x + 32f;
            batEffectPos.y = batEffectPos.y + 4.5f;
            batEffect.transform.localPosition = batEffectPos;
            batEffect.SetActive(true);
            AudioManager.Instance.batsAudioSource.Play();
            Invoke("OffBatEffect", 10f);
        }
    }

    /// <summary>
    /// Also called by ShowPreLevelFail's cleanup path through CancelInvoke, which stops the bats
    /// early on a fail.
    /// </summary>
    private void OffBatEffect()
    {
        AudioManager.Instance.batsAudioSource.Stop();
        batEffect.SetActive(false);
    }

    /// <summary>
    /// Starts a death sequence unless a protecting state is active: unlocking, free gift, statue
    /// kill, booster, treasure box, key or statue. It switches to PreLevelFail, stops the music,
    /// closes the UI pages, picks a fail index and runs that case, which attaches and animates a
    /// prop on whoever has the turn and sets both delays. Every case but rope hanging calls
    /// CheckPowerUps first, so doNotKillPlayer is known before a death animation is scheduled.
    /// </summary>
    private void ExplodeBomb()
    {
        if (MyGameConstants.unlockingInProgress || MyGameConstants.freeGiftState || MyGameConstants.killedByStatue || MyGameConstants.collectedBooster || reachedTreasureBox || MyGameConstants.collectedKey || MyGameConstants.statueState)
        {
            return;
        }
        gameStatus = GameStatus.PreLevelFail;
        AudioManager.Instance.gamePlayAudioSource.Stop();
        UIManager.Instance.AllPagesOff();

        SelectFailType();

        switch (tempFailTypeValue)
        {
            #region Bomb

            // Bomb: the death animation plays at once unless the character is saved, and the burst
            // effect is hidden after half a second.
            case 0:
                failType = FailType.ExplodeBomb;
                CheckPowerUps();
                delayTimePreLevelFail = 2f;
                delayTimePowerUp = 1f;
                if (!MyGameConstants.doNotKillPlayer)
                {
                    if (MyGameConstants.inVersusMode && !playerChance)
                    {
                        opponentPlayChar.GetComponent<PlayerController>().CallDieAnim();
                    }
                    else
                    {
                        playerChar.GetComponent<PlayerController>().CallDieAnim();
                    }
                }

                AudioManager.Instance.bombAudioSource.Play();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(failEffects[tempFailTypeValue], failEffectsPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(failEffects[tempFailTypeValue], failEffectsPos, currentPlayer);
                }

                failEffects[tempFailTypeValue].SetActive(true);
                Invoke("FailEffectsOff", 0.5f);

                break;

            #endregion

            #region Cage

            // Cage: it drops over the character and settles at y 0.37 over 0.75 seconds; no death
            // animation is played and the fail page follows after 1.5 seconds.
            case 1:
                failType = FailType.Cage;
                CheckPowerUps();
                cage.SetActive(true);

                iTween.MoveTo(cage, iTween.Hash("y", 0.37f, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack));

                delayTimePreLevelFail = 1.5f;
                delayTimePowerUp = 1.5f;

                AudioManager.Instance.cageAudioSource.Play();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(failEffects[tempFailTypeValue], failEffectsPos, opponentPlayer);
                    SetFailObjectToCharacterParent(cage, cagePos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(failEffects[tempFailTypeValue], failEffectsPos, currentPlayer);
                    SetFailObjectToCharacterParent(cage, cagePos, currentPlayer);
                }
                failEffects[tempFailTypeValue].SetActive(true);
                Invoke("FailEffectsOff", 0.5f);


                break;

            #endregion

            #region Hammer

            // Hammer: attached at hammerRot and swung to z 0 over 2.5 seconds; 1.25 seconds in, an
            // unsaved character is knocked away by HammerPlayerFallAnimation.
            case 2:
                failType = FailType.Hammer;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(hammer, hammerPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(hammer, hammerPos, currentPlayer);
                }

                hammer.SetActive(true);

                iTween.RotateTo(hammer, iTween.Hash("Z", 0, "time", 2.5f, "easetype", iTween.EaseType.easeInOutBack));

                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("HammerPlayerFallAnimation", 1.25f);
                }
                delayTimePreLevelFail = 2.5f;
                delayTimePowerUp = 1.35f;

                break;

            #endregion

            #region SpikeBall

            // Spike ball: attached above the character, and an unsaved character is knocked away
            // after 0.35 seconds in the direction opposite to the hammer's.
            case 3:
                failType = FailType.SpikeBall;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(spikeBall, spikeBallPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(spikeBall, spikeBallPos, currentPlayer);
                }
                spikeBall.SetActive(true);
                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("SpikeBallPlayerFallAnimation", 0.35f);
                }
                delayTimePreLevelFail = 2f;
                delayTimePowerUp = 1.35f;
                break;

            #endregion

            #region Trap

            // Trap: shown at the character's feet with its sound; it plays no death animation and
            // the fail page follows after 1.5 seconds.
            case 4:
                failType = FailType.Trap;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(trap, trapPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(trap, trapPos, currentPlayer);
                }

                trap.SetActive(true);
                AudioManager.Instance.trapAudioSource.Play();

                delayTimePreLevelFail = 1.5f;
                delayTimePowerUp = 1f;

                break;

            #endregion

            #region FireBall

            // Fire ball: parented to the model rather than the root, as are the rolling ball, hook
            // and fire wheel, so its offset is relative to the model.
            case 5:
                failType = FailType.FireBall;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(fireBall, firBallPos, opponentPlayChar);
                }
                else
                {
                    SetFailObjectToCharacterParent(fireBall, firBallPos, playerChar);
                }
                fireBall.SetActive(true);

                FireBallCharFall();

                delayTimePreLevelFail = 1.75f;
                delayTimePowerUp = 1.1f;


                break;

            #endregion

            #region Wooden Cage

            // Wooden cage: uses the cage effect, failEffects[1], and settles at y 0.37 like the
            // metal cage.
            case 6:
                failType = FailType.WoodenCage;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(woodenCage, woodenCagePos, opponentPlayer);
                    SetFailObjectToCharacterParent(failEffects[1], failEffectsPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(woodenCage, woodenCagePos, currentPlayer);
                    SetFailObjectToCharacterParent(failEffects[1], failEffectsPos, currentPlayer);
                }

                woodenCage.SetActive(true);

                iTween.MoveTo(woodenCage, iTween.Hash("y", 0.37f, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack));

                delayTimePreLevelFail = 1.5f;
                delayTimePowerUp = 1.35f;


                AudioManager.Instance.woodenCageAudioSource.Play();
                failEffects[1].SetActive(true);
                Invoke("FailEffectsOff", 0.5f);

                break;

            #endregion

            #region Prison

            // Prison: descends from its offset of 8 to y 0; the cage sound and effect come half a
            // second in and the effect is hidden after one second.
            case 7:
                failType = FailType.Prison;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(failEffects[1], failEffectsPos, opponentPlayer);
                    SetFailObjectToCharacterParent(prison, prisonPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(failEffects[1], failEffectsPos, currentPlayer);
                    SetFailObjectToCharacterParent(prison, prisonPos, currentPlayer);
                }


                prison.SetActive(true);

                iTween.MoveTo(prison, iTween.Hash("y", 0f, "time", 0.75f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack));

                delayTimePreLevelFail = 2.5f;
                delayTimePowerUp = 1.5f;

                Invoke("PrisonEffect", 0.5f);

                Invoke("FailEffectsOff", 1f);

                break;

            #endregion

            #region Saw Blade

            // Saw blade: tweened from 15 up and 15 back to one unit above the model with a
            // bouncing ease; an unsaved character dies 0.75 seconds in.
            case 8:
                failType = FailType.SawBlade;
                AudioManager.Instance.sawBladeAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(sawBlade, sawBladePos, opponentPlayer);
                    iTween.MoveTo(sawBlade, iTween.Hash("x", opponentPlayChar.transform.position.x, "y", (opponentPlayChar.transform.position.y + 1f), "z", opponentPlayChar.transform.position.z, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
                }
                else
                {
                    SetFailObjectToCharacterParent(sawBlade, sawBladePos, currentPlayer);
                    iTween.MoveTo(sawBlade, iTween.Hash("x", playerChar.transform.position.x, "y", (playerChar.transform.position.y + 1f), "z", playerChar.transform.position.z, "time", 1f, "easetype", iTween.EaseType.easeInBounce));
                }

                sawBlade.SetActive(true);

                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("PlayerDieAnim", 0.75f);
                }
                delayTimePreLevelFail = 1.75f;
                delayTimePowerUp = 0.915f;


                break;

            #endregion

            #region Rolling Ball

            // Rolling ball: rolls in along the path and pushes an unsaved character away, see
            // RollingBallAnimation.
            case 9:
                failType = FailType.RollingBall;
                AudioManager.Instance.rollingBallAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(rollingBall, rollingBallPos, opponentPlayChar);
                }
                else
                {
                    SetFailObjectToCharacterParent(rollingBall, rollingBallPos, playerChar);
                }
                rollingBall.SetActive(true);
                RollingBallAnimation();
                delayTimePreLevelFail = 2f;
                delayTimePowerUp = 1.05f;


                break;

            #endregion

            #region Upper Hook

            // Upper hook: drops from 25 units up, closes its jaws and lifts an unsaved character,
            // see UpperHookAnimation.
            case 10:
                failType = FailType.UpperHook;
                AudioManager.Instance.upperHookAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(upperHook, upperHookPos, opponentPlayChar);
                }
                else
                {
                    SetFailObjectToCharacterParent(upperHook, upperHookPos, playerChar);
                }
                upperHook.SetActive(true);
                UpperHookAnimation();
                delayTimePreLevelFail = 1.75f;
                delayTimePowerUp = 1.25f;

                break;

            #endregion

            #region Fire Wheel

            // Fire wheel: turned to face along the path and rolled in, see FireWheelAnimation.
            case 11:
                failType = FailType.FireWheel;
                AudioManager.Instance.fireWheelAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(fireWheel, fireWheelPos, opponentPlayChar);
                }
                else
                {
                    SetFailObjectToCharacterParent(fireWheel, fireWheelPos, playerChar);
                }
                fireWheel.SetActive(true);
                FireWheelAnimation();
                delayTimePreLevelFail = 1.75f;
                delayTimePowerUp = 1f;

                break;

            #endregion

            #region Cyclone

            // Cyclone: attached at the character's origin; this case has the longest animation
            // before the page, 3.25 seconds, or 2.5 for a saved character.
            case 12:
                failType = FailType.Cyclone;
                AudioManager.Instance.cycloneAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(cyclone, Vector3.zero, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(cyclone, Vector3.zero, currentPlayer);
                }
                cyclone.SetActive(true);
                CycloneAnimation();
                delayTimePreLevelFail = 3.25f;
                delayTimePowerUp = 2.5f;
                break;

            #endregion

            #region Thunder

            // Thunder: shown at the character's origin, with the death animation half a second in
            // unless saved.
            case 13:
                failType = FailType.Thunder;
                AudioManager.Instance.thunderAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(thunder, Vector3.zero, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(thunder, Vector3.zero, currentPlayer);
                }
                thunder.SetActive(true);


                delayTimePreLevelFail = 2f;
                delayTimePowerUp = 1f;
                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("PlayerDieAnimDelay", 0.5f);
                }
                break;

            #endregion

            #region Wooden Log

            // Wooden log: attached at 90 degrees in x and rotated to 0 over 2.25 seconds; the
            // hammer's knock-away is reused 1.25 seconds in.
            case 14:
                failType = FailType.WoodenLog;
                AudioManager.Instance.woodenLogAudioSource.Play();
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(woodenLog, woodenLogPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(woodenLog, woodenLogPos, currentPlayer);
                }

                woodenLog.SetActive(true);
                iTween.RotateTo(woodenLog, iTween.Hash("x", 0, "time", 2.25f, "easetype", iTween.EaseType.easeInOutBack));

                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("HammerPlayerFallAnimation", 1.25f);
                }
                delayTimePreLevelFail = 2.5f;
                delayTimePowerUp = 1.3f;


                break;

            #endregion

            #region Boomerang

            // Boomerang: its flight sound starts at once and the hit sound after 0.75 seconds,
            // matching the inbound leg of BoomerangAnimation.
            case 15:
                failType = FailType.Boomerang;
                AudioManager.Instance.boomerangAudioSource.Play();
                AudioManager.Instance.boomerangHitAudioSource.PlayDelayed(0.75f);
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(boomerang, boomerangPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(boomerang, boomerangPos, currentPlayer);
                }

                boomerang.SetActive(true);
                BoomerangAnimation();
                delayTimePreLevelFail = 2f;
                delayTimePowerUp = 2f;

                break;

            #endregion

            #region EarthQuake

            // Earthquake: no prop is attached; the bricks and character are shaken and dropped.
            // SelectFailType never returns this value in versus mode.
            case 16:
                failType = FailType.EarthQuake;
                CheckPowerUps();
                EarthQuakeAnimation();
                delayTimePreLevelFail = 3.5f;
                delayTimePowerUp = 1f;
                break;

            #endregion

            #region Rock

            // Rock: MoveFrom starts it 15 units up and drops it over 1.25 seconds; the stone sound
            // at 1.2 seconds and the impact effect at 1.28 match the landing.
            case 17:
                failType = FailType.Rock;
                AudioManager.Instance.stoneAudioSource.PlayDelayed(1.2f);
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(rock, rockPos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(rock, rockPos, currentPlayer);
                }
                rock.SetActive(true);
                iTween.MoveFrom(rock, iTween.Hash("y", 15f, "time", 1.25f, "easetype", iTween.EaseType.easeInBack));
                if (!MyGameConstants.doNotKillPlayer)
                {
                    Invoke("ShowRockEffect", 1.28f);
                }
                delayTimePreLevelFail = 1.75f;
                delayTimePowerUp = 1.75f;

                break;

            #endregion

            #region StickyGlue

            // Sticky glue: SetFailObjectToCharacterParent leaves it flat with y scale 0, and it
            // grows to full height over one second.
            case 18:
                failType = FailType.StickyGlue;
                CheckPowerUps();
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(stickyGlue, stickyGluePos, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(stickyGlue, stickyGluePos, currentPlayer);
                }
                stickyGlue.SetActive(true);
                iTween.ScaleTo(stickyGlue, iTween.Hash("y", 1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
                delayTimePreLevelFail = 2.5f;
                delayTimePowerUp = 2f;
                AudioManager.Instance.stickyGlueAudioSource.Play();
                break;

            #endregion

            #region RopeHanging

            // Rope hanging: no power-up check is made for it; the rope sequence plays for four
            // seconds before the page or versus result.
            case 19:
                failType = FailType.RopeHanging;
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    SetFailObjectToCharacterParent(ropeHanging, Vector3.zero, opponentPlayer);
                }
                else
                {
                    SetFailObjectToCharacterParent(ropeHanging, Vector3.zero, currentPlayer);
                }
                ropeHanging.SetActive(true);
                ShowRopeHangingAnimation();
                delayTimePreLevelFail = 4f;
                AudioManager.Instance.stickyGlueAudioSource.Play();
                break;
                #endregion
        }

        // A saved character continues after delayTimePowerUp; otherwise normal mode and the
        // player's versus turn open the fail page after delayTimePreLevelFail. On the opponent's
        // turn the player wins: playerWon is set, twice versusModeBetAmount is added, the result
        // page follows after the same delay, and a rope-hung opponent is released half a second
        // later.
        if (MyGameConstants.doNotKillPlayer)
        {
            Invoke("ContinueGameWithPowerUp", delayTimePowerUp);
        }
        else
        if (!MyGameConstants.inVersusMode)
        {
            Invoke("ShowPreLevelFail", delayTimePreLevelFail);
        }
        else if (MyGameConstants.inVersusMode)
        {
            if (playerChance)
            {
                Invoke("ShowPreLevelFail", delayTimePreLevelFail);
            }
            else
            {
                MyGameConstants.playerWon = true;
                MyGameConstants.AddGold((MyGameConstants.versusModeBetAmount * 2), true);
                Invoke("ShowVersusModeResultsPage", delayTimePreLevelFail);
                Invoke("ResetOpponentRopeHanging", delayTimePreLevelFail + 0.5f);
            }
        }
    }

    /// <summary>
    /// After an opponent's rope-hanging loss, stops the swing, levels the rope and puts
    /// opponentPlayChar back under its root, undoing RopeMoveUp's reparenting.
    /// </summary>
    private void ResetOpponentRopeHanging() 
    {
        if (failType == FailType.RopeHanging) 
        { 
            iTween.Stop(ropeHanging);
            ropeHanging.transform.eulerAngles = Vector3.zero;
            opponentPlayChar.transform.SetParent(opponentPlayer.transform);
        }
    }


    /// <summary>
    /// Attaches a pooled prop to the given character and sets its local offset, then restores the
    /// start pose of props an earlier animation changed: hook jaws to zero, glue flat, log and
    /// hammer back to their start angles. For the fire wheel it instead records the current local
    /// rotation in fireWheelRot, so FireWheelAnimation only changes the yaw.
    /// </summary>
    private void SetFailObjectToCharacterParent(GameObject failObject, Vector3 failObjPosition, GameObject playerCharacter)
    {
        failObject.transform.SetParent(playerCharacter.transform);
        failObject.transform.localPosition = failObjPosition;
        if (failObject == upperHook)
        {
            upperHook_L_Trap.transform.localEulerAngles = Vector3.zero;
            upperHook_R_Trap.transform.localEulerAngles = Vector3.zero;
        }
        else
    if (failObject == stickyGlue)
        {
            stickyGlue.transform.localScale = stickyGlueScale;
        }
        else
    if (failObject == woodenLog)
        {
            woodenLog.transform.localEulerAngles = woodenLogRot;
        }
        else if (failObject == hammer)
        {
            hammer.transform.localEulerAngles = hammerRot;
        }
        else if (failObject == fireWheel)
        {
            fireWheelRot = fireWheel.transform.localEulerAngles;
        }
        else if (failObject == spikeBall)
        {
            spikeBall.transform.localEulerAngles = Vector3.zero;
        }
    }



    #region Power Ups

    /// <summary>
    /// Checks the power-up of whoever is acting: the opponent's index on the opponent's versus
    /// turn, the player's index otherwise.
    /// </summary>
    private void CheckPowerUps()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            CheckPlayerPowerUps(failType, MyGameConstants.currentOpponentIndex);
        }
        else
        {
            CheckPlayerPowerUps(failType, MyGameConstants.currentPlayerIndex);
        }
    }
    #endregion

    #region Select Fail Type

    /// <summary>
    /// In normal mode the persisted DieCount makes the first deaths go through fail indices 0, 1, 2
    /// and onward, each death storing the next count; after TotalFailTypes deaths the index is
    /// random. Example: DieCount 3, when below TotalFailTypes, gives the spike ball case and stores
    /// 4. Versus mode always draws at random and rerolls the earthquake; only normal mode shows a
    /// hint text.
    /// </summary>
    private void SelectFailType()
    {
        if (!MyGameConstants.inVersusMode)
        {
            failCount = PlayerPrefs.GetInt("DieCount", 0);
            if (failCount < MyGameConstants.TotalFailTypes)
            {
                tempFailTypeValue = failCount;
                PlayerPrefs.SetInt("DieCount", (failCount + 1));
            }
            else
            {
                tempFailTypeValue = Random.Range(0, MyGameConstants.TotalFailTypes);
            }
            currentTextNum = tempFailTypeValue;
            ShowDeadText();
        }
        else
        {
            tempFailTypeValue = Random.Range(0, MyGameConstants.TotalFailTypes);
            CheckEarthQuake();
        }
    }

    /// <summary>
    /// Shows the hint for the chosen fail value and hides that same text 3.5 seconds later through
    /// currentTextNum.
    /// </summary>
    private void ShowDeadText()
    {
        deadTexts[currentTextNum].gameObject.SetActive(true);
        Invoke("OffDeadTexts", 3.5f);
    }

    private void OffDeadTexts()
    {
        deadTexts[currentTextNum].gameObject.SetActive(false);
    }

    #endregion

    #region RopeHanging
    /// <summary>
    /// First of three chained stages: the rope moves to y 5 over one second, RopeMoveUp hangs the
    /// character from it and raises it, and RopeSwing rocks it until stopped.
    /// </summary>
    private void ShowRopeHangingAnimation()
    {
        iTween.MoveTo(ropeHanging, iTween.Hash("y", 5f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "RopeMoveUp", "oncompletetarget", gameObject));
    }
    /// <summary>
    /// Reparents the acting model to the rope so it is carried along, flips it 180 degrees in z,
    /// plays a hanging clip when the character has one, and lifts the rope to y 7.5 with an
    /// overshoot. ShowPreLevelFail or ResetOpponentRopeHanging later put the model back under its
    /// root.
    /// </summary>
    private void RopeMoveUp()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            opponentPlayChar.transform.SetParent(ropeHanging.transform);
            iTween.RotateTo(opponentPlayChar, iTween.Hash("z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            PlayerController player = opponentPlayChar.GetComponent<PlayerController>();
            if (player.hangingClip.Length > 0)
            {
                player.CallHangingAnimation();
            }
        }
        else
        {
            playerChar.transform.SetParent(ropeHanging.transform);
            iTween.RotateTo(playerChar, iTween.Hash("z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            PlayerController player = playerChar.GetComponent<PlayerController>();
            if (player.hangingClip.Length > 0)
            {
                player.CallHangingAnimation();
            }
        }
        PlayerShoutingSound();
        iTween.MoveTo(ropeHanging, iTween.Hash("y", 7.5f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "RopeSwing", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// A ping-pong loop to 10 degrees in x with no end; it runs until iTween.Stop is called on the
    /// rope.
    /// </summary>
    private void RopeSwing()
    {
        iTween.RotateTo(ropeHanging, iTween.Hash("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    #endregion

    #region Logical Functions

    /// <summary>
    /// Redraws while the value is 16, the earthquake case; with TotalFailTypes equal to n, each
    /// draw repeats with chance 1 in n, and the recursion ends at the first other value.
    /// </summary>
    private void CheckEarthQuake()
    {
        if (tempFailTypeValue == 16)
        {
            tempFailTypeValue = Random.Range(0, MyGameConstants.TotalFailTypes);
            CheckEarthQuake();
        }
    }

    /// <summary>
    /// Handheld.Vibrate is Unity's device vibration call; it is made only when the vibration
    /// setting allows it.
    /// </summary>
    private void VibrateDevice()
    {
        if (MyGameConstants.canVibrateDevice)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// Rock impact: the shout and a half-second effect, scheduled for when the rock lands.
    /// </summary>
    private void ShowRockEffect()
    {
        PlayerShoutingSound();
        rockEffect.SetActive(true);
        Invoke("OffRockEffect", 0.5f);
    }

    private void OffRockEffect()
    {
        rockEffect.SetActive(false);
    }

    /// <summary>
    /// Death animation with a shout, for whoever is acting; PlayerDieAnimDelay below is the same
    /// without the shout.
    /// </summary>
    private void PlayerDieAnim()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            opponentPlayChar.GetComponent<PlayerController>().CallDieAnim();
        }
        else
        {
            playerChar.GetComponent<PlayerController>().CallDieAnim();
        }
        PlayerShoutingSound();
    }

    private void PlayFireBallSound()
    {
        AudioManager.Instance.fireBallAudioSource.Play();
        PlayerShoutingSound();
    }

    private void PrisonEffect()
    {
        AudioManager.Instance.cageAudioSource.Play();
        failEffects[1].SetActive(true);
    }

    private void PlayerDieAnimDelay()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            opponentPlayChar.GetComponent<PlayerController>().CallDieAnim();
        }
        else
        {
            playerChar.GetComponent<PlayerController>().CallDieAnim();
        }
    }
    #endregion

    #region Off Fail Effects

    /// <summary>
    /// Wooden cage (6) and prison (7) show failEffects[1], so those values are mapped to 1 before
    /// hiding, and the mapped value is stored back in tempFailTypeValue.
    /// </summary>
    private void FailEffectsOff()
    {
        if (tempFailTypeValue == 6 || tempFailTypeValue == 7)
        {
            tempFailTypeValue = 1;
        }
        failEffects[tempFailTypeValue].SetActive(false);
    }

    #endregion


    #region Move Fail Objects

    #region Boomerang
    /// <summary>
    /// Spins the boomerang in an endless loop while it flies from its start offset (15, 0.85, 15)
    /// to the character; BoomerangAnimRight then hits and sends it away, and ResetBoomerang stops
    /// the loop.
    /// </summary>
    private void BoomerangAnimation()
    {
        iTween.RotateTo(boomerang, iTween.Hash("y", -720f, "time", 0.25f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        BoomerangAnimLeft();
    }

    private void BoomerangAnimLeft()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", opponentPlayer.transform.position.x, "z", opponentPlayer.transform.position.z, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "BoomerangAnimRight", "oncompletetarget", gameObject));
        }
        else
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", currentPlayer.transform.position.x, "z", currentPlayer.transform.position.z, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "BoomerangAnimRight", "oncompletetarget", gameObject));
        }
    }

    /// <summary>
    /// Kills an unsaved character, then sends the boomerang 15 units beyond the player on both
    /// axes, the signs depending on movingPath, over 0.75 seconds.
    /// </summary>
    private void BoomerangAnimRight()
    {
        if (!MyGameConstants.doNotKillPlayer)
        {
            PlayerShoutingSound();
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                opponentPlayChar.GetComponent<PlayerController>().CallDieAnim();
            }
            else
            {
                playerChar.GetComponent<PlayerController>().CallDieAnim();
            }
        }

        if (movingPath == MovingPath.MoveRight)
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", currentPlayer.transform.position.x + 15, "z", currentPlayer.transform.position.z - 15, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetBoomerang", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", currentPlayer.transform.position.x - 15, "z", currentPlayer.transform.position.z - 15, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetBoomerang", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", currentPlayer.transform.position.x + 15, "z", currentPlayer.transform.position.z + 15, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetBoomerang", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(boomerang, iTween.Hash("x", currentPlayer.transform.position.x - 15, "z", currentPlayer.transform.position.z + 15, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetBoomerang", "oncompletetarget", gameObject));
        }
    }

    /// <summary>
    /// Restores the start offset before stopping the spin loop and hiding it, so the next attach
    /// begins from the same pose.
    /// </summary>
    private void ResetBoomerang()
    {
        boomerang.transform.localPosition = boomerangPos;
        iTween.Stop(boomerang);
        boomerang.SetActive(false);
    }

    #endregion

    #region UpperHook
    /// <summary>
    /// The hook drops to y 4 over one second and its jaws snap shut from the one-second mark; from
    /// 1.15 seconds an unsaved model rises 25 units above its root, with the shout at 1.25.
    /// </summary>
    private void UpperHookAnimation()
    {
        iTween.MoveTo(upperHook, iTween.Hash("Y", 4f, "time", 1f, "easetype", iTween.EaseType.linear));

        iTween.RotateTo(upperHook_L_Trap, iTween.Hash("z", 230, "time", 0.15f, "delay", 1f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(upperHook_R_Trap, iTween.Hash("z", -230f, "time", 0.15f, "delay", 1f, "easetype", iTween.EaseType.linear));

        if (!MyGameConstants.doNotKillPlayer)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("Y", (opponentPlayer.transform.position.y + 25f), "time", 1f, "delay", 1.15f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 25f), "time", 1f, "delay", 1.15f, "easetype", iTween.EaseType.linear));
            }
            Invoke("PlayerShoutingSound", 1.25f);
        }

    }

    #endregion

    #region Hammer
    /// <summary>
    /// Throws the model 3 up and 8 to the side while flipping it 180 degrees, and
    /// HammerPullDownAnim then drops it 15 below and 20 out; the side depends on movingPath, and
    /// only the MoveRight branch has an opponent variant.
    /// </summary>
    private void HammerPlayerFallAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("Y", (opponentPlayer.transform.position.y + 3f), "Z", (opponentPlayer.transform.position.z - 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "HammerPullDownAnim", "oncompletetarget", gameObject));
                iTween.RotateTo(opponentPlayChar, iTween.Hash("Z", -180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "Z", (currentPlayer.transform.position.z + 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "HammerPullDownAnim", "oncompletetarget", gameObject));
                iTween.RotateTo(playerChar, iTween.Hash("Z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "X", (currentPlayer.transform.position.x + 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "HammerPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("X", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "X", (currentPlayer.transform.position.x - 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "HammerPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("X", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "Z", (currentPlayer.transform.position.z - 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "HammerPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("Z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }

        AudioManager.Instance.hammerAudioSource.Play();

        PlayerShoutingSound();
    }

    /// <summary>
    /// Second leg of the hammer knock-away: 0.75 seconds down to 15 below the root and 20 units out
    /// on the same side as the first leg.
    /// </summary>
    private void HammerPullDownAnim()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("Y", (opponentPlayer.transform.position.y - 15f), "Z", (opponentPlayer.transform.position.z - 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "Z", (currentPlayer.transform.position.z + 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "X", (currentPlayer.transform.position.x + 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "X", (currentPlayer.transform.position.x - 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "Z", (currentPlayer.transform.position.z - 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
    }
    #endregion

    #region SpikeBall
    /// <summary>
    /// Same two-leg knock-away as the hammer, thrown to the opposite side: for the player on
    /// MoveRight the hammer throws towards +z and the spike ball towards -z.
    /// </summary>
    private void SpikeBallPlayerFallAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("Y", (opponentPlayer.transform.position.y + 3f), "Z", (opponentPlayer.transform.position.z + 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", gameObject));
                iTween.RotateTo(opponentPlayChar, iTween.Hash("Z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "Z", (currentPlayer.transform.position.z - 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", gameObject));
                iTween.RotateTo(playerChar, iTween.Hash("Z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "X", (currentPlayer.transform.position.x - 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("X", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "X", (currentPlayer.transform.position.x + 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("X", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y + 3f), "Z", (currentPlayer.transform.position.z + 8f), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", gameObject));
            iTween.RotateTo(playerChar, iTween.Hash("Z", 180, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        AudioManager.Instance.hammerAudioSource.Play();
        PlayerShoutingSound();
    }

    /// <summary>
    /// Second leg of the spike-ball knock-away, continuing to 15 below and 20 out on the first
    /// leg's side.
    /// </summary>
    private void SpikeBallPullDownAnim()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("Y", (opponentPlayer.transform.position.y - 15f), "Z", (opponentPlayer.transform.position.z + 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "Z", (currentPlayer.transform.position.z - 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "X", (currentPlayer.transform.position.x - 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "X", (currentPlayer.transform.position.x + 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(playerChar, iTween.Hash("Y", (currentPlayer.transform.position.y - 15f), "Z", (currentPlayer.transform.position.z + 20f), "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
    }
    #endregion

    #region FireBall
    /// <summary>
    /// Faces the ball at yaw -90, then MoveFrom brings it in from 35 units away along the path and
    /// the model is pushed 35 units the other way as it arrives, after 0.9 or 1 second. On
    /// MoveRight the ball flies only for an unsaved character; on the other paths it always flies
    /// in.
    /// </summary>
    private void FireBallCharFall()
    {
        fireBallRot.y = -90f;
        fireBall.transform.localEulerAngles = fireBallRot;
        if (!MyGameConstants.doNotKillPlayer)
        {
            Invoke("PlayFireBallSound", 0.5f);
        }
        if (movingPath == MovingPath.MoveRight)
        {

            if (!MyGameConstants.doNotKillPlayer)
            {
                if (MyGameConstants.inVersusMode && !playerChance)
                {
                    iTween.MoveFrom(fireBall, iTween.Hash("X", opponentPlayer.transform.position.x + 35f, "time", 1, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(opponentPlayChar, iTween.Hash("X", opponentPlayer.transform.position.x - 45f, "time", 1, "delay", 0.9f, "easetype", iTween.EaseType.linear));
                }
                else
                {
                    iTween.MoveFrom(fireBall, iTween.Hash("X", currentPlayer.transform.position.x + 35f, "time", 1, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(playerChar, iTween.Hash("X", currentPlayer.transform.position.x - 35f, "time", 1, "delay", 0.9f, "easetype", iTween.EaseType.linear));
                }
            }

        }
        else if (movingPath == MovingPath.MoveBack)
        {

            iTween.MoveFrom(fireBall, iTween.Hash("Z", (currentPlayer.transform.position.z - 35f), "time", 1, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", (currentPlayer.transform.position.z + 35f), "time", 1, "delay", 1, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveForward)
        {

            iTween.MoveFrom(fireBall, iTween.Hash("Z", (currentPlayer.transform.position.z + 35f), "time", 1, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", (currentPlayer.transform.position.z - 35f), "time", 1, "delay", 1, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveLeft)
        {

            iTween.MoveFrom(fireBall, iTween.Hash("X", (currentPlayer.transform.position.x - 35f), "time", 1, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("X", (currentPlayer.transform.position.x + 35f), "time", 1, "delay", 1, "easetype", iTween.EaseType.linear));
            }
        }
    }

    #endregion


    #region Cyclone

    /// <summary>
    /// Sweeps the cyclone in from 10 units away along the path over 1.5 seconds; from 1.5 seconds
    /// an unsaved model rises 35 units while spinning -1080 degrees on every axis for 1.75 seconds.
    /// </summary>
    private void CycloneAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveFrom(cyclone, iTween.Hash("X", opponentPlayer.transform.position.x + 10f, "time", 1.5f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveFrom(cyclone, iTween.Hash("X", currentPlayer.transform.position.x + 10f, "time", 1.5f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveFrom(cyclone, iTween.Hash("Z", currentPlayer.transform.position.z - 10f, "time", 1.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveForward)
        {

            iTween.MoveFrom(cyclone, iTween.Hash("Z", currentPlayer.transform.position.z + 10f, "time", 1.5f, "easetype", iTween.EaseType.linear));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {

            iTween.MoveFrom(cyclone, iTween.Hash("X", currentPlayer.transform.position.x - 10f, "time", 1.5f, "easetype", iTween.EaseType.linear));
        }

        if (!MyGameConstants.doNotKillPlayer)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveTo(opponentPlayChar, iTween.Hash("y", (opponentPlayer.transform.position.y + 35f), "time", 1.75f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(opponentPlayChar, iTween.Hash("x", -1080, "y", -1080, "z", -1080, "time", 1.75f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
            }
            else
            {
                iTween.MoveTo(playerChar, iTween.Hash("y", (currentPlayer.transform.position.y + 35f), "time", 1.75f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(playerChar, iTween.Hash("x", -1080, "y", -1080, "z", -1080, "time", 1.75f, "delay", 1.5f, "easetype", iTween.EaseType.linear));
            }
            Invoke("PlayerShoutingSound", 1.5f);
        }
    }

    #endregion


    #region Rolling Ball

    /// <summary>
    /// Rolls the ball in from 25 units away with a 720-degree spin and, one second later, pushes an
    /// unsaved model 25 units on past the root, or 55 for the opponent.
    /// </summary>
    private void RollingBallAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            iTween.RotateTo(rollingBall, iTween.Hash("z", 720, "time", 1f, "easetype", iTween.EaseType.linear));
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveFrom(rollingBall, iTween.Hash("x", opponentPlayer.transform.position.x + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
                if (!MyGameConstants.doNotKillPlayer)
                {
                    iTween.MoveTo(opponentPlayChar, iTween.Hash("X", opponentPlayer.transform.position.x - 55f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
                }
            }
            else
            {
                iTween.MoveFrom(rollingBall, iTween.Hash("x", currentPlayer.transform.position.x + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
                if (!MyGameConstants.doNotKillPlayer)
                {
                    iTween.MoveTo(playerChar, iTween.Hash("X", currentPlayer.transform.position.x - 25f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
                }
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.RotateTo(rollingBall, iTween.Hash("x", -720f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(rollingBall, iTween.Hash("z", currentPlayer.transform.position.z - 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", currentPlayer.transform.position.z + 25f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.RotateTo(rollingBall, iTween.Hash("x", 720, "time", 0.75f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(rollingBall, iTween.Hash("z", currentPlayer.transform.position.z + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", currentPlayer.transform.position.z - 25f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.RotateTo(rollingBall, iTween.Hash("z", -720f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(rollingBall, iTween.Hash("X", currentPlayer.transform.position.x - 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("X", currentPlayer.transform.position.x + 25f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.linear));
            }
        }
        if (!MyGameConstants.doNotKillPlayer)
        {
            Invoke("PlayerShoutingSound", 1f);
        }
    }
    #endregion


    #region Fire Wheel
    /// <summary>
    /// Sets the wheel's yaw for the path, 0 for right and back, 180 for forward and 270 for left,
    /// keeping the angles recorded when it was attached, then rolls it in over one second; an
    /// unsaved model is pushed 25 units on (55 for the opponent) from the one-second mark over 0.75
    /// seconds.
    /// </summary>
    private void FireWheelAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            fireWheelRot.y = 0;
            fireWheel.transform.localEulerAngles = fireWheelRot;
            iTween.RotateTo(fireWheel, iTween.Hash("x", -720f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                iTween.MoveFrom(fireWheel, iTween.Hash("x", opponentPlayer.transform.position.x + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
                if (!MyGameConstants.doNotKillPlayer)
                {
                    iTween.MoveTo(opponentPlayChar, iTween.Hash("X", opponentPlayer.transform.position.x - 55f, "time", 0.75f, "delay", 1.0f, "easetype", iTween.EaseType.linear));
                }
            }
            else
            {
                iTween.MoveFrom(fireWheel, iTween.Hash("x", currentPlayer.transform.position.x + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
                if (!MyGameConstants.doNotKillPlayer)
                {
                    iTween.MoveTo(playerChar, iTween.Hash("X", currentPlayer.transform.position.x - 25f, "time", 0.75f, "delay", 1.0f, "easetype", iTween.EaseType.linear));
                }
            }
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            fireWheelRot.y = 0;
            fireWheel.transform.localEulerAngles = fireWheelRot;
            iTween.RotateTo(fireWheel, iTween.Hash("x", -720f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(fireWheel, iTween.Hash("z", currentPlayer.transform.position.z - 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", currentPlayer.transform.position.z + 25f, "time", 0.75f, "delay", 1.0f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            fireWheelRot.y = 180;
            fireWheel.transform.localEulerAngles = fireWheelRot;
            iTween.RotateTo(fireWheel, iTween.Hash("x", -720f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(fireWheel, iTween.Hash("z", currentPlayer.transform.position.z + 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("Z", currentPlayer.transform.position.z - 25f, "time", 0.75f, "delay", 1.0f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            fireWheelRot.y = 270;
            fireWheel.transform.localEulerAngles = fireWheelRot;
            iTween.RotateTo(fireWheel, iTween.Hash("x", 720, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveFrom(fireWheel, iTween.Hash("X", currentPlayer.transform.position.x - 25f, "time", 1f, "easetype", iTween.EaseType.linear));
            if (!MyGameConstants.doNotKillPlayer)
            {
                iTween.MoveTo(playerChar, iTween.Hash("X", currentPlayer.transform.position.x + 25f, "time", 0.75f, "delay", 1.0f, "easetype", iTween.EaseType.linear));
            }
        }

        if (!MyGameConstants.doNotKillPlayer)
        {
            Invoke("PlayerShoutingSound", 0.75f);
        }

    }
    #endregion


    #region Bricks

    /// <summary>
    /// Hides the booster and key, snapshots the current theme's bricks, and shakes them, the model
    /// and the camera for one second; BricksFall drops everything at 0.9 seconds unless the
    /// character is saved.
    /// </summary>
    private void EarthQuakeAnimation()
    {
        if (booster.activeInHierarchy)
        {
            booster.SetActive(false);
        }
        if (key.activeInHierarchy)
        {
            key.SetActive(false);
        }
        bricksLength = MyGameConstants.currentTheme.GetComponent<ThemeController>().allBricks.Length;
        currentThemeBricks = new GameObject[bricksLength];
        for (int i = 0; i < bricksLength; i++)
        {
            currentThemeBricks[i] = MyGameConstants.currentTheme.GetComponent<ThemeController>().allBricks[i];
        }
        iTween.ShakePosition(playerChar, iTween.Hash("x", 0.05f, "y", 0.05f, "z", 0.05f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.ShakePosition(mainCamera, iTween.Hash("x", 0.05f, "y", 0.05f, "z", 0.05f, "time", 1f, "easetype", iTween.EaseType.linear));

        for (int i = 0; i < bricksLength; i++)
        {
            iTween.ShakePosition(currentThemeBricks[i], iTween.Hash("x", 0.05f, "y", 0.05f, "z", 0.05f, "time", 1f, "easetype", iTween.EaseType.linear));
        }
        if (!MyGameConstants.doNotKillPlayer)
        {
            Invoke("BricksFall", 0.9f);
        }
    }

    /// <summary>
    /// The model and each brick fall to y -75, with bricks staggered by 0.05 seconds per index, so
    /// brick 20 starts one second after brick 0.
    /// </summary>
    private void BricksFall()
    {
        PlayerShoutingSound();
        iTween.MoveTo(playerChar, iTween.Hash("y", -75f, "time", 3f, "delay", 0.25f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(playerChar, iTween.Hash("x", -720f, "time", 3f, "delay", 0.25f, "easetype", iTween.EaseType.linear));

        for (int i = 0; i < bricksLength; i++)
        {
            iTween.MoveTo(currentThemeBricks[i], iTween.Hash("y", -75f, "time", 2.5f, "delay", (i * 0.05f), "easetype", iTween.EaseType.linear));
        }
    }


    /// <summary>
    /// Puts each snapshot brick back at local y 0, keeping x and z; before any earthquake
    /// bricksLength is 0 and the loop does nothing.
    /// </summary>
    public void ResetAllThemeBricks()
    {
        for (int i = 0; i < bricksLength; i++)
        {
            tempBrickPos = currentThemeBricks[i].transform.localPosition;
            tempBrickPos.y = 0f;
            currentThemeBricks[i].transform.localPosition = tempBrickPos;
        }
    }
    #endregion

    #endregion

    #region Shouting Sounds

    /// <summary>
    /// Picks the voice of whoever is acting: indices 3, 6, 10, 12 and 14 play their own character
    /// clip, indices 2, 8, 15, 17, 19 and 21 share the female shout, and every other index plays
    /// the generic fall sound.
    /// </summary>
    public void PlayerShoutingSound()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            playerIndexforShouting = MyGameConstants.currentOpponentIndex;
        }
        else
        {
            playerIndexforShouting = MyGameConstants.currentPlayerIndex;
        }
        if (playerIndexforShouting == 3 || playerIndexforShouting == 6 || playerIndexforShouting == 10 || playerIndexforShouting == 12 || playerIndexforShouting == 14)
        {
            AudioManager.Instance.characterAudioSource[playerIndexforShouting].Play();
        }
        else
        if (playerIndexforShouting == 2 || playerIndexforShouting == 8 || playerIndexforShouting == 15 || playerIndexforShouting == 17 || playerIndexforShouting == 19 || playerIndexforShouting == 21)
        {
            AudioManager.Instance.femaleShoutingAudioSource.Play();
        }
        else
        {
            AudioManager.Instance.playerFallAudioSource.Play();
        }

    }
    #endregion

    #region Show PreLevelFailPage
    /// <summary>
    /// Counts the fail and fills the shield and key totals, then offers a key for cage, trap,
    /// wooden cage, prison, earthquake, sticky glue, upper hook and rope hanging and a shield for
    /// the rest, recording the choice in showKeyBtnInSaveMe. It then stops the bats, any pending
    /// idle animation, the looping fail sounds and all audio, puts a rope-hung model back, plays
    /// the fail sound and hides the mini banner when the ad handler exists.
    /// </summary>
    void ShowPreLevelFail()
    {
        MyGameConstants.preLevelfailCount++;

        UIManager.Instance.preLevelFailTotalShieldsValue.text = GameDataHandler.Instance.GameData.TotalShields.ToString();
        UIManager.Instance.preLevelFailTotalKeysValue.text = GameDataHandler.Instance.GameData.TotalKeys.ToString();

        if (failType == FailType.Cage || failType == FailType.Trap || failType == FailType.WoodenCage || failType == FailType.Prison || failType == FailType.EarthQuake || failType == FailType.StickyGlue || failType == FailType.UpperHook || failType == FailType.RopeHanging)
        {
            UIManager.Instance.preLevelFailUseShieldBtn.SetActive(false);
            UIManager.Instance.preLevelFailUseKeyBtn.SetActive(true);
            MyGameConstants.showKeyBtnInSaveMe = true;
        }
        else
        {
            UIManager.Instance.preLevelFailUseShieldBtn.SetActive(true);
            UIManager.Instance.preLevelFailUseKeyBtn.SetActive(false);
            MyGameConstants.showKeyBtnInSaveMe = false;
        }

        MyGameConstants.PreLevelFailPage.SetActive(true);

        if (IsInvoking("OffBatEffect"))
        {
            AudioManager.Instance.batsAudioSource.Stop();
            batEffect.SetActive(false);
            CancelInvoke("OffBatEffect");
        }
        if (playerChar.GetComponent<PlayerController>().IsInvoking("CallIdleAnim"))
        {
            playerChar.GetComponent<PlayerController>().CancelInvoke("CallIdleAnim");
        }
        if (failType == FailType.RopeHanging)
        {
            iTween.Stop(ropeHanging);
            ropeHanging.transform.eulerAngles = Vector3.zero;
            playerChar.transform.SetParent(currentPlayer.transform);
            // Restoring the model as child 0 keeps it in the slot CreatePlayer takes it from.
            playerChar.transform.SetSiblingIndex(0);
        }
        if (AudioManager.Instance.sawBladeAudioSource.isPlaying)
        {
            AudioManager.Instance.sawBladeAudioSource.Stop();
        }
        if (AudioManager.Instance.cycloneAudioSource.isPlaying)
        {
            AudioManager.Instance.cycloneAudioSource.Stop();
        }
        if (AudioManager.Instance.rollingBallAudioSource.isPlaying)
        {
            AudioManager.Instance.rollingBallAudioSource.Stop();
        }
        AudioManager.Instance.AllAudioStop();
        AudioManager.Instance.preLevelFailAudioSource.Play();

        if (AdmobHandler_CaltaVo.Instance)
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView();
        }
    }

    private void ShowVersusModeResultsPage()
    {
        UIManager.Instance.ShowVersusModeResultsPage();
    }
    #endregion


    /// <summary>
    /// Sets doNotKillPlayer when the acting character's index is listed for this fail type; the
    /// flag stays set until ContinueGameWithDelay clears it. A saved character gets the power-up
    /// effect at its feet, any other gets a vibration. The sticky glue list compares against the
    /// plain index 12 alongside the enum values.
    /// </summary>
    private void CheckPlayerPowerUps(FailType currentFailType, int playerIndex)
    {
        switch (currentFailType)
        {
            case FailType.ExplodeBomb:
                if (playerIndex == (int)PowerUpChars.Horia || playerIndex == (int)PowerUpChars.Fzzer)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Cage:
                if (playerIndex == (int)PowerUpChars.ViviMoose || playerIndex == (int)PowerUpChars.Bing || playerIndex == (int)PowerUpChars.Ehmilutch)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.WoodenCage:
                if (playerIndex == (int)PowerUpChars.Reeman || playerIndex == (int)PowerUpChars.Kmarut || playerIndex == (int)PowerUpChars.ViviMoose || playerIndex == (int)PowerUpChars.Bing || playerIndex == (int)PowerUpChars.Ehmilutch)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Hammer:
                if (playerIndex == (int)PowerUpChars.Strachi || playerIndex == (int)PowerUpChars.ChoCho || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.SpikeBall:
                if (playerIndex == (int)PowerUpChars.Strachi || playerIndex == (int)PowerUpChars.ChoCho || playerIndex == (int)PowerUpChars.Fzzer || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Trap:
                if (playerIndex == (int)PowerUpChars.BulBul || playerIndex == (int)PowerUpChars.ViviMoose || playerIndex == (int)PowerUpChars.Sunny || playerIndex == (int)PowerUpChars.Evee || playerIndex == (int)PowerUpChars.GymBoi || playerIndex == (int)PowerUpChars.Ehmilutch || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.FireBall:
                if (playerIndex == (int)PowerUpChars.SmileBoy || playerIndex == (int)PowerUpChars.Horia || playerIndex == (int)PowerUpChars.Chakacha || playerIndex == (int)PowerUpChars.Fzzer)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Prison:
                if (playerIndex == (int)PowerUpChars.Ehmilutch)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.SawBlade:
                if (playerIndex == (int)PowerUpChars.BulBul || playerIndex == (int)PowerUpChars.Sunny || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.RollingBall:
                if (playerIndex == (int)PowerUpChars.Ehmilutch)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.UpperHook:
                if (playerIndex == (int)PowerUpChars.Miss_G_Man || playerIndex == (int)PowerUpChars.ChoCho || playerIndex == (int)PowerUpChars.Fzzer)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.FireWheel:
                if (playerIndex == (int)PowerUpChars.Miss_G_Man || playerIndex == (int)PowerUpChars.Ehmilutch || playerIndex == (int)PowerUpChars.Roli || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Cyclone:
                if (playerIndex == (int)PowerUpChars.SmileGirl || playerIndex == (int)PowerUpChars.GymBoi || playerIndex == (int)PowerUpChars.Feyo)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Thunder:
                if (playerIndex == (int)PowerUpChars.SmileBoy || playerIndex == (int)PowerUpChars.Horia || playerIndex == (int)PowerUpChars.Ehmilutch || playerIndex == (int)PowerUpChars.Chakacha || playerIndex == (int)PowerUpChars.Feyo)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.WoodenLog:
                if (playerIndex == (int)PowerUpChars.Reeman || playerIndex == (int)PowerUpChars.Kmarut || playerIndex == (int)PowerUpChars.ViviMoose || playerIndex == (int)PowerUpChars.Roli)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Boomerang:
                if (playerIndex == (int)PowerUpChars.SmileGirl || playerIndex == (int)PowerUpChars.Roli || playerIndex == (int)PowerUpChars.Sunny || playerIndex == (int)PowerUpChars.Kmarut || playerIndex == (int)PowerUpChars.Feyo || playerIndex == (int)PowerUpChars.Bebins)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.EarthQuake:
                if (playerIndex == (int)PowerUpChars.Feyo)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.Rock:
                if (playerIndex == (int)PowerUpChars.Miss_G_Man || playerIndex == (int)PowerUpChars.Kmarut || playerIndex == (int)PowerUpChars.Ehmilutch)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            case FailType.StickyGlue:
                if (playerIndex == (int)PowerUpChars.Evee || playerIndex == 12 || playerIndex == (int)PowerUpChars.Chakacha || playerIndex == (int)PowerUpChars.BulBul)
                {
                    MyGameConstants.doNotKillPlayer = true;
                }
                break;
            default:
                break;
        }
        if (MyGameConstants.doNotKillPlayer)
        {
            if (MyGameConstants.inVersusMode && !playerChance)
            {
                SetFailObjectToCharacterParent(powerUpEffect, powerUpEffectPos, opponentPlayer);
            }
            else
            {
                SetFailObjectToCharacterParent(powerUpEffect, powerUpEffectPos, currentPlayer);
            }
            powerUpEffect.SetActive(true);
        }
        else
        {
            VibrateDevice();
        }
    }

    /// <summary>
    /// Plays the laugh and voice, then removes the prop in the way that suits it: cages and prison
    /// lifted away, hammer swung back, saw blade returned to its offset, hook opened, cyclone sent
    /// off after 0.4 seconds, log rotated back, glue shrunk, and the rest simply hidden.
    /// </summary>
    private void ContinueGameWithPowerUp()
    {
        CallLaughingAnimation();

        switch (failType)
        {
            case FailType.Cage:
                iTween.MoveTo(cage, iTween.Hash("y", -0.5f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "CageOff", "oncompletetarget", gameObject));
                AudioManager.Instance.cageAudioSource.Play();
                break;
            case FailType.WoodenCage:
                iTween.MoveTo(woodenCage, iTween.Hash("y", -0.8f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "WoodenCageOff", "oncompletetarget", gameObject));
                AudioManager.Instance.woodenCageAudioSource.Play();
                break;
            case FailType.Hammer:
                iTween.Stop(hammer);
                iTween.RotateTo(hammer, iTween.Hash("Z", 90f, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OffHammer", "oncompletetarget", gameObject));
                break;
            case FailType.SpikeBall:
                spikeBall.SetActive(false);
                break;
            case FailType.Trap:
                trap.SetActive(false);
                break;
            case FailType.FireBall:
                fireBall.SetActive(false);
                break;
            case FailType.Prison:
                iTween.MoveTo(prison, iTween.Hash("y", 8f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "PrisonOff", "oncompletetarget", gameObject));

                AudioManager.Instance.cageAudioSource.Play();
                break;
            case FailType.SawBlade:
                iTween.Stop(sawBlade);
                iTween.MoveTo(sawBlade, iTween.Hash("position", sawBladePos, "time", 0.75f, "delay", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SawBladeOff", "oncompletetarget", gameObject));
                break;
            case FailType.RollingBall:
                if (AudioManager.Instance.rollingBallAudioSource.isPlaying)
                {
                    AudioManager.Instance.rollingBallAudioSource.Stop();
                }
                rollingBall.SetActive(false);
                break;
            case FailType.UpperHook:
                ResetUpperHook();
                break;
            case FailType.FireWheel:
                fireWheel.SetActive(false);
                break;
            case FailType.Cyclone:
                Invoke("CycloneExitAnimation", 0.4f);
                break;
            case FailType.Thunder:
                thunder.SetActive(false);
                break;
            case FailType.WoodenLog:
                iTween.Stop(woodenLog);
                Invoke("ReturnWoodenLog", 0.2f);
                break;
            case FailType.Rock:
                rock.SetActive(false);
                break;
            case FailType.StickyGlue:
                AudioManager.Instance.stickyGlueAudioSource.Play();
                iTween.ScaleTo(stickyGlue, iTween.Hash("y", 0, "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "OffStickyGlue", "oncompletetarget", gameObject));
                break;
            default:
                break;
        }
        // Waits delayTimePowerUp a second time, so a saved bomb victim, whose delay is 1 second,
        // resumes about two seconds after the hit.
        Invoke("ContinueGameWithDelay", delayTimePowerUp);
    }

    private void CallLaughingAnimation()
    {
        if (MyGameConstants.inVersusMode && !playerChance)
        {
            opponentPlayChar.GetComponent<PlayerController>().CallLaughingAnimation();
            AudioManager.Instance.characterAudioSource[MyGameConstants.currentOpponentIndex].Play();
        }
        else
        {
            playerChar.GetComponent<PlayerController>().CallLaughingAnimation();
            AudioManager.Instance.characterAudioSource[MyGameConstants.currentPlayerIndex].Play();
        }

    }

    /// <summary>
    /// Ends a survived fail: in versus mode the turn passes to the other side as after a normal
    /// landing, the right page returns, music restarts and doNotKillPlayer is cleared for the next
    /// fail.
    /// </summary>
    private void ContinueGameWithDelay()
    {
        powerUpEffect.SetActive(false);
        if (MyGameConstants.inVersusMode && playerChance)
        {
            ChangeChance();
        }
        else if (MyGameConstants.inVersusMode && !playerChance)
        {
            GivePlayerChance();
        }

        gameStatus = GameStatus.GamePlay;
        if (!MyGameConstants.inVersusMode)
        {
            MyGameConstants.GamePlayPage.SetActive(true);
        }
        else
        {
            MyGameConstants.VersusModePage.SetActive(true);
        }
        AudioManager.Instance.gamePlayAudioSource.Play();
        MyGameConstants.doNotKillPlayer = false;
    }


    /// <summary>
    /// Rotates the log back to 90 degrees in x; the completion callback WoodenLog hides it.
    /// </summary>
    private void ReturnWoodenLog()
    {
        iTween.RotateTo(woodenLog, iTween.Hash("x", 90, "time", 1.25f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "WoodenLog", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Sends the cyclone 10 units on past the player along the path over 1.5 seconds before
    /// ResetCyclone hides it.
    /// </summary>
    private void CycloneExitAnimation()
    {
        if (movingPath == MovingPath.MoveRight)
        {
            iTween.MoveTo(cyclone, iTween.Hash("X", currentPlayer.transform.position.x - 10f, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetCyclone", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            iTween.MoveTo(cyclone, iTween.Hash("Z", currentPlayer.transform.position.z + 10f, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetCyclone", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            iTween.MoveTo(cyclone, iTween.Hash("Z", currentPlayer.transform.position.z - 10f, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetCyclone", "oncompletetarget", gameObject));
        }
        else if (movingPath == MovingPath.MoveLeft)
        {
            iTween.MoveTo(cyclone, iTween.Hash("X", currentPlayer.transform.position.z + 10f, "time", 1.5f, "easetype", iTween.EaseType.linear, "oncomplete", "ResetCyclone", "oncompletetarget", gameObject));
        }
    }

    /// <summary>
    /// Resets the cyclone to the root's origin and hides it, stopping its sound if still playing.
    /// </summary>
    private void ResetCyclone()
    {
        cyclone.transform.localPosition = Vector3.zero;
        cyclone.SetActive(false);
        if (AudioManager.Instance.cycloneAudioSource.isPlaying)
        {
            AudioManager.Instance.cycloneAudioSource.Stop();
        }
    }

    #region Animation OnUpdate Completions

    /// <summary>
    /// Receives each intermediate value from UpdateGoldEffect's tween and writes it to the gold
    /// counter.
    /// </summary>
    public void CurrentValueUpdateText(int updateValue)
    {
        UIManager.Instance.gamePlayGoldCount.text = string.Empty + updateValue;
    }
    #endregion
    #region Unlock Achievements
    /// <summary>
    /// Maps step milestones 5, 10, 20, 30, 40, 50, 60, 70, 80 and 100 to achievement slots 0 to 9;
    /// counts in between, such as 90, award nothing.
    /// </summary>
    private void CheckInGameAchievementsUnlock()
    {
        if (MyGameConstants.currentSteps == 5)
        {
            UnlockInGameAchievement(0);
        }
        else if (MyGameConstants.currentSteps == 10)
        {
            UnlockInGameAchievement(1);
        }
        else if (MyGameConstants.currentSteps == 20)
        {
            UnlockInGameAchievement(2);
        }
        else if (MyGameConstants.currentSteps == 30)
        {
            UnlockInGameAchievement(3);
        }
        else if (MyGameConstants.currentSteps == 40)
        {
            UnlockInGameAchievement(4);
        }
        else if (MyGameConstants.currentSteps == 50)
        {
            UnlockInGameAchievement(5);
        }
        else if (MyGameConstants.currentSteps == 60)
        {
            UnlockInGameAchievement(6);
        }
        else if (MyGameConstants.currentSteps == 70)
        {
            UnlockInGameAchievement(7);
        }
        else if (MyGameConstants.currentSteps == 80)
        {
            UnlockInGameAchievement(8);
        }
        else if (MyGameConstants.currentSteps == 100)
        {
            UnlockInGameAchievement(9);
        }
    }

    /// <summary>
    /// Pays each achievement only while its AchievementStatus slot is 0 and then sets it to 1;
    /// rewards climb from 250 gold for slot 0 to 5000 for slot 9. Example: reaching 30 steps for
    /// the first time adds 1500 gold, animates the counter and raises the flag.
    /// </summary>
    private void UnlockInGameAchievement(int index)
    {
        switch (index)
        {
            case 0:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 250;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 1:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 500;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 2:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 1000;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 3:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 1500;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 4:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 2000;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 5:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 2500;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 6:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 3000;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 7:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 3500;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 8:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 4000;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            case 9:
                if (GameDataHandler.Instance.GameData.AchievementStatus[index] == 0)
                {
                    MyGameConstants.currentGoldEarned += 5000;
                    UpdateGoldEffect();
                    GameDataHandler.Instance.GameData.AchievementStatus[index] = 1;
                    ShowFlagAnimation();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Skipped during character unlock; otherwise raises a small flag 0.55 units to the side of the
    /// player (no offset on MoveLeft), plays the celebration animation, music and voice, and
    /// returns to GamePlay after 1.75 seconds. Switching to Celebrataion pauses FixedUpdate's
    /// movement and camera meanwhile.
    /// </summary>
    private void ShowFlagAnimation()
    {
        if (gameStatus == GameStatus.CharacterUnlock)
        {
            return;
        }
        surpriseText.SetActive(true);
        gameStatus = GameStatus.Celebrataion;
        flagPos = currentPlayer.transform.position;
        if (movingPath == MovingPath.MoveRight)
        {
            flagPos.z += 0.55f;
        }
        else if (movingPath == MovingPath.MoveBack)
        {
            flagPos.x += 0.55f;
        }
        else if (movingPath == MovingPath.MoveForward)
        {
            flagPos.x -= 0.55f;
        }
        flagPos.y = 0;
        smallFlags.transform.position = flagPos;
        iTween.MoveFrom(smallPole.gameObject, iTween.Hash("y", -4.5f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveFrom(smallFlag, iTween.Hash("y", -2f, "time", 0.75f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        playerChar.GetComponent<PlayerController>().CallCelebrationsAnim();
        AudioManager.Instance.gamePlayAudioSource.Stop();
        AudioManager.Instance.celebrationAudioSource.Play();
        AudioManager.Instance.characterAudioSource[MyGameConstants.currentPlayerIndex].Play();

        Invoke("AfterCelebration", 1.75f);
    }

    private void AfterCelebration()
    {
        AudioManager.Instance.gamePlayAudioSource.Play();
        gameStatus = GameStatus.GamePlay;
    }
    #endregion
    #region Start Game

    /// <summary>
    /// Resets run counters and their texts, snaps player and camera to the spawn point and allows
    /// taps; the page and GamePlay status are set 0.25 seconds later by StartGameWithDelay, so
    /// FixedUpdate does nothing before then. It also starts the music, shows the mini banner and
    /// requests an interstitial when those handlers exist.
    /// </summary>
    public void StartGame()
    {
        MyGameConstants.preLevelfailCount = 0;
        currentPlayer.transform.position = playerSpawnPos;

        mainCamera.transform.position = playerSpawnPos;
        mainCamera.transform.GetChild(0).transform.localPosition = tempCamPos;

        UIManager.Instance.AllPagesOff();

        mainCamera.SetActive(true);
        canMove = true;

        MyGameConstants.currentGoldEarned = 0;
        MyGameConstants.currentSteps = 0;
        UIManager.Instance.gamePlayStepsCount.text = MyGameConstants.currentSteps.ToString();
        UIManager.Instance.gamePlayGoldCount.text = MyGameConstants.currentGoldEarned.ToString();

        Invoke("StartGameWithDelay", 0.25f);

        CheckPopUpColldiers();

        AudioManager.Instance.AllAudioStop();
        AudioManager.Instance.gamePlayAudioSource.Play();

        if(AdmobHandler_CaltaVo.Instance)
        {
            AdmobHandler_CaltaVo.Instance.ShowMiniBannerView();
        }
        if(PluginManager.Instance)
        {
            PluginManager.Instance.RequestInterstitial(0);
        }
    }

    private void StartGameWithDelay()
    {
        if (!MyGameConstants.inVersusMode)
        {
            MyGameConstants.GamePlayPage.SetActive(true);
        }
        else
        {
            MyGameConstants.VersusModePage.SetActive(true);
        }
        gameStatus = GameStatus.GamePlay;
    }


    /// <summary>
    /// In normal mode the first-gift collider mirrors FirstFreeGift, and the unlock-gift collider
    /// is on only while that gift is unclaimed and the CharFourth character status is 0.
    /// </summary>
    private void CheckPopUpColldiers()
    {
        if (MyGameConstants.inVersusMode)
        {
            firstFreeGiftcollider.SetActive(false);
            charUnlockFreeGiftcollider.SetActive(false);
        }
        else
        {
            if (!GameDataHandler.Instance.GameData.FirstFreeGift)
            {
                firstFreeGiftcollider.SetActive(true);
            }
            else if (GameDataHandler.Instance.GameData.FirstFreeGift)
            {
                firstFreeGiftcollider.SetActive(false);
            }

            if (!GameDataHandler.Instance.GameData.CharUnlockFreeGift && GameDataHandler.Instance.GameData.CharacterStatus[(int)GamePlayUnlockingCharIndex.CharFourth] == 0)
            {
                charUnlockFreeGiftcollider.SetActive(true);
            }
            else if (GameDataHandler.Instance.GameData.CharUnlockFreeGift || GameDataHandler.Instance.GameData.CharacterStatus[(int)GamePlayUnlockingCharIndex.CharFourth] == 1)
            {
                charUnlockFreeGiftcollider.SetActive(false);
            }
        }
    }

    #endregion

    #region Resume Level (Shield/ Key)

    /// <summary>
    /// Brings the character back after a shield or key. Bomb, saw blade, thunder, boomerang and
    /// rock victims play the revive animation and the others idle; the model's local pose is reset;
    /// cages, prison, saw blade, hook, bricks and glue get a matching exit; and every other prop
    /// still active is hidden. Play returns after one second, and in versus mode the turn also
    /// passes with a step counted.
    /// </summary>
    public void ResumeGame()
    {
        MyGameConstants.unlockingInProgress = false;
        MyGameConstants.freeGiftState = false;
        if (failType == FailType.ExplodeBomb || failType == FailType.SawBlade || failType == FailType.Thunder || failType == FailType.Boomerang || failType == FailType.Rock)
        {
            playerChar.GetComponent<PlayerController>().CallReviveAnim();
        }
        else
        {
            playerChar.GetComponent<PlayerController>().CallIdleAnim();
        }

        // Character index 3 sits 0.1 to the left inside its root, as in CreatePlayer.
        if (MyGameConstants.currentPlayerIndex == 3)
        {
            playerCharPos.x = -0.1f;
        }
        else
        {
            playerCharPos.x = 0;
        }
        playerChar.transform.localPosition = playerCharPos;
        playerChar.transform.localRotation = playerCharRot;

        if (failType == FailType.Cage)
        {
            iTween.MoveTo(cage, iTween.Hash("y", -0.5f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "CageOff", "oncompletetarget", gameObject));
            AudioManager.Instance.cageAudioSource.Play();
        }
        else if (failType == FailType.WoodenCage)
        {
            iTween.MoveTo(woodenCage, iTween.Hash("y", -0.8f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "WoodenCageOff", "oncompletetarget", gameObject));
            AudioManager.Instance.woodenCageAudioSource.Play();
        }
        else if (failType == FailType.Prison)
        {
            iTween.MoveTo(prison, iTween.Hash("y", 8f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "PrisonOff", "oncompletetarget", gameObject));
            AudioManager.Instance.cageAudioSource.Play();
        }
        else if (failType == FailType.SawBlade)
        {
            AudioManager.Instance.sawBladeAudioSource.Play();
            iTween.MoveTo(sawBlade, iTween.Hash("position", sawBladePos, "time", 0.75f, "easetype", iTween.EaseType.linear, "oncomplete", "SawBladeOff", "oncompletetarget", gameObject));
        }
        else if (failType == FailType.UpperHook)
        {
            ResetUpperHook();
        }
        else if (failType == FailType.EarthQuake)
        {
            ResetAllThemeBricks();
        }
        else if (failType == FailType.StickyGlue)
        {
            AudioManager.Instance.stickyGlueAudioSource.Play();
            iTween.ScaleTo(stickyGlue, iTween.Hash("y", 0, "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "OffStickyGlue", "oncompletetarget", gameObject));
        }
        else
        {
            AudioManager.Instance.respawnAudioSource.Play();
        }

        // These checks run for any fail type and hide every prop still active, whatever failType
        // says.
        if (hammer.activeInHierarchy)
        {
            hammer.transform.localEulerAngles = hammerRot;
            OffHammer();
        }
        if (spikeBall.activeInHierarchy)
        {
            spikeBall.SetActive(false);
        }
        if (trap.activeInHierarchy)
        {
            trap.SetActive(false);
        }
        if (fireBall.activeInHierarchy)
        {
            fireBall.SetActive(false);
        }
        if (rollingBall.activeInHierarchy)
        {
            rollingBall.SetActive(false);
        }
        if (fireWheel.activeInHierarchy)
        {
            fireWheel.SetActive(false);
        }
        if (cyclone.activeInHierarchy)
        {
            cyclone.SetActive(false);
        }
        if (thunder.activeInHierarchy)
        {
            thunder.SetActive(false);
        }
        if (woodenLog.activeInHierarchy)
        {
            WoodenLog();
        }
        if (rock.activeInHierarchy)
        {
            rock.SetActive(false);
        }
        if (ropeHanging.activeInHierarchy)
        {
            ropeHanging.SetActive(false);
        }
        canMove = true;
        AudioManager.Instance.preLevelFailAudioSource.Stop();
        Invoke("ResumeDelay", 1f);
        CheckVersusModeResume();
        ShowContinueText();
    }

    /// <summary>
    /// Shows the continue text and hides it after two seconds.
    /// </summary>
    private void ShowContinueText()
    {
        continueText.SetActive(true);
        Invoke("OffContinueText", 2f);
    }

    private void OffContinueText()
    {
        continueText.SetActive(false);
    }

    /// <summary>
    /// A versus resume counts the fail tile as a player step and passes the turn to the opponent.
    /// </summary>
    private void CheckVersusModeResume()
    {
        if (MyGameConstants.inVersusMode)
        {
            ChangeChance();
            GiveGold();
        }
    }
    #endregion


    /// <summary>
    /// Opens the jaws to 180 and -180 degrees, lifts the hook back to y 25 after 0.15 seconds and
    /// hides it after one second.
    /// </summary>
    void ResetUpperHook()
    {
        AudioManager.Instance.upperHookAudioSource.Play();
        iTween.RotateTo(upperHook_L_Trap, iTween.Hash("z", 180f, "time", 0.15f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(upperHook_R_Trap, iTween.Hash("z", -180f, "time", 0.15f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(upperHook, iTween.Hash("Y", 25f, "time", 0.75f, "delay", 0.15f, "easetype", iTween.EaseType.linear));

        Invoke("OffUpperHook", 1f);
    }

    #region Off Fail Objects

    void OffHammer()
    {
        hammer.SetActive(false);
    }
    void WoodenLog()
    {
        woodenLog.SetActive(false);
    }
    void OffUpperHook()
    {
        if (upperHook.activeInHierarchy)
        {
            upperHook.SetActive(false);
        }
    }
    void OffStickyGlue()
    {
        stickyGlue.SetActive(false);
    }

    #endregion


    /// <summary>
    /// Completion callback of the saw blade's return; stops its sound if still playing and hides
    /// it.
    /// </summary>
    void SawBladeOff()
    {
        if (AudioManager.Instance.sawBladeAudioSource.isPlaying)
        {
            AudioManager.Instance.sawBladeAudioSource.Stop();
        }
        sawBlade.SetActive(false);
    }

    void CageOff()
    {
        cage.SetActive(false);
    }

    void WoodenCageOff()
    {
        woodenCage.SetActive(false);
    }

    void PrisonOff()
    {
        prison.SetActive(false);
    }
    #region ResumeLevel DelayTime

    /// <summary>
    /// Finishes ResumeGame one second later: GamePlay status, music, the normal or versus page and
    /// the mini banner when the ad handler exists.
    /// </summary>
    private void ResumeDelay()
    {
        gameStatus = GameStatus.GamePlay;
        AudioManager.Instance.gamePlayAudioSource.Play();
        if (!MyGameConstants.inVersusMode)
        {
            MyGameConstants.GamePlayPage.SetActive(true);
        }
        else
        {
            MyGameConstants.VersusModePage.SetActive(true);
        }
        if (AdmobHandler_CaltaVo.Instance)
        {
            AdmobHandler_CaltaVo.Instance.ShowMiniBannerView();
        }
    }
    #endregion



    #region Timer


    /// <summary>
    /// Only sets timerStarted; RunTimer and ResetTimer handle the fill.
    /// </summary>
    private void StartTimer()
    {
        timerStarted = true;
    }

    private void RunTimer()
    {
        if (runningTime >= totalFillTime)
        {
            ExplodeBomb();
        }
        else
            if (canrunTimer)
        {
            runningTime++;
            timerFillIcon.fillAmount = runningTime / totalFillTime;
        }
    }

    /// <summary>
    /// Punches the timer group for feedback and empties the fill.
    /// </summary>
    private void ResetTimer()
    {
        iTween.PunchScale(timerSet, iTween.Hash("x", 0.1f, "y", 0.1f, "z", 0.1f, "time", 0.5f, "easetype", iTween.EaseType.punch));
        runningTime = 0;
        timerFillIcon.fillAmount = runningTime;
    }
    #endregion

    #region Player Related Methods

    /// <summary>
    /// Spawns the selected character once and takes playerChar from the PlayerController on child
    /// 0; later calls only move the existing root to the spawn point. It then faces right, starts
    /// idle, resets the model's pose, hides every fail prop and the bats, and parks the achievement
    /// flag.
    /// </summary>
    public void CreatePlayer()
    {
        if (currentPlayer == null)
        {
            currentPlayer = Instantiate(allCharacters[MyGameConstants.currentPlayerIndex], playerSpawnPos, Quaternion.identity);
            playerChar = currentPlayer.transform.GetChild(0).GetComponent<PlayerController>().gameObject;
        }
        else
        {
            currentPlayer.transform.position = playerSpawnPos;
        }

        currentPlayer.transform.eulerAngles = righttLook;

        playerChar.GetComponent<PlayerController>().CallIdleAnim();
        if (MyGameConstants.currentPlayerIndex == 3)
        {
            playerCharPos.x = -0.1f;
        }
        else
        {
            playerCharPos.x = 0;
        }
        playerChar.transform.localPosition = playerCharPos;
        playerChar.transform.localRotation = playerCharRot;

        OffAllFailObjects();
        if (batEffect.activeInHierarchy)
        {
            batEffect.SetActive(false);
        }
        smallFlags.transform.position = resetFlagPos;
    }

    /// <summary>
    /// Deactivates every prop and fail effect but leaves them parented where they are, so
    /// RemovingAllChildsOfCurrentPlayer is still needed before a character is destroyed.
    /// </summary>
    void OffAllFailObjects()
    {
        cage.SetActive(false);
        woodenCage.SetActive(false);
        hammer.SetActive(false);
        trap.SetActive(false);
        spikeBall.SetActive(false);
        fireBall.SetActive(false);
        prison.SetActive(false);
        sawBlade.SetActive(false);
        rollingBall.SetActive(false);
        upperHook.SetActive(false);
        fireWheel.SetActive(false);
        cyclone.SetActive(false);
        thunder.SetActive(false);
        woodenLog.SetActive(false);
        boomerang.SetActive(false);
        rock.SetActive(false);
        powerUpEffect.SetActive(false);
        stickyGlue.SetActive(false);
        ropeHanging.SetActive(false);
        for (int i = 0; i < failEffects.Length; i++)
        {
            failEffects[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reparents every pooled prop and fail effect to gamePlayObjects; ResetGame and
    /// DestroyOpponentPlayer call it before Destroy so the props are not destroyed with the
    /// character holding them.
    /// </summary>
    public void RemovingAllChildsOfCurrentPlayer()
    {
        cage.transform.SetParent(gamePlayObjects.transform);
        woodenCage.transform.SetParent(gamePlayObjects.transform);
        hammer.transform.SetParent(gamePlayObjects.transform);
        trap.transform.SetParent(gamePlayObjects.transform);
        spikeBall.transform.SetParent(gamePlayObjects.transform);
        fireBall.transform.SetParent(gamePlayObjects.transform);
        prison.transform.SetParent(gamePlayObjects.transform);
        sawBlade.transform.SetParent(gamePlayObjects.transform);
        rollingBall.transform.SetParent(gamePlayObjects.transform);
        upperHook.transform.SetParent(gamePlayObjects.transform);
        fireWheel.transform.SetParent(gamePlayObjects.transform);
        cyclone.transform.SetParent(gamePlayObjects.transform);
        thunder.transform.SetParent(gamePlayObjects.transform);
        woodenLog.transform.SetParent(gamePlayObjects.transform);
        boomerang.transform.SetParent(gamePlayObjects.transform);
        rock.transform.SetParent(gamePlayObjects.transform);
        powerUpEffect.transform.SetParent(gamePlayObjects.transform);
        stickyGlue.transform.SetParent(gamePlayObjects.transform);
        ropeHanging.transform.SetParent(gamePlayObjects.transform);
        for (int i = 0; i < failEffects.Length; i++)
        {
            failEffects[i].transform.SetParent(gamePlayObjects.transform);
        }
    }



    #endregion





    #region Creating Themes
    /// <summary>
    /// Rebuilds the single-player track: new brick texture, booster hidden, session count advanced,
    /// unlock markers reset, flag parked, then the basic piece at basicThemePos followed by the set
    /// pieces for the saved checkpoint count. With no checkpoint crossed the spawn is the basic
    /// piece's spawn point; otherwise a set builder sets it. The character is placed last.
    /// </summary>
    public void CreateThemes()
    {
        ChangeBrickTexure();
        if (booster.activeInHierarchy)
        {
            booster.SetActive(false);
        }
        sessionsPlayedCount++;
        OffAllCharUnlockBase();

        checkpointflags.transform.position = resetFlagPos;

        MyGameConstants.currentBeforeTheme = null;
        playerSpawnBeforeTheme = null;

        basicSetOfThemes[0].transform.position = basicThemePos;
        previousTheme = basicSetOfThemes[0];
        CheckAllTiles();
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 0)
        {
            playerSpawnPos = previousTheme.GetComponent<ThemeController>().playerSpawnPoint.transform.position;
        }
        CreateLoopThemes(GameDataHandler.Instance.GameData.CheckPointsCrossed);
        // GamePlayCount is raised after the sets are laid, so ShowKeyOnPath during this build sees
        // the count from before it.
        GameDataHandler.Instance.GameData.GamePlayCount = GameDataHandler.Instance.GameData.GamePlayCount + 1;

        CreatePlayer();
        UIManager.Instance.EnvironmentPositionForNormalMode();
    }


    /// <summary>
    /// Places the booster on the BoosterPoint of the piece just laid, when the session count is a
    /// multiple of 3.
    /// </summary>
    void ShowBooster()
    {
        if (sessionsPlayedCount % 3 == 0)
        {
            booster.SetActive(true);
            booster.transform.position = previousTheme.GetComponent<ThemeController>().BoosterPoint.transform.position;
        }
    }

    /// <summary>
    /// Example: at GamePlayCount 10 the key goes to the last piece's key spawn point when it has
    /// one; in any other case the key is hidden.
    /// </summary>
    void ShowKeyOnPath()
    {
        if (GameDataHandler.Instance.GameData.GamePlayCount % 5 == 0 && previousTheme.GetComponent<ThemeController>().keySpawnPoint != null)
        {
            key.SetActive(true);
            key.transform.position = previousTheme.GetComponent<ThemeController>().keySpawnPoint.transform.position;
        }
        else
        {
            key.SetActive(false);
        }
    }

    #region All Sets Creations
    /// <summary>
    /// Lays two different intermediate pieces and a right-turning piece. The second intermediate is
    /// the piece for checkpoints 0, 4 and 8: at those CheckPointsCrossed values its unlock base is
    /// shown there, and at 1, 5 or 9 the run resumes from it. The statue goes on that piece.
    /// Booster and key go on the first piece in a fresh run, or on the right-turning piece when
    /// resuming here.
    /// </summary>
    public void CreatingSetThemes_1()
    {
        set1_firstIntermediateIndex = Random.Range(0, set1_intermediateSetOfThemes.Length);
        set1_intermediateSetOfThemes[set1_firstIntermediateIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set1_intermediateSetOfThemes[set1_firstIntermediateIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 0)
        {
            ShowBooster();
            ShowKeyOnPath();
        }
        playerSpawnBeforeTheme = previousTheme;

        set1_secondIntermediateIndex = Random.Range(0, set1_intermediateSetOfThemes.Length);
        CheckThirdThemeRepeat_Set1();
        set1_intermediateSetOfThemes[set1_secondIntermediateIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set1_intermediateSetOfThemes[set1_secondIntermediateIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();


        checkPointTheme[0] = previousTheme;
        checkPointTheme[4] = previousTheme;
        checkPointTheme[8] = previousTheme;

        // The length test keeps the charBase index in range when the array is short.
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 0 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[0].SetActive(true);
            charBase[0].transform.position = checkPointTheme[0].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 4 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[4].SetActive(true);
            charBase[4].transform.position = checkPointTheme[4].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 8 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[8].SetActive(true);
            charBase[8].transform.position = checkPointTheme[8].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        // Counts 1, 5 and 9 resume at checkPointTheme slots 0, 4 and 8, one below the count: the
        // tiles of the piece before are switched off, and the spawn and indication flag move to
        // the checkpoint piece.
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 1)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[0].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[0].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 5)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[4].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[4].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 9)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[8].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[8].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }


        statue.transform.position = previousTheme.GetComponent<ThemeController>().statuePoint.transform.position;
        statue.transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;

        set1_rightTurningIndex = Random.Range(0, set1_RightTurningSetOfThemes.Length);
        set1_RightTurningSetOfThemes[set1_rightTurningIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set1_RightTurningSetOfThemes[set1_rightTurningIndex];
        previousTheme.transform.eulerAngles = rightMoveThemesRot;
        CheckAllTiles();

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 1 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 5 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 9)
        {
            ShowBooster();
            ShowKeyOnPath();
        }
    }

    /// <summary>
    /// Lays a front piece, which holds checkpoints 1, 5 and 9, a left piece and a piece from the
    /// right pool facing front. Resumes at counts 2 and 6 work as in set 1; resuming at 10 also
    /// requires gameStatus Menu. When resuming here the booster goes on the left piece and the key
    /// on the last piece.
    /// </summary>
    public void CreatingSetThemes_2()
    {
        set2_frontIndex = Random.Range(0, set2_frontSetOfThemes.Length);
        set2_frontSetOfThemes[set2_frontIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set2_frontSetOfThemes[set2_frontIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
        playerSpawnBeforeTheme = previousTheme;
        checkPointTheme[1] = previousTheme;
        checkPointTheme[5] = previousTheme;
        checkPointTheme[9] = previousTheme;

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 1 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[1].SetActive(true);
            charBase[1].transform.position = checkPointTheme[1].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 5 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[5].SetActive(true);
            charBase[5].transform.position = checkPointTheme[5].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 9 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[9].SetActive(true);
            charBase[9].transform.position = checkPointTheme[9].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 2)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[1].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[1].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 6)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[5].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[5].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 10 && gameStatus == GameStatus.Menu)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[9].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[9].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        set2_leftIndex = Random.Range(0, set2_leftSetOfThemes.Length);
        set2_leftSetOfThemes[set2_leftIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set2_leftSetOfThemes[set2_leftIndex];
        previousTheme.transform.eulerAngles = leftMoveThemesRot;
        CheckAllTiles();
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 2 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 6 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 10)
        {
            ShowBooster();
        }
        set2_rightIndex = Random.Range(0, set2_rightSetOfThemes.Length);
        set2_rightSetOfThemes[set2_rightIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set2_rightSetOfThemes[set2_rightIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 2 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 6 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 10)
        {
            ShowKeyOnPath();
        }
    }

    /// <summary>
    /// Lays one left piece and one front piece; this set holds no checkpoint, booster or key.
    /// </summary>
    public void CreatingSetThemes_3()
    {
        set3_leftIndex = Random.Range(0, set3_leftSetOfThemes.Length);
        set3_leftSetOfThemes[set3_leftIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set3_leftSetOfThemes[set3_leftIndex];
        previousTheme.transform.eulerAngles = leftMoveThemesRot;
        CheckAllTiles();

        set3_frontIndex = Random.Range(0, set3_frontSetOfThemes.Length);
        set3_frontSetOfThemes[set3_frontIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set3_frontSetOfThemes[set3_frontIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
    }

    /// <summary>
    /// Same shape as set 1 for checkpoint slots 2 and 6, resuming at counts 3 and 7, without the
    /// statue; the booster goes on the second intermediate piece and the key on the right-turning
    /// piece when resuming here.
    /// </summary>
    public void CreatingSetThemes_4()
    {
        set4_firstIntermediateIndex = Random.Range(0, set4_intermediateSetOfThemes.Length);
        set4_intermediateSetOfThemes[set4_firstIntermediateIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set4_intermediateSetOfThemes[set4_firstIntermediateIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
        playerSpawnBeforeTheme = previousTheme;

        set4_secondIntermediateIndex = Random.Range(0, set4_intermediateSetOfThemes.Length);
        CheckThirdThemeRepeat_Set4();
        set4_intermediateSetOfThemes[set4_secondIntermediateIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set4_intermediateSetOfThemes[set4_secondIntermediateIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
        checkPointTheme[2] = previousTheme;
        checkPointTheme[6] = previousTheme;

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 2 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[2].SetActive(true);
            charBase[2].transform.position = checkPointTheme[2].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 6 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[6].SetActive(true);
            charBase[6].transform.position = checkPointTheme[6].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 3)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[2].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[2].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 7)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[6].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[6].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 3 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 7)
        {
            ShowBooster();
        }
        set4_rightTurningIndex = Random.Range(0, set4_RightTurningSetOfThemes.Length);
        set4_RightTurningSetOfThemes[set4_rightTurningIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set4_RightTurningSetOfThemes[set4_rightTurningIndex];
        previousTheme.transform.eulerAngles = rightMoveThemesRot;
        CheckAllTiles();
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 3 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 7)
        {
            ShowKeyOnPath();
        }
    }

    /// <summary>
    /// Same shape as set 2 for checkpoint slots 3 and 7, resuming at counts 4 and 8; the booster
    /// goes on the left piece and the key on the last piece when resuming here.
    /// </summary>
    public void CreatingSetThemes_5()
    {
        set5_frontIndex = Random.Range(0, set5_frontSetOfThemes.Length);
        set5_frontSetOfThemes[set5_frontIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set5_frontSetOfThemes[set5_frontIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
        playerSpawnBeforeTheme = previousTheme;
        checkPointTheme[3] = previousTheme;
        checkPointTheme[7] = previousTheme;

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 3 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[3].SetActive(true);
            charBase[3].transform.position = checkPointTheme[3].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 7 && GameDataHandler.Instance.GameData.CheckPointsCrossed < charBase.Length)
        {
            charBase[7].SetActive(true);
            charBase[7].transform.position = checkPointTheme[7].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 4)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[3].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[3].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
        else
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 8)
        {
            for (int i = 0; i < playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles.Length; i++)
            {
                playerSpawnBeforeTheme.GetComponent<TilesController>().allTiles[i].SetActive(false);
            }
            playerSpawnPos = checkPointTheme[7].GetComponent<ThemeController>().playerSpawnPoint.transform.position;
            checkPointIndicationFlag.transform.position = checkPointTheme[7].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }

        set5_leftIndex = Random.Range(0, set5_leftSetOfThemes.Length);
        set5_leftSetOfThemes[set5_leftIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set5_leftSetOfThemes[set5_leftIndex];
        previousTheme.transform.eulerAngles = leftMoveThemesRot;
        CheckAllTiles();
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 4 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 8)
        {
            ShowBooster();
        }
        set5_rightIndex = Random.Range(0, set5_rightSetOfThemes.Length);
        set5_rightSetOfThemes[set5_rightIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set5_rightSetOfThemes[set5_rightIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 4 || GameDataHandler.Instance.GameData.CheckPointsCrossed == 8)
        {
            ShowKeyOnPath();
        }
    }

    /// <summary>
    /// Closes the second half with one left piece and one front piece, with no checkpoint, booster
    /// or key.
    /// </summary>
    public void CreatingSetThemes_6()
    {
        set6_leftIndex = Random.Range(0, set6_leftSetOfThemes.Length);
        set6_leftSetOfThemes[set6_leftIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set6_leftSetOfThemes[set6_leftIndex];
        previousTheme.transform.eulerAngles = leftMoveThemesRot;
        CheckAllTiles();

        set6_frontIndex = Random.Range(0, set6_frontSetOfThemes.Length);
        set6_frontSetOfThemes[set6_frontIndex].transform.position = previousTheme.GetComponent<ThemeController>().themeEndPoint.transform.position;
        previousTheme = set6_frontSetOfThemes[set6_frontIndex];
        previousTheme.transform.eulerAngles = frontMoveThemesRot;
        CheckAllTiles();
    }
    #endregion

    #region Checking Repeating Theme

    /// <summary>
    /// Redraws the second index until it differs from the first, recursing on each repeat; the pool
    /// must hold at least two pieces, or every draw repeats and the recursion never ends.
    /// </summary>
    private void CheckThirdThemeRepeat_Set1()
    {
        if (set1_secondIntermediateIndex == set1_firstIntermediateIndex)
        {
            set1_secondIntermediateIndex = Random.Range(0, set1_intermediateSetOfThemes.Length);
            if (set1_secondIntermediateIndex == set1_firstIntermediateIndex)
            {
                CheckThirdThemeRepeat_Set1();
            }
        }
    }

    /// <summary>
    /// Same redraw rule for set 4's intermediate pool, which also needs at least two pieces.
    /// </summary>
    private void CheckThirdThemeRepeat_Set4()
    {
        if (set4_secondIntermediateIndex == set4_firstIntermediateIndex)
        {
            set4_secondIntermediateIndex = Random.Range(0, set4_intermediateSetOfThemes.Length);
            if (set4_secondIntermediateIndex == set4_firstIntermediateIndex)
            {
                CheckThirdThemeRepeat_Set4();
            }
        }
    }
    #endregion

    /// <summary>
    /// Moves unlock base 0 to the charUnlockBasePoint of the piece laid last.
    /// </summary>
    private void CheckpointCall1()
    {
        charBase[0].transform.position = previousTheme.GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
    }

    /// <summary>
    /// Moves every object tagged Themes to tempPos, 100 units up; the pieces stay active.
    /// </summary>
    public void ResetAllThemes()
    {
        GameObject[] themes = GameObject.FindGameObjectsWithTag("Themes");
        for (int i = 0; i < themes.Length; i++)
        {
            themes[i].transform.position = tempPos;
        }
    }

    /// <summary>
    /// Lays all six sets in order, first half then second half.
    /// </summary>
    private void FullSetOfThemes()
    {
        FirstHalfSetOfThemes();

        SecondHalfSetOfThemes();
    }

    public void FirstHalfSetOfThemes()
    {
        CreatingSetThemes_1();

        CreatingSetThemes_2();

        CreatingSetThemes_3();
    }

    public void SecondHalfSetOfThemes()
    {
        CreatingSetThemes_4();

        CreatingSetThemes_5();

        CreatingSetThemes_6();
    }

    /// <summary>
    /// Lays enough track for the saved checkpoint count. At 0 or 1 only sets 1 to 3 are laid.
    /// Otherwise, for each i below checkPointNum, the first half is laid while checkPointNum &gt;=
    /// 4i and the second while checkPointNum &gt;= 4i + 2. Example: 5 lays first, second, then
    /// first again, and that second pass of set 1 moves the same pooled pieces on and makes them
    /// checkpoint slot 4 and the spawn.
    /// </summary>
    public void CreateLoopThemes(int checkPointNum)
    {
        if (checkPointNum <= 1)
        {
            FirstHalfSetOfThemes();
        }
        else
        {
            for (int i = 0; i < checkPointNum; i++)
            {
                if (checkPointNum >= (i * 4))
                {
                    FirstHalfSetOfThemes();
                }
                if (checkPointNum >= (i * 4) + 2)
                {
                    SecondHalfSetOfThemes();
                }
            }
        }
    }

    /// <summary>
    /// Extends the track as checkpoints are crossed: counts that are even but not multiples of 4
    /// (2, 6, 10) add the second half, multiples of 4 (including 0) add the first half, and odd
    /// counts add nothing.
    /// </summary>
    public void LoopThemesOnCharacterMoving(int checkPointNum)
    {
        if (checkPointNum % 2 == 0 && checkPointNum % 4 != 0)
        {
            SecondHalfSetOfThemes();
        }

        if(checkPointNum % 4 == 0)
        {
            FirstHalfSetOfThemes();
        }
    }

    /// <summary>
    /// Copies the new piece's tiles into allTiles and switches them all on, bringing back tiles
    /// hidden by earlier hops on a reused piece.
    /// </summary>
    private void CheckAllTiles()
    {
        allTiles = new GameObject[previousTheme.GetComponent<TilesController>().allTiles.Length];

        for (int i = 0; i < allTiles.Length; i++)
        {
            allTiles[i] = previousTheme.GetComponent<TilesController>().allTiles[i];
            allTiles[i].SetActive(true);
        }
    }



    /// <summary>
    /// Hides all unlock markers, then for the current checkpoint index shows its locked character,
    /// with a chat line for index 0, or its gift box once unlocked. When CheckPointsCrossed is at
    /// or beyond GamePlayUnlockTotalCharacters, nothing is shown.
    /// </summary>
    void OffAllCharUnlockBase()
    {
        OffAllCheckPoints();
        for (int i = 0; i < MyGameConstants.GamePlayUnlockTotalCharacters; i++)
        {
            if (i == GameDataHandler.Instance.GameData.CheckPointsCrossed)
            {
                if (GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[i] == 0)
                {
                    ChangeChatBoxText(i);
                    unlockingCharacters[i].SetActive(true);
                }
                else
                {
                    giftBox[i].SetActive(true);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Only checkpoint 0's character gets a random chat line; other indices leave the text as it
    /// is.
    /// </summary>
    void ChangeChatBoxText(int index)
    {
        if (index == 0)
        {
            UIManager.Instance.chatBoxText.text = ChatBoxTexts[Random.Range(0, ChatBoxTexts.Length)];
        }
    }

    /// <summary>
    /// Requires charBase, unlockingCharacters and giftBox each to have at least
    /// GamePlayUnlockTotalCharacters entries.
    /// </summary>
    public void OffAllCheckPoints()
    {
        for (int i = 0; i < MyGameConstants.GamePlayUnlockTotalCharacters; i++)
        {
            charBase[i].SetActive(false);
            unlockingCharacters[i].SetActive(false);
            giftBox[i].SetActive(false);
        }
    }

    /// <summary>
    /// Raises the checkpoint flag where the freed character stood, removes that character or gift,
    /// and, unless index is the last charBase slot, prepares the next checkpoint's base with its
    /// character or gift on checkPointTheme[index + 1]. Example: index 3 places charBase[4] on set
    /// 1's second intermediate piece.
    /// </summary>
    public void CelebrationAfterCharacterUnlock(int index)
    {
        AudioManager.Instance.celebrationAudioSource.Play();
        checkpointflags.transform.position = unlockingCharacters[index].transform.position;
        iTween.MoveFrom(checkpointpole.gameObject, iTween.Hash("y", -4.5f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveFrom(checkpointflag, iTween.Hash("y", -2f, "time", 0.75f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        if (unlockingCharacters[index].activeInHierarchy)
        {
            unlockingCharacters[index].SetActive(false);
        }
        if (giftBox[index].activeInHierarchy)
        {
            giftBox[index].SetActive(false);
        }

        if (index < charBase.Length - 1)
        {
            if (GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[index + 1] == 0)
            {
                unlockingCharacters[index + 1].SetActive(true);
            }
            else if (GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[index + 1] == 1)
            {
                giftBox[index + 1].SetActive(true);
            }

            charBase[index + 1].SetActive(true);
            charBase[index + 1].transform.position = checkPointTheme[index + 1].GetComponent<ThemeController>().charUnlockBasePoint.transform.position;
        }
    }


    /// <summary>
    /// Fireworks 4 units above the player, rotated like the player root; OffCelebrationEffect hides
    /// them and restarts the music 1.5 seconds later.
    /// </summary>
    public void ShowCelebrationEffect()
    {
        AudioManager.Instance.rocketAudioSource.Stop();
        AudioManager.Instance.fireWorksAudioSource.Play();
        celebrationEffectPos = currentPlayer.transform.position;
        celebrationEffectPos.y += 4f;
        celebrationEffect.transform.position = celebrationEffectPos;
        celebrationEffect.transform.localEulerAngles = currentPlayer.transform.localEulerAngles;
        celebrationEffect.SetActive(true);
        Invoke("OffCelebrationEffect", 1.5f);
    }
    void OffCelebrationEffect()
    {
        AudioManager.Instance.gamePlayAudioSource.Play();
        celebrationEffect.SetActive(false);
    }

    public void ResetStatuePosition()
    {
        statue.transform.position = statuePos;
    }

    #endregion




    #region Versus Mode

    /// <summary>
    /// Sets up a versus round: new brick texture, pieces and unlock markers cleared, the versus
    /// board at basicThemePos with one random theme group, then StartGame for the shared resets
    /// before the statue, banner, booster, key and flag are cleared. A random opponent, possibly
    /// the player's own character, is created, the player gets the first turn, the board tiles are
    /// switched on, both counters start at "00" and the treasure box collider is enabled.
    /// </summary>
    public void VersusModeSetUp()
    {
        ChangeBrickTexure();

        UIManager.Instance.EnvironmentPositionForVersusMode();

        ResetAllThemes();
        OffAllCheckPoints();
        allversusThemes[0].transform.position = basicThemePos;
        for (int i = 0; i < versusModeThemeGroups.Length; i++)
        {
            versusModeThemeGroups[i].SetActive(false);
        }
        versusModeThemeGroups[Random.Range(0, versusModeThemeGroups.Length)].SetActive(true);
        StartGame();
        ResetStatuePosition();
        OffYourTurnAnim();
        if (booster.activeInHierarchy)
        {
            booster.SetActive(false);
        }
        key.SetActive(false);
        checkPointIndicationFlag.transform.position = checkPointIndicationFlagResetPos;
        MyGameConstants.currentOpponentIndex = Random.Range(0, allCharacters.Length);
        CreateOpponentPlayer(MyGameConstants.currentOpponentIndex);
        playerChance = true;

        MyGameConstants.playerWon = false;
        versusThemeAllTiles = allversusThemes[0].GetComponent<TilesController>().allTiles;
        CheckAllVersusThemeTiles();

        MyGameConstants.versusModePlayerSteps = 0;
        MyGameConstants.versusModeOpponentSteps = 0;
        UIManager.Instance.youStepsText.text = "0" + MyGameConstants.versusModePlayerSteps;
        UIManager.Instance.cpuStepsText.text = "0" + MyGameConstants.versusModeOpponentSteps;

        treasureBoxCollider.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Turns every board tile back on, including tiles hidden by hops in a previous round.
    /// </summary>
    void CheckAllVersusThemeTiles()
    {
        for (int i = 0; i < versusThemeAllTiles.Length; i++)
        {
            versusThemeAllTiles[i].SetActive(true);
        }
    }

    /// <summary>
    /// Moves the player onto the board, spawns the opponent facing left with child 0 as its model,
    /// and runs an intro: the camera jumps to the treasure box, the box drops from 15 units up
    /// after 0.25 seconds with a stone sound at 1.5, the camera follows the opponent from 2
    /// seconds, and turn play with the "your turn" banner starts at 3.5.
    /// </summary>
    private void CreateOpponentPlayer(int playerIndex)
    {
        currentPlayer.transform.position = cuurentPlayerPosVersusTheme;
        opponentPlayer = Instantiate(allCharacters[playerIndex], opponentPlayerSpawnPos, Quaternion.identity);
        opponentPlayChar = opponentPlayer.transform.GetChild(0).gameObject;
        opponentPlayer.transform.eulerAngles = leftLook;

        opponentPlayChar.GetComponent<PlayerController>().CallIdleAnim();

        opponentPlayChar.transform.localPosition = opponentCharPos;
        opponentPlayChar.transform.localRotation = opponentCharRot;
        mainCamera.transform.position = treasureBox.transform.position;
        iTween.MoveFrom(treasureBox, iTween.Hash("y", treasureBox.transform.position.y + 15, "time", 1.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeInBack));
        AudioManager.Instance.stoneAudioSource.PlayDelayed(1.5f);
        Invoke("ShowOpponentEffect", 2f);
        Invoke("StartAIModeWithDelay", 3.5f);
    }
    void ShowOpponentEffect()
    {
        showOpponentEffect = true;
    }
    void StartAIModeWithDelay()
    {
        showOpponentEffect = false;
        startAIMode = true;
        ShowYourturnAnim();
    }

    /// <summary>
    /// Returns all props to gamePlayObjects first, since some may still hang on the opponent, then
    /// destroys the opponent.
    /// </summary>
    public void DestroyOpponentPlayer()
    {
        RemovingAllChildsOfCurrentPlayer();
        Destroy(opponentPlayer);
    }
    void ShowYourturnAnim()
    {
        iTween.MoveTo(yourTurnText, iTween.Hash("x", 200, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
    }
    void OffYourTurnAnim()
    {
        iTween.MoveTo(yourTurnText, iTween.Hash("x", -200, "time", 0.35f, "easetype", iTween.EaseType.easeInBack));
    }

    #endregion
    #region Brick Texture Change
    /// <summary>
    /// Picks a random texture and sets it as "_MainTex", the standard main texture property of
    /// Unity's built-in shaders.
    /// </summary>
    void ChangeBrickTexure()
    {
        brickTextureValue = Random.Range(0, allBrickTextures.Length);
        bricksMaterial.SetTexture("_MainTex", allBrickTextures[brickTextureValue]);
    }
    #endregion
}
