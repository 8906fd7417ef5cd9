/*
 * Holds the settings for a mesh reduction preview: a source mesh, working mesh, ratio, smoothing
 * angle and selected positions.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LODSystemPreview : MonoBehaviour
{
	public Mesh sMesh;
	public bool isCalculated;
	public bool isPreview;
	public Mesh tmpMesh;
	public string tmpMeshName;
	public float ratio;
	public float smoothAngle;
	public Array selectedPos;
	
	/// <summary>
	/// Defaults are ratio 0.5, smoothAngle 45°, an empty name and an empty position array.
	/// </summary>
	public LODSystemPreview()
	{
		tmpMeshName = string.Empty;
		ratio = 0.5f;
		smoothAngle = 45f;
		selectedPos = new Array();
	}
}
