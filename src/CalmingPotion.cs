/*
 * When this potion's collision hits anything with an Enemy on it or a parent, it plays an effect
 * at that enemy, marks it calmed and has it schedule the calm's end. It refreshes the enemy's
 * position if it has died, then destroys itself. Other hits leave the potion in place.
 */
using UnityEngine;

public class CalmingPotion : UsableItem
{
    // Use this for initialization
    void Start()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponentInParent<Enemy>() != null)
        {
            PlayEffect(collision.gameObject.GetComponentInParent<Enemy>().transform.position, 1f);
            collision.gameObject.GetComponentInParent<Enemy>().beenAffectedByCalmingPotion = true;
            collision.gameObject.GetComponentInParent<Enemy>().InvokeDeactivateCalmingPotion();

            if (collision.gameObject.GetComponentInParent<Enemy>().died == true)
            {
                collision.gameObject.GetComponentInParent<Enemy>().InvokeRefreshZombiePos();
            }


            Destroy(this.gameObject);
        }
    }
}
