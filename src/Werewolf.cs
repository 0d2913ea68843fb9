/*
 * An empty Enemy subclass; SetEnemyType detects it and sets enemyType to "Werewolf".
 */
using UnityEngine;

public class Werewolf : Enemy
{
}
