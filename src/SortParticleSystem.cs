/*
 * Puts this particle system's renderer on the layername sorting layer at order -100.
 */
using UnityEngine;

public class SortParticleSystem : MonoBehaviour
{
	public string layername = "Default";
	
	public void Start()
	{
		particleSystem.renderer.sortingLayerName = layername;
		particleSystem.renderer.sortingOrder = -100;
	}
}
