using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Road layouts of the world map for MissionWorldItem: roadPosition[world sort - 1][area sort - 1]
/// holds the local positions of the road nodes from that area to the next one, and roadAngle the
/// z rotation of each node at the same indices. No layouts are listed here, so MissionWorldItem
/// finds no road and draws none.
/// </summary>
public static class RoadNodePosition
{
	public static readonly List<Vector2>[][] roadPosition = new List<Vector2>[0][];

	public static readonly List<int>[][] roadAngle = new List<int>[0][];
}
