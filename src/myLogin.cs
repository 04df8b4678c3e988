/*
 * Checks a login against a web server, writing results into static pubvar fields, with
 * pubvar.myMsg holding the status text. The class is not a MonoBehaviour, so Unity never calls its
 * Start or Update, and LoginToDB has to be run through some MonoBehaviour's StartCoroutine. In lab
 * mode (xmode 2) it first checks a second account and a certificate record. It then parses the
 * user record and server clock, matches the password, checks date, time and usage limits, and asks
 * chkNumOnLine whether one more user may be online.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class myLogin
{
	public string inputUserName;
	private string DBreturnStr = string.Empty;
	private string DBreturnStr2 = string.Empty;
	private string DBreturnGetCertStr = string.Empty;
	private string DBreturnInvigilator = string.Empty;
	private string deadlinedate = string.Empty;
	private string deadlinetime = string.Empty;
	public string[] rntstr;
	public string[] rntCert;

	
	private string xcertscodeid;
	private string xdateStart;
	private string xdateEnd;
	private string xtimeStart;
	private string xtimeEnd;
	private string xauthCode;
	private int xmaxQty;
	private string myHaveReadIt;
	private static Dictionary <string ,int > ifFinalWriting;
	private static Dictionary <string ,int > ifFinalSpeaking;
	private static Dictionary <string ,int > ifFinalSpeakingAndWriting;
		
	// Use this for initialization
	void Start(){}
	
	// Update is called once per frame
	void Update(){}
	public IEnumerator LoginToDB (string username)
	{
		 
		WWWForm form = new WWWForm ();
		form.AddField ("email", username);
		
		// Both requests begin as soon as they are built, so they run while the lab checks below
		// wait on their own requests.
		WWW www = new WWW (pubvar.LoginURL, form);
		WWW www2 = new WWW (pubvar.LoginURL2, form);
		// Check Invigilator
		if (pubvar.xmode == 2) {   //For Lab
			WWWForm form5 = new WWWForm ();
			form5.AddField ("email", pubvar.atxt2);
			WWW www3 = new WWW (pubvar.LoginURL, form5);
			yield return www3;
			if (www3.error != null) {
				pubvar.myMsg = pubvar.StrTable[71];
				yield break;
			}
			DBreturnInvigilator = www3.text;
			// A reply starting with '-' is an error code, and a '5' as second character picks a
			// different message. An empty reply makes this indexing throw.
			if (DBreturnInvigilator [0] == '-') {
				if (DBreturnInvigilator [1] == '5') {
						pubvar.myMsg = pubvar.StrTable [172];
				} else {
						pubvar.myMsg = pubvar.StrTable [15];
				}
				yield break;
			} else {
				// To get Certificate Data
				WWWForm form4 = new WWWForm ();
				form4.AddField ("xcert", pubvar.atxt1);
				WWW www4 = new WWW (pubvar.getCertURL, form4);
				yield return www4;
				DBreturnGetCertStr = www4.text;
				if (DBreturnGetCertStr [0] == '-') {
						pubvar.myMsg = pubvar.StrTable [15];
						yield break;
				} else {
						// Drops two characters from each end, then splits on commas. The loop
						// strips the first and last character of every field except the final two,
						// so with eight fields, indexes 6 and 7 stay as they are and must be bare
						// integers for int.Parse.
						DBreturnGetCertStr = DBreturnGetCertStr.Substring (2, DBreturnGetCertStr.Length - 4);
						rntCert = DBreturnGetCertStr.Split (","[0]);  //Get next table values, using "," as our seperator 
						for (int i=0; i<rntCert.Length - 2; i++) {
								rntCert [i] = rntCert [i].Substring (1, rntCert [i].Length - 2);
						}
						xcertscodeid = rntCert [0];
						// Turns a 'YYYY-MM-DD' field into 'YYYYMMDD' by taking characters 0-3, 5-6
						// and 8-9, the form used in the comparisons below.
						xdateStart = rntCert [1].Substring (0, 4) + rntCert [1].Substring (5, 2) + rntCert [1].Substring (8, 2);
						if (xdateStart.Length == 0) {
								pubvar.myMsg = pubvar.StrTable [13];
								yield break;
						}
						xdateEnd = rntCert [2].Substring (0, 4) + rntCert [2].Substring (5, 2) + rntCert [2].Substring (8, 2);
						xtimeStart = rntCert [3];
						xtimeEnd = rntCert [4];
						xauthCode = rntCert [5];
						xmaxQty = int.Parse (rntCert [6]);
						pubvar.xusedQty = int.Parse (rntCert [7]);
				}
			}
		}
		//So for Tablet pubvar.xmode=0  for Lab pubvar.xmode=2
		yield return www;
		
		if (www.error != null) {
			pubvar.myMsg = pubvar.StrTable[71];
			yield break;
		}
		yield return www2;
		// The clock reply is read up to index 14 below, so a reply shorter than 15 characters
		// counts as a failure.
		if (www2.error != null || www2.text.Length < 15) {
			pubvar.myMsg = pubvar.StrTable[71];
			yield break;
		}

		
		DBreturnStr = www.text ;
		DBreturnStr2 = www2.text;
		
		// The date is the first eight characters; the time is rebuilt from characters 9-14, so
		// 'HHMMSS' there becomes 'HH:MM:SS'.
		pubvar.myServerDate=DBreturnStr2.Substring(0,8);
		pubvar.myServerTime=DBreturnStr2.Substring(9,2)+":"+DBreturnStr2.Substring(11,2)+":"+DBreturnStr2.Substring(13,2);
			
		if (DBreturnStr [0] == '-') {
			if(DBreturnStr [1] == '5'){
				pubvar.myMsg = pubvar.StrTable[16];
			}else{
				pubvar.myMsg = pubvar.StrTable[15];
			}
		} else {
			// Same unwrapping as the certificate reply, but split on ';', and every field loses
			// its first and last character, so each must be at least two characters long.
			DBreturnStr = DBreturnStr.Substring(2, DBreturnStr.Length-4);
			rntstr = DBreturnStr.Split(";"[0]);
			for(int i=0;i<rntstr.Length;i++ ){
				rntstr[i] = rntstr[i].Substring(1,rntstr[i].Length-2);
			}
			pubvar.myPermit_ID = rntstr[7];
			pubvar.myUserName =rntstr[9];
			if(rntstr[12]==string.Empty || rntstr[12]==null){rntstr[12]="0";}
			if(rntstr[13]==string.Empty || rntstr[13]==null){rntstr[13]="0";}
			pubvar.myEngLastNm= rntstr[10];
			pubvar.myEngFirstNm= rntstr[11];
			pubvar.myNmFmt = rntstr[12];
			myHaveReadIt = rntstr[13];
			if(pubvar.atxt1 == string.Empty ){
				
			}else if(pubvar.xmode==0){
				rntstr[4]="000000000000000000000000000000";
			}
			if (rntstr[1] == pubvar.stringOfPwd) {
				pubvar.myMsg = pubvar.StrTable[18];
				// The auth string must be exactly 30 characters, since index 29 is read below.
				if(rntstr[4].Length != 30){
			    	pubvar.myMsg = pubvar.StrTable[154];
					yield break;}
				if(pubvar.xmode==2){
					// Fixed-width 'YYYYMMDD' strings compare in date order, so this rejects a
					// server date outside the inclusive start-to-end range. Any failed lab check
					// drops to mode 1 and clears atxt1.
					if(string.Compare(pubvar.myServerDate,xdateStart)<0 || string.Compare(xdateEnd,pubvar.myServerDate)<0){
						pubvar.myMsg = pubvar.StrTable[19]+ xdateStart+"~"+xdateEnd+".";
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode=1;
						yield break;
					} 
					// Times are compared as strings, which orders them correctly when both sides
					// use the zero-padded 'HH:MM:SS' form.
					if(string.Compare(pubvar.myServerTime,xtimeStart)<0 || string.Compare(xtimeEnd,pubvar.myServerTime)<0){
						pubvar.myMsg = pubvar.StrTable[20] +xtimeStart+"~"+xtimeEnd+".";
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode=1;
						yield break;
					}
					// Usage is full once the used count reaches the maximum; for example, a
					// maximum of 10 with 10 used is rejected.
					if(xmaxQty <= pubvar.xusedQty){
						pubvar.myMsg = pubvar.StrTable[21] +xmaxQty+ pubvar.StrTable[22];
						xauthCode = "000000000000000000000000000000";
						pubvar.atxt1 = string.Empty;
						pubvar.xmode=1;
						yield break;
					}
					// The certificate's auth code replaces the user's, and the usage count is
					// raised only in pubvar.
					rntstr[4] = xauthCode;
					pubvar.xusedQty++;
				}
				deadlinedate =rntstr[2].Substring(0,4)+rntstr[2].Substring(5,2)+rntstr[2].Substring(8,2);
				deadlinetime =DBreturnStr2.Substring(9,6);
				if(pubvar.xmode==2){
					deadlinedate = xdateEnd;}
				if(pubvar.xmode!=1){
					pubvar.myMsg =pubvar.StrTable[23]; }
				// authBit is treated as 1-based, so an authBit of 1 reads index 0.
				string tmp1 = rntstr[4].Substring(pubvar.authBit-1, 1);
				string tmp2 = rntstr[4].Substring(27, 1);
				string tmp3 = rntstr[4].Substring(2, 1);
				pubvar.PKAuth = rntstr [4].Substring (29, 1);
				string tmpOS = rntstr[4].Substring(0, 1);
				string tmpTcScTstLrn = rntstr[4].Substring(1, 1);
				pubvar.checksum = int.Parse(rntstr[5]);
				pubvar.myMsg = pubvar.StrTable[24];
				// If field 3 is not an integer, the online count is taken as 9.
				if(int.TryParse(rntstr[3], out pubvar.numOnLine))
				{  //can be parsed as an integer
				} else {
					pubvar.numOnLine=9;
				}
				// On success the online count is raised for this session, the login flags are set
				// and the next scene loads.
				if(chkNumOnLine(tmp2)==true){
					pubvar.numOnLine++;
					pubvar.myMsg =pubvar.StrTable[25]+pubvar.myUserName;
					pubvar.LoginSuccessFlag = 1;
					pubvar.anaFlag = true;
					pubvar.upLoadFlag = false;
					pubvar.yusedQtyFlag=0;
					Application.LoadLevel("selecttestScene");
				} else {
					pubvar.myMsg = pubvar.StrTable[26];
				}
			} else {
				pubvar.myMsg = pubvar.StrTable[30];
				
			}
			
		}
	}
		
	
	/// <summary>
	/// Returns true only when tmp1 contains one of the first four pubvar.authCode entries, tmpOS
	/// matches the running platform and tmpTcScTstLrn is not '2'. An OS code other than 0-3 or z
	/// leaves the result false, while an unlisted machine code leaves it true.
	/// </summary>
	bool chkAuthCode(string tmp1,string tmpTcScTstLrn,string tmpOS){
		bool flag=false;
		if(tmp1.Contains (pubvar.authCode[0])
		   || tmp1.Contains (pubvar.authCode[1])
		   || tmp1.Contains (pubvar.authCode[2])
		   || tmp1.Contains (pubvar.authCode[3]))
		{
			//Decode On which OS? 0=Windows,1=Android,2=Mac,3=iPhone,z=ALL
			{switch(tmpOS){
				case "0": 
				if (Application.platform == RuntimePlatform.WindowsPlayer 
				    || Application.platform == RuntimePlatform.WindowsEditor
				    || Application.platform == RuntimePlatform.WindowsWebPlayer) {
					flag=true;}
					break;
				case "1":
					if (Application.platform == RuntimePlatform.Android){
						flag=true;}
					break;
				case "2":
					if (Application.platform == RuntimePlatform.OSXPlayer
					    || Application.platform == RuntimePlatform.OSXEditor
					    || Application.platform == RuntimePlatform.OSXDashboardPlayer) {
						flag=true;}
					break;
				case "3":
					if (Application.platform == RuntimePlatform.IPhonePlayer) {
						flag=true;}
					break;
				case "z":
					flag=true;
					break;
				}
				//Decode Machinetype 0=PAD,1=PC,2=MB(smart mobile phone,no pad!),z=ALL
				if(flag==true){
				switch(tmpTcScTstLrn){
					case "0": 
						flag=true;
						break;
					case "1":
						flag=true;
						break;
					case "2":
						flag=false;
						break;
					case "z":
						flag=true;
						break;
					}
				}else{
					flag=false;
				}
			}
		}else{
			flag=false;
		}
		return flag;
	}
	/// <summary>
	/// Maps the code to a limit on pubvar.numOnLine: '0' allows fewer than 5, '1' to '9' allow
	/// fewer than 50 times the digit, and 'a' to 'y' continue from 500 to 1700 in steps of 50. 'z'
	/// has no limit. For example, '3' passes at 149 but not at 150, and any other code returns
	/// false.
	/// </summary>
	bool chkNumOnLine(string tmp2){
		bool flag=false;
		switch(tmp2){
		case "0": 
			if(pubvar.numOnLine<5){
				flag=true;}
			break;
		case "1":
			if(pubvar.numOnLine<50){
				flag=true;}
			break;
		case "2":
			if(pubvar.numOnLine<100){
				flag=true;}
			break;
		case "3":
			if(pubvar.numOnLine<150){
				flag=true;}
			break;
		case "4":
			if(pubvar.numOnLine<200){
				flag=true;}
			break;
		case "5":
			if(pubvar.numOnLine<250){
				flag=true;}
			break;
		case "6":
			if(pubvar.numOnLine<300){
				flag=true;}
			break;
		case "7":
			if(pubvar.numOnLine<350){
				flag=true;}
			break;
		case "8":
			if(pubvar.numOnLine<400){
				flag=true;}
			break;
		case "9":
			if(pubvar.numOnLine<450){
				flag=true;}
			break;
		case "a":
			if(pubvar.numOnLine<500){
				flag=true;}
			break;
		case "b":
			if(pubvar.numOnLine<550){
				flag=true;}
			break;
		case "c":
			if(pubvar.numOnLine<600){
				flag=true;}
			break;
		case "d":
			if(pubvar.numOnLine<650){
				flag=true;}
			break;
		case "e":
			if(pubvar.numOnLine<700){
				flag=true;}
			break;
		case "f":
			if(pubvar.numOnLine<750){
				flag=true;}
			break;
		case "g":
			if(pubvar.numOnLine<800){
				flag=true;}
			break;
		case "h":
			if(pubvar.numOnLine<850){
				flag=true;}
			break;
		case "i":
			if(pubvar.numOnLine<900){
				flag=true;}
			break;
		case "j":
			if(pubvar.numOnLine<950){
				flag=true;}
			break;
		case "k":
			if(pubvar.numOnLine<1000){
				flag=true;}
			break;
		case "l":
			if(pubvar.numOnLine<1050){
				flag=true;}
			break;
		case "m":
			if(pubvar.numOnLine<1100){
				flag=true;}
			break;
		case "n":
			if(pubvar.numOnLine<1150){
				flag=true;}
			break;
		case "o":
			if(pubvar.numOnLine<1200){
				flag=true;}
			break;
		case "p":
			if(pubvar.numOnLine<1250){
				flag=true;}
			break;
		case "q":
			if(pubvar.numOnLine<1300){
				flag=true;}
			break;
		case "r":
			if(pubvar.numOnLine<1350){
				flag=true;}
			break;
		case "s":
			if(pubvar.numOnLine<1400){
				flag=true;}
			break;
		case "t":
			if(pubvar.numOnLine<1450){
				flag=true;}
			break;
		case "u":
			if(pubvar.numOnLine<1500){
				flag=true;}
			break;
		case "v":
			if(pubvar.numOnLine<1550){
				flag=true;}
			break;
		case "w":
			if(pubvar.numOnLine<1600){
				flag=true;}
			break;
		case "x":
			if(pubvar.numOnLine<1650){
				flag=true;}
			break;
		case "y":
			if(pubvar.numOnLine<1700){
				flag=true;}
			break;
		case "z":
			flag=true;
			break;
		}
		return flag;
	}
	
}
