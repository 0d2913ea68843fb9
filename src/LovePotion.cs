/*
 * Potion that, on hitting an adult enemy, attaches a ten-second effect above it, marks it as in
 * love and starts its timed deactivation, asks a dead enemy to refresh its position, and then
 * destroys itself. If it hits a child enemy, nothing happens and the potion stays.
 */
using UnityEngine;

public class LovePotion : UsableItem
{
    void Start()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponentInParent<Enemy>() != null)
        {

            //dont love child zombies
            if (collision.gameObject.GetComponentInParent<Enemy>().isChild == false)
            {
                // The effect is placed 2 units above the enemy and its AutoKill is set to 10
                // seconds.
                PlayEffect(new Vector3(collision.gameObject.GetComponentInParent<Enemy>().transform.position.x,
        collision.gameObject.GetComponentInParent<Enemy>().transform.position.y + 2, collision.gameObject.GetComponentInParent<Enemy>().transform.position.z), 10f);                
                
                // Parenting the effect to the enemy makes it follow the enemy as it moves.
                playingEffect.transform.SetParent(collision.gameObject.GetComponentInParent<Enemy>().transform);

                // The enemy keeps a reference to the effect instance that PlayEffect just created.
                collision.gameObject.GetComponentInParent<Enemy>().inLoveEffect = playingEffect;
                collision.gameObject.GetComponentInParent<Enemy>().inLove = true;
                collision.gameObject.GetComponentInParent<Enemy>().InvokeDeactivateInlove();

                if (collision.gameObject.GetComponentInParent<Enemy>().died == true)
                {
                    collision.gameObject.GetComponentInParent<Enemy>().InvokeRefreshZombiePos();
                }

                Destroy(this.gameObject);
            }
        }
    }



}
