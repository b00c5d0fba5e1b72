using UnityEngine;

public class PlayerMoveController : SpineAnim {
	public Vector4 edge;
	public Transform first;
	public Transform firstPlayer;
	public Transform body;

	// Picks the child transform that the body sprite lives under; null when there is no such child.
	public void SetBody(string name) {
		body = transform.Find(name);
	}
}
