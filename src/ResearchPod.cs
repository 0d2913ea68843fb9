using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the caged enemies; a click researches one for GAMESTATS.researchTime seconds and then raises
/// its kind's research figures. One research at a time: another click starts over.
/// </summary>
public class ResearchPod : MonoBehaviour
{
    UIManager uiManager;

    string researchedType;
    float researchProgress;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
    }

    void Update()
    {
        if (researchedType == null)
        {
            return;
        }

        researchProgress += Time.deltaTime;

        // Only the pod whose list is open drives the progress bar.
        if (uiManager.activeResearchPodUi == this)
        {
            uiManager.researchPodProgressBar.fillAmount = researchProgress / GAMESTATS.researchTime;
        }

        if (researchProgress >= GAMESTATS.researchTime)
        {
            if (researchedType == "Zombie")
            {
                GAMESTATS.zombieResearched++;
                GAMESTATS.zombieResearchTime += GAMESTATS.researchTime;
            }
            else if (researchedType == "Mummy")
            {
                GAMESTATS.mummyResearched++;
                GAMESTATS.mummyResearchTime += GAMESTATS.researchTime;
            }
            else if (researchedType == "Werewolf")
            {
                GAMESTATS.werewolfResearched++;
                GAMESTATS.werewolfResearchTime += GAMESTATS.researchTime;
            }
            researchedType = null;
        }
    }

    public void GenerateResearchButtons()
    {
        uiManager.activeResearchPodUi = this;

        foreach (Transform child in uiManager.researchPodScrollContent.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Enemy e in FindObjectsOfType<Enemy>())
        {
            if (e.inCaptivity)
            {
                GameObject button = Instantiate(uiManager.prefabButtonResearchPod, uiManager.researchPodScrollContent.transform, false);
                button.GetComponentInChildren<Text>().text = e.enemyName;
                button.GetComponent<Button>().onClick.AddListener(() =>
                {
                    StartResearch(e);
                });
            }
        }
    }

    void StartResearch(Enemy enemy)
    {
        uiManager.researchPodZombieCellName.text = enemy.enemyName;
        uiManager.researchPodZombieCellType.text = enemy.enemyType;
        uiManager.researchPodZombieCellAge.text = enemy.age.ToString("f0");
        uiManager.researchPodZombieCellWeight.text = enemy.weight.ToString("f2");
        uiManager.researchPodZombieCellSize.text = enemy.size.ToString("f2");

        researchedType = enemy.enemyType;
        researchProgress = 0f;
    }
}
