/*
 * Toggles a pause panel with Escape and quits to scene 0. Pausing nearly freezes time and disables
 * the first-person controller; resuming restores both.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{

	UIManager uiManager;

	// Use this for initialization
	void Start ()
	{
		uiManager = FindObjectOfType<UIManager> ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown ("escape")) {
			if (uiManager.pausePanel.activeInHierarchy) {
				
				uiManager.player.SetFirstPersonControllerActive (true);

				uiManager.pausePanel.SetActive (false);
				Time.timeScale = 1.0f; 
			} else {

				
				uiManager.pausePanel.SetActive (true);
				Time.timeScale = 0.000001f;
				uiManager.CloseUiButton ();
				// Must follow CloseUiButton, which re-enables the controller.
				uiManager.player.SetFirstPersonControllerActive (false);

			}
		}
	
	}

	public void ButtonQuit ()
	{
		// Restores normal time before leaving.
		Time.timeScale = 1.0f;
		SceneManager.LoadScene (0);
	}


}
