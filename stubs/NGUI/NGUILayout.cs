// Stand-in for NGUI's layout helpers (UIGrid, UIScrollView, UICenterOnChild, NGUITools, UIFollowTarget): lays children out in cells, no rendering.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool hideInactive = true;

	void Start()
	{
		Reposition();
	}

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.SetParent(transform, false);
		Reposition();
	}

	/// <summary>
	/// Children always fill rows left to right from the top-left cell; NGUI's grid also offers
	/// vertical arrangement, pivots and sorting.
	/// </summary>
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			int column = maxPerLine > 0 ? i % maxPerLine : i;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = list[i].localPosition.z;
			list[i].localPosition = new Vector3(column * cellWidth, -row * cellHeight, z);
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// The body is empty, so the view never moves; NGUI's scroll view moves its content to the
	/// given drag amount.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
	}

	/// <summary>
	/// This does nothing here, whereas NGUI's scroll view returns to its starting position.
	/// </summary>
	public void ResetPosition()
	{
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;
	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		if (target == null) return;
		centeredObject = target.gameObject;
		if (onCenter != null) onCenter(centeredObject);
	}
}

public static class NGUITools
{
	public static void DestroyChildren(this Transform t)
	{
		List<GameObject> children = new List<GameObject>();
		for (int i = 0; i < t.childCount; i++) children.Add(t.GetChild(i).gameObject);
		foreach (GameObject go in children)
		{
			go.transform.SetParent(null);
			Object.Destroy(go);
		}
	}
}

public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	public Camera gameCamera;

	public virtual void Start()
	{
		if (gameCamera == null) gameCamera = Camera.main;
	}

	public void ViewUpdate()
	{
		if (target == null || gameCamera == null) return;
		Vector3 vp = gameCamera.WorldToViewportPoint(target.position);
		transform.localPosition = new Vector3((vp.x - 0.5f) * Screen.width, (vp.y - 0.5f) * Screen.height, 0f);
	}
}
