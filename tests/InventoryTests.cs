/*
 * Exercises the five-slot hotbar through pickups, direct Inventory calls, wheel scrolls, drags,
 * right-click throws and a market purchase. Each step is checked against GAMESTATS.items and the
 * slot text that show prints.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : GameTest
{
    [Fact]
    public void LookingAtFruitShowsItsNameAndEPicksItUp()
    {
        Do("press Start", "goto 0 0 -16");
        int apples = FindAll<ItemPickup>().Count(i => i.itemName == "Apple");
        Assert.Contains("itemPickUpTxt: Apple", Do("look Apple", "show"));

        Do("e", "wait 0.1");
        // Pickup adds one apple to the inventory and removes exactly one apple from the scene.
        Assert.Equal(1, Amount("Apple"));
        Assert.Equal(apples - 1, FindAll<ItemPickup>().Count(i => i.itemName == "Apple"));
    }

    [Fact]
    public void HotbarShowsItemsAndTheWheelWrapsTheSelection()
    {
        Do("press Start");
        Inventory.AddItem("Carrot");
        Inventory.AddItem("Carrot");
        Inventory.AddItem("Wheat");
        string screen = Do("show");
        // Adding the same item twice stacks it in one slot with amount 2 rather than using a
        // second slot.
        Assert.Contains("slot0Name: Carrot\nslot0Amount: 2", screen);
        Assert.Contains("slot1Name: Wheat\nslot1Amount: 1", screen);
        // Child image 1 holds the item sprite; image 2 is the frame whose orange marks the
        // selected slot and blue the others.
        Assert.Equal("Carrot", UI.inventorySlots[0].GetComponentsInChildren<Image>()[1].sprite.name);
        Assert.Equal((Color)ColorTools.orange, UI.inventorySlots[0].GetComponentsInChildren<Image>()[2].color);

        // Scrolling down from slot 0 wraps to the last slot, 4, and scrolling up wraps back to 0.
        Do("scroll down");
        Assert.Equal(4, Inventory.selectedSlot);
        Do("show");
        Assert.Equal((Color)ColorTools.orange, UI.inventorySlots[4].GetComponentsInChildren<Image>()[2].color);
        Assert.Equal((Color)ColorTools.blue, UI.inventorySlots[0].GetComponentsInChildren<Image>()[2].color);
        Do("scroll up");
        Assert.Equal(0, Inventory.selectedSlot);

        Do("i");
        Assert.True(UI.inventoryPanel.activeSelf);
        Do("i");
        Assert.False(UI.inventoryPanel.activeSelf);
    }

    [Fact]
    public void DraggingOneSlotOntoAnotherSwapsTheirItems()
    {
        Do("press Start");
        Inventory.AddItem("Carrot");
        Inventory.AddItem("Wheat");
        Do("drag 0 1");
        Assert.Equal(new[] { "Wheat", "Carrot" }, GAMESTATS.items.Select(i => i.itemName));
        Assert.Contains("slot0Name: Wheat", Do("show"));

        // The hotbar has no gaps, so a drop on an empty slot swaps nothing; the error is logged and the game goes on.
        Do("drag 0 4");
        // Exactly one error is logged; clearing it stops Dispose, which fails on any logged error,
        // from failing the test.
        Assert.Single(Engine.errors);
        Engine.errors.Clear();
        Assert.Equal(new[] { "Wheat", "Carrot" }, GAMESTATS.items.Select(i => i.itemName));
        Do("drag 0 1");
        Assert.Contains("slot0Name: Carrot", Do("show"));

        // A drag that ends over no slot leaves no swap armed for a later hover.
        InventoryDrag drag = Find<InventoryDrag>();
        drag.OnBeginDrag(UI.inventorySlots[0]);
        drag.OnEndDrag(UI.inventorySlots[0]);
        drag.MouseEnter(UI.inventorySlots[1]);
        Assert.Equal(new[] { "Carrot", "Wheat" }, GAMESTATS.items.Select(i => i.itemName));
    }

    [Fact]
    public void RightClickThrowsOneOfAThrowableItemAlongTheView()
    {
        Do("press Start", "look 0 1.7 10");
        Inventory.AddItem("CalmingPotion");
        Inventory.AddItem("CalmingPotion");
        Do("rclick");
        // One of the two potions is thrown, and it covers over 2 units along z in 0.1 s at a speed
        // above 30.
        Assert.Equal(1, Amount("CalmingPotion"));
        CalmingPotion thrown = Find<CalmingPotion>();
        float z = thrown.transform.position.z;
        Do("wait 0.1");
        Assert.True(thrown.transform.position.z > z + 2);
        Assert.True(thrown.GetComponent<Rigidbody>().velocity.z > 30);

        Inventory.AddItem("Carrot");
        // A carrot in the selected slot is not thrown, so its amount and the single thrown potion
        // stay as they were.
        Inventory.selectedSlot = 1;
        Do("rclick");
        Assert.Equal(1, Amount("Carrot"));
        Assert.Single(FindAll<CalmingPotion>());
    }

    [Fact]
    public void ItemsStackAndLeaveTheirSlotAtZeroAndAFullHotbarRefusesANewItem()
    {
        Do("press Start");
        // The two carrots stack, so the six adds fill all five slots.
        foreach (string item in new[] { "Carrot", "Carrot", "Wheat", "Apple", "LovePotion", "ClonePotion" })
        {
            Inventory.AddItem(item);
        }
        Assert.Equal(5, GAMESTATS.items.Count);
        Assert.Equal(2, Amount("Carrot"));
        // Removing the only wheat empties its slot, which closes up so Apple moves to index 1;
        // RemoveItem(0) then takes one of the two carrots.
        Inventory.RemoveItem("Wheat");
        Assert.Equal(4, GAMESTATS.items.Count);
        Assert.Equal("Apple", GAMESTATS.items[1].itemName);
        Inventory.RemoveItem(0);
        Assert.Equal(1, Amount("Carrot"));

        Inventory.AddItem("Wheat");
        // A new wheat fills the fifth slot again, so the market refuses a revival potion and keeps
        // the money at 100. It still sells a carrot, which stacks onto its slot, for 5.
        Assert.False(Inventory.CheckIfSpace());
        Do("goto -8 0 4", "look Market", "e", "press RevivalPotion");
        Assert.Equal(0, Amount("RevivalPotion"));
        Assert.Equal(100, GAMESTATS.money);
        Do("press Carrot");
        Assert.Equal(2, Amount("Carrot"));
        Assert.Equal(95, GAMESTATS.money);
    }
}
