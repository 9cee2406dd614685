/*
 * Keeps the assigned skybox object centred on this object every frame.
 */
using UnityEngine;

public class SkyboxFollowerController : MonoBehaviour {

	public GameObject skyboxPrefab1;

	void Start () {
	
	}
	
	void Update () {
		skyboxPrefab1.transform.position = transform.position;
	}
}
