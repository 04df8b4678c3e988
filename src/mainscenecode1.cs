using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainscenecode1 : MonoBehaviour
{

	public Texture2D gladTexture;
	public GUISkin testGUIskin;
	public Texture2D p2Texture;
	public Texture2D emailTexture;
	public Texture2D pwdTexture;
	private int savePwdToggle;
	myLogin xlogin = new myLogin();
	private pubvar xpubvar = new pubvar();
	private GUIStyle guiStyle = new GUIStyle();
	private GUIStyle guiStyle2 = new GUIStyle();
	private GUIStyle guiStyle3 = new GUIStyle();
	private GUIStyle guiStyle4 = new GUIStyle();
	
	void Start ()
	{
		Input.imeCompositionMode = IMECompositionMode.Off;
		Application.runInBackground = true;
		pubvar.myinttmp = pubvar.myint;
		pubvar.myScreenW = Screen.width;
		xpubvar.AdjScale ();
		pubvar.xmode = 0;
		pubvar.stringOfEmail = PlayerPrefs.GetString ("PlayerEmail");
		pubvar.stringOfPwd = PlayerPrefs.GetString ("stringOfPwd");
		savePwdToggle = 0;

		pubvar.aa1 = xpubvar.MakeTex (2, 2, new Color32 (200, 200, 200, 255));
		pubvar.aa2 = xpubvar.MakeTex (2, 2, new Color32 (243,246,250,255));
		pubvar.aa3 = xpubvar.MakeTex (2, 2, new Color32 (227,238,252,255));
		pubvar.aa4 = xpubvar.MakeTex (2, 2, new Color32 (236,230,222,255));
		pubvar.aa5 = xpubvar.MakeTex (2, 2, new Color32 (242,242,242,255));
		pubvar.aa6 = xpubvar.MakeTex (2, 2, new Color(0.0f,1.0f,0.0f,0.5f));
		guiStyle4.normal.background = pubvar.aa4;
		guiStyle4.hover.background = pubvar.aa5;
		guiStyle4.active.background = pubvar.aa3;

		// Vector2 is a struct, so the offset is copied, changed and written back; setting x on the
		// property itself would not compile.
		Vector2 tempVec = testGUIskin.customStyles [0].contentOffset;
		tempVec.x = 50;
		testGUIskin.customStyles [0].contentOffset = tempVec;
		// StrTable is static and Start runs on every load of this scene, so the Contains check
		// keeps the red Demo marker from being appended more than once.
		if (pubvar.StrTable [57].Contains ("Demo") == false) {
				pubvar.StrTable [57] += "<color=red>Demo</color>";
		}
		// 0~20 are all Demo words 
		pubvar.mypicknum=21;
		// For demo only
		pubvar.TotalNumVoc=pubvar.halfTotalNumVoc;
		// With halfTotalNumVoc at 500, TotalNumVoc becomes 500 and myint becomes 501, while
		// numWdLearn becomes 20, one less than mypicknum.
		pubvar.myint=pubvar.TotalNumVoc+1;
		pubvar.numWdLearn=pubvar.mypicknum-1;
		

	}
	
	void OnApplicationQuit ()
	{
		Application.CancelQuit ();//preventing quit
	}
	
	void Update ()
	{
		
	}
	
	void Awake ()
	{
	}

	void OnGUI ()
	{
		// Every GUI call after this in the pass is scaled about pubvar.pivotPoint, so the fixed
		// rectangles below are laid out in the baseW by baseH space rather than in screen pixels.
		GUIUtility.ScaleAroundPivot (pubvar.scale, pubvar.pivotPoint);
		GUI.skin = testGUIskin;
		GUI.DrawTexture (new Rect (0, 0,pubvar.baseW, pubvar.baseH), p2Texture);
		Event keyEvent = Event.current;
		// OnGUI runs several times per frame for different events; testing for KeyDown starts a
		// coroutine only on key-down events.
		if (keyEvent.type == EventType.KeyDown && keyEvent.keyCode == KeyCode.F10) {
				StartCoroutine (PlaySingleSound ());
		}
	
		guiStyle.fontSize = 28;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.wordWrap = true;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label (new Rect (270, 90, 600, 100), pubvar.myTitle + pubvar.StrTable [57] + "\n" + pubvar.myTitle2, guiStyle);
	
		guiStyle.fontSize = 30;
		guiStyle.alignment = TextAnchor.MiddleRight;
		// GUIStyle is a class, so this takes the skin's own text field style, and the size,
		// alignment and hover colour set here change it for every later use of the skin.
		guiStyle4 = GUI.skin.textField;
		guiStyle4.fontSize = 30;
		guiStyle4.alignment = TextAnchor.MiddleLeft;
		guiStyle4.hover.textColor = pubvar.mycolor6;
		pubvar.stringOfEmail = GUI.TextField (new Rect (332, 205, 459, 52), pubvar.stringOfEmail, guiStyle4);
		pubvar.stringOfPwd = GUI.PasswordField(new Rect(332, 279, 459, 52), pubvar.stringOfPwd,'*',40,guiStyle4);
		guiStyle.fontSize = 18;
		guiStyle.wordWrap = true;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.textColor = pubvar.myBlue;
		GUI.Label (new Rect (0, 338, pubvar.baseW, 35), pubvar.myMsg, guiStyle);
	
		guiStyle.fontSize = 30;
		guiStyle.normal.textColor = pubvar.mycolor6;
		guiStyle.alignment = TextAnchor.MiddleLeft;
		// This is likewise the skin's own button style, which is why the font size is set back to
		// 30 after the smaller help button.
		guiStyle3 = GUI.skin.button;
		guiStyle3.fontSize = 30;
		guiStyle3.alignment = TextAnchor.MiddleCenter;
		if (GUI.Button (new Rect (90, 600, 200, 50), pubvar.StrTable [8],guiStyle3)) {
				// Preferences are written before the fields are overwritten with the demo values,
				// so the typed email is stored; the password is kept only when savePwdToggle is
				// non-zero, otherwise its key is removed.
				PlayerPrefs.SetString ("PlayerEmail", pubvar.stringOfEmail);
				PlayerPrefs.SetInt ("SavePwd", savePwdToggle);
				if (savePwdToggle != 0) {
						PlayerPrefs.SetString ("stringOfPwd", pubvar.stringOfPwd);
				} else {
						PlayerPrefs.DeleteKey ("stringOfPwd");
				}
				// Marks the session as logged in and loads the test selection scene without any
				// server request.
				pubvar.xmode = 0;
				pubvar.LoginSuccessFlag = 1;
				pubvar.stringOfEmail = "Demo";
				pubvar.stringOfPwd = "Demo";
				pubvar.anaFlag = true;
				pubvar.upLoadFlag = false;
				Application.LoadLevel ("selecttestScene");
		}
		guiStyle3.fontSize = 22;
		if (GUI.Button (new Rect (305, 600, 200, 50), pubvar.StrTable [171],guiStyle3)) {
				Application.OpenURL (pubvar.HelpBaseAddr);
		}
		guiStyle3.fontSize = 30;
		if (GUI.Button (new Rect (519, 600, 200, 50), pubvar.StrTable [9],guiStyle3)) {
				Application.LoadLevel ("CopyrightScene");
		}
		if (GUI.Button (new Rect (734, 600, 200, 50), pubvar.StrTable [10],guiStyle3)) {
				Application.OpenURL (pubvar.serverBaseAddr);
		}
		guiStyle.normal.textColor = pubvar.mycolor7;
		guiStyle.fontSize = 10;
		guiStyle.alignment = TextAnchor.MiddleCenter;
		string s1 = "GRE®, TOEIC®, TOEFL® are either registered trademarks or trademarks of ETS®(Educational Testing Service).\n";
		s1 += "IELTS® is the trademark of British Council, IELTS Australia Pty Ltd, and Cambridge Assessment English.\n";
		s1 += "All Logos or trademarks mentioned above or on Brightfield softwares belong to their respective owners.";
		GUI.Label (new Rect (0, 665, pubvar.myScreenW, 60), s1, guiStyle);
		// Substring(8, 4) needs VerStr to be at least 12 characters long, or it throws.
		string s2 = "Copyright © 2013~" + pubvar.VerStr.Substring (8, 4) + " All rights reserved. " + pubvar.myCmpNm + "(Brightfield Tutoring Studio) Inc.";
		s2 += "\n" + pubvar.VerStr;
		guiStyle.fontSize = 20;
		GUI.Label (new Rect (0, 690, pubvar.myScreenW, 90), s2, guiStyle);
		
	}
	//voice reader
	private IEnumerator PlaySingleSound ()
	{

		// Each F10 press adds its own AudioSource, so clips can overlap, and each coroutine
		// removes only its own. If the clip is not found, Resources.Load returns null and reading
		// its length throws.
		AudioSource yaudio = (AudioSource)gameObject.AddComponent ("AudioSource");
		string soundFile = "How are you doing today";
		yaudio.clip = (AudioClip)Resources.Load ("voices/" + soundFile);
		yaudio.Play ();
		yield return new WaitForSeconds(yaudio.clip.length);
		Destroy(yaudio);

	}
	
	
}
