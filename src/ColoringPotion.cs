/*
 * Potion that, on hitting a collider whose parent chain holds an Enemy, plays a one-second effect,
 * gives that enemy new random colours and applies them, asks a dead enemy to refresh its position,
 * and then destroys itself.
 */
using UnityEngine;

public class ColoringPotion : UsableItem
{
    void Start()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponentInParent<Enemy>() != null)
        {
            PlayEffect(collision.gameObject.GetComponentInParent<Enemy>().transform.position, 1f);

            collision.gameObject.GetComponentInParent<Enemy>().SetZombieRandomColors();
            collision.gameObject.GetComponentInParent<Enemy>().GetAndUpdateColors();

            if (collision.gameObject.GetComponentInParent<Enemy>().died == true)
            {
                collision.gameObject.GetComponentInParent<Enemy>().InvokeRefreshZombiePos();
            }

            Destroy(this.gameObject);
        }
    }
}
