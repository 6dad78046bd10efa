/*
 * An empty behaviour: Start and Update do nothing.
 */
using UnityEngine;

public class OppsControl : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
