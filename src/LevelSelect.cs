/*
 * Shows details of an area chosen by name and loads the scene named after it. SetSelectedLevel
 * looks the name up in AreaManager's areas and fills UIManager's level panel; ButtonGo loads that
 * scene once an area is selected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
	AreaManager areaManager;
	UIManager uiManager;

	Area selectedArea;

	// Use this for initialization
	void Start ()
	{
		uiManager = FindObjectOfType<UIManager> ();
		areaManager = FindObjectOfType<AreaManager> ();
		uiManager.levelSelectPanel.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{

	}



	public void SetSelectedLevel (string areaName)
	{
		foreach (Area a in areaManager.areas) {
			if (a.areaName == areaName) {
				selectedArea = a;
				break;
			}
		}
		// With no match, selectedArea keeps its earlier value.
		UpdateLevelSelectUI ();
	}

	void UpdateLevelSelectUI ()
	{
		uiManager.levelName.text = selectedArea.areaName;
		uiManager.levelDetails.text = selectedArea.details;
		uiManager.levelImage.sprite = selectedArea.areaImage;
	
	}

	public void ButtonGo ()
	{
		if (selectedArea != null) {
			SceneManager.LoadScene (selectedArea.areaName);
		}
	}





}
