/*
 * Each frame moves the object straight toward the object tagged "Player" at moveSpeed units per
 * second, without overshooting.
 */
using UnityEngine;

public class pathfinding : MonoBehaviour {
	public Transform target;
	public int moveSpeed = 2;
	public Transform myTransform;

	void Awake () {
		myTransform = transform;
	}

	void Start () {
		target = GameObject.FindWithTag(
			"Player").transform;
	}
	void Update () {
		float move = moveSpeed*Time.deltaTime;
		myTransform.position = Vector3.MoveTowards(
			myTransform.position, target.position, move);
	}
}
