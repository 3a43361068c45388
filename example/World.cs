/*
 * The world of the scene, as the Unity scene holds it for GamePlayManagerScript and
 * ThemeController: the themes of tiles the game strings together into a path, the versus strip,
 * the 22 characters it instantiates, the checkpoint cages and gift boxes, the statue, booster, key
 * and free-gift triggers, the fail objects and effects, the camera rig, and UIManager's backdrop
 * halves. Tap() is the finger: it taps the tile next to the player; TileRows() and
 * FailObjectsAndEffects() are the eyes.
 *
 * Layout. A theme walks along its local +x, rows 1.2 apart, lanes 1.2 apart across its local z;
 * its tiles are named "0".."n-1" row by row. One trigger covering all its tiles makes it the
 * current theme (SetBombOrGoldControllerScript) and sets the walking direction (DirectionChange)
 * for the rotation its set gets from the game: 0 walks +x, 90 walks -z, -90 walks +z. Its end
 * point is the middle of its last row, where the game puts the next theme. A theme that goes
 * straight on starts its first row one step past that point; a theme that turns lays its first
 * row along the old direction, starting one step past the point, so the player reaches that
 * row's first tile from any lane (a first row never holds a bomb that kills) and walks on from
 * there the new way. The basic theme sits at z 1.485 (the game's place for it) with lanes at world
 * z 0.3, 1.5 and 2.7: world coordinates stay on x = 1.2 n and z = 0.3 + 1.2 n (0.9 + 1.2 n after
 * a two-column theme), away from 0 and from the .xx5 values that the game's "F2" arrival test
 * cannot reach from one side.
 *
 * Versus strip: the computer starts at x 26.8 and moves 1.145 along and 1.2 across, so its k-th
 * move lands on row k (x = 26.8 - 1.145 k); each row sits just past that x so that both print
 * alike with "F0", and its lanes (z -1.45, -0.3, 0.9) print as the computer's lanes -1, -0 and 1.
 * The player starts at x 0.6 and walks +x over the same rows; the treasure box covers row 12, which
 * the player reaches on its 11th move and the computer on its 12th.
 *
 * Parts whose place the code leaves open, each at the plainest place it works with:
 * - ThemeSpawnerScript, on the trigger of set 1's right-turning theme (FirstHalfSet) and of set
 *   4's (SecondHalfSet): with ten checkpoints crossed, entering set 1's lays sets 4-6 after set 3
 *   and entering set 4's lays sets 1-3 after set 6. Those arrays hold one theme each, so each
 *   half is laid once a pass, when it lies wholly behind the player; a run from the tenth
 *   checkpoint starts in set 2, past set 1's trigger, so the half ahead of it stays.
 * - The backdrop halves (UIManager's themeTempleSet_1 ... themeForestSet_2; set 1 with the sides
 *   UIManager sets apart) are empty objects, parked until UIManager lays set 1 80 behind the
 *   player's start. Each holds a WorldSetSpawner wall across the path 81 along it (First on set
 *   1, Second on set 2): a run's first step (1.2 on along x) passes set 1's, which lays set 2 one
 *   world length on, and the player passes set 2's at the same place in it, which lays set 1 on
 *   again. The wall is 50 high and 1000 wide: the path drifts across z, about 20 a pass of sets.
 * - StatueFreeColliderScript, on a tile-sized trigger on the tile beside the statue in its row
 *   (the statue's child 1): the statue stands on the left lane of set 1's straight theme, and the
 *   trigger on the middle one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class World
{
	const float Step = 1.2f;
	const int Rows = 8;
	/// <summary>Where themes wait until the game lays them (ResetAllThemes parks them there too).</summary>
	static readonly Vector3 Parked = new Vector3 (0f, 100f, 0f);

	/// <summary>The rows the basic theme has before the path goes on.</summary>
	const int BasicRows = 6;
	/// <summary>
	/// Row of each theme's points: booster, statue and key. The cage and the spawn of later runs are
	/// on the last row: in sets 2 and 5 the game switches off the checkpoint theme's own tiles when
	/// the player starts there, so the start must reach the next theme.
	/// </summary>
	const int BoosterRow = 1, StatueRow = 2, KeyRow = 3;

	/// <summary>Versus strip: rows, the row of the treasure box and the lanes' world z.</summary>
	const int VersusRows = 22, TreasureRow = 12;
	static readonly float[] versusLanes = { -1.45f, -0.3f, 0.9f };
	static readonly Vector3 basicThemePos = new Vector3 (0f, 0f, 1.485f);

	/// <summary>Where a backdrop half's trigger crosses the path: past a run's start, which UIManager puts 80 into set 1.</summary>
	const float BackdropTriggerX = 81f;

	/// <summary>A theme of the path: its set's rotation decides the turning; lanes are local z.</summary>
	struct Spec
	{
		public string name;
		public ThemeType type;
		public SelectTurning turn;
		public int cols, side; // side 0: straight on; +1 or -1: turns, lanes laid toward that local z
		public Spec (string name, ThemeType type, SelectTurning turn, int cols, int side)
		{
			this.name = name; this.type = type; this.turn = turn; this.cols = cols; this.side = side;
		}
	}

	/// <summary>
	/// Builds the world under root (inactive; woken with the rest of the scene) and assigns it to
	/// gm: every theme array and set array, the characters, charBase, unlockingCharacters,
	/// giftBox, statue, booster, key, the free-gift triggers, the treasure box and its trigger,
	/// versusModeThemeGroups, gamePlayObjects with every fail object, effect and flag, mainCamera,
	/// playerSpeed, bricksMaterial and allBrickTextures; and to ui: the backdrop halves. Left to
	/// the placeholders: the texts and other UI of the play page (deadTexts, goldTextAnimation,
	/// boosterStepsText, surpriseText, continueText, yourTurnText, timerFillIcon, timerSet) and the
	/// unused points of the versus theme's ThemeController.
	/// </summary>
	public static void Build (GamePlayManagerScript gm, UIManager ui, Transform root)
	{
		Transform world = Obj ("World", root, Vector3.zero).transform;
		Transform themes = Obj ("Themes", world, Vector3.zero).transform;

		// The path's themes, by set. Intermediate themes are named after their index.
		int it = 0, easy = 0;
		List<GameObject> intermediate = new List<GameObject> (), easyMode = new List<GameObject> ();
		Func<SelectTurning, int, GameObject> Intermediate = (turn, side) => {
			GameObject t = PathTheme (themes, new Spec ("IntermediateTheme_" + it++, ThemeType.IntermediateTheme, turn, 3, side));
			intermediate.Add (t);
			return t;
		};
		Func<GameObject> EasyMode = () => {
			GameObject t = PathTheme (themes, new Spec ("TwoColumnEasyMode_" + easy++, ThemeType.TwoColumnThemeEasyMode, SelectTurning.TurnRight, 2, 1));
			easyMode.Add (t);
			return t;
		};

		GameObject basic = PathTheme (themes, new Spec ("BasicTheme_0", ThemeType.BasicTheme, SelectTurning.TurnRight, 3, 0));
		gm.basicSetOfThemes = new [] { basic };
		gm.basicTheme = basic;

		gm.set1_intermediateSetOfThemes = new [] { Intermediate (SelectTurning.TurnRight, 0), Intermediate (SelectTurning.TurnRight, 0) };
		gm.set1_RightTurningSetOfThemes = new [] { Spawner (Intermediate (SelectTurning.TurnBack, 1), ThemeSet.FirstHalfSet) };
		gm.set2_frontSetOfThemes = new [] { Intermediate (SelectTurning.TurnRight, -1) };
		gm.set2_leftSetOfThemes = new [] { Intermediate (SelectTurning.TurnFront, -1) };
		gm.set2_rightSetOfThemes = new [] { EasyMode () };
		gm.set3_leftSetOfThemes = new [] { Intermediate (SelectTurning.TurnFront, -1) };
		GameObject twoColumn = PathTheme (themes, new Spec ("TwoColumnTheme_0", ThemeType.TwoColumnTheme, SelectTurning.TurnRight, 2, 1));
		gm.set3_frontSetOfThemes = new [] { twoColumn };

		gm.set4_intermediateSetOfThemes = new [] { Intermediate (SelectTurning.TurnRight, 0), Intermediate (SelectTurning.TurnRight, 0) };
		gm.set4_RightTurningSetOfThemes = new [] { Spawner (Intermediate (SelectTurning.TurnBack, 1), ThemeSet.SecondHalfSet) };
		gm.set5_frontSetOfThemes = new [] { Intermediate (SelectTurning.TurnRight, -1) };
		gm.set5_leftSetOfThemes = new [] { Intermediate (SelectTurning.TurnFront, -1) };
		gm.set5_rightSetOfThemes = new [] { EasyMode () };
		gm.set6_leftSetOfThemes = new [] { Intermediate (SelectTurning.TurnFront, -1) };
		gm.set6_frontSetOfThemes = new [] { Intermediate (SelectTurning.TurnRight, 1) };

		gm.intermediateThemes = intermediate.ToArray ();
		gm.twoColumnEasyModeThemes = easyMode.ToArray ();
		gm.twoColumnThemes = new [] { twoColumn };
		// Never laid by the game: no expert themes (that branch reads other arrays).
		gm.expertThemes = gm.set1_expertSetOfThemes = gm.set4_expertSetOfThemes = new GameObject[0];
		gm.set1_twoColumnSetOfThemes = gm.set4_twoColumnSetOfThemes = new GameObject[0];

		GameObject versus = VersusTheme (themes, gm);
		gm.allversusThemes = new [] { versus };

		gm.allCharacters = Characters (Obj ("Prefabs", world, Vector3.zero));
		Checkpoints (gm, world);
		GamePlayObjects (gm, world);
		Backdrops (ui, world);

		gm.mainCamera = Obj ("MainCameraRig", world, Vector3.zero);
		GameObject camera = Obj ("Main Camera", gm.mainCamera.transform, new Vector3 (0f, 1f, -15f));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		CameraController rig = gm.mainCamera.AddComponent<CameraController> ();
		rig.myCamera = camera;
		rig.myCameraDistance = 15f;

		gm.playerSpeed = 13f;
		gm.bricksMaterial = new Material { name = "Bricks" };
		gm.allBrickTextures = new [] { new Texture { name = "Bricks_0" }, new Texture { name = "Bricks_1" }, new Texture { name = "Bricks_2" } };
	}

	// ---- themes ----

	/// <summary>
	/// A theme of the path, parked until laid: rows along local +x, lanes across local z, one
	/// trigger over all tiles, its points, and a brick under each row (what an earthquake shakes).
	/// </summary>
	static GameObject PathTheme (Transform parent, Spec spec)
	{
		bool basic = spec.type == ThemeType.BasicTheme;
		int rows = basic ? BasicRows : Rows;
		float[] lanes = new float[spec.cols];
		for (int j = 0; j < spec.cols; j++)
			lanes [j] = spec.side == 0 ? Step * (j - (spec.cols - 1) / 2f) : spec.side * Step * (j + 1);
		if (basic)
			for (int j = 0; j < lanes.Length; j++)
				lanes [j] += 1.5f - basicThemePos.z;
		float first = basic ? 2 * Step : spec.side == 0 ? Step : 0f;
		float middle = (lanes [0] + lanes [lanes.Length - 1]) / 2f, pointLane = lanes [spec.cols / 2];
		Func<int, float> Row = r => first + Step * r;

		GameObject theme = Obj (spec.name, parent, Parked);
		theme.tag = "Themes";
		ThemeController controller = theme.AddComponent<ThemeController> ();
		controller.themeType = spec.type;
		GameObject[] tiles = new GameObject[rows * spec.cols];
		controller.allBricks = new GameObject[rows];
		for (int r = 0; r < rows; r++) {
			controller.allBricks [r] = Obj ("Bricks_" + r, theme.transform, new Vector3 (Row (r), 0f, middle));
			for (int j = 0; j < spec.cols; j++)
				tiles [r * spec.cols + j] = Tile ((r * spec.cols + j).ToString (), theme.transform, new Vector3 (Row (r), 0f, lanes [j]));
		}
		theme.AddComponent<TilesController> ().allTiles = tiles;

		float spawn = basic ? Step : Row (rows - 1);
		float from = Math.Min (spawn, first) - 0.5f, to = Row (rows - 1) + 0.5f;
		float width = Math.Abs (lanes [lanes.Length - 1] - lanes [0]) + 1f;
		GameObject trigger = Trigger ("ThemeTrigger", theme.transform, new Vector3 ((from + to) / 2f, 0.5f, middle), new Vector3 (to - from, 2f, width));
		trigger.AddComponent<SetBombOrGoldControllerScript> ();
		trigger.AddComponent<DirectionChange> ().selectTurnings = spec.turn;

		controller.themeEndPoint = Obj ("EndPoint", theme.transform, new Vector3 (Row (rows - 1), 0f, middle));
		controller.playerSpawnPoint = Obj ("PlayerSpawnPoint", theme.transform, new Vector3 (spawn, 0.5f, basic ? lanes [1] : pointLane));
		controller.charUnlockBasePoint = Obj ("CharUnlockBasePoint", theme.transform, new Vector3 (Row (rows - 1), 0f, pointLane));
		controller.statuePoint = Obj ("StatuePoint", theme.transform, new Vector3 (Row (StatueRow), 0f, lanes [lanes.Length - 1]));
		controller.keySpawnPoint = Obj ("KeySpawnPoint", theme.transform, new Vector3 (Row (KeyRow), 0.5f, pointLane));
		controller.boosterPoints = new [] { Obj ("BoosterPoint", theme.transform, new Vector3 (Row (BoosterRow), 0.5f, pointLane)) };
		return theme;
	}

	/// <summary>Puts a ThemeSpawnerScript on the theme's trigger, naming the half of the path the theme is in.</summary>
	static GameObject Spawner (GameObject theme, ThemeSet half)
	{
		theme.GetComponentsInChildren<SetBombOrGoldControllerScript> (true) [0].gameObject.AddComponent<ThemeSpawnerScript> ().themeSet = half;
		return theme;
	}

	/// <summary>The versus strip, parked until VersusModeSetUp puts it at the basic theme's place.</summary>
	static GameObject VersusTheme (Transform parent, GamePlayManagerScript gm)
	{
		GameObject theme = Obj ("VersusTheme_0", parent, Parked);
		theme.tag = "Themes";
		ThemeController controller = theme.AddComponent<ThemeController> ();
		controller.themeType = ThemeType.VersusTheme;
		Func<float, float> Z = z => (float)(z - (double)basicThemePos.z);
		// Rows from the player's side: row k (the computer's k-th move) lies just past 26.8 - 1.145 k.
		Func<int, float> RowX = k => (float)Math.Round (26.8 - 1.145 * k + 0.03, 2);
		GameObject[] tiles = new GameObject[VersusRows * versusLanes.Length];
		controller.allBricks = new GameObject[VersusRows];
		for (int r = 0; r < VersusRows; r++) {
			int k = VersusRows - r;
			controller.allBricks [r] = Obj ("Bricks_" + r, theme.transform, new Vector3 (RowX (k), 0f, Z (versusLanes [1])));
			for (int j = 0; j < versusLanes.Length; j++)
				tiles [r * 3 + j] = Tile ((r * 3 + j).ToString (), theme.transform, new Vector3 (RowX (k), 0f, Z (versusLanes [j])));
		}
		theme.AddComponent<TilesController> ().allTiles = tiles;

		// The player's start, and only it: the computer walking in would deal the tiles anew.
		GameObject start = Trigger ("StartTrigger", theme.transform, new Vector3 (0.6f, 0.5f, Z (-0.265f)), new Vector3 (0.8f, 2f, 0.8f));
		start.AddComponent<SetBombOrGoldControllerScript> ();
		start.AddComponent<DirectionChange> ().selectTurnings = SelectTurning.TurnRight;
		controller.playerSpawnPoint = Obj ("PlayerSpawnPoint", theme.transform, new Vector3 (0.6f, 0.5f, Z (-0.265f)));

		float middle = Z ((versusLanes [0] + versusLanes [2]) / 2f);
		gm.treasureBox = Obj ("TreasureBox", theme.transform, new Vector3 (RowX (TreasureRow), 0f, Z (versusLanes [1])));
		GameObject door = Obj ("Door", gm.treasureBox.transform, new Vector3 (0f, 0.8f, 0f));
		gm.treasureBoxCollider = Trigger ("TreasureBoxTrigger", theme.transform, new Vector3 (RowX (TreasureRow), 0.5f, middle), new Vector3 (0.8f, 2f, 3.4f));
		TreasurBoxEffectScript effect = gm.treasureBoxCollider.AddComponent<TreasurBoxEffectScript> ();
		effect.treasureBox = gm.treasureBox;
		effect.treasureBoxDoor = door;
		gm.versusModeThemeGroups = new [] { Obj ("VersusGroup_0", theme.transform, Vector3.zero), Obj ("VersusGroup_1", theme.transform, Vector3.zero) };
		return theme;
	}

	// ---- characters ----

	static AnimationClip Clip (string name, float length) => new AnimationClip { name = name, length = length };

	/// <summary>
	/// The characters the game instantiates, kept under an inactive holder as prefabs are: a root
	/// with the "Player" collider, child 0 with PlayerController and every clip it plays.
	/// </summary>
	static GameObject[] Characters (GameObject holder)
	{
		holder.SetActive (false);
		AnimationClip[] idle = { Clip ("Idle", 2f), Clip ("Idle_2", 2.5f) }, celebration = { Clip ("Celebration", 1.5f) },
			die = { Clip ("Die", 1f) }, jump = { Clip ("Jump", 0.5f) }, revive = { Clip ("Revive", 1.5f) },
			lookBack = { Clip ("LookBack", 1f) }, hanging = { Clip ("Hanging", 1f) },
			laughing = { Clip ("Laughing", 1.5f), Clip ("Laughing_10", 1.5f), Clip ("Laughing_12", 1.5f) },
			flyingStart = { Clip ("FlyingStart", 0.5f), Clip ("FlyingStart_10", 0.5f) },
			flying = { Clip ("Flying", 1f), Clip ("Flying_10", 1f) },
			flyingEnd = { Clip ("FlyingEnd", 0.5f), Clip ("FlyingEnd_10", 0.5f) };
		List<AnimationClip> all = new List<AnimationClip> ();
		foreach (AnimationClip[] set in new [] { idle, celebration, die, jump, revive, lookBack, hanging, laughing, flyingStart, flying, flyingEnd })
			all.AddRange (set);

		GameObject[] characters = new GameObject[22];
		for (int i = 0; i < characters.Length; i++) {
			GameObject character = Obj ("Character_" + i, holder.transform, Vector3.zero);
			character.tag = "Player";
			character.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 1f, 0.5f);
			GameObject model = Obj ("Model", character.transform, new Vector3 (0f, -0.5f, 0f));
			model.AddComponent<Animation> ().clips = all.ToArray ();
			PlayerController player = model.AddComponent<PlayerController> ();
			player.idleClips = idle; player.celebrationClips = celebration; player.dieClip = die;
			player.jumpClip = jump; player.reviveClip = revive; player.lookBackClip = lookBack;
			player.laughingClip = laughing; player.hangingClip = hanging;
			player.flyingStartClip = flyingStart; player.flyingClip = flying; player.flyingEndClip = flyingEnd;
			characters [i] = character;
		}
		return characters;
	}

	/// <summary>
	/// The ten checkpoints: a base the game puts on a theme's CharUnlockBasePoint, holding the caged
	/// character (child 0 its model, child 1 the cage trigger across the row) and the gift box
	/// trigger; then the statue, booster, key and the two free-gift triggers of the first run.
	/// </summary>
	static void Checkpoints (GamePlayManagerScript gm, Transform world)
	{
		Transform holder = Obj ("Checkpoints", world, Vector3.zero).transform;
		AnimationClip idle = Clip ("CageIdle", 2f), celebration = Clip ("CageCelebration", 1.5f);
		// Row-wide boxes catch the player stepping into any lane of the row; tile-sized ones (half a
		// tile, as the player's box) only a step onto that tile, not a diagonal step past it.
		Vector3 across = new Vector3 (1f, 2f, 3.6f), small = new Vector3 (0.5f, 1f, 0.5f), up = new Vector3 (0f, 0.5f, 0f);
		gm.charBase = new GameObject[10];
		gm.unlockingCharacters = new GameObject[10];
		gm.giftBox = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			gm.charBase [i] = Obj ("CharacterBase_" + i, holder, Parked);
			gm.unlockingCharacters [i] = Obj ("CagedCharacter_" + i, gm.charBase [i].transform, Vector3.zero);
			GameObject model = Obj ("Model", gm.unlockingCharacters [i].transform, Vector3.zero);
			model.AddComponent<Animation> ().clips = new [] { idle, celebration };
			CageCharacterAnimControllerScript anim = model.AddComponent<CageCharacterAnimControllerScript> ();
			anim.idleClip = idle;
			anim.CelebrationClip = celebration;
			CageUnlockCharacterScript cage = Trigger ("Cage", gm.unlockingCharacters [i].transform, up, across).AddComponent<CageUnlockCharacterScript> ();
			cage.cageOrder = (CageOrder)i;
			cage.colliderStatus = ColliderStatus.Cage;
			gm.giftBox [i] = Trigger ("GiftBox_" + i, gm.charBase [i].transform, up, across);
			CageUnlockCharacterScript gift = gm.giftBox [i].AddComponent<CageUnlockCharacterScript> ();
			gift.cageOrder = (CageOrder)i;
			gift.colliderStatus = ColliderStatus.GiftBox;
		}

		gm.statue = Obj ("Statue", world, Parked);
		GameObject statue = Trigger ("StatueModel", gm.statue.transform, Vector3.zero, small, up);
		AnimationClip push = Clip ("StatuePush", 1f);
		statue.AddComponent<Animation> ().clips = new [] { push };
		statue.AddComponent<StatueControllerScript> ().pushClip = push;
		Trigger ("StatueFreeTrigger", gm.statue.transform, new Vector3 (0f, 0f, -Step), small, up).AddComponent<StatueFreeColliderScript> ();

		gm.booster = Trigger ("Booster", world, Parked, small);
		gm.booster.AddComponent<BoosterEffectScript> ().boosterTileMaterial = new Material { name = "BoosterTile" };
		gm.booster.SetActive (false);
		gm.key = Trigger ("Key", world, Parked, small);
		gm.key.AddComponent<KeyCollectionScript> ();
		gm.key.SetActive (false);

		// Fixed in the world on the first run's path: the basic theme's last row and the next
		// theme's first row (neither can hold a bomb that kills).
		float lastBasicRow = Step * (BasicRows + 1);
		gm.firstFreeGiftcollider = Trigger ("FirstFreeGiftTrigger", world, new Vector3 (lastBasicRow, 0.5f, 1.5f), across);
		gm.firstFreeGiftcollider.AddComponent<PopupHandler> ().colliderType = ColliderType.First;
		gm.charUnlockFreeGiftcollider = Trigger ("CharUnlockFreeGiftTrigger", world, new Vector3 (lastBasicRow + Step, 0.5f, 1.5f), across);
		gm.charUnlockFreeGiftcollider.AddComponent<PopupHandler> ().colliderType = ColliderType.Second;
	}

	/// <summary>The fail objects, effects and flags, all under gamePlayObjects (fail objects come back there).</summary>
	static void GamePlayObjects (GamePlayManagerScript gm, Transform world)
	{
		GameObject holder = Obj ("GamePlayObjects", world, Vector3.zero);
		gm.gamePlayObjects = holder;
		Func<string, GameObject> Off = name => {
			GameObject g = Obj (name, holder.transform, Vector3.zero);
			g.SetActive (false);
			return g;
		};
		gm.cage = Off ("Cage"); gm.woodenCage = Off ("WoodenCage"); gm.prison = Off ("Prison"); gm.hammer = Off ("Hammer");
		gm.spikeBall = Off ("SpikeBall"); gm.fireBall = Off ("FireBall"); gm.sawBlade = Off ("SawBlade");
		gm.rollingBall = Off ("RollingBall"); gm.fireWheel = Off ("FireWheel"); gm.cyclone = Off ("Cyclone");
		gm.thunder = Off ("Thunder"); gm.woodenLog = Off ("WoodenLog"); gm.boomerang = Off ("Boomerang"); gm.rock = Off ("Rock");
		gm.stickyGlue = Off ("StickyGlue"); gm.ropeHanging = Off ("RopeHanging");
		gm.upperHook = Off ("UpperHook");
		gm.upperHook_L_Trap = Obj ("UpperHook_L", gm.upperHook.transform, new Vector3 (-0.3f, 0f, 0f));
		gm.upperHook_R_Trap = Obj ("UpperHook_R", gm.upperHook.transform, new Vector3 (0.3f, 0f, 0f));
		gm.trap = Off ("Trap");
		TrapAnimationScript trap = gm.trap.AddComponent<TrapAnimationScript> ();
		trap.l_Trap = Obj ("Trap_L", gm.trap.transform, new Vector3 (-0.3f, 0f, 0f));
		trap.r_Trap = Obj ("Trap_R", gm.trap.transform, new Vector3 (0.3f, 0f, 0f));

		gm.correctStepEffect = Off ("CorrectStepEffect"); gm.wrongStepEffect = Off ("WrongStepEffect");
		gm.batEffect = Off ("BatEffect"); gm.celebrationEffect = Off ("CelebrationEffect");
		gm.rockEffect = Off ("RockEffect"); gm.powerUpEffect = Off ("PowerUpEffect");
		gm.goldEffects = new GameObject[4];
		for (int i = 0; i < gm.goldEffects.Length; i++)
			gm.goldEffects [i] = Off ("GoldEffect_" + i);
		gm.failEffects = new [] { Off ("BombEffect"), Off ("CageEffect") };

		gm.smallFlags = Obj ("SmallFlags", holder.transform, Parked);
		gm.smallPole = Obj ("SmallPole", gm.smallFlags.transform, Vector3.zero);
		gm.smallFlag = Obj ("SmallFlag", gm.smallFlags.transform, new Vector3 (0f, 1.5f, 0f));
		gm.checkpointflags = Obj ("CheckpointFlags", holder.transform, Parked);
		gm.checkpointpole = Obj ("CheckpointPole", gm.checkpointflags.transform, Vector3.zero);
		gm.checkpointflag = Obj ("CheckpointFlag", gm.checkpointflags.transform, new Vector3 (0f, 2f, 0f));
		gm.checkPointIndicationFlag = Obj ("CheckPointIndicationFlag", holder.transform, Parked);
	}

	/// <summary>
	/// The backdrop halves of the three environments, parked until UIManager lays one: each half
	/// holds a WorldSetSpawner wall across the path, and set 1 the sides that UIManager sets apart.
	/// </summary>
	static void Backdrops (UIManager ui, Transform world)
	{
		Transform holder = Obj ("Backdrops", world, Vector3.zero).transform;
		Func<string, WorldOrder, GameObject> Half = (name, order) => {
			GameObject half = Obj (name, holder, Parked);
			Trigger ("WorldSetTrigger", half.transform, new Vector3 (BackdropTriggerX, 0f, 0f), new Vector3 (1f, 50f, 1000f)).AddComponent<WorldSetSpawner> ().worldOrder = order;
			return half;
		};
		Func<GameObject, string, GameObject> Side = (half, name) => Obj (half.name + "_" + name, half.transform, Vector3.zero);
		ui.themeTempleSet_1 = Half ("TempleSet_1", WorldOrder.First);
		ui.themeTempleSet_1_Left = Side (ui.themeTempleSet_1, "Left");
		ui.themeTempleSet_1_Rigtht = Side (ui.themeTempleSet_1, "Right");
		ui.themeTempleSet_2 = Half ("TempleSet_2", WorldOrder.Second);
		ui.themeWaterFallSet_1 = Half ("WaterFallSet_1", WorldOrder.First);
		ui.themeWaterFallSet_1_Left = Side (ui.themeWaterFallSet_1, "Left");
		ui.themeWaterFallSet_1_Right = Side (ui.themeWaterFallSet_1, "Right");
		ui.themeWaterFallSet_2 = Half ("WaterFallSet_2", WorldOrder.Second);
		ui.themeForestSet_1 = Half ("ForestSet_1", WorldOrder.First);
		ui.themeForestSet_1_Left = Side (ui.themeForestSet_1, "Left");
		ui.themeForestSet_1_Right = Side (ui.themeForestSet_1, "Right");
		ui.themeForestSet_2 = Half ("ForestSet_2", WorldOrder.Second);
	}

	// ---- building blocks ----

	static GameObject Obj (string name, Transform parent, Vector3 localPos)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent, false);
		g.transform.localPosition = localPos;
		return g;
	}

	static GameObject Trigger (string name, Transform parent, Vector3 localPos, Vector3 size, Vector3 center = default (Vector3))
	{
		GameObject g = Obj (name, parent, localPos);
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = size;
		box.center = center;
		return g;
	}

	/// <summary>A tile: what the finger taps (its collider) and the hint lights (its renderer).</summary>
	static GameObject Tile (string name, Transform parent, Vector3 localPos)
	{
		GameObject g = Obj (name, parent, localPos);
		g.tag = "Tiles";
		g.AddComponent<BoxCollider> ().size = new Vector3 (1f, 0.2f, 1f);
		g.AddComponent<MeshRenderer> ().enabled = false;
		return g;
	}

	// ---- the finger ----

	/// <summary>
	/// Taps the tile next to the player: "ahead" the nearest row on in the walking direction (a
	/// booster's flight of 3.4 or 5.6 ends short of a row of tiles 1.2 apart), "left" or
	/// "right" the neighbouring lane on that side (one row on, or beside the player where the row
	/// goes no further), "beside-left" or "beside-right" the tile beside the player in its own
	/// row, "far" two rows ahead (out of reach). False for another word.
	/// </summary>
	public static bool Tap (string direction)
	{
		if (Array.IndexOf (new [] { "ahead", "left", "right", "beside-left", "beside-right", "far" }, direction) < 0)
			return false;
		GameObject tile = TileNextToPlayer (direction);
		if (tile == null) {
			Console.WriteLine ("no tile " + direction + " of the player");
			return true;
		}
		Physics.pointerTarget = tile.GetComponent<BoxCollider> ();
		Vector3 screen = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0f);
		Input.PressMouse (screen);
		Input.ReleaseMouse (screen);
		return true;
	}

	/// <summary>The active tile in that direction from the player (see Tap), or null.</summary>
	public static GameObject TileNextToPlayer (string direction)
	{
		GameObject player = Player ();
		if (player == null)
			return null;
		Vector3 ahead = Ahead (), left = new Vector3 (-ahead.z, 0f, ahead.x), at = player.transform.position;
		GameObject best = null;
		float bestScore = float.MaxValue;
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag ("Tiles")) {
			Vector3 d = tile.transform.position - at;
			float f = Vector3.Dot (d, ahead), l = Vector3.Dot (d, left), side = direction.EndsWith ("left") ? l : -l, score = -f;
			if (Math.Abs (d.y) > 1f)
				continue;
			switch (direction) {
			case "ahead": if (f <= 0.1f || f >= 1.5f || Math.Abs (l) >= 0.6f) continue; score = f; break;
			case "far": if (f < 1.5f || f >= 3f || Math.Abs (l) >= 0.6f) continue; score = f; break;
			case "left": case "right": if (side < 0.6f || side >= 1.5f || f <= -0.5f || f >= 1.5f) continue; break;
			case "beside-left": case "beside-right": if (side < 0.6f || side >= 1.5f || Math.Abs (f) >= 0.5f) continue; break;
			default: return null;
			}
			if (score < bestScore) {
				bestScore = score;
				best = tile;
			}
		}
		return best;
	}

	// ---- the eyes ----

	/// <summary>
	/// The rows of the player's theme from the player's row on, at most four: a line naming the
	/// theme, then a line a row with its tiles' names from left to right, "*" after a lit tile,
	/// "@" after the tile the player stands on and "x" after another tile that is gone.
	/// </summary>
	public static IEnumerable<string> TileRows ()
	{
		GameObject player = Player (), theme = MyGameConstants.currentTheme;
		if (player == null || theme == null)
			yield break;
		yield return "tiles of " + theme.name + ", from the player's row, left to right:";
		Vector3 ahead = Ahead (), left = new Vector3 (-ahead.z, 0f, ahead.x), at = player.transform.position;
		GameObject[] tiles = theme.GetComponent<TilesController> ().allTiles;
		int cols = tiles.Count (t => t.transform.localPosition.x == tiles [0].transform.localPosition.x), shown = 0;
		for (int r = 0; r < tiles.Length / cols && shown < 4; r++) {
			GameObject[] row = tiles.Skip (r * cols).Take (cols).OrderByDescending (t => Vector3.Dot (t.transform.position - at, left)).ToArray ();
			if (row.All (t => Vector3.Dot (t.transform.position - at, ahead) < -0.6f))
				continue;
			shown++;
			yield return "row " + r + ": " + string.Join (" ", row.Select (t => {
				Vector3 d = t.transform.position - at;
				return t.name + (t.GetComponent<MeshRenderer> ().enabled ? "*" : "") + (Math.Abs (d.x) < 0.6f && Math.Abs (d.z) < 0.6f ? "@" : t.activeSelf ? "" : "x");
			}));
		}
	}

	/// <summary>The fail objects and effects that the world shows, by name, in one line.</summary>
	public static string FailObjectsAndEffects ()
	{
		GamePlayManagerScript gm = GamePlayManagerScript.Instance;
		IEnumerable<GameObject> all = new [] { gm.cage, gm.woodenCage, gm.prison, gm.hammer, gm.spikeBall, gm.trap, gm.fireBall, gm.sawBlade,
			gm.rollingBall, gm.upperHook, gm.fireWheel, gm.cyclone, gm.thunder, gm.woodenLog, gm.boomerang, gm.rock, gm.stickyGlue,
			gm.ropeHanging, gm.correctStepEffect, gm.wrongStepEffect, gm.batEffect, gm.celebrationEffect, gm.rockEffect,
			gm.powerUpEffect }.Concat (gm.goldEffects).Concat (gm.failEffects);
		return "world shows: " + string.Join (", ", all.Where (g => g.activeInHierarchy).Select (g => g.name));
	}

	/// <summary>The player's character in the world, or null.</summary>
	static GameObject Player ()
	{
		GamePlayManagerScript gm = GamePlayManagerScript.Instance;
		return gm == null ? null : gm.currentPlayer;
	}

	/// <summary>The walking direction in the world.</summary>
	static Vector3 Ahead ()
	{
		MovingPath path = GamePlayManagerScript.Instance.movingPath;
		return path == MovingPath.MoveRight ? Vector3.right : path == MovingPath.MoveLeft ? Vector3.left
			: path == MovingPath.MoveForward ? Vector3.forward : Vector3.back;
	}
}
