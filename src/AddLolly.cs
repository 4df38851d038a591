/*
 * Spawns two randomly chosen lollipop prefabs beside this object and keeps them spinning. Start
 * picks each prefab independently, places the copies at fixed x offsets to the left and parents
 * them here so they follow this object. Update then turns the two copies in opposite directions.
 */
using UnityEngine;

public class AddLolly : MonoBehaviour {

	private GameObject InsObject;
	private GameObject InsObject2;
	public GameObject lollipop1;
	public GameObject lollipop2;
	public GameObject lollipop3;
	public GameObject lollipop4;
	public GameObject lollipop5;
	private float randomNo;
	private GameObject obj;

	// Use this for initialization
	void Start () {

		// Random.value covers 0 to 1 inclusive, split into five equal bands, one per prefab. For
		// example, 0.45 selects lollipop3, and 1.0 falls into the last band, lollipop5.
		randomNo = Random.value;

		if (randomNo < 0.2) {
			obj = lollipop1;
		} else if (randomNo >= 0.2 && randomNo < 0.4) {
			obj = lollipop2;
		} else if (randomNo >= 0.4 && randomNo < 0.6) {
			obj = lollipop3;
		} else if (randomNo >= 0.6 && randomNo < 0.8) {
			obj = lollipop4;
		} else if (randomNo >= 0.8) {
			obj = lollipop5;
		}

		// The first copy sits 5.4 units left of this object at the same height. The second sits 9
		// units left.
		InsObject = (GameObject) Instantiate(obj, new Vector2(transform.position.x - 5.4f, transform.position.y), Quaternion.identity);
		InsObject.transform.parent = transform;


		randomNo = Random.value;
		
		if (randomNo < 0.2) {
			obj = lollipop1;
		} else if (randomNo >= 0.2 && randomNo < 0.4) {
			obj = lollipop2;
		} else if (randomNo >= 0.4 && randomNo < 0.6) {
			obj = lollipop3;
		} else if (randomNo >= 0.6 && randomNo < 0.8) {
			obj = lollipop4;
		} else if (randomNo >= 0.8) {
			obj = lollipop5;
		}

		InsObject2 = (GameObject) Instantiate(obj, new Vector2(transform.position.x - 9f, transform.position.y), Quaternion.identity);
		InsObject2.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Each copy turns one degree about z per frame, in opposite directions, so the spin speed
		// depends on frame rate.
		InsObject.transform.Rotate (0, 0, 1);
		InsObject2.transform.Rotate (0, 0, -1);
	}
}
