/*
 * Sorts grid children by their names read as integers, highest first; every name must be numeric,
 * or int.Parse throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILeagueHistoryGrid : UIGrid {

	protected static int SortByName (Transform a, Transform b)
	{
		if (a.name == null)
			return -1;
		if (b.name == null)
			return 1;
		return int.Parse(b.name) - int.Parse(a.name);
	}

	protected override void Sort (List<Transform> list)
	{
		list.Sort(SortByName);
	}
}
