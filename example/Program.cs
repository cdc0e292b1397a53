// Does the host's part: builds the arena in code, as the scene would, and plays it from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	static GameObject At (string tag, float x, float z) {
		GameObject o = new GameObject (tag);
		o.transform.position = new Vector3 (x, 0.5f, z);
		return o;
	}

	public static void Arena () {
		// Goal and ninja are built as templates for the scripts below; Engine.objects.Clear then
		// drops them, and everything created before it, from the scene, so the clear has to come
		// before the first scene object.
		GameObject goal = new GameObject ("Goal"), ninja = new GameObject ("Ninja");
		goal.AddComponent<Renderer> ();
		goal.AddComponent<Collider> ();
		goal.AddComponent<GoalScript> ();
		ninja.AddComponent<Renderer> ();
		Engine.objects.Clear ();	// the prefabs stay out of the scene
		new GameObject ().AddComponent<FloorScript> ();
		GameObject net = At ("Net", 0, -6);
		net.AddComponent<NetScript> ();
		net.AddComponent<Collider> ();
		// Three spawn points at x -10, 0 and 10, z 10; tagged Untagged, so Main's output leaves
		// them out.
		Transform[] points = new[] { -10, 0, 10 }.Select (x => At ("Untagged", x, 10).transform).ToArray ();
		// Engine.All<Text> lists texts in creation order, so the output and the tests see score,
		// timer, ball score.
		Text score = new GameObject ().AddComponent<Text> (), timer = new GameObject ().AddComponent<Text> (), ballScore = new GameObject ().AddComponent<Text> ();
		GameObject gameOver = new GameObject ().AddComponent<Animator> ().gameObject;

		GameObject player = At ("Player", 0, 0);
		player.AddComponent<Renderer> ();
		player.AddComponent<Collider> ();
		player.AddComponent<Rigidbody> ();
		PlayerController controller = player.AddComponent<PlayerController> ();
		controller.speed = 1000;
		controller.scoreText = score;
		controller.timerText = timer;
		controller.child = ninja;
		controller.goal = goal;
		controller.spawnPoints = points;
		controller.gameOverScreen = gameOver;

		GameObject ball = At ("Ball", 14, 0);
		ball.AddComponent<Collider> ();
		BallScript ballScript = ball.AddComponent<BallScript> ();
		ballScript.scoreText = ballScore;
		ballScript.body = ninja;
		ballScript.goal = goal;
		ballScript.spawnPoints = points;
	}

	public static void Main () {
		// LoadLevel clears the scene and calls Arena, and any later LoadLevel (0) rebuilds it the
		// same way.
		Application.levels[0] = Arena;
		Application.LoadLevel (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// d minus a, and w minus s: the line "w d" gives horizontal 1 and vertical 1, while
			// both or neither of a pair give 0.
			Input.horizontal = (words.Contains ("d") ? 1 : 0) - (words.Contains ("a") ? 1 : 0);
			Input.vertical = (words.Contains ("w") ? 1 : 0) - (words.Contains ("s") ? 1 : 0);
			Input.space = words.Contains ("space");
			// The last all-digit word is the step count, else 1: "space 5" steps five times, with
			// Space down only in the first step, because Step clears it.
			int steps = words.Where (w => w.All (char.IsDigit)).Select (int.Parse).DefaultIfEmpty (1).Last ();
			for (int i = 0; i < steps; i++)
				Engine.Step ();
			Console.WriteLine (string.Join (" | ", Engine.All<Text> ().Select (t => t.text)
				.Concat (Engine.objects.Where (o => o.tag != "Untagged").Select (o => o.tag + " " + o.transform.position))
				.Concat (Engine.All<Animator> ().Select (a => a.trigger).Where (t => t != null))));
		}
	}
}
