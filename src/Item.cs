/*
 * Data component for an inventory item: name, stack count, flags and prices.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public string itemName;
    public int amount;
    public bool throwable;
    public string itemDescription;
    public bool canPlant;

    public float buyPrice;
    public int sellPrice;
}
