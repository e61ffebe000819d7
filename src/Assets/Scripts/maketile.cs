/*
 * Builds a columns-by-rows grid of prefab tiles at Start, each with a trigger collider and the
 * "tile" tag, and recolours single tiles on request; squre copies its cells and calls changeColor.
 */
using UnityEngine;

public class maketile : MonoBehaviour {
	public GameObject prefab;
	public GameObject[,] cells;
	public float rows;
	public float columns;

	void Start () {
		cells = new GameObject[(int)columns, (int)rows];
		int row;
		int col;
		for (col = 0; col < columns; col++) {
			for (row = 0; row < rows; row++) {
				// Tile (col,row) is centred at (col+0.5, -row-0.5), so rows run downward from y=0;
				// for example (2,3) sits at (2.5,-3.5).
				cells[col, row] = Instantiate(prefab, new Vector3(col+.5f,row*-1+-.5f, 0), Quaternion.identity) as GameObject;
				cells[col, row].layer = 0;
				addCollider(cells[col, row]);
				cells[col, row].tag = "tile";
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void changeColor(int column, int row, Color shade) {
		cells[column, row].GetComponent<Renderer>().material.color = shade;
	}

	public void addCollider(GameObject tile) {
		tile.AddComponent<BoxCollider>();
		tile.GetComponent<Collider>().isTrigger = true;
	}

	public void OnTriggerEnter2D(Collider2D hit) {
		if (hit.gameObject.tag == "player_square") {
			print("hit");
		}
	}
}
