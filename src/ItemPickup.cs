/*
 * Item subclass that caches the scene's Player and Inventory in Start and adds a canPickup flag
 * that defaults to true.
 */
using UnityEngine;

public class ItemPickup : Item
{
    private Inventory inventory;
    private Player player;

    public bool canPickup = true;

    private void Start()
    {
        player = FindObjectOfType<Player>();
        inventory = FindObjectOfType<Inventory>();
    }

    private void OnCollisionEnter(Collision collision)
    {
    }

    private void OnTriggerEnter(Collider collision)
    {
    }

}
