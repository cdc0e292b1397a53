using UnityEngine;

/// <summary>
/// Empty behaviour; PlayerController detects the net through its "Net" tag.
/// </summary>
public class NetScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}		
}
