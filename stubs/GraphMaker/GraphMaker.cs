// Stand-in for Graph Maker, the graph package bought for Unity, which cannot be had here: it keeps
// the settings and the series that bargraph6 gives it; drawing them is the engine's and is not rebuilt.
using UnityEngine;
using System.Collections.Generic;

public class WMG_Axis_Graph : MonoBehaviour
{
	public enum graphTypes { line, bar_side }
	public enum orientationTypes { vertical, horizontal }
	public enum labelTypes { ticks }

	public graphTypes graphType;
	public orientationTypes orientationType;
	public labelTypes xLabelType;
	public string graphTitleString = string.Empty;
	public string yAxisTitleString = string.Empty;
	public Vector2 graphTitleOffset;
	public Vector2 xAxisTitleOffset;
	public float autoAnimationsDuration;
	public float barWidth;
	public float axisWidth;
	public float yAxisMaxValue;
	public float yAxisMinValue;
	public float xAxisMaxValue;
	public float xAxisMinValue;
	public bool SetXLabelsUsingMaxMin;
	public int yAxisNumTicks;
	public int xAxisNumTicks;
	public bool hideYTicks;
	public bool hideYLabels;
	public WMG_Legend legend = new WMG_Legend ();
	public List<WMG_Series> lineSeries = new List<WMG_Series> ();

	public WMG_Series addSeries ()
	{
		WMG_Series series = new WMG_Series ();
		lineSeries.Add (series);
		return series;
	}

	public void deleteSeries ()
	{
		if (lineSeries.Count > 0)
			lineSeries.RemoveAt (lineSeries.Count - 1);
	}

	public void changeSpriteParent (GameObject child, GameObject parent)
	{
		child.transform.parent = parent.transform;
	}

	public void changeSpritePositionTo (GameObject obj, Vector3 position)
	{
		obj.transform.localPosition = position;
	}
}

public class WMG_Series
{
	public string seriesName = string.Empty;
	public Color pointColor;
	public float lineScale;
	public List<Vector2> pointValues = new List<Vector2> ();
}

public class WMG_Legend
{
	public enum legendTypes { Right, Bottom }

	public legendTypes legendType;
	public float legendEntryWidth;
	public float legendEntryHeight;
	public float offsetY;
	public float legendEntrySpacing;
	public int numRowsOrColumns;
	public bool hideLegend;
}
