/*
 * Drives Player as the engine would, through Load, Command and Repaint, and checks what the scenes
 * print, the shared pubvar fields, the scene name held in Application and the saved PlayerPrefs.
 * The account tests start LoginServer once on a free local port and point pubvar's addresses at
 * it. xUnit builds a new test class object for each test, so each constructor resets the screen
 * and reloads the scene before the test runs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// pubvar is static shared state: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LoginScreenTests
{
	public LoginScreenTests ()
	{
		Screen.width = 1024;
		Screen.height = 768;
		// Removing the saved email means each login test starts with nothing remembered.
		PlayerPrefs.DeleteKey ("PlayerEmail");
		Player.Load ("login");
	}

	internal static string Output (Action action)
	{
		// The finally block restores the real console even when the action throws, so no later
		// output lands in this writer.
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (screen);
		}
		return output.ToString ();
	}

	[Fact]
	public void CanvasMatchesWidthOnAWideScreenAndHeightOnATallOne ()
	{
		// A 2048 x 768 screen is wider than the 1024 x 768 reference and is expected to give 1. A
		// 768 x 768 screen is narrower and should give 0.
		Screen.width = 2048;
		Player.Load ("login");
		Assert.Equal (1, Player.scene [0].GetComponent<CanvasScaler> ().matchWidthOrHeight);
		Screen.width = 768;
		Player.Load ("login");
		Assert.Equal (0, Player.scene [0].GetComponent<CanvasScaler> ().matchWidthOrHeight);
	}

	[Fact]
	public void LoginScreenShowsDemoTitleTypedEmailAndMaskedPassword ()
	{
		string screen = Output (() => {
			// The points 400,230 and 400,300 fall inside the text field (x 332 to 791, y 205 to
			// 257) and the password field (y 279 to 331).
			Player.Command ("type 400 230 amy@example.com");
			Player.Command ("type 400 300 secret");
			Player.Repaint ();
		});
		Assert.Contains ("Label (270, 90, 600, 100) English Test Trainer <color=red>Demo</color>", screen);
		Assert.Contains ("TextField (332, 205, 459, 52) amy@example.com", screen);
		Assert.Contains ("PasswordField (332, 279, 459, 52) ******", screen);
		Assert.Contains ("Button (90, 600, 200, 50) Login", screen);
		Assert.Contains ("Copyright © 2013~2026", screen);
	}

	[Fact]
	public void DemoMarkIsAddedOnlyOnceOverTwoStarts ()
	{
		Player.Load ("login");
		// Splitting on "Demo" gives one more piece than there are matches, so the count should be
		// 1 after this second Load.
		Assert.Equal (1, pubvar.StrTable [57].Split ("Demo").Length - 1);
	}

	[Fact]
	public void DemoLoginSavesTheEmailDropsThePasswordAndOpensTheTests ()
	{
		PlayerPrefs.SetString ("stringOfPwd", "secret");
		Player.Load ("login");
		Player.Command ("type 400 230 amy@example.com");
		// The point 100,620 lies inside the Login button drawn at (90, 600, 200, 50).
		Player.Command ("click 100 620");
		Assert.Equal ("selecttestScene", Application.loadedLevelName);
		Assert.Equal ("Demo", pubvar.stringOfEmail);
		Assert.Equal (string.Empty, PlayerPrefs.GetString ("stringOfPwd"));
		// A fresh Load should read the saved email back, although the demo login had set
		// stringOfEmail to "Demo".
		Player.Load ("login");
		Assert.Equal ("amy@example.com", pubvar.stringOfEmail);
	}

	[Fact]
	public void OtherButtonsOpenHelpCopyrightAndTheWebsite ()
	{
		Assert.Contains ("OpenURL " + pubvar.HelpBaseAddr, Output (() => Player.Command ("click 400 620")));
		Player.Command ("click 600 620");
		Assert.Equal ("CopyrightScene", Application.loadedLevelName);
		// The newline checks that the printed URL is the base address with nothing after it.
		Assert.Contains ("OpenURL " + pubvar.serverBaseAddr + "\n", Output (() => Player.Command ("click 800 620")));
	}

	[Fact]
	public void F10PlaysTheGreetingAndTakesItsAudioSourceOff ()
	{
		Assert.Contains ("Play How are you doing today", Output (() => Player.Command ("key F10")));
		Assert.Null (Player.scene [1].GetComponent<AudioSource> ());
	}

	[Fact]
	public void QuitIsCancelled ()
	{
		Assert.Contains ("quit cancelled", Output (() => Player.Command ("quit")));
	}
}

public class ScoreGraphTests
{
	public ScoreGraphTests ()
	{
		Screen.width = 1024;
		Screen.height = 768;
		pubvar.grphScores = new float[] { 0, 80, 70, 60, 50, 40, 30 };
		Player.Load ("graph");
	}

	[Fact]
	public void GraphShowsTheSixTestsWithTheirScores ()
	{
		WMG_Axis_Graph graph = Player.scene [1].GetComponent<bargraph6> ().graph;
		// The series names are expected to be the first three letters of each title, so both
		// Speaking entries give "Spe".
		Assert.Equal (new[] { "Lis", "Rea", "Spe", "Wri", "Spe", "OPI" }, graph.lineSeries.ConvertAll (s => s.seriesName));
		Assert.Equal (new[] { 80f, 70, 60, 50, 40, 30 }, graph.lineSeries.ConvertAll (s => s.pointValues [0].y));
		Assert.Equal (WMG_Axis_Graph.graphTypes.bar_side, graph.graphType);
		Assert.Equal (WMG_Axis_Graph.orientationTypes.horizontal, graph.orientationType);
		Assert.Equal (pubvar.PVQC_graphTitle (pubvar.myTitle2), graph.graphTitleString);
		Assert.Equal (WMG_Legend.legendTypes.Bottom, graph.legend.legendType);
		Assert.Same (Player.scene [1].transform, graph.transform.parent);
	}

	[Fact]
	public void GraphButtonOpensTheFinalScore ()
	{
		Player.Command ("click 900 700");
		Assert.Equal ("FinalScoreScene", Application.loadedLevelName);
	}
}

public class AccountLoginTests
{
	/// <summary>
	/// A static initialiser runs once, so every test here shares one server and one accounts file.
	/// </summary>
	static int port = Serve ();

	static int FreePort ()
	{
		// Binding port 0 lets the system pick a free port. Stopping the probe leaves that port
		// free, either for the server or, left unused, as an address where nothing answers.
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		return port;
	}

	static int Serve ()
	{
		string accounts = Path.GetTempFileName ();
		File.WriteAllLines (accounts, new[] {
			"amy@example.com;secret;2027-06-30;2;ABC123;17;-;P001;-;Amy Chen;Chen;Amy;0;1",
			"bob@example.com;hunter2;2027-06-30;7;XYZ;5;-;P002;-;Bob Lee;Lee;Bob;;"
		});
		int port = FreePort ();
		LoginServer.Start (accounts, port);
		return port;
	}

	static string Login (int port, string email, string password, string words, string clock = null)
	{
		// Clearing the scene name lets the refusal tests check that no scene was opened.
		Application.loadedLevelName = string.Empty;
		// The URLs are rebuilt because pubvar joins them from serverBaseAddr only once.
		pubvar.serverBaseAddr = "http://localhost:" + port + "/";
		pubvar.LoginURL = pubvar.serverBaseAddr + "login";
		// The clock argument lets the servertime request alone go to a port where nothing listens.
		pubvar.LoginURL2 = clock ?? pubvar.serverBaseAddr + "servertime";
		pubvar.getCertURL = pubvar.serverBaseAddr + "getcert";
		Player.Load ("login");
		pubvar.stringOfEmail = email;
		pubvar.stringOfPwd = password;
		// Cleared so that words without a certificate, such as "0", leave it empty.
		pubvar.atxt1 = string.Empty;
		Player.Command ("login " + words);
		return pubvar.myMsg;
	}

	[Fact]
	public void TabletLoginWithACertificateWelcomesTheUser ()
	{
		Assert.Equal (pubvar.StrTable [25] + "Amy Chen", Login (port, "amy@example.com", "secret", "0 CERT1"));
		Assert.Equal ("selecttestScene", Application.loadedLevelName);
		Assert.Equal (3, pubvar.numOnLine);
	}

	[Theory]
	[InlineData ("nobody@example.com", "secret", "0 CERT1", 16)]
	[InlineData ("amy@example.com", "wrong", "0 CERT1", 30)]
	[InlineData ("amy@example.com", "secret", "0", 154)]
	[InlineData ("bob@example.com", "hunter2", "0 CERT1", 26)]
	public void TabletLoginRefusals (string email, string password, string words, int message)
	{
		Assert.Equal (pubvar.StrTable [message], Login (port, email, password, words));
		Assert.Equal (string.Empty, Application.loadedLevelName);
	}

	[Fact]
	public void ServerNotAnsweringIsReported ()
	{
		Assert.Equal (pubvar.StrTable [71], Login (FreePort (), "amy@example.com", "secret", "0 CERT1"));
		Assert.Equal (pubvar.StrTable [71], Login (FreePort (), "amy@example.com", "secret", "2 CERT1 bob@example.com"));
		Assert.Equal (pubvar.StrTable [71], Login (port, "amy@example.com", "secret", "0 CERT1", "http://localhost:" + FreePort () + "/servertime"));
	}

	[Fact]
	public void LabLoginChecksTheInvigilatorThenTheCertificate ()
	{
		Assert.Equal (pubvar.StrTable [172], Login (port, "amy@example.com", "secret", "2 CERT1 nobody@example.com"));
		// Bob is a registered invigilator, but LoginServer answers every certificate request with
		// -1, so the login stops with message 15.
		Assert.Equal (pubvar.StrTable [15], Login (port, "amy@example.com", "secret", "2 CERT1 bob@example.com"));
		Assert.Equal (string.Empty, Application.loadedLevelName);
	}
}
