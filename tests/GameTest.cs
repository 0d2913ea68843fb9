using System;
using System.Collections;
using System.Reflection;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh at the main menu for each test and drives it with play's typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly FieldInfo[] stats = typeof(GAMESTATS).GetFields();
    static readonly object[] startStats = stats.Select(f => f.GetValue(null)).ToArray();

    protected Host host;

    protected GameTest()
    {
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        for (int i = 0; i < stats.Length; i++)
        {
            stats[i].SetValue(null, startStats[i] is IList ? Activator.CreateInstance(stats[i].FieldType) : startStats[i]);
        }
        host = new Host();
    }

    public void Dispose()
    {
        Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
    }

    protected string Do(params string[] commands) => string.Concat(commands.Select(host.Do));

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static T[] FindAll<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();

    protected static UIManager UI => Find<UIManager>();

    protected static Inventory Inventory => Find<Inventory>();

    protected static int Amount(string item) => Inventory.GetAmountOfItemByName(item);

    protected void Forest() => Do("press Start", "goto -8 0 -4", "look LevelTraveler", "e", "press Forest", "press Go", "wait 0.1");

    protected static Enemy Enemy(string kind) => FindAll<Enemy>().First(e => e.enemyType == kind);

    /// <summary>Stands the player a few units from the enemy and aims at its chest.</summary>
    protected void Face(Enemy e, float distance = 4f)
    {
        Vector3 p = e.transform.position;
        Do($"goto {p.x} 0 {p.z - distance}", $"look {p.x} {p.y + 1} {p.z}");
    }

    /// <summary>Throws one of the item, selected in slot 0, at the enemy.</summary>
    protected void Throw(string item, Enemy e)
    {
        Inventory.AddItem(item);
        Inventory.selectedSlot = GAMESTATS.items.FindIndex(i => i.itemName == item);
        Face(e);
        Do("rclick", "wait 0.3");
    }
}
