/*
 * Scores trigger contacts: touching a Goal replaces it at a random spot, spawns the body prefab
 * and adds 10, while touching a Player adds 1. The static score resets in Start and is shown each
 * physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallScript : MonoBehaviour {

	public Text scoreText;
	public Text timerText;
	public static int score;
	public GameObject body;
	public GameObject goal;  
	public Transform[] spawnPoints; 
	
	// Use this for initialization
	void Start () 
	{
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Goal")
		{
			Destroy (other.gameObject);	// the touched goal goes
			// Integer Range excludes the maximum, so x and z fall in -14..13.
			Instantiate(goal, new Vector3(Random.Range(-14, 14), 1, Random.Range(-14, 14)), Quaternion.identity);
			score += 10;
			// spawnPoints needs at least one entry.
			int randomIndex = Random.Range(0, spawnPoints.Length);
			Instantiate(body, spawnPoints[randomIndex].position, spawnPoints[randomIndex].rotation);
		}
		if (other.gameObject.tag == "Player")
		{
			score += 1;
		}
	}
	
	void FixedUpdate () 
	{
		scoreText.text = "Score: " + score.ToString();
	}
}
