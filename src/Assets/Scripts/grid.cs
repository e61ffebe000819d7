using UnityEngine;
using System;

[Serializable]
public class GridCell {
	public Color color;
	public bool filling;
	public GridCell() {
		color = Color.white;
	}
}

public class grid : MonoBehaviour {

	public int width = 20;
	public int height = 20;
	public GridCell[,] cells;
	public float cellSize = 1;
	public Renderer bound;

	// Use this for initialization
	void Start () {
		// Looked up at start, so this replaces any renderer assigned in the inspector.
		bound = GetComponent<Renderer>();
		print (bound.bounds.center);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
