/*
 * Data-only component that describes one crafting recipe: three ingredient items with their
 * amounts, and a result item with an amount.
 */
using UnityEngine;

public class Recipe : MonoBehaviour
{
    public Item item1;
    public int item1Amount;

    public Item item2;
    public int item2Amount;

    public Item item3;
    public int item3Amount;

    public Item itemResult;
    public int itemResultAmount;

    void Start()
    {

    }

    void Update()
    {

    }
}
