using UnityEngine;
using UnityEngine.UI;

public class canvasCode : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Awake() {
		CanvasScaler scaler = GetComponent<CanvasScaler>();
		float widthRatio = Screen.width / scaler.referenceResolution.x;
		float heightRatio = Screen.height / scaler.referenceResolution.y;
		// A screen that is wider than the reference ratio matches height (1), and any other screen
		// matches width (0), so the canvas fits the tighter axis.
		scaler.matchWidthOrHeight = (widthRatio > heightRatio)?1:0;
	}
}
