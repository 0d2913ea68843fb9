/*
 * Switches the colliders in `cols` and their Rigidbodies between animated and physical. Start
 * disables them, EnableRagdoll enables colliders and hands the bodies to physics, and
 * DisableRagdoll reverses that. Every collider must have a Rigidbody on the same object, since
 * each loop fetches one.
 */
using UnityEngine;

public class Ragdoll : MonoBehaviour
{
    public Collider[] cols;
    // Start is called before the first frame update
    private void Start()
    {
        DisableRagdoll();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void EnableRagdoll()
    {
        foreach (Collider col in cols)
        {
            col.enabled = true;
            col.GetComponent<Rigidbody>().detectCollisions = true;
            col.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    public void DisableRagdoll()
    {
        foreach (Collider col in cols)
        {
            col.enabled = false;
            col.GetComponent<Rigidbody>().detectCollisions = false;
            col.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    public void DisableGravity()
    {
        foreach (Collider col in cols)
        {
            col.GetComponent<Rigidbody>().useGravity = false;
        }
    }
}
