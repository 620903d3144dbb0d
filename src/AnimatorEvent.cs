/*
 * Spawns an effect through GameManager from an encoded string and positions it, and stops the most
 * recently spawned effect.
 */
using UnityEngine;
using DG.Tweening;

public class AnimatorEvent : MonoBehaviour
{

	/// <summary>
	/// s has the form name,childPath,x_y_z. The effect spawns under the grandparent at the parent's
	/// position. It is then reparented to the child found by childPath, or kept on the grandparent
	/// when the path is empty, and placed at the parsed local offset.
	/// </summary>
	private void PlayEffect(string s)
	{
		if (s != "") {
			string[] sa = s.Split (','); 
			string name = sa [0];
			string[] pos = sa [2].Split ('_');
			Transform parent = this.transform.parent;
			Transform newparent = parent.parent;
			if (sa [1] != "") {
				newparent = YHUtils.FindComponent<Transform>(this.gameObject,sa [1]);
			}

			Vector3 v = new Vector3 (float.Parse (pos [0]), float.Parse (pos [1]), float.Parse (pos [2]));
			Transform t = GameManager.getInstance ().PlayEffectEffect (name, parent.parent, parent.position, 10.0f, true);
			t.parent = newparent;
			t.localPosition = v;
		}
	}
	private void StopLastEffect()
	{
		GameManager.getInstance ().StopLastEffectEffect ();
	}
}
