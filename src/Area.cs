using UnityEngine;

/// <summary>
/// Plain data for one area; areaName is also the name of the scene that LevelSelect loads.
/// </summary>
[System.Serializable]
public class Area
{
    public string areaName;
    public string details;
    public Sprite areaImage;
}
