/// <summary>
/// An empty Enemy subclass; SetEnemyType detects it and sets enemyType to "Fatty".
/// </summary>
public class Fatty : Enemy
{
}
