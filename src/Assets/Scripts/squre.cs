/*
 * Drives the player square on the tile grid: arrow keys step it one unit, at most once per 0.1
 * seconds, while x stays between 0 and columns and y between 0 and -rows. When the direction
 * changes, the position is pushed onto array, and touching the object tagged "home" empties it.
 * Every frame the square's position is turned into a tile column and row, and that tile in
 * tileScript is recoloured. Start copies tileScript.cells, so maketile must already have built its
 * grid.
 */
using System;
using UnityEngine;


public class squre : MonoBehaviour {
	
	public GameObject square;
	public string lastKey;
	public string currKey; 
	public float goalTime;
	public float speed;
	public maketile tileScript;
	public
	UnityScript.Lang.Array array;
	public GameObject[,] cells;
	
	public
	int columns;
	public
	int rows;

	public
	squre() {
		speed = 0.25f;
		array = new UnityScript.Lang.Array();
		columns = 16;
		rows = 10;
	}

	void Start () {
		currKey = "start";
		goalTime = Time.time;
		
		// Access the tile array in the maketile script
		cells = new GameObject[columns, rows];
		int row;
		int col;
		for (col = 0; col < columns; col++) {
			for (row = 0; row < rows; row++) {
				cells[col, row] = tileScript.cells[col, row];
				print ("poop");
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Movement
		if(Input.GetKey("up") && Time.time > goalTime && transform.position.y+1 < 0) {
			lastKey = "up";
			transform.position = new Vector3(
				transform.position.x, 
				transform.position.y+1, 
				transform.position.z);
			// goalTime throttles input, so a held key moves the square again only after 0.1
			// seconds.
			goalTime = Time.time + 0.1f;
		} 
		else if(Input.GetKey("down") && Time.time > goalTime && transform.position.y-1 > -rows) {
			lastKey = "down";
			transform.position = new Vector3(
				transform.position.x, 
				transform.position.y-1, 
				transform.position.z);
			goalTime = Time.time + 0.1f;
		}
		else if(Input.GetKey("left") && Time.time > goalTime && transform.position.x-1 > 0) {
			lastKey = "left";
			transform.position = new Vector3(
				transform.position.x-1, 
				transform.position.y, 
				transform.position.z);
			goalTime = Time.time + 0.1f;
		}
		else if(Input.GetKey("right") && Time.time > goalTime && transform.position.x+1 < columns) {
			lastKey = "right";
			transform.position = new Vector3(
				transform.position.x+1, 
				transform.position.y, 
				transform.position.z);
			goalTime = Time.time + 0.1f;
		}
		
		// A push happens only when the key differs from the previous move's, so array records
		// turning points taken after the first step in the new direction.
		if(lastKey != currKey) {
			array.Push(transform.position);
		}
		currKey = lastKey;

		// Coordinates from square
		Vector3 pos = square.transform.position; 

		// Coordinates for tiles
		int col = (int) pos.x; 
		int row = (int) pos.y; 

		// For example, at (2.5,-3.5) the casts give col 2 and row -3; "right" then maps to tile
		// (1,3), "left" and "down" to (2,3), and "up" to (2,4).
		if(currKey != "start") {

 			if(currKey == "right") {
				col = (int)(col - .5f);
				row = (int)((row-.5f)*-1);
			}
			if(currKey == "left") {
				col = (int)(col + .5f);
				row = (int)((row-.5f)*-1);
			}
			if(currKey == "down") {
				col = (int)(col + .5f);
				row = (int)((row-.5f)*-1);
			}
			if(currKey == "up") {			
				col = (int)(col + .5f);
				row = (int)((row-1.5f)*-1);
			}
		}

		// Change the color of the tiles
		tileScript.changeColor(col, row, new Color(0.7921569f, 0.9490196f, 0.9764706f, 1));
	}

	public void OnTriggerEnter2D(Collider2D hit) {
		if(hit.gameObject.tag == "home") {
			// Go through stack and pop elements
			print(array);
			for (int i = 0; i < array.length; i++) {
				array.Pop();
			}
			array.length = 0;
		}
		
		if(hit.gameObject.tag == "tile") {
			print("poop");	
		}
	}
	
	public void turnCorners() {
	}
}
