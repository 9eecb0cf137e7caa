/*
 * At Start, moves this object to the z of the nearest UICamera among its parents, keeping x and y;
 * with none found it stays where it is.
 */
using UnityEngine;

public class PaddingUI : MonoBehaviour {
	void Start() {
		UICamera camera = NGUITools.FindInParents<UICamera>(gameObject);
		if (camera) {
			Vector3 position = transform.position;
			position.z = camera.transform.position.z;
			transform.position = position;
		}
	}
}
