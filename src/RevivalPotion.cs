/*
 * Potion that, on hitting an enemy whose state is DEAD, plays a one-second effect, destroys itself
 * and revives that enemy. The reviveOne flag makes sure only one revival happens.
 */
using UnityEngine;

public class RevivalPotion : UsableItem
{
    bool reviveOne = true;

    void Start()
    {

    }

    void Update()
    {

    }


    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponentInParent<Enemy>() != null)
        {
            if (collision.gameObject.GetComponentInParent<Enemy>().state == ENEMYSTATE.DEAD)
            {
                if (reviveOne == true)
                {
                    PlayEffect(collision.gameObject.GetComponentInParent<Enemy>().transform.position, 1f);

                    // Destroy is deferred until the end of the frame, so the Revive call below
                    // still runs.
                    Destroy(this.gameObject);

                    collision.gameObject.GetComponentInParent<Enemy>().Revive();

                    reviveOne = false;
                }
            }
        }
    }
}
