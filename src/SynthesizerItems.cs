/*
 * Holds up to three item indices for a synthesizer and shows them in its slot images. Start fills
 * three entries with -1, meaning empty; every 30 frames Update maps each non-empty index into
 * GAMESTATS.items to set a slot's sprite through Inventory and its label, and blanks the empty
 * slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SynthesizerItems : MonoBehaviour
{


	Inventory inventory;
	InventoryDrag invDrag;

	public List<int> itemsPositions = new List<int> ();
	public GameObject[] slots;

	public int selectedSlotNum=3;


	int updateCount=30;

	// Use this for initialization
	void Start ()
	{
		inventory = FindObjectOfType<Inventory> ();
		invDrag = FindObjectOfType<InventoryDrag> ();

		itemsPositions.Add (-1);
		itemsPositions.Add (-1);
		itemsPositions.Add (-1);

	}

	// Update is called once per frame
	void Update ()
	{
		if (updateCount <= 0) {

			for (int x = 0; x < slots.Length; x++) {
			
				// Slots beyond the list's length are left untouched.
				if (itemsPositions.Count > x) {
				
					if (itemsPositions [x] != -1) {
						slots [x].GetComponent<Image> ().sprite = inventory.FindImageByName (GAMESTATS.items [itemsPositions [x]].itemName);
						slots [x].GetComponentInChildren<Text> ().text = GAMESTATS.items [itemsPositions [x]].itemName;

					} else {
						slots [x].GetComponent<Image> ().sprite = null;
						slots [x].GetComponentInChildren<Text> ().text = string.Empty;
					
					}
				
				}

			}


			updateCount = 30;
		}

		updateCount--;
	
	}

	public void Click (GameObject g)
	{
	
	}

	public void AddItem ()
	{

	}

	/// <summary>
	/// Returns true if num is any stored index, so asking for -1 is true whenever a slot is empty.
	/// </summary>
	public bool ContainsItem (int num)
	{
		foreach (int p in itemsPositions) {
			if (num == p) {
				return true;						
			}
		}
		return false;
	}

	public void ClickButton ()
	{
	}

	public void ClearButton ()
	{
		itemsPositions [0] = -1;
		itemsPositions [1] = -1;
		itemsPositions [2] = -1;
		selectedSlotNum = 0;


	}
}
