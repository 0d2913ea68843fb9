/*
 * Holds references to the HUD and menu elements other scripts use, and sets panel visibility at
 * start. Start finds Inventory and Player, hides several panels and shows the inventory, hotbar
 * and stats; Update refreshes the capture and money text every 30 frames. CloseUiButton hides the
 * interaction panels and re-enables the first-person controller, and PauseMenu calls it when
 * pausing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{






	/// <summary>
	/// Both are found in Start with FindObjectOfType and hidden from the Inspector; they are null
	/// until Start runs.
	/// </summary>
	[HideInInspector]
	public Inventory inventory;
	[HideInInspector]
	public Player player;

	[Header ("Main Stats")]
	public Text zombiesTeleportedTxt;
	public Text moneyTxt;
	public GameObject statsPanel;
	public Text itemPickUpTxt;

	[Header ("HealthEnergy")]
	public GameObject healthAndEnergyPanel;
	public Image healthBar;
	public Text healthText;
	public Image energyBar;
	public Text energyText;


	[Header ("Dispenser")]
	public GameObject prefabButtonZombieDispenser;
	public GameObject dispenserScrollContent;
	public GameObject dispenserPanel;

	[Header ("Synthesizer")]
	public GameObject synthesizerPanel;
	public GameObject synthesizerScrollContent;

	[Header ("Zombie Cell")]
	public GameObject zombieCellPanel;
	public GameObject zombieCellScrollContent;
	public GameObject zombieCellButtonPrefab;
	public Text zombieCellName;
	public Text zombieCellType;
	public Text zombieCellAge;
	public Text zombieCellWeight;
	public Text zombieCellSize;
	public Image zombieCellImage;

	[Header ("Market")]
	public GameObject marketPanel;
	public GameObject marketPanelBuySellScrollContent;
	public GameObject buttonSell;
	public GameObject buttonBuy;
	public GameObject buttonSellPrefab;

	[Header ("LevelSelect")]
	public GameObject levelSelectPanel;

	public Text levelName;
	public Text levelDetails;
	public Image levelImage;

	[Header ("ResearchPod")]
	public GameObject prefabButtonResearchPod;
	public GameObject researchPodPanel;
	public GameObject researchPodScrollContent;
	public Text researchPodZombieCellName;
	public Text researchPodZombieCellType;
	public Text researchPodZombieCellAge;
	public Text researchPodZombieCellWeight;
	public Text researchPodZombieCellSize;
	public Image researchPodZombieCellImage;
	public Image researchPodProgressBar;
	/// <summary>
	/// Hidden from the Inspector and not assigned anywhere in this class.
	/// </summary>
	[HideInInspector]
	public ResearchPod activeResearchPodUi;

	[Header ("ResearchData")]

	public GameObject researchDataPanel;
	public Text researchDataPanelTextReseachAmount;
	public Text researchDataPanelTextReseachTime;
	public Dropdown researchDataPanelDropDown;
	public Text researchDataPanelTextUnlockAt;
	public Text researchDataPanelTextDescription;
	public Image researchDataPanelItemImage;


	[Header ("ScanData")]

	public GameObject scanPanel;
	public Text scanPanelTextName;
	public Text scanPanelTextType;
	public Text scanPanelTextAge;
	public Text scanPanelTextWeight;
	public Text scanPanelTextSize;


	[Header ("Inventory")]
	public List<GameObject> inventorySlots=new List<GameObject>();
	public GameObject inventoryParent;
	public GameObject inventoryPanel;
	public GameObject hotbarPanel;

	[Header ("Farming")]
	public GameObject farmingPanel;
	public GameObject farmingImage;
	public GameObject farmingContent;
	public GameObject farmingCropButtonsPrefab;
	public Image farmingCropImage;
	public Text farmingCropName;


	[Header ("PauseMenu")]
	public GameObject pausePanel;

	/// <summary>
	/// Checked before decrementing, so the first refresh comes on the 31st frame and later ones
	/// every 30 frames.
	/// </summary>
	int updateCount=30;
	// Use this for initialization
	void Start ()
	{
		inventory = FindObjectOfType<Inventory> ();
		player = FindObjectOfType<Player> ();

		// The research, scan, farming and pause panels start hidden whatever their state in the
		// scene; LevelSelect's Start hides levelSelectPanel, and the other panels keep their scene
		// state.
		researchPodPanel.SetActive (false);
		researchDataPanel.SetActive (false);
		scanPanel.SetActive (false);
		farmingPanel.SetActive (false);
		pausePanel.SetActive (false);
		// Kept active because InventoryDrag reparents dragged items under it.
		inventoryParent.SetActive (true);
		hotbarPanel.SetActive (true);
		statsPanel.SetActive (true);



	}
	
	// Update is called once per frame
	void Update ()
	{
		if (updateCount <= 0) {
			
			// Shows the captured count over teleporter capacity, for example 3/10 with three of
			// ten captured.
			zombiesTeleportedTxt.text = GAMESTATS.zombiesCaptured.Count + "/" + GAMESTATS.zombieTeleporterMax;
			// f0 rounds money to a whole number, so 12.6 shows as MONEY: 13.
			moneyTxt.text = "MONEY: " + GAMESTATS.money.ToString ("f0");
			updateCount = 30;
		
		}

		updateCount--;

	}

	/// <summary>
	/// scanPanel, pausePanel, the hotbar and stats are not touched, and the controller is
	/// re-enabled here, so PauseMenu must disable it after calling this.
	/// </summary>
	public void CloseUiButton ()
	{
		dispenserPanel.SetActive (false);
		synthesizerPanel.SetActive (false);
		researchPodPanel.SetActive (false);
		zombieCellPanel.SetActive (false);
		marketPanel.SetActive (false);
		levelSelectPanel.SetActive (false);
		inventoryPanel.SetActive (false);
		researchDataPanel.SetActive (false);
		farmingPanel.SetActive (false);
		player.SetFirstPersonControllerActive (true);

	}



}
