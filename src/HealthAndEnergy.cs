/*
 * Copies the health and energy values from GAMESTATS into the UI bars and labels every 30 frames
 * instead of every frame. The Q key raises the maximum health by one for each press.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthAndEnergy : MonoBehaviour
{
    UIManager uiManager;

    /// <summary>
    /// The counter starts at 30 and is decremented after the check, so the first refresh happens on
    /// the 31st frame and later refreshes come every 30 frames.
    /// </summary>
    int updateCount = 30;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
    }

    void Update()
    {
        if (updateCount <= 0)
        {
             uiManager.healthBar.fillAmount = GAMESTATS.health / GAMESTATS.healthMax;
            // The "f0" format rounds to a whole number, so 99.6 is shown as 100.
            uiManager.healthText.text = GAMESTATS.health.ToString("f0");

            uiManager.energyBar.fillAmount = GAMESTATS.energy / GAMESTATS.energyMax;
            uiManager.energyText.text = GAMESTATS.energy.ToString("f0");

            updateCount = 30;
        }  

        if (Input.GetKeyDown("q"))
        {
            // Only the maximum changes, so the bar's fill ratio drops while the current health
            // stays the same.
            GAMESTATS.healthMax += 1;
        }
       

        updateCount--;
    }
}
