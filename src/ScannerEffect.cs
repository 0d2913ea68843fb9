/*
 * Animates a material's vertical texture tiling back and forth between minYTiling and maxYTiling
 * by speed per frame, with horizontal tiling held at 100.
 */
using UnityEngine;

public class ScannerEffect : MonoBehaviour
{

	public float maxYTiling;
	public float minYTiling;

	public float speed;

	public Material mat;

	bool adding;



	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (adding) {
			if (mat.mainTextureScale.y < maxYTiling) {
				mat.mainTextureScale = new Vector2 (100.0f, mat.mainTextureScale.y + speed);
			} else {
				// The frame that flips direction changes nothing, so each bound costs one idle
				// frame.
				adding = false;
			}

		} else {

			if (mat.mainTextureScale.y > minYTiling) {
				mat.mainTextureScale = new Vector2 (100.0f, mat.mainTextureScale.y - speed);
			} else {
				adding = true;
			}
		}

	}
}
