/*
 * Global game values held in static fields, so every scene and script reads and writes the same
 * health, energy, money, inventory items, research counters and captured enemies, and the values
 * last for as long as the application runs.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GAMESTATS
{
    public static float health = 100;
    public static float healthMax = 100;

    public static float energy = 1000;
    public static float energyMax = 1000;
    public static float energyCooldown = 3;

    public static float money = 100;

    public static List<Item> items = new List<Item>();

    /// <summary>
    /// Research durations and progress are stored as long values, one pair for each creature type.
    /// </summary>
    public static long researchTime = 10;

    public static long zombieResearchTime = 0;
    public static long mummyResearchTime = 0;
    public static long werewolfResearchTime = 0;

    public static long zombieResearched = 0;
    public static long mummyResearched = 0;
    public static long werewolfResearched = 0;

    public static int zombieTeleporterMax = 5;

    public static List<EnemyClone> zombiesCaptured = new List<EnemyClone>();
}
