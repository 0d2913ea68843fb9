using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Caches the camera and controller objects.
/// </summary>
public class GunModel : MonoBehaviour
{
    private GameObject mainCamera;
    private GameObject fpc;

    // Use this for initialization
    void Start ()
    {
        mainCamera = Camera.main.gameObject;
        fpc = FindObjectOfType<FirstPersonController>().gameObject;
	}
	
	// Update is called once per frame
	void Update ()
    {
        
    }
}
