// The example player: does the engine's part for the scenes that are not written. It builds a
// scene's objects with the game's own scripts, sends Awake and Start, then turns each line of
// standard input into an event and repaints, so that the stand-in's screen is printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static List<GameObject> scene = new List<GameObject> ();

	static void Main (string[] args)
	{
		int next = 1;
		if (args.Length > 1 && args [1].Contains ("x")) {
			string[] size = args [next++].Split ('x');
			Screen.width = int.Parse (size [0]);
			Screen.height = int.Parse (size [1]);
		}
		// The scores that the test scenes of the full program would put in.
		for (int i = 1; next < args.Length; i++)
			pubvar.grphScores [i] = float.Parse (args [next++]);
		Load (args [0]);
		Repaint ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
			Repaint ();
		}
	}

	// Builds the scene "login" or "graph" as its scene file would, with blank placeholder textures and skin.
	public static void Load (string name)
	{
		GameObject canvas = new GameObject ();
		canvas.AddComponent<CanvasScaler> ().referenceResolution = new Vector2 (1024, 768);
		canvas.AddComponent<canvasCode> ();
		GameObject main = new GameObject ();
		if (name == "login") {
			mainscenecode1 login = main.AddComponent<mainscenecode1> ();
			login.testGUIskin = new GUISkin ();
			login.testGUIskin.customStyles = new GUIStyle[] { new GUIStyle () };
			login.p2Texture = new Texture2D (1, 1);
			login.p2Texture.name = "background";
		} else {
			GameObject prefab = new GameObject ();
			prefab.AddComponent<WMG_Axis_Graph> ();
			bargraph6 graph = main.AddComponent<bargraph6> ();
			graph.graphPrefab = prefab;
			graph.testGUIskin = new GUISkin ();
		}
		scene = new List<GameObject> { canvas, main };
		Send ("Awake");
		Send ("Start");
		Console.WriteLine ("canvas matchWidthOrHeight " + canvas.GetComponent<CanvasScaler> ().matchWidthOrHeight);
		if (name != "login") {
			WMG_Axis_Graph g = main.GetComponent<bargraph6> ().graph;
			Console.WriteLine ("graph \"" + g.graphTitleString + "\", y axis \"" + g.yAxisTitleString + "\", " + g.graphType + " " + g.orientationType);
			foreach (WMG_Series s in g.lineSeries)
				Console.WriteLine ("series " + s.seriesName + " " + s.pointColor + " " + string.Join (" ", s.pointValues));
			Console.WriteLine ("legend " + g.legend.legendType);
		}
	}

	// click X Y | type X Y TEXT | key NAME | quit | login [XMODE CERT INVIGILATOR]
	public static void Command (string line)
	{
		string[] w = line.Split (new char[] { ' ' }, 4);
		Event e = new Event ();
		switch (w [0]) {
		case "click":
			e.type = EventType.MouseDown;
			e.mousePosition = new Vector2 (float.Parse (w [1]), float.Parse (w [2]));
			Send (e);
			break;
		case "type":
			foreach (char c in w [3]) {
				Event k = new Event ();
				k.type = EventType.KeyDown;
				k.character = c;
				k.mousePosition = new Vector2 (float.Parse (w [1]), float.Parse (w [2]));
				Send (k);
			}
			break;
		case "key":
			e.type = EventType.KeyDown;
			e.keyCode = Enum.Parse<KeyCode> (w [1]);
			Send (e);
			break;
		case "quit":
			Application.quitCancelled = false;
			Send ("OnApplicationQuit");
			Console.WriteLine (Application.quitCancelled ? "quit cancelled" : "quit");
			break;
		case "login":
			// As the full edition's Login button would.
			if (w.Length > 1)
				pubvar.xmode = int.Parse (w [1]);
			if (w.Length > 2)
				pubvar.atxt1 = w [2];
			if (w.Length > 3)
				pubvar.atxt2 = w [3];
			scene [1].GetComponent<mainscenecode1> ().StartCoroutine (new myLogin ().LoginToDB (pubvar.stringOfEmail));
			break;
		}
	}

	public static void Repaint ()
	{
		Event e = new Event ();
		e.type = EventType.Repaint;
		Send (e);
	}

	static void Send (Event e)
	{
		Event.current = e;
		Send ("OnGUI");
	}

	static void Send (string message)
	{
		foreach (GameObject go in scene)
			go.SendMessage (message);
	}
}
