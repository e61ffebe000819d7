// Plays the Unity player's part: builds the title and screen1 scenes in code, runs frames and presses keys.
using System.Linq;
using UnityEngine;

// Title: click the middle of Start Game on the 800 x 600 screen
new GameObject().AddComponent<title>();
// The click is cleared right after OnGUI so later calls press no button.
GUI.click = new Vector3(400, 381, 0);
SendAll("OnGUI");
GUI.click = null;
System.Console.WriteLine("Loaded level: " + Application.loadedLevelName);
// LoadLevel emptied loaded, so everything built below belongs to screen1 alone.
if (Application.loadedLevelName != "screen1") return;

// screen1
var prefab = new GameObject();
prefab.AddComponent<Renderer>();
var board = At(0, 0).AddComponent<maketile>();
board.prefab = prefab;
board.columns = 16;
board.rows = 10;
var home = At(0.5f, -0.5f, "home");
home.AddComponent<HomeBase>();
var homeCollider = home.AddComponent<Collider2D>();
var player = At(0.5f, -0.5f, "Player").AddComponent<squre>();
player.square = player.gameObject;
player.tileScript = board;
var foe = At(5.5f, -4.5f).AddComponent<enemy>();
var chaser = At(15.5f, -9.5f).AddComponent<pathfinding>();
var area = At(8, -5);
area.AddComponent<grid>();
area.AddComponent<Renderer>();
SendAll("Awake");
SendAll("Start");

// One step a key: held for one frame, then frames until 0.1 s has passed
foreach (var key in args) {
	var before = player.transform.position;
	Input.held.Add(key);
	Frame();
	Input.held.Clear();
	// No physics runs, so reaching home is sent by hand, and only when the key moved the square
	// exactly onto home's position.
	if (player.transform.position != before && player.transform.position == home.transform.position)
		player.gameObject.SendMessage("OnTriggerEnter2D", homeCollider);
	// At 1/60 s a frame, about six frames pass before the next key.
	for (float end = Time.time + 0.1f; Time.time < end;) Frame();
}

for (int row = 0; row < board.rows; row++)
	System.Console.WriteLine(string.Concat(Enumerable.Range(0, (int)board.columns).Select(col =>
		board.cells[col, row].GetComponent<Renderer>().material.color == Color.white ? '.' : '#')));
System.Console.WriteLine($"square {player.transform.position}, enemy {foe.transform.position}, chaser {chaser.transform.position}");

static GameObject At(float x, float y, string tag = "Untagged") {
	var g = new GameObject { tag = tag };
	g.transform.position = new Vector3(x, y, 0);
	return g;
}

static void Frame() {
	Time.deltaTime = 1 / 60f;
	Time.time += Time.deltaTime;
	SendAll("Update");
}

// Calls the method on every loaded object, as Unity does each frame
static void SendAll(string methodName) {
	// Copied first, since objects made during a call join loaded and would make the foreach throw.
	foreach (var g in GameObject.loaded.ToArray()) g.SendMessage(methodName);
}
