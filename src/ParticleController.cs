using UnityEngine;

/// <summary>
/// Holds the fire trail so it can be hidden when the player blows up.
/// </summary>
public class ParticleController : MonoBehaviour {

	public GameObject fireTrail;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void explosion(){
		fireTrail.SetActive (false);
	}
}
