/*
 * Picks a random texture from textureList for this object's material at start.
 */
using UnityEngine;

public class RandomMeshTexture : MonoBehaviour 
{
	public Texture[] textureList;
	void Start () {
		renderer.material.mainTexture = textureList[Random.Range(0, textureList.Length)];
	}
}
