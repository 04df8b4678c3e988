/*
 * Holds the program's shared static state: server addresses, fixed titles and colours, the string
 * table, graph scores, layout scale and login results. Every field is static, so the scenes, the
 * player and the tests all read and overwrite the same values, and a value set by one stays until
 * another sets it. The static constructor fills the string table before first use. AdjScale and
 * MakeTex are instance methods, so a caller needs a pubvar object to reach them.
 */
using UnityEngine;

// The program's shared state, read and set by every scene.
public class pubvar
{
	// Server addresses: settings that point at this machine.
	public static string serverBaseAddr = "http://localhost:8080/";
	/// <summary>
	/// These four addresses are joined from serverBaseAddr once, when the type is initialised.
	/// Assigning serverBaseAddr later leaves them pointing at the old server, so each one must be
	/// rebuilt as well.
	/// </summary>
	public static string HelpBaseAddr = serverBaseAddr + "help/";
	public static string LoginURL = serverBaseAddr + "login";
	public static string LoginURL2 = serverBaseAddr + "servertime";
	public static string getCertURL = serverBaseAddr + "getcert";

	public static string VerStr = "Ver 1.0 2026 Demo";
	public static string myCmpNm = string.Empty;
	public static string myTitle = "English Test";
	public static string myTitle2 = "Listening, Reading, Speaking and Writing";
	/// <summary>
	/// Indices run from 0 to 197. The static constructor fills only some of them, and the rest stay
	/// null.
	/// </summary>
	public static string[] StrTable = new string[198];
	// The six tests of the score graph, at 1 to 6.
	public static string[] testTitles = { string.Empty, "Listening", "Reading", "Speaking", "Writing", "Speaking and Writing", "OPI" };
	/// <summary>
	/// Seven slots, so the scores sit at 1 to 6 beside testTitles, and slot 0 goes with the empty
	/// title.
	/// </summary>
	public static float[] grphScores = new float[7];

	// The layout is placed in baseW x baseH and scaled to the screen.
	public static float baseW = 1024;
	public static float baseH = 768;
	public static int myScreenW = 1024;
	public static Vector2 scale, pivotPoint;
	public static Color myBlue = new Color (0, 0, 0.6f, 1);
	public static Color mycolor6 = new Color (0.2f, 0.2f, 0.2f, 1);
	public static Color mycolor7 = new Color (0.4f, 0.4f, 0.4f, 1);
	public static Texture2D aa1, aa2, aa3, aa4, aa5, aa6;

	public static int myint;
	public static int myinttmp;
	public static int mypicknum;
	public static int TotalNumVoc = 2000;
	/// <summary>
	/// Worked out once at initialisation as 1000. Changing TotalNumVoc later does not update it.
	/// </summary>
	public static int halfTotalNumVoc = TotalNumVoc / 2;
	public static int numWdLearn;

	public static string stringOfEmail = string.Empty;
	public static string stringOfPwd = string.Empty;
	public static string myMsg = string.Empty;
	public static int xmode;
	public static string atxt1 = string.Empty;
	public static string atxt2 = string.Empty;
	public static int LoginSuccessFlag;
	public static bool anaFlag;
	public static bool upLoadFlag;
	public static string myServerDate = string.Empty;
	public static string myServerTime = string.Empty;
	public static string myPermit_ID = string.Empty;
	public static string myUserName = string.Empty;
	public static string myEngLastNm = string.Empty;
	public static string myEngFirstNm = string.Empty;
	public static string myNmFmt = string.Empty;
	public static string PKAuth = string.Empty;
	// The licence's codes are not made here.
	public static string[] authCode = new string[4];
	public static int authBit = 4;
	public static int checksum;
	public static int numOnLine;
	public static int xusedQty;
	public static int yusedQtyFlag;

	/// <summary>
	/// Runs once, before any static member is first used, so every reader sees these entries
	/// already filled.
	/// </summary>
	static pubvar ()
	{
		StrTable [0] = "Next";
		StrTable [8] = "Login";
		StrTable [9] = "Copyright";
		StrTable [10] = "Website";
		StrTable [13] = "The certificate has no start date.";
		StrTable [15] = "Login error, please try again.";
		StrTable [16] = "This email is not registered.";
		StrTable [18] = "Password correct.";
		StrTable [19] = "This certificate is valid from ";
		StrTable [20] = "This certificate can be used from ";
		StrTable [21] = "This certificate is for ";
		StrTable [22] = " users, and all have logged in.";
		StrTable [23] = "Checking the authorization...";
		StrTable [24] = "Checking the users online...";
		StrTable [25] = "Welcome, ";
		StrTable [26] = "Too many users online, please try again later.";
		StrTable [30] = "Wrong password.";
		StrTable [57] = " Trainer ";
		StrTable [71] = "Cannot reach the server, please check the network.";
		StrTable [154] = "The authorization code is not valid.";
		StrTable [171] = "Help";
		StrTable [172] = "This invigilator's email is not registered.";
		StrTable [197] = "Score";
	}

	// Scales the layout of baseW x baseH to fill the screen.
	public void AdjScale ()
	{
		// Screen sizes are ints but baseW and baseH are floats, so the division keeps fractions: a
		// 2048 x 768 screen gives a scale of (2, 1), and 512 x 384 gives (0.5, 0.5).
		scale = new Vector2 (Screen.width / baseW, Screen.height / baseH);
		pivotPoint = new Vector2 (0, 0);
	}

	// A texture of that size filled with that colour.
	public Texture2D MakeTex (int width, int height, Color col)
	{
		// SetPixels needs one entry per pixel, width * height in all; a 2 x 3 texture takes 6.
		// Apply then commits them to the texture.
		Color[] pix = new Color[width * height];
		for (int i = 0; i < pix.Length; i++) {
			pix [i] = col;
		}
		Texture2D result = new Texture2D (width, height);
		result.SetPixels (pix);
		result.Apply ();
		return result;
	}

	public static string PVQC_graphTitle (string title)
	{
		// For example "Listening" becomes "Listening Scores".
		return title + " Scores";
	}
}
