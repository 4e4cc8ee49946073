/*
 * Its Start and Update do nothing.
 */
using UnityEngine;

public class Soundplay : MonoBehaviour {

	void Start () {


	}

	void Update () {
	}
}
