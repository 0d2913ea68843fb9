using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.Characters.FirstPerson;

public class Player : MonoBehaviour
{
    Inventory inventory;
    InventoryDrag inventoryDrag;
    Gun gun;
    UIManager uiManager;

    /// <summary>
    /// Although this is public, Start overwrites it with the controller on this same object, so an
    /// Inspector assignment does not survive.
    /// </summary>
    public FirstPersonController fpc;

    /// <summary>
    /// This is taken from the Gun's object in Start, so pickup sounds play through the gun's
    /// AudioSource.
    /// </summary>
    AudioSource audioSource;
    public AudioClip pickUpSound;

    /// <summary>
    /// Reach of the pickup ray in world units. Building interaction uses its own fixed reach of 5.
    /// </summary>
    public float pickUpDistance = 9f;

    void Start()
    {
        inventory = FindObjectOfType<Inventory>();
        inventoryDrag = FindObjectOfType<InventoryDrag>();
        gun = FindObjectOfType<Gun>();
        fpc = this.GetComponent<FirstPersonController>();
        uiManager = FindObjectOfType<UIManager>();
        audioSource = gun.gameObject.GetComponent<AudioSource>();
        // DisablePanels reads uiManager, so it must run after the lookup above.
        DisablePanels();

        // The game starts in play mode with the cursor hidden and locked for mouse-look, the same
        // state that SetFirstPersonControllerActive(true) sets.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        // Each handler casts its own ray and reads its own keys, so they do not depend on one
        // another's results.
        PickUpItem();
        ControlInventoryPanel();
        InteractWithBuilding();

        // B toggles the research-data panel and switches mouse control to match the panel's new
        // state.
        if (Input.GetKeyDown("b"))
        {
            if (uiManager.researchDataPanel.activeInHierarchy)
            {
                uiManager.researchDataPanel.SetActive(false);
                SetFirstPersonControllerActive(true);
            }
            else
            {
                uiManager.researchDataPanel.SetActive(true);
                SetFirstPersonControllerActive(false);

            }
        }
    }

    void PickUpItem()
    {
        RaycastHit hit;

        // The ray starts at the player's position but points along the main camera's forward
        // direction.
        if (Physics.Raycast(transform.position, Camera.main.transform.forward, out hit, pickUpDistance))
        {
            if (hit.collider.gameObject.GetComponent<ItemPickup>() != null)
            {
                if (hit.collider.gameObject.GetComponent<ItemPickup>().canPickup == true)
                {
                    uiManager.itemPickUpTxt.gameObject.SetActive(true);
                    uiManager.itemPickUpTxt.text = hit.collider.gameObject.GetComponent<ItemPickup>().itemName;

                    // Restarting the one-second hide timer each frame keeps the label visible
                    // while the item stays in view, and it disappears about a second after the
                    // player looks away.
                    if (IsInvoking("DisableItemPickUpText"))
                    {
                        CancelInvoke("DisableItemPickUpText");
                    }

                    Invoke("DisableItemPickUpText", 1f);
                }
            }
        }

        if (Input.GetKeyDown("e"))
        {
            // Raycast always assigns hit, and on a miss its collider is null. This check guards
            // against that before any components are read.
            if (hit.collider != null && hit.collider.gameObject.GetComponent<ItemPickup>() != null)
            {
                if (hit.collider.gameObject.GetComponent<ItemPickup>().canPickup == true)
                {
                    audioSource.PlayOneShot(pickUpSound);

                    // The item name is passed to the Inventory and the world object is destroyed,
                    // so each E press takes the one item in view.
                    inventory.AddItem(hit.collider.gameObject.GetComponent<ItemPickup>().itemName);
                    DisableItemPickUpText();
                    Destroy(hit.collider.gameObject.GetComponent<ItemPickup>().gameObject);
                }
            }
        }
    }

    void DisableItemPickUpText()
    {
        uiManager.itemPickUpTxt.gameObject.SetActive(false);
    }

    void InteractWithBuilding()
    {
        RaycastHit hit;

        // Buildings respond only within 5 units, which is a shorter reach than item pickup.
        if (Physics.Raycast(transform.position, Camera.main.transform.forward, out hit, 5))
        {
            // The synthesizer branch is skipped entirely in scenes that have no synthesizer panel.
            if (uiManager.synthesizerPanel != null)
            {
                if (hit.collider.gameObject.GetComponent<Synthesizer>() != null)
                {
                    if (Input.GetKeyDown("e"))
                    {
                        // Closing the synthesizer also hides the inventory panel and clears
                        // InventoryDrag.synthesizing, which was set when it opened. Opening leaves
                        // the inventory panel as it was.
                        if (uiManager.synthesizerPanel.activeInHierarchy)
                        {
                            uiManager.synthesizerPanel.SetActive(false);
                            uiManager.inventoryPanel.SetActive(false);
                            inventoryDrag.synthesizing = false;
                            SetFirstPersonControllerActive(true);
                        }
                        else
                        {
                            uiManager.synthesizerPanel.SetActive(true);
                            inventoryDrag.synthesizing = true;
                            SetFirstPersonControllerActive(false);

                        }
                    }
                }
                else if (uiManager.synthesizerPanel.activeInHierarchy)
                {
                    // Looking away from the synthesizer closes its panel and restores movement
                    // and the cursor.
                    uiManager.synthesizerPanel.SetActive(false);
                    // This close only happens when the ray hits some other collider within 5
                    // units. If the ray hits nothing, this whole block is skipped and the panel
                    // stays open.
                    inventoryDrag.synthesizing = false;
                    SetFirstPersonControllerActive(true);
                }
            }



            // Each remaining building has its own separate check that toggles its panel on E.
            // Where the building component can generate buttons, the panel's contents are rebuilt
            // only when it opens.
            if (hit.collider.gameObject.GetComponent<Dispenser>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.dispenserPanel.activeInHierarchy)
                    {
                        uiManager.dispenserPanel.SetActive(false);
                        SetFirstPersonControllerActive(true);

                    }
                    else
                    {
                        uiManager.dispenserPanel.SetActive(true);
                        hit.collider.gameObject.GetComponent<Dispenser>().GenerateDispenserButtons();
                        SetFirstPersonControllerActive(false);

                    }
                }
            }

