// Stand-in for NGUI's layout classes (NGUI 3.x): UIGrid, UITable, UIScrollView and UICenterOnChild.
// Grids and tables place their active children in rows and columns; scroll views and centring keep their
// values (nothing is drawn or dragged here). Written from the project's callers.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the active children in cells, one line after another (maxPerLine cells a line, 0 for one line).
/// With sorted set, the children are ordered first by Sort, which subclasses override.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	bool mReposition;

	/// <summary>Set to lay the grid out again in this frame's LateUpdate.</summary>
	public bool repositionNow { get { return mReposition; } set { mReposition = value; } }

	public static int SortByName(Transform a, Transform b) { return string.Compare(a.gameObject.name, b.gameObject.name); }

	protected virtual void Sort(List<Transform> list) { list.Sort(SortByName); }

	void Start() { Reposition(); }

	void LateUpdate()
	{
		if (!mReposition) return;
		mReposition = false;
		Reposition();
	}

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) list.Add(child);
		if (sorted) Sort(list);
		for (int i = 0; i < list.Count; i++)
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i, across = maxPerLine > 0 ? i / maxPerLine : 0;
			Vector3 p = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * along, -cellHeight * across, 0f)
				: new Vector3(cellWidth * across, -cellHeight * along, 0f);
			p.z = list[i].localPosition.z;
			list[i].localPosition = p;
		}
	}
}

/// <summary>Places the active children in columns (0 for one row), each padding apart; children is the last laid-out list.</summary>
public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	readonly List<Transform> mChildren = new List<Transform>();

	public List<Transform> children
	{
		get
		{
			if (mChildren.Count == 0)
				foreach (Transform child in transform)
					if (child.gameObject.activeSelf) mChildren.Add(child);
			return mChildren;
		}
	}

	void Start() { Reposition(); }

	public void Reposition()
	{
		mChildren.Clear();
		List<Transform> list = children;
		for (int i = 0; i < list.Count; i++)
		{
			int col = columns > 0 ? i % columns : i, row = columns > 0 ? i / columns : 0;
			list[i].localPosition = new Vector3((cellWidth + padding.x) * col, -(cellHeight + padding.y) * row, list[i].localPosition.z);
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public delegate void OnDragNotification();

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool disableDragIfFits;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public OnDragNotification onDragFinished;

	/// <summary>Back to the start: the scroll bars at 0.</summary>
	public void ResetPosition()
	{
		if (horizontalScrollBar != null) horizontalScrollBar.value = 0f;
		if (verticalScrollBar != null) verticalScrollBar.value = 0f;
	}

	public void DisableSpring() { }
}

/// <summary>Keeps the child it was last asked to centre on.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	public void CenterOn(Transform target) { centeredObject = target != null ? target.gameObject : null; }
}
