using UnityEngine;

public class RandomizeTransform : MonoBehaviour {

	/// <summary>
	/// Random scale, random rotation and a lift of up to one unit are applied once, at Start.
	/// </summary>
	void Start () {
        //randomize size
        transform.localScale = Vector3.one * Random.Range(0.3f, 0.7f);
        //randomize rotation
        transform.eulerAngles = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
        //bit higher so more visible
        transform.position = transform.position + Vector3.up * Random.Range(0, 1.0f);
	}
}
