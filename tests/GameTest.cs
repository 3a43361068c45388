/*
 * Base of the tests: each test launches the game through the host's scene with its own folder of
 * saved data, drives it with the host's commands and can launch it again on the same data.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string dataPath = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest ()
	{
		Directory.CreateDirectory (dataPath);
		Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", dataPath);
		UnityEngine.Random.InitState (0);
		Launch ();
	}

	/// <summary>
	/// Launches the game as a fresh process would: the engine's state and the scripts' static
	/// fields start anew (set back to their first values), the saved data is read again.
	/// </summary>
	static void Launch ()
	{
		PlayerLoop.Reset ();
		foreach (Type type in typeof (UIManager).Assembly.GetTypes ()) {
			if (type.ContainsGenericParameters || type.Name.Contains ("<"))
				continue;
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly && !field.Name.Contains ("<"))
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			if (type.TypeInitializer != null) {
				DynamicMethod rerun = new DynamicMethod ("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator ();
				il.Emit (OpCodes.Call, type.TypeInitializer);
				il.Emit (OpCodes.Ret);
				rerun.Invoke (null, null);
			}
		}
		GameScene.Build ();
	}

	protected static GameData Data => GameDataHandler.Instance.GameData;

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run (line);
	}

	/// <summary>Quits the game, saving, and launches it again on the same data.</summary>
	protected static void Relaunch ()
	{
		PlayerLoop.Quit ();
		Launch ();
	}

	/// <summary>From the first launch to the menu: claims day 1 and closes the intro.</summary>
	protected static void ToMenu ()
	{
		Run ("click UIManager.DailyBonusClaimBtn_Click 0", "wait 2");
		for (int i = 0; i < 9 && MyGameConstants.introPopup.activeInHierarchy; i++)
			Run ("click IntroPageManager.TapToContinueClick", "wait 0.5");
	}

	protected static bool Shown (GameObject page) => page.activeInHierarchy;

	/// <summary>What show prints.</summary>
	protected static string Screen => Printed.By ("show");

	public void Dispose ()
	{
		PlayerLoop.Reset ();
		Directory.Delete (dataPath, true);
	}
}
