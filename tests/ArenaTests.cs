/*
 * Each test rebuilds the arena through Program.Arena, then drives it by setting positions, axes or
 * Space and calling Engine.Step, and checks the scene's tags and positions, the three texts and
 * the scores. The constructor runs before every test and loads level 0 afresh. Scores are static,
 * so tests that don't set them compare against values read first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// one class: the engine's state is static
public class ArenaTests {
	/// <summary>
	/// One step runs Start, so the goal is spawned and the texts are filled before a test begins.
	/// </summary>
	public ArenaTests () {
		Input.horizontal = Input.vertical = 0;
		Application.levels[0] = Program.Arena;
		Application.LoadLevel (0);
		Engine.Step ();
	}

	static GameObject[] All (string tag) { return Engine.objects.Where (o => o.tag == tag).ToArray (); }
	static Transform Find (string tag) { return All (tag)[0].transform; }
	static string[] Texts () { return Engine.All<UnityEngine.UI.Text> ().Select (t => t.text).ToArray (); }
	static Vector3[] Ninjas () { return All ("Ninja").Select (n => n.transform.position).ToArray (); }
	static Vector3[] Points () { return All ("Ball")[0].GetComponent<BallScript> ().spawnPoints.Select (p => p.position).ToArray (); }

	[Fact]
	public void StartColoursThePlayerAndSpawnsAGoal () {
		GameObject goal = Assert.Single (All ("Goal"));
		Vector3 at = goal.transform.position;
		Assert.Equal (new Color (47 / 255f, 207 / 255f, 207 / 255f, 1 / 255f), All ("Player")[0].renderer.material.color);
		Assert.Equal (new Color (200 / 255f, 5 / 255f, 10 / 255f, 40 / 255f), goal.renderer.material.color);
		Assert.True (at.x >= -13 && at.x <= 12 && at.z >= -13 && at.z <= 12);
		Assert.Equal (new[] { "Score: 0", "0.02", "Score: 0" }, Texts ());
	}

	[Fact]
	public void KeysRollThePlayer () {
		Input.horizontal = 1;
		Input.vertical = -1;
		Engine.Step ();
		Assert.True (Find ("Player").position.x > 0 && Find ("Player").position.z < 0);
	}

	[Fact]
	public void HudShowsScoreAndSeconds () {
		PlayerController.score = 30;
		// With the constructor's step that makes 50 steps of 0.02, so the timer reads 1 to three
		// places.
		for (int i = 0; i < 49; i++)
			Engine.Step ();
		Assert.Equal ("Score: 30", Texts ()[0]);
		Assert.Equal (1f, float.Parse (Texts ()[1]), 3);
	}

	[Fact]
	public void TouchingTheGoalScoresAndSpawnsANinja () {
		GameObject goal = All ("Goal")[0];
		int score = PlayerController.score;
		// A distance of 0 is below the radii sum of 1, so the next step fires OnTriggerEnter; the
		// old goal leaves the scene only at the end of that step.
		Find ("Player").position = goal.transform.position;
		Engine.Step ();
		Assert.DoesNotContain (goal, Engine.objects);
		Assert.Single (All ("Goal"));
		Assert.Equal (score + 10, PlayerController.score);
		// Integer division: a score of 20 before means 3 ninjas on spawn points.
		Assert.Equal (score / 10 + 1, Ninjas ().Count (Points ().Contains));
	}

	[Fact]
	public void TheNetEndsTheGame () {
		Animator screen = Engine.All<Animator> ()[0];
		Assert.Null (screen.trigger);
		Find ("Player").position = Find ("Net").position;
		Engine.Step ();
		Assert.Equal ("GameOver", screen.trigger);
	}

	[Fact]
	public void SpaceRestartsTheArena () {
		Find ("Player").position = new Vector3 (5, 0.5f, 5);
		PlayerController.score = 20;
		Input.space = true;
		// Space counts only during the first step, which clears it; after the second step the
		// texts match a fresh arena.
		Engine.Step ();
		Engine.Step ();
		Assert.Equal (new Vector3 (0, 0.5f, 0), Find ("Player").position);
		Assert.Equal (new[] { "Score: 0", "0.02", "Score: 0" }, Texts ());
	}

	[Fact]
	public void TheBallCountsThePlayerOnceAndEachGoal () {
		Transform ball = Find ("Ball"), player = Find ("Player");
		int score = PlayerController.score;
		player.position = ball.position;
		Engine.Step ();
		Engine.Step ();	// still touching: no more points
		Assert.Equal (1, BallScript.score);
		Assert.Equal ("Score: 1", Texts ()[2]);
		Assert.Equal (score, PlayerController.score);
		// 1 point from the touch plus 20 goals of 10 each gives 201; moving the player to z -20
		// keeps it away from the ball and the goals.
		player.position = new Vector3 (0, 0.5f, -20);
		for (int i = 0; i < 20; i++) {
			All ("Goal").Last ().transform.position = ball.position;
			Engine.Step ();
		}
		Assert.Equal (201, BallScript.score);
		Assert.Single (All ("Goal"));
		Assert.Equal (20 + score / 10, Ninjas ().Count (Points ().Contains));
		Assert.True (Ninjas ().Distinct ().Count () > 1);	// a random spawn point each time
	}
}
