/*
 * Potion that, on its first contact with a collider whose parent chain holds an Enemy, plays a
 * one-second effect there, asks the scene's Gun to spawn a copy of that enemy beside it and gives
 * the copy the original's current health. The canClone flag makes sure only one contact is ever
 * handled, and the potion then destroys itself.
 */
using UnityEngine;

public class ClonePotion : UsableItem
{
    Gun gun;

    /// <summary>
    /// Destroy only takes effect at the end of the frame, so this flag stops further contacts in
    /// the same frame from cloning again.
    /// </summary>
    bool canClone = true;

    void Start()
    {
        gun = FindObjectOfType<Gun>();
    }

    void Update()
    {

    }


    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponentInParent<Enemy>() != null && canClone)
        {
            canClone = false;

            PlayEffect(collision.gameObject.GetComponentInParent<Enemy>().transform.position, 1f);

            // The copy appears 5 units lower in x and 2 units higher in y than the enemy. For
            // example, an enemy at (10, 0, 3) gives a copy at (5, 2, 3).
            GameObject clone = gun.ReviveZombie(new Vector3(collision.gameObject.GetComponentInParent<Enemy>().transform.position.x - 5,
                collision.gameObject.GetComponentInParent<Enemy>().transform.position.y + 2,
                collision.gameObject.GetComponentInParent<Enemy>().transform.position.z),
                collision.gameObject.GetComponentInParent<Enemy>()
                );

            clone.GetComponentInParent<Enemy>().health = collision.gameObject.GetComponentInParent<Enemy>().health;

            if (collision.gameObject.GetComponentInParent<Enemy>().died == true)
            {
                collision.gameObject.GetComponentInParent<Enemy>().InvokeRefreshZombiePos();
            }

            Destroy(this.gameObject);
        }
    }
}
