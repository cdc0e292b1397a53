using UnityEngine;

/// <summary>
/// Empty behaviour; the floor only needs its collider and renderer in the scene.
/// </summary>
public class FloorScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
