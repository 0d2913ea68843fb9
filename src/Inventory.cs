/*
 * Holds the item prefab catalogue and draws the inventory bar, with GAMESTATS.items as the shared
 * list of held Item stacks. Awake loads item sprites and prefabs from Resources and numbers the UI
 * slots. Update clears every slot, redraws one slot per held stack in list order, highlights
 * selectedSlot and moves the selection with the scroll wheel. The add and remove methods change
 * stack amounts and drop a stack at zero; the bar shows the change on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    private Player player;
    private UIManager uiManager;

    public Sprite[] images;

    public List<GameObject> itemsDatabse = new List<GameObject>();

    public int selectedSlot = 0;

    private void Awake()
    {
        player = FindObjectOfType<Player>();
        uiManager = FindObjectOfType<UIManager>();

        images = Resources.LoadAll<Sprite>("Images/Items");
        GameObject[] prefabs = Resources.LoadAll<GameObject>("Items");

        foreach (GameObject prefab in prefabs)
        {
            itemsDatabse.Add(prefab);

        }

        for (int i = 0; i < uiManager.inventorySlots.Count; i++)
        {
            // Each slot learns its own index so slot interactions can refer to list positions.
            uiManager.inventorySlots[i].GetComponent<InventorySlot>().slotNumber = i;

        }
    }

    private void Update()
    {
        for (int i = 0; i < uiManager.inventorySlots.Count; i++)
        {
            // Clearing every slot first leaves slots past the last held stack empty after the
            // redraw. Index 1 is the icon, hidden by zero alpha, and index 2 is the frame tinted
            // blue.
            uiManager.inventorySlots[i].GetComponentsInChildren<Text>()[0].text = string.Empty;
            uiManager.inventorySlots[i].GetComponentsInChildren<Text>()[1].text = string.Empty;
            uiManager.inventorySlots[i].GetComponentsInChildren<Image>()[1].sprite = null;
            uiManager.inventorySlots[i].GetComponentsInChildren<Image>()[2].color = ColorTools.blue;
            uiManager.inventorySlots[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 0);
        }

        // Stack i always draws in slot i, so GAMESTATS.items must not outgrow inventorySlots;
        // CheckIfSpace reports whether another stack fits.
        for (int i = 0; i < GAMESTATS.items.Count; i++)
        {
            uiManager.inventorySlots[i].GetComponentInChildren<Text>().text = GAMESTATS.items[i].itemName;
            uiManager.inventorySlots[i].GetComponentsInChildren<Text>()[1].text = GAMESTATS.items[i].amount.ToString();
            uiManager.inventorySlots[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 255);
            uiManager.inventorySlots[i].GetComponentsInChildren<Image>()[1].sprite = FindImageByName(GAMESTATS.items[i].itemName);
        }

        uiManager.inventorySlots[selectedSlot].GetComponentsInChildren<Image>()[2].color = ColorTools.orange;

        if (Input.GetAxis("Mouse ScrollWheel") > 0f) // forward
        {
            // The selection cycles through 0 to 4: forward at 4 gives 0 and backward at 0 gives 4.
            if(selectedSlot < 4)
            {
                selectedSlot++;
            }
            else
            {
                selectedSlot = 0;
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0f) // backwards
        {
            if (selectedSlot > 0)
            {
                selectedSlot--;
            }
            else
            {
                selectedSlot = 4;
            }
        }


    }

    /// <summary>
    /// Returns the last sprite whose asset name equals the item name, or null when none matches.
    /// </summary>
    public Sprite FindImageByName(string name)
    {
        Sprite image = null;
        foreach (Sprite img in images)
        {
            if(img.name == name)
            {
                image = img;
            }
        }
        return image;
    }

    /// <summary>
    /// Swaps two stacks in place; both indices must be within GAMESTATS.items.
    /// </summary>
    public void SwitchItems(int slot1, int slot2)
    {
        Item temp = GAMESTATS.items[slot2];
        GAMESTATS.items[slot2] = GAMESTATS.items[slot1];
        GAMESTATS.items[slot1] = temp;
    }

    /// <summary>
    /// Increments the first stack with this name. Otherwise it appends the Item component of the
    /// first catalogue prefab with that name and sets its amount to 1. An unknown name adds
    /// nothing.
    /// </summary>
    public void AddItem(string itemName)
    {
        // if item exists in a slot, increment by 1
        if (GAMESTATS.items.Count > 0)
        {
            foreach (Item item in GAMESTATS.items)
            {
                if (item.itemName == itemName)
                {
                    item.amount++;
                    return;
                }
            }
        }

        // if item doesn't exists in a slot, add new
        foreach (GameObject prefab in itemsDatabse)
        {
            if (prefab.GetComponent<Item>().itemName == itemName)
            {
                GAMESTATS.items.Add(prefab.GetComponent<Item>());
                prefab.GetComponent<Item>().amount = 1;
                return;
            }
        }

    }

    /// <summary>
    /// Decrements the first matching stack and removes it when it reaches zero; a missing name
    /// changes nothing.
    /// </summary>
    public void RemoveItem(string itemName)
    {
        if (GAMESTATS.items.Count > 0)
        {
            for (int i = 0; i < GAMESTATS.items.Count; i++)
            {
                if (GAMESTATS.items[i].itemName == itemName)
                {
                    GAMESTATS.items[i].amount--;
                    if (GAMESTATS.items[i].amount <= 0)
                    {
                        GAMESTATS.items.Remove(GAMESTATS.items[i]);
                        return;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// For example, a stack of 1 at position 2 drops to 0 and is removed, and later stacks shift
    /// down a slot.
    /// </summary>
    public void RemoveItem(int itemPos)
    {
        if (GAMESTATS.items.Count > 0)
        {
            GAMESTATS.items[itemPos].amount--;
            if (GAMESTATS.items[itemPos].amount <= 0)
            {
                GAMESTATS.items.Remove(GAMESTATS.items[itemPos]);
                return;
            }
        }
    }

    public bool CheckIfSpace()
    {
        if (GAMESTATS.items.Count < uiManager.inventorySlots.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the amount of the last stack with this name, or 0 when none is held.
    /// </summary>
    public int GetAmountOfItemByName(string name)
    {
        int amount = 0;
        if (GAMESTATS.items.Count > 0)
        {
            foreach (Item item in GAMESTATS.items)
            {
                if (item.itemName == name)
                {
                    amount = item.amount;
                }
            }
        }
        return amount;
    }

    /// <summary>
    /// Returns the first catalogue prefab that has an Item with this name, or null.
    /// </summary>
    public GameObject GetItemByName(string name)
    {
        foreach (GameObject prefab in itemsDatabse)
        {
            if (prefab.GetComponent<Item>() != null && prefab.GetComponent<Item>().itemName == name)
            {
                return prefab;
            }
        }
        return null;
    }
}
