using UnityEngine;

public class InstructionsScrolling : MonoBehaviour {
	
	public float step; // Initial step size
	
	// Update is called once per frame
	void Update () {
		// Rotation speed is frame-rate independent: degrees per second are 10 times step.
		transform.Rotate(Vector3.up, Time.deltaTime * 10 * step); // Scroll
	}
}
