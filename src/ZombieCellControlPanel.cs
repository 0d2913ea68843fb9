using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the enemies that stand in its cage and lists them; a click shows one's details.
/// </summary>
public class ZombieCellControlPanel : MonoBehaviour
{
    UIManager uiManager;

    public GameObject cage;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
    }

    /// <summary>
    /// Enemies inside the cage's bounds that are not captive yet are captured first, then every enemy
    /// held in this cage gets a button.
    /// </summary>
    public void GenerateZombieButtons()
    {
        foreach (Enemy e in FindObjectsOfType<Enemy>())
        {
            if (!e.inCaptivity && cage.GetComponent<BoxCollider>().bounds.Contains(e.transform.position))
            {
                e.CaptureInCageFirstTime(cage);
            }
        }

        foreach (Transform child in uiManager.zombieCellScrollContent.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Enemy e in FindObjectsOfType<Enemy>())
        {
            if (e.inCaptivity && e.cage == cage)
            {
                GameObject button = Instantiate(uiManager.zombieCellButtonPrefab, uiManager.zombieCellScrollContent.transform, false);
                button.GetComponentInChildren<Text>().text = e.enemyName;
                button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ShowZombie(e);
                });
            }
        }
    }

    void ShowZombie(Enemy enemy)
    {
        uiManager.zombieCellName.text = enemy.enemyName;
        uiManager.zombieCellType.text = enemy.enemyType;
        uiManager.zombieCellAge.text = enemy.age.ToString("f0");
        uiManager.zombieCellWeight.text = enemy.weight.ToString("f2");
        uiManager.zombieCellSize.text = enemy.size.ToString("f2");
    }
}
