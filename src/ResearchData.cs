/*
 * Fills the research data panel with the research amount and time kept in GAMESTATS for the
 * creature picked in the dropdown, refreshing periodically rather than every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResearchData : MonoBehaviour
{
	UIManager uiManager;

	int updateCount=60;

	// Use this for initialization
	void Start ()
	{
		uiManager = FindObjectOfType<UIManager> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// The counter is checked before it is decremented, so refreshes fall 60 frames apart and
		// the first comes on the 61st frame.
		if (updateCount <= 0) {

			string creature = uiManager.researchDataPanelDropDown.options [uiManager.researchDataPanelDropDown.value].text;

			// Any other option text leaves both fields showing their previous values.
			if (creature == "Zombie") {
				
				uiManager.researchDataPanelTextReseachAmount.text = GAMESTATS.zombieResearched.ToString ("f0");
				uiManager.researchDataPanelTextReseachTime.text = GAMESTATS.zombieResearchTime.ToString ("f0");

			} else if (creature == "Mummy") {
				
				uiManager.researchDataPanelTextReseachAmount.text = GAMESTATS.mummyResearched.ToString ("f0");
				uiManager.researchDataPanelTextReseachTime.text = GAMESTATS.mummyResearchTime.ToString ("f0");

			} else if (creature == "Werewolf") {
				
				uiManager.researchDataPanelTextReseachAmount.text = GAMESTATS.werewolfResearched.ToString ("f0");
				uiManager.researchDataPanelTextReseachTime.text = GAMESTATS.werewolfResearchTime.ToString ("f0");
			}


			updateCount = 60;
		}

		updateCount--;
	
	}
}
