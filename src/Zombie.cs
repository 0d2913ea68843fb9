/// <summary>
/// An empty Enemy subclass; SetEnemyType detects it and sets enemyType to "Zombie".
/// </summary>
public class Zombie : Enemy
{
}
