/*
 * An Enemy subclass whose overrides only call the base; SetEnemyType detects it as "Mummy".
 */
using UnityEngine;

public class Mummy : Enemy
{
    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
    }
}
