/*
 * MonoBehaviour whose Start and Update are both empty, so it has no behaviour of its own.
 */
using UnityEngine;

public class PhysicsObject : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
