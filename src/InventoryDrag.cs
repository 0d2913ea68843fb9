using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drag handlers wired to inventory slot events; items are reparented while dragged and always
/// returned to their original parent and position on drop.
/// </summary>
public class InventoryDrag : MonoBehaviour
{

	UIManager uiManager;
	Inventory inventory;
	SynthesizerItems synthItems;

	public bool synthesizing;

	GameObject oldParent;
	Vector3 startPoint;
	bool dragging;

	bool switchItems; //only switch once, while draging holds the item from the go to over, if you switch

	GameObject draggedItem;
	GameObject overItem;
	Vector3 draggedStartPos;


	// Use this for initialization
	void Start ()
	{
		inventory = FindObjectOfType<Inventory> ();
		synthItems = FindObjectOfType<SynthesizerItems> ();
		uiManager = FindObjectOfType<UIManager> ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Reparenting under the inventory root lets the dragged slot move freely outside its cell; the
	/// old parent is kept so OnEndDrag can restore it.
	/// </summary>
	public void OnBeginDrag (GameObject g)
	{
		draggedItem = g;
		switchItems = true;
		draggedStartPos = g.transform.position;
		oldParent = g.transform.parent.gameObject;
		g.transform.SetParent (uiManager.inventoryParent.transform);
	}

	public void OnDrag (GameObject g)
	{
		dragging = true;
		g.transform.position = Input.mousePosition;
	}

	public void OnEndDrag (GameObject g)
	{
		g.transform.position = draggedStartPos;
		g.transform.SetParent (oldParent.transform);
		dragging = false;
		switchItems = false;
	}

	/// <summary>
	/// Only the first slot entered during a drag triggers a swap; switchItems is re-armed only by
	/// the next OnBeginDrag and dropped at OnEndDrag.
	/// </summary>
	public void MouseEnter (GameObject g)
	{
		overItem = g;
		if (switchItems) {
			inventory.SwitchItems (draggedItem.GetComponent<InventorySlot> ().slotNumber, overItem.GetComponent<InventorySlot> ().slotNumber);
			switchItems = false;
		}
	}

	public void MouseExit (GameObject g)
	{
		overItem = null;
	}

	public void MouseClick (GameObject g)
	{
		
	}




}
