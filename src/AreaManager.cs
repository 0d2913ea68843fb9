using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the areas the level select offers; they are set in the scene.
/// </summary>
public class AreaManager : MonoBehaviour
{
    public List<Area> areas = new List<Area>();
}
