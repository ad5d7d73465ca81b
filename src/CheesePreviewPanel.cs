/*
 * Holds the preview widgets for the browsed cheese; the list manager writes the three stat fields
 * and this copies them into the sliders every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheesePreviewPanel : MonoBehaviour 
{
	public MeshFilter modelMeshFilter;
	public MeshRenderer modelMeshRenderer;
	public Text previewName;
	public Text previewDescription;
	public Text previewAbilityText;
	public int previewBounciness;
	public int previewWeight;
	public int previewSize;
	public Slider weightSlider;
	public Slider bounceSlider;
	public Slider sizeSlider;

	void Update () 
	{
		weightSlider.value = previewWeight;
		bounceSlider.value = previewBounciness;
		sizeSlider.value = previewSize;
	}
}