            if (hit.collider.gameObject.GetComponent<ZombieCellControlPanel>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.zombieCellPanel.activeInHierarchy)
                    {
                        uiManager.zombieCellPanel.SetActive(false);
                         SetFirstPersonControllerActive(true);

                    }
                    else
                    {
                        uiManager.zombieCellPanel.SetActive(true);
                        hit.collider.gameObject.GetComponent<ZombieCellControlPanel>().GenerateZombieButtons();
                        SetFirstPersonControllerActive(false);

                    }
                }
            }

            if (hit.collider.gameObject.GetComponent<Market>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.marketPanel.activeInHierarchy)
                    {
                        uiManager.marketPanel.SetActive(false);
                        SetFirstPersonControllerActive(true);

                    }
                    else
                    {
                        uiManager.marketPanel.SetActive(true);

                        // The market is filled with the true option each time it opens.
                        hit.collider.gameObject.GetComponent<Market>().ButtonPopulateBuySell(true);
                        SetFirstPersonControllerActive(false);
                    }
                }
            }

            if (hit.collider.gameObject.GetComponent<LevelTraveler>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.levelSelectPanel.activeInHierarchy)
                    {
                        uiManager.levelSelectPanel.SetActive(false);
                        SetFirstPersonControllerActive(true);

                    }
                    else
                    {
                        // The level-select panel has nothing to rebuild, so opening it only shows
                        // it and releases mouse control.
                        uiManager.levelSelectPanel.SetActive(true);
                        SetFirstPersonControllerActive(false);
                    }
                }
            }

            if (hit.collider.gameObject.GetComponent<ResearchPod>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.researchPodPanel.activeInHierarchy)
                    {
                        uiManager.researchPodPanel.SetActive(false);
                        SetFirstPersonControllerActive(true);
                    }
                    else
                    {

                        uiManager.researchPodPanel.SetActive(true);
                        hit.collider.gameObject.GetComponent<ResearchPod>().GenerateResearchButtons();
                        SetFirstPersonControllerActive(false);
                    }
                }
            }

            if (hit.collider.gameObject.GetComponent<FarmingControl>() != null)
            {
                if (Input.GetKeyDown("e"))
                {
                    if (uiManager.farmingPanel.activeInHierarchy)
                    {
                        uiManager.farmingPanel.SetActive(false);
                        SetFirstPersonControllerActive(true);
                    }
                    else
                    {

                        uiManager.farmingPanel.SetActive(true);
                        hit.collider.gameObject.GetComponent<FarmingControl>().GenerateCropsButtons();
                        SetFirstPersonControllerActive(false);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Switches between play mode and UI mode. True turns on movement and mouse-look with a hidden,
    /// locked cursor. False turns off the controller and frees a visible cursor so panels can be
    /// clicked.
    /// </summary>
    public void SetFirstPersonControllerActive(bool active)
    {
        if (active)
        {
            fpc.enabled = true;
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            fpc.enabled = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    void ControlInventoryPanel()
    {
        if (Input.GetKeyDown("i"))
        {
            if (uiManager.inventoryPanel.activeInHierarchy)
            {
                uiManager.inventoryPanel.SetActive(false);
                // Closing the inventory hides and locks the cursor again.
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                fpc.enabled = true;
            }
            else
            {
                fpc.enabled = false;
                uiManager.inventoryPanel.SetActive(true);
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
        }
    }

    /// <summary>
    /// Hides the inventory, synthesizer, dispenser, zombie-cell and market panels at start. Each
    /// panel is null-checked so that a scene missing one can still start, and the other panels keep
    /// whatever active state the scene gave them.
    /// </summary>
    void DisablePanels()
    {
        if (uiManager.inventoryPanel != null)
        {
            uiManager.inventoryPanel.SetActive(false);
        }

        if (uiManager.synthesizerPanel != null)
        {
            uiManager.synthesizerPanel.SetActive(false);
        }

        if (uiManager.dispenserPanel != null)
        {
            uiManager.dispenserPanel.SetActive(false);
        }

        if (uiManager.zombieCellPanel != null)
        {
            uiManager.zombieCellPanel.SetActive(false);
        }
        if (uiManager.marketPanel != null)
        {
            uiManager.marketPanel.SetActive(false);
        }
    }
}
