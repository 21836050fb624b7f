/*
 * Marks this object's position in the editor view with a wire sphere of adjustable size and color.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour {
	public float gizmoSize=0.3f;
	public Color gizmoColor=Color.yellow;

	void OnDrawGizmos(){
		Gizmos.color = gizmoColor;
		Gizmos.DrawWireSphere(transform.position, gizmoSize);
	}
}
