/*
 * Lets the player drag one inventory slot onto another to swap what they hold. OnBeginDrag picks
 * the dragged slot from the objects under the pointer, OnDrag makes it follow the mouse, and
 * OnEndDrag returns the moved objects to their start positions and asks the shared Inventory to
 * swap the two slot numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InventorySlot : MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler
{
	Inventory inventory;
	public int slotNumber;

	GameObject dragItem;
	Vector3 dragItemInitialPos;
	GameObject switchItem;
	Vector3 switchItemInitialPos;

	// Use this for initialization
	void Start ()
	{
		inventory = FindObjectOfType<Inventory> ();
	}




	void OnMouseDown ()
	{
		OnBeginDrag (null);	
	}


	public void OnBeginDrag (PointerEventData eventData)
	{
		dragItem = null;
		List<GameObject> hovered = eventData.hovered;

		for (int x = 0; x < hovered.Count - 1; x++) {
			// A later match overwrites an earlier one, so the last tagged slot scanned is the one
			// dragged.
			if (hovered [x].tag == "inventorySlot") {
				dragItem = hovered [x];
				dragItemInitialPos = dragItem.transform.position;

			}
		}
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (dragItem != null) {
			dragItem.transform.position = Input.mousePosition;
		}

	}

	public void OnEndDrag (PointerEventData eventData)
	{
		switchItem = null;
		List<GameObject> hovered = eventData.hovered;

		for (int x = 0; x < hovered.Count - 1; x++) {
			// The dragged slot itself is skipped so it is not taken for the drop target.
			if (hovered [x].tag == "inventorySlot" && hovered [x] != dragItem) {
				switchItem = hovered [x];
				switchItemInitialPos = switchItem.transform.position;

			}
		}

		if (switchItem != null) {
			// Both objects go back to their stored positions; only the data held in Inventory
			// changes.
			dragItem.transform.position = dragItemInitialPos;
			switchItem.transform.position = switchItemInitialPos;

			inventory.SwitchItems (dragItem.GetComponent<InventorySlot> ().slotNumber, switchItem.GetComponent<InventorySlot> ().slotNumber);

		} else if (dragItem != null) {
			dragItem.transform.position = dragItemInitialPos;
		}
	
	
	}




}
