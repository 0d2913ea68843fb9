/*
 * Copies an Enemy's identity (type, name, size, weight, age and five colours) into a plain object
 * that is not a MonoBehaviour, so it can outlive the enemy's GameObject. Health, state, love and
 * cage flags are not copied.
 */
using UnityEngine;

public class EnemyClone
{
    public string enemyType;
    public string enemyName;
    public float size;
    public float weight;
    public int age;
    public Color32 skinColor;
    public Color32 shirtColor;
    public Color32 pantsColor;
    public Color32 bootsEyesColor;
    public Color32 whiteColor;

    public void CloneZombie(Enemy zombie)
    {
        enemyType = zombie.enemyType;
        age = zombie.age;
        size = zombie.size;
        weight = zombie.weight;
        enemyName = zombie.enemyName;
        skinColor = zombie.skinColor;
        shirtColor = zombie.shirtColor;
        pantsColor = zombie.pantsColor;
        bootsEyesColor = zombie.bootsEyesColor;
        whiteColor = zombie.whiteColor;
    }
}
