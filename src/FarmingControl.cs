using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the held items that can be planted; a click plants one in the soil.
/// </summary>
public class FarmingControl : MonoBehaviour
{
    UIManager uiManager;
    Inventory inventory;

    public Soil soil;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        inventory = FindObjectOfType<Inventory>();
    }

    public void GenerateCropsButtons()
    {
        foreach (Transform child in uiManager.farmingContent.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Item item in GAMESTATS.items)
        {
            if (item.canPlant)
            {
                string itemName = item.itemName;
                GameObject button = Instantiate(uiManager.farmingCropButtonsPrefab, uiManager.farmingContent.transform, false);
                button.GetComponentInChildren<Text>().text = itemName;
                button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    PlantCrop(itemName);
                });
            }
        }
    }

    /// <summary>
    /// One of the item is taken from the inventory and the soil sows its prefab anew.
    /// </summary>
    void PlantCrop(string itemName)
    {
        uiManager.farmingCropName.text = itemName;
        uiManager.farmingCropImage.sprite = inventory.FindImageByName(itemName);

        inventory.RemoveItem(itemName);

        soil.growingPlant = inventory.GetItemByName(itemName);
        soil.GeneratePlants();

        GenerateCropsButtons();
    }
}
