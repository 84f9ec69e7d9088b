using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Unity's part of the game: builds the scene from the root prefabs in Resources, sets the references a
/// scene would hold, wakes the roots in the order the scripts need and runs frames of 1/60 s. The
/// commands of the start (tap, key, type, swipe, wait, show) are its methods.
/// </summary>
public class Scene
{
	public const float FrameTime = 1f / 60f;
	// What trainingBallScript.OnTriggerEnter scores for each board tag.
	static readonly Dictionary<string, int> BoardPoints = new Dictionary<string, int> { { "target30", 100 }, { "target70", 300 }, { "target100", 500 } };
	public Dictionary<string, GameObject> Roots = new Dictionary<string, GameObject>();

	/// <summary>keepSaved launches again on the device's saved PlayerPrefs.</summary>
	public Scene(int seed, bool keepSaved = false)
	{
		PlayerLoop.Reset();
		if (!keepSaved) PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = seed;
		GC.KeepAlive(typeof(gameManager));
		com.game.plugin.NativeInterface.Reset();
		foreach (string tName in new[] { "ScreenManagerHandler", "ScreenManager", "MainCamera", "AndroidinterfaceHandler", "Stadium1", "DailyBonusHandler", "GameController", "Court", "InstructionManager", "pofun" })
		{
			Roots[tName] = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(tName));
			Roots[tName].name = tName;
		}
		ScreenManager tMain = Roots["ScreenManager"].GetComponent<ScreenManager>();
		GameObject tCamera = Roots["MainCamera"], tGame = Roots["GameController"];
		tGame.GetComponent<dataStorageInDeviceManager>().scrmanager = tMain;
		tGame.GetComponent<scoreManager>().scrmanager = tMain;
		tGame.GetComponent<scoreManager>()._instructionManager = Roots["InstructionManager"].GetComponent<InstructionManager>();
		tGame.GetComponent<gameManager>().mainCam = tCamera;
		tGame.GetComponent<ballGenerator>().cameraMain = tCamera;
		tCamera.GetComponent<TournamentDelegate>().mainScreenManager = tMain;
		tGame.GetComponent<gameManager>().stadium1 = Roots["Stadium1"];
		tGame.GetComponent<gameComponent>().stadium.Add(Roots["Stadium1"]);
		Roots["DailyBonusHandler"].GetComponent<DailyBonusHandler>().mainScreenManager = tMain;
		tGame.GetComponent<gameManager>()._sDailyBonusHandler = Roots["DailyBonusHandler"].GetComponent<DailyBonusHandler>();
		// Project setting: the swipe planes on the control layer (8) are out of the way of balls (layers 0 and 18).
		Physics.IgnoreLayerCollision(8, 0);
		Physics.IgnoreLayerCollision(8, 18);
		// The two additive stadium levels: each root registers itself when it starts.
		Application.RegisterLevel("city", delegate { UnityEngine.Object.Instantiate(Resources.Load("City")).name = "City"; });
		Application.RegisterLevel("stadium2", delegate { UnityEngine.Object.Instantiate(Resources.Load("Stadium2")).name = "Stadium2"; });
		// dataStorageInDeviceManager, last on GameController, loads the first screen when it wakes.
		foreach (GameObject tRoot in Roots.Values) tRoot.SetActive(true);
		Frames(2);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++) PlayerLoop.RunFrame(FrameTime);
	}

	public void Wait(float seconds)
	{
		Frames((int)Math.Ceiling(seconds / FrameTime));
	}

	/// <summary>Runs frames until no screen is entering or exiting, at most five seconds.</summary>
	public void Settle()
	{
		Frames(2);
		for (int i = 0; i < 300 && !Settled(); i++) Frames(1);
	}

	bool Settled()
	{
		foreach (GameObject tObj in PlayerLoop.Objects())
		{
			GUIItemsManager tManager = tObj.activeInHierarchy ? tObj.GetComponent<GUIItemsManager>() : null;
			if (tManager != null && (tManager.State == eGUI_ITEMS_MANAGER_STATE.Enter || tManager.State == eGUI_ITEMS_MANAGER_STATE.Exiting)) return false;
		}
		return true;
	}

	public static T Find<T>() where T : Component
	{
		foreach (GameObject tObj in PlayerLoop.Objects())
		{
			T tComp = tObj.activeInHierarchy ? tObj.GetComponent<T>() : null;
			if (tComp != null) return tComp;
		}
		return null;
	}

	/// <summary>The active item of that name, the one on the newest settled screen first.</summary>
	public GUIItem Item(string name)
	{
		GUIItem tFound = null;
		foreach (GameObject tObj in PlayerLoop.Objects())
		{
			GUIItem tItem = tObj.activeInHierarchy && tObj.name == name ? tObj.GetComponent<GUIItem>() : null;
			if (tItem == null || tItem.GetComponent<GUITexture>() == null) continue;
			if (tFound == null || tItem._guiItemsManager == null || tItem._guiItemsManager.State == eGUI_ITEMS_MANAGER_STATE.Settled) tFound = tItem;
		}
		return tFound;
	}

	/// <summary>Mouse down and up on the centre of the item, then time until the screens settle.</summary>
	public void Tap(string name)
	{
		GUIItem tItem = Item(name);
		if (tItem == null) throw new ArgumentException("no active GUI item " + name);
		Rect tRect = tItem.GetComponent<GUITexture>().GetScreenRect();
		Vector3 tCentre = new Vector3(tRect.x + tRect.width / 2, tRect.y + tRect.height / 2, 0);
		Input.SetMouse(tCentre, 0, true);
		Frames(1);
		Input.SetMouse(tCentre, 0, false);
		Frames(1);
		Settle();
	}

	public void Key(KeyCode key)
	{
		Input.PressKey(key);
		Frames(1);
		Settle();
	}

	public void Type(string text)
	{
		Input.Type(text);
		Frames(2);
	}

	/// <summary>A drag in screen pixels over the given frames; button 1 (right) is the two-finger swipe.</summary>
	public void Swipe(float x1, float y1, float x2, float y2, int steps = 8, int button = 0)
	{
		// The pointer reaches the start before the button goes down, so the drag alone is the move.
		Input.SetMouse(new Vector3(x1, y1, 0), button, false);
		Frames(1);
		for (int i = 0; i <= steps; i++)
		{
			float t = (float)i / steps;
			Input.SetMouse(new Vector3(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t, 0), button, true);
			Frames(1);
		}
		Input.SetMouse(new Vector3(x2, y2, 0), button, false);
		Frames(1);
		Settle();
	}

	/// <summary>The open screens, the visible texts and buttons, the music, and what the scripts threw.</summary>
	public string Show()
	{
		List<string> tScreens = new List<string>(), tTexts = new List<string>(), tButtons = new List<string>();
		List<string> tSceneTexts = new List<string>();
		foreach (GameObject tObj in PlayerLoop.Objects())
		{
			if (!tObj.activeInHierarchy) continue;
			GUIItemsManager tManager = tObj.GetComponent<GUIItemsManager>();
			if (tManager != null && tManager.State != eGUI_ITEMS_MANAGER_STATE.ExitComplete) tScreens.Add(tObj.name.Replace("(Clone)", ""));
			GUIText tText = tObj.GetComponent<GUIText>();
			if (tText != null && tText.enabled && tText.text != "") tTexts.Add(tText.text.Replace("\n", " "));
			TextMesh tMesh = tObj.GetComponent<TextMesh>();
			if (tMesh != null && tMesh.text != "") tSceneTexts.Add(tMesh.text);
			GUIItemButton tButton = tObj.GetComponent<GUIItemButton>();
			if (tButton != null) tButtons.Add(tObj.name + (tButton.isTabSelected() ? "*" : ""));
		}
		StringBuilder tOut = new StringBuilder();
		tOut.AppendLine("screens: " + string.Join(", ", tScreens));
		tOut.AppendLine("texts: " + string.Join(" | ", tTexts));
		tOut.AppendLine("buttons: " + string.Join(", ", tButtons));
		// Texts in the 3D scene, such as the tournament bracket's names.
		if (tSceneTexts.Count > 0) tOut.AppendLine("scene texts: " + string.Join(" | ", tSceneTexts));
		if (PlayerLoop.TextField != null) tOut.AppendLine("text field: " + PlayerLoop.TextField);
		GameObject tBall = userInput.instance != null ? userInput.instance.gameplayBall : null;
		if (tBall != null) tOut.AppendLine("ball: " + tBall.transform.position + (tBall.rigidbody.velocity.z < 0f ? " coming" : " going"));
		// Smash-target boards in play, each with the points a hit scores.
		if (pofun.instance != null && pofun.instance.gameObject.activeInHierarchy)
		{
			List<string> tBoards = new List<string>();
			foreach (GameObject tBoard in pofun.instance.evlatecBoard)
			{
				if (tBoard.GetComponent<evlatecBoardScript>().enabled) tBoards.Add(BoardPoints[tBoard.tag] + " at " + tBoard.transform.position);
			}
			if (tBoards.Count > 0) tOut.AppendLine("boards: " + string.Join(", ", tBoards));
		}
		AudioSource tMusic = Roots["MainCamera"].GetComponent<AudioSource>();
		tOut.AppendLine("music: " + (tMusic.isPlaying ? "playing " + tMusic.clip.name : "off"));
		if (com.game.plugin.NativeInterface.Record.Count > 0) tOut.AppendLine("native: " + string.Join(", ", com.game.plugin.NativeInterface.Record));
		com.game.plugin.NativeInterface.Record.Clear();
		foreach (Exception tError in PlayerLoop.Errors) tOut.AppendLine("error: " + tError.GetType().Name + ": " + tError.Message);
		PlayerLoop.Errors.Clear();
		return tOut.ToString().TrimEnd();
	}
}
