using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the items to buy, or the held items to sell, one button each.
/// </summary>
public class Market : MonoBehaviour
{
    UIManager uiManager;
    Inventory inventory;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        inventory = FindObjectOfType<Inventory>();
    }

    /// <summary>
    /// A buy needs the money for buyPrice and a free slot or a stack of that item; a sale takes one
    /// from the stack for sellPrice and builds the list again.
    /// </summary>
    public void ButtonPopulateBuySell(bool buy)
    {
        foreach (Transform child in uiManager.marketPanelBuySellScrollContent.transform)
        {
            Destroy(child.gameObject);
        }

        if (buy)
        {
            foreach (GameObject prefab in inventory.itemsDatabse)
            {
                Item item = prefab.GetComponent<Item>();
                AddButton(item.itemName, () =>
                {
                    if (GAMESTATS.money >= item.buyPrice && (inventory.CheckIfSpace() || inventory.GetAmountOfItemByName(item.itemName) >= 1))
                    {
                        GAMESTATS.money -= item.buyPrice;
                        inventory.AddItem(item.itemName);
                    }
                });
            }
        }
        else
        {
            foreach (Item item in GAMESTATS.items)
            {
                string itemName = item.itemName;
                int sellPrice = item.sellPrice;
                AddButton(itemName, () =>
                {
                    GAMESTATS.money += sellPrice;
                    inventory.RemoveItem(itemName);
                    ButtonPopulateBuySell(false);
                });
            }
        }
    }

    void AddButton(string itemName, UnityEngine.Events.UnityAction click)
    {
        GameObject button = Instantiate(uiManager.buttonSellPrefab, uiManager.marketPanelBuySellScrollContent.transform, false);
        button.GetComponentInChildren<Text>().text = itemName;
        button.GetComponent<Button>().onClick.AddListener(click);
    }
}
