/*
 * Scales the canvas by Scale and fits its camera's orthographic size so the view covers at least
 * MinWidth by MinHeight canvas units, then sizes the canvas to match the view.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class CanvasScalerAdjust : MonoBehaviour
{
	public float Scale = 0.01f;
	public float MinWidth = 768;
	public float MinHeight = 1280;

	void Awake ()
	{
		ResetCamera ();
	}
  
	void ResetCamera ()
	{
		Camera UI = GetComponent<Canvas> ().worldCamera;
		transform.localScale = Vector3.one * Scale;
		Vector2 defaultS = (UI.ViewportToWorldPoint (new Vector2 (1, 1)) - UI.ViewportToWorldPoint (new Vector2 (0, 0)));

		// This gives canvas units per unit of orthographic size. For a 9:16 view that is (112.5,
		// 200), so the size becomes max(6.83, 6.4) and the canvas ends up 768×1365 after rounding.
		defaultS /= (UI.orthographicSize * Scale);

		UI.orthographicSize = Mathf.Max (MinWidth / defaultS.x, MinHeight / defaultS.y);

		//To fit the Canvas
		Vector2 sizeDelta = UI.ViewportToWorldPoint (new Vector2 (1, 1)) - UI.ViewportToWorldPoint (new Vector2 (0, 0));
		sizeDelta /= Scale;
		sizeDelta.x = (int)(sizeDelta.x + 0.5f);
		sizeDelta.y = (int)(sizeDelta.y + 0.5f);
		GetComponent<RectTransform> ().sizeDelta = sizeDelta;
	}
}
