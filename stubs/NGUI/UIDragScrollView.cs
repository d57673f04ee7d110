// Stands in for the NGUI UI kit (customised 3.x): UIDragScrollView, which passes presses and drags on an item to its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start() { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(transform); }
	void OnPress(bool pressed) { if (enabled && scrollView != null) scrollView.Press(pressed); }
	void OnDrag(Vector2 delta) { if (enabled && scrollView != null) scrollView.Drag(delta); }
}
