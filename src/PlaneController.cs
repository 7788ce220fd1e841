/*
 * Applies ScaleController's object scaling to this transform once at start.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {

	private void Start () {
		ScaleController.setGameObjectScale(transform);
	}	
}
