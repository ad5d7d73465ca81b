/*
 * Spawns scenery ahead of the player as it advances along z, casting a ray down from this object's
 * position and placing prefabs where it hits. Three thresholds run independently: a fence pair
 * every fence length, a checkpoint every 100 units after the first at 50, and a random decor
 * prefab every 40 to 60 units. Each new threshold is measured from the player's z when the old one
 * fires. Nothing is placed if the ray finds no collider within 100 units.
 */
using UnityEngine;

public class DecorGenerator : MonoBehaviour
{
	public GameObject fenceObject;
	public GameObject checkpointObject;
	GameObject playerObject;
	public GameObject[] decorList;
	public float randomPlaceDistance;
	float decorDistanceNext;
	public float fenceWidth;
	float fenceSeperation;
	float fenceDistanceNext;
	float checkpointDistanceNext;
	float objDistance;
	Vector3 placePosition;
	public bool placingEnabled = true;

	void Start ()
	{
		playerObject = GameObject.FindGameObjectWithTag("Player");
		// Fences are spaced by their rendered length minus 1.2, so neighbouring pieces overlap
		// slightly.
		fenceSeperation = fenceObject.renderer.bounds.size.z - 1.2f;
		objDistance = playerObject.transform.position.z;
		fenceDistanceNext = playerObject.transform.position.z + fenceSeperation;
		checkpointDistanceNext = playerObject.transform.position.z + 50;
		decorDistanceNext = objDistance + Random.Range(5f, 10f);
	}
	void Update ()
	{
		objDistance = playerObject.transform.position.z;
		
		if(objDistance >fenceDistanceNext)
		{
			// Measured from the current z, so overshooting the mark in one frame also pushes the
			// next fence out by that overshoot.
			fenceDistanceNext = objDistance + fenceSeperation;
			// One fence goes fenceWidth to each side of x = 0 at this object's height and z; this
			// object's own x is ignored.
			PlaceFence(new Vector3(0,transform.position.y, transform.position.z) + new Vector3(fenceWidth,0,0));
			PlaceFence(new Vector3(0,transform.position.y, transform.position.z) + new Vector3(-fenceWidth,0,0));
		}
		if(objDistance >checkpointDistanceNext)
		{
			checkpointDistanceNext = objDistance + 100;
			// Checkpoint x is random between -10 and 10.
			PlaceDecor(checkpointObject, new Vector3(Random.Range(-10f, 10f),transform.position.y, transform.position.z));
		}
		if(objDistance >= decorDistanceNext)
		{
			// e.g. passing z 200 sets the next decor point somewhere between 240 and 260.
			decorDistanceNext = objDistance + Random.Range(40f, 60f);
			RandomizePlacePosition();
			PlaceDecor(decorList[Random.Range(0, decorList.Length)], placePosition);
		}
		
	}
	void PlaceFence(Vector3 place)
	{
		RaycastHit hit;
		if(Physics.Raycast(place, Vector3.down, out hit, 100))
		{
			GameObject clone;
			clone = Instantiate(fenceObject) as GameObject;
			clone.transform.position = hit.point;
			// Fences copy the rotation of the object the ray hit.
			clone.transform.rotation = hit.transform.rotation;
		}
	}
	void PlaceDecor(GameObject obj, Vector3 place)
	{
		RaycastHit hit;
		if(Physics.Raycast(place, Vector3.down, out hit, 100))
		{
			GameObject clone;
			clone = Instantiate(obj) as GameObject;
			clone.transform.position = hit.point;
		}
	}
	void RandomizePlacePosition()
	{
		// Randomizes x and z within randomPlaceDistance of this object while keeping its height
		// for the downward ray.
		placePosition.x = transform.position.x + Random.Range(-randomPlaceDistance, randomPlaceDistance);
		placePosition.z = transform.position.z + Random.Range(-randomPlaceDistance, randomPlaceDistance);
		placePosition.y = transform.position.y;
	}
}
