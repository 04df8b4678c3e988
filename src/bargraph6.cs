using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds a horizontal side-by-side bar chart of six scores from a prefab when the scene starts,
/// and offers a button that leaves for FinalScoreScene.
/// </summary>
public class bargraph6 : MonoBehaviour 
{
	#region Public variables

	private WaitForSeconds waitTime;
	public GameObject graphPrefab;
	public WMG_Axis_Graph graph;
	public GUISkin testGUIskin;
	#endregion
	void Start () 
	{
		// Instantiate the graph.
		GameObject graphGO = (GameObject) GameObject.Instantiate(graphPrefab);
		graph = graphGO.GetComponent<WMG_Axis_Graph>();
		
		// Instantiated prefab's parent is auto set to the canvas.
		// To set it to a different canvas, or to another game object, use this function:
		graph.changeSpriteParent(graphGO, this.gameObject);
		
		// Sprite is auto centered to canvas.
		// Static function allows sprite to be moved without changing anchors or pivot
		// Drag and drop graph_prefab_template onto your scene to use the gui drag-and-drop tool which allows sprite anchoring, pivoting, etc.
		graph.changeSpritePositionTo(graphGO, new Vector3(0,0,0));
		
		// Adjust title Y offset
		graph.graphTitleOffset = new Vector2(0, 25);
		
		
		
		// Adjust default animation duration
		graph.autoAnimationsDuration = 1;
		
		// Increase scale of graph, mainly for presentation
		graph.transform.localScale = new Vector3(2.3f, 2.3f, 1);
		
		// Allocated once here and reused by setUpLegend, so the legend coroutine allocates no wait
		// object of its own.
		waitTime = new WaitForSeconds(2);
		StartCoroutine (setUpGraph());

	}

	
	void OnGUI(){
		GUI.skin = testGUIskin;
		// The button is one eighth of myScreenW wide, with its right edge 45 px from myScreenW and
		// its bottom 30 px above the screen bottom. For example, myScreenW 1280 gives width 160 at
		// x = 1280 - 205 = 1075.
		if(GUI.Button(new Rect(pubvar.myScreenW-(pubvar.myScreenW/8+45), Screen.height-80, (pubvar.myScreenW/8), 50),pubvar.StrTable[0])){
			Application.LoadLevel("FinalScoreScene");
		}
	}

	/// <summary>
	/// The short wait lets at least one frame pass after Start before the graph is configured.
	/// </summary>
	IEnumerator setUpGraph()
	{
		//Graph Values
		//---------------------------------
		yield return new WaitForSeconds (0.01f);
		graph.graphTitleString = pubvar.PVQC_graphTitle (pubvar.myTitle2);
		graph.yAxisTitleString = pubvar.StrTable [197];
		
		graph.xAxisTitleOffset = new Vector2(165, -35);
		
		graph.graphType =  WMG_Axis_Graph.graphTypes.bar_side;
		
		graph.orientationType = WMG_Axis_Graph.orientationTypes.horizontal;
		
		graph.barWidth = 50;
		
		// Thickness of axis lines
		graph.axisWidth = 1;
		
		// Max and min ranges for axes
		graph.yAxisMaxValue = 100;
		graph.yAxisMinValue = 0;
		// A 1..4 range with 4 ticks puts one tick on each integer. Every series below places its
		// single bar at x = 1.
		graph.xAxisMaxValue = 4;
		graph.xAxisMinValue = 1;
		
		// Label Settings
		graph.xLabelType = WMG_Axis_Graph.labelTypes.ticks;
		graph.SetXLabelsUsingMaxMin = true;
		graph.yAxisNumTicks = 5;
		graph.xAxisNumTicks = 4;
		graph.hideYTicks = true;
		graph.hideYLabels = true;
		
		// Empty out series in graph prefab so that new data points aren't added onto old ones 
		graph.deleteSeries();
		graph.deleteSeries();
		
		//
		// Add series with the scores on x,y axis
		//
		addSeriesWithData();
		
		//---------------------------------
		StartCoroutine(setUpLegend());
	}
	
	/// <summary>
	/// Everything is set before the yield, so the legend is configured as soon as the coroutine
	/// starts. Nothing runs after the wait.
	/// </summary>
	IEnumerator setUpLegend(){
		// Change location, colors, width, and show legend
		graph.legend.legendType = WMG_Legend.legendTypes.Bottom;
		graph.legend.legendEntryWidth = 65;
		graph.legend.legendEntryHeight = 14;
		graph.legend.offsetY = 60;
		graph.legend.legendEntrySpacing = 5;
		graph.legend.numRowsOrColumns = 2;
		
		graph.legend.hideLegend = false;

		yield return waitTime;
		
		//---------------------------------
		

	}
	
	// Populate graph with the scores for our series
	void addSeriesWithData(){
		// Add Listening series;
		WMG_Series series = graph.addSeries();
		series.lineScale = 0.1f;
		series.pointColor = new Color(1, 0, 0, 1);
		// Legend names are the first three characters of each title, so testTitles[1..6] must each
		// hold at least three characters or Substring throws.
		series.seriesName = pubvar.testTitles[1].Substring(0,3);
		List<Vector2> lPoints = new List<Vector2>();
		// Only indices 1..6 of testTitles and grphScores are read, so both arrays need at least
		// seven entries.
		lPoints.Add( new Vector2(1, pubvar.grphScores[1]) );
		
		series.pointValues = lPoints;
		
		// Add reading series
		series = graph.addSeries();
		series.pointColor = new Color(0, 1, 0, 1);	
		series.seriesName = pubvar.testTitles[2].Substring(0,3);
		List<Vector2> rPoints = new List<Vector2>();
		rPoints.Add( new Vector2(1, pubvar.grphScores[2]) );
		
		series.pointValues = rPoints;
		
		// Add Speaking series
		series = graph.addSeries();
		series.pointColor = new Color(0, 0, 1, 1);
		series.seriesName = pubvar.testTitles[3].Substring(0,3);
		List<Vector2> sPoints = new List<Vector2>();
		sPoints.Add( new Vector2(1, pubvar.grphScores[3] ) );
		
		series.pointValues = sPoints;
		
		// Add Writing series
		series = graph.addSeries();
		series.pointColor = new Color(1, 1, 0, 1);
		series.seriesName = pubvar.testTitles[4].Substring(0,3);
		List<Vector2> wPoints = new List<Vector2>();
		wPoints.Add( new Vector2(1, pubvar.grphScores[4] ) );
		
		series.pointValues = wPoints;
		
		// Add Speaking and Writing series
		series = graph.addSeries();
		series.pointColor = new Color(1, 0, 1, 1);
		series.seriesName = pubvar.testTitles[5].Substring(0,3);
		List<Vector2> swPoints = new List<Vector2>();
		swPoints.Add( new Vector2(1, pubvar.grphScores[5] ) );
		
		series.pointValues = swPoints;
		
		// Add OPI series
		series = graph.addSeries();
		series.pointColor = new Color(0, 1, 1, 1);
		series.seriesName = pubvar.testTitles[6].Substring(0,3);
		List<Vector2> oPoints = new List<Vector2>();
		oPoints.Add( new Vector2(1, pubvar.grphScores[6] ) );
		series.pointValues = oPoints;
	}
}
