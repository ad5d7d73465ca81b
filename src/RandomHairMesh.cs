/*
 * Gives this object a random mesh from meshList and one of five fixed hair colors at start.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomHairMesh : MonoBehaviour
{
	public Mesh[] meshList;
	void Start ()
	{
		List<Color> colorList = new List<Color>(){new Color(0.1f,0.1f,0.1f), new Color(0.3f,0.25f,0.1f), new Color(0.8f,0.7f,0.5f), new Color(0.7f,0.3f,0.2f), new Color(0.8f,0.65f,0.25f)};
		MeshFilter mf;
		mf = GetComponent<MeshFilter>();
		mf.mesh = meshList[Random.Range(0, meshList.Length)];
		// Accessing renderer.material gives this object its own material copy, so the tint does
		// not affect others.
		renderer.material.color =  colorList[Random.Range(0, colorList.Count)];
	}
}
