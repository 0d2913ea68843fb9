/*
 * Potion that, on its first contact with an enemy, plays an effect and then goes through every
 * Enemy in the scene. Each enemy whose position lies inside the bounds of the potion's
 * SphereCollider has its health set to 0, gets pushed by a random force, and is asked to refresh
 * its position. The canExplode flag limits this to one contact.
 */
using UnityEngine;

public class ExploderPotion : UsableItem
{
    Gun gun;

    public SphereCollider explosionRadius;
    Enemy[] everyEnemyOnMap;

    bool canExplode = true;

    void Start()
    {
        gun = FindObjectOfType<Gun>();
        // This replaces any Inspector assignment with the SphereCollider on this same object, so
        // the object must carry one.
        explosionRadius = this.GetComponent<SphereCollider>();
    }

    void Update()
    {

    }


    private void OnCollisionEnter(Collision collision)
    {
        if (canExplode == true)
        {
            if (collision.gameObject.GetComponentInParent<Enemy>() != null)
            {
                canExplode = false;

                PlayEffect(collision.gameObject.GetComponentInParent<Enemy>().transform.position, 1f);

                everyEnemyOnMap = FindObjectsOfType<Enemy>();

                foreach (Enemy e in everyEnemyOnMap)
                {
                    // Bounds is the collider's axis-aligned box, so positions in the box corners
                    // just outside the sphere still count as inside.
                    if (explosionRadius.bounds.Contains(e.gameObject.transform.position))
                    {
                        e.health = 0;

                        // This is the raw offset from the enemy's Rigidbody to the potion. Because
                        // it is not normalised, the push grows with distance, and the int Range
                        // multiplier is between 5 and 49.
                        Vector3 dir = this.transform.position - e.GetComponentInParent<Rigidbody>().transform.position;

                        e.GetComponentInParent<Rigidbody>().AddForce(dir * Random.Range(5, 50));

                        e.InvokeRefreshZombiePos();
                    }
                }

                Destroy(this.gameObject);
            }
        }
    }
}
