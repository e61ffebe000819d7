/*
 * Xunit tests that put the game's scripts on objects in the stub engine, call their Start, Update,
 * OnGUI or trigger methods directly by message, and check positions, tile colours and the player's
 * list of points. Time and Input are static, so each test sets Time.time, Time.deltaTime or the
 * held keys itself before it sends Update. The Board and Player helpers build the same 16 by 10
 * board that the example uses.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time over the engine's static state
public class ScriptTests {
	public ScriptTests() {
		// The loaded list is static, so it is emptied here; then FindWithTag and the tile count
		// below see only this test's objects.
		GameObject.loaded.Clear();
	}

	static T Add<T>(float x = 0, float y = 0, string tag = "Untagged") where T : Component, new() {
		var g = new GameObject { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g.AddComponent<T>();
	}

	static maketile Board() {
		var board = Add<maketile>();
		board.prefab = Add<Renderer>().gameObject;
		board.columns = 16;
		board.rows = 10;
		// Start goes only to the board's own object, so no other script is set up as a side
		// effect.
		board.gameObject.SendMessage("Start");
		return board;
	}

	static Color Shade(maketile board, int col, int row) => board.cells[col, row].GetComponent<Renderer>().material.color;

	static squre Player() {
		var player = Add<squre>(0.5f, -0.5f);
		player.square = player.gameObject;
		player.tileScript = Board();
		// Time starts at zero, and the Step times below are measured from it.
		Time.time = 0;
		player.gameObject.SendMessage("Start");
		return player;
	}

	static void Step(squre player, string key, float time) {
		// A new set holds only this key, so the key from the step before counts as released.
		Input.held = new() { key };
		Time.time = time;
		player.gameObject.SendMessage("Update");
	}

	[Fact]
	public void StartGameLoadsScreen1OnlyWhenClicked() {
		var menu = Add<title>().gameObject;
		Application.loadedLevelName = null;
		GUI.click = new Vector3(10, 10, 0);
		menu.SendMessage("OnGUI");
		Assert.Null(Application.loadedLevelName);
		GUI.click = new Vector3(400, 381, 0);
		menu.SendMessage("OnGUI");
		Assert.Equal("screen1", Application.loadedLevelName);
	}

	[Fact]
	public void MaketileLaysTilesAndRecoloursOne() {
		var board = Board();
		var tile = board.cells[15, 9];
		// 16 columns by 10 rows gives 160 objects tagged "tile".
		Assert.Equal(160, GameObject.loaded.FindAll(g => g.tag == "tile").Count);
		Assert.Equal(new Vector3(15.5f, -9.5f, 0), tile.transform.position);
		Assert.True(tile.GetComponent<BoxCollider>().isTrigger);
		board.changeColor(3, 2, new Color(1, 0, 0, 1));
		Assert.Equal(new Color(1, 0, 0, 1), Shade(board, 3, 2));
		// Cell (2, 3) stays white while (3, 2) is red, which shows that column comes before row.
		Assert.Equal(Color.white, Shade(board, 2, 3));
	}

	[Fact]
	public void SqureMovesOneTileAStepAndRecordsTurns() {
		var player = Player();
		Step(player, "right", 0.1f);
		// This second press, 0.05 s after the first, does not move the square, which stays one
		// tile on at x 1.5.
		Step(player, "right", 0.15f);
		Assert.Equal(new Vector3(1.5f, -0.5f, 0), player.transform.position);
		Step(player, "down", 0.3f);
		Assert.Equal("(1.5, -0.5, 0),(1.5, -1.5, 0)", player.array.ToString());
		Step(player, "up", 0.5f);
		Step(player, "up", 0.7f);
		Assert.Equal(new Vector3(1.5f, -0.5f, 0), player.transform.position);
	}

	[Fact]
	public void SqurePaintsTheTileItNames() {
		var player = Player();
		Step(player, "down", 0.1f);
		Assert.Equal(new Color(0.7921569f, 0.9490196f, 0.9764706f, 1), Shade(player.tileScript, 0, 1));
	}

	[Fact]
	public void SqureEmptiesItsPointsOnlyAtHome() {
		var player = Player();
		Step(player, "right", 0.1f);
		Step(player, "down", 0.3f);
		player.OnTriggerEnter2D(Add<Collider2D>(tag: "tile"));
		Assert.Equal(2, player.array.length);
		player.OnTriggerEnter2D(Add<Collider2D>(tag: "home"));
		Assert.Equal(0, player.array.length);
	}

	[Fact]
	public void EnemyWaitsThenWandersInsideTheBoard() {
		var foe = Add<enemy>(5.5f, -4.5f);
		var start = foe.transform.position;
		// For 59 updates the enemy stays put; the loop below then runs 18000 updates (300 s at 60
		// a second), and each position must lie strictly inside 0 < x < 16 and -8 < y < 0.
		for (int i = 1; i < 60; i++) foe.gameObject.SendMessage("Update");
		Assert.Equal(start, foe.transform.position);
		for (int i = 0; i < 60 * 300; i++) {
			foe.gameObject.SendMessage("Update");
			var p = foe.transform.position;
			Assert.True(p.x > 0 && p.x < 16 && p.y > -8 && p.y < 0);
		}
		Assert.NotEqual(start, foe.transform.position);
	}

	[Fact]
	public void PathfindingChasesThePlayerAndStopsOnIt() {
		Add<Collider2D>(3, 4, "Player");
		var chaser = Add<pathfinding>().gameObject;
		chaser.SendMessage("Awake");
		chaser.SendMessage("Start");
		Time.deltaTime = 0.5f;
		chaser.SendMessage("Update");
		// The player is 5 units off, at (3, 4); (0.6, 0.8) is one unit along that line. Five more
		// updates must end exactly on the player.
		Assert.Equal(new Vector3(0.6f, 0.8f, 0), chaser.transform.position);
		for (int i = 0; i < 5; i++) chaser.SendMessage("Update");
		Assert.Equal(new Vector3(3, 4, 0), chaser.transform.position);
	}

	[Fact]
	public void GridPrintsItsRendererCentre() {
		var area = Add<grid>(8, -5).gameObject;
		area.AddComponent<Renderer>();
		var output = new StringWriter();
		// The stub's print writes to Console, so redirecting Console captures what grid prints.
		Console.SetOut(output);
		area.SendMessage("Start");
		Assert.Equal("(8, -5, 0)", output.ToString().Trim());
	}
}
