/*
 * Moves the object one random step every 60 frames, keeping it inside a box of x between 0 and 16
 * and y between 0 and -8.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour {
	public float dist;
	public int dir;
	public int count; 
	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		count ++;
		// Integer Random.Range excludes its upper bound, so dir is 1 to 4 and dist is a whole
		// number 1 to 4; a step that would leave the box is skipped, not shortened.
		if (count == 60) {
			dir = Random.Range(1,5);
			print(dir);
			dist = Random.Range(1,5);
			if (dir == 1) {
				if (this.transform.position.y+dist<0) {
					transform.position = new Vector3(transform.position.x, transform.position.y+dist, transform.position.z);
				}
			}
			else if (dir == 2) {
				if (this.transform.position.y-dist>-8) {
					transform.position = new Vector3(transform.position.x, transform.position.y-dist, transform.position.z);
				}
			}
			else if (dir == 3) {
				if (this.transform.position.x-dist>0) {
					transform.position = new Vector3(transform.position.x-dist, transform.position.y, transform.position.z);
				}
			}
			else if (dir == 4) {
				if (this.transform.position.x+dist<16) {
					transform.position = new Vector3(transform.position.x+dist, transform.position.y, transform.position.z);
				}
			}
			// Restarting the count means the next step comes 60 frames later, so the pace depends
			// on frame rate.
			count = 0;
		}
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(5);
	}
}
