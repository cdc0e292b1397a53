using UnityEngine;

public class GoalScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	// Alpha 40 of 255 shows only if the material's shader supports transparency.
	Color color = new Color32(200,5,10,40);
	transform.gameObject.renderer.material.color = color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
