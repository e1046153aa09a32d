// Stand-in for NGUI's UIDraggablePanel and the game's centring helper UICenterOnChild2 (plug-in not here).
using UnityEngine;

// a scrolled panel: its own position moves; its children are the pages
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();
	public OnDragFinished onDragFinished;
	internal Vector3 scale = new Vector3(1f, 0f, 0f); // the panel moves along x
	internal Vector3 start;

	void Awake() => start = transform.localPosition;
	public void MoveRelative(Vector3 relative) => transform.localPosition += relative;
	public void ResetPosition() => transform.localPosition = start;
	void OnDrag(Vector2 delta) => MoveRelative(Vector3.Scale(delta, scale));
	void OnPress(bool pressed) { if (!pressed) onDragFinished?.Invoke(); }
}

// when a drag ends: centres the child nearest the panel's centre, `No` = its index, then `Change`
public class UICenterOnChild2 : MonoBehaviour
{
	public int No;
	public event System.Action Change;
	UIDraggablePanel drag => GetComponent<UIDraggablePanel>();

	void OnEnable() => drag.onDragFinished = Recenter;

	void Recenter()
	{
		Vector3 at = transform.localPosition - drag.start, best = Vector3.zero;
		float nearest = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			var off = at + transform.GetChild(i).localPosition;
			if (Vector3.Scale(off, drag.scale).magnitude >= nearest) continue;
			nearest = Vector3.Scale(off, drag.scale).magnitude;
			best = off; No = i;
		}
		drag.MoveRelative(-Vector3.Scale(best, drag.scale));
		Change?.Invoke();
	}
}
