/*
 * Runs the player's four-mode hand tool each frame from keyboard and mouse, reading and writing
 * the static GAMESTATS energy, items and captured enemies. Keys 1 to 4 set activeWeapon, the clip,
 * the sound restart delay and the glow color. Left mouse input then goes to ShockGun, Teleporter,
 * Scanner or Blaster, right click throws the selected item, and e/q carry and drop dead enemies.
 * Cooldowns are bools that are cleared on use and set back by Invoke calls naming methods as
 * strings, so renaming those methods silently stops the timers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class Gun : MonoBehaviour
{
    private Player player;
    private Inventory inventory;
    private GameObject mainCamera;
    private FirstPersonController fpc;
    private UIManager uiManager;

    /// <summary>
    /// Parent transform that a carried corpse is attached to while holdingItem is true.
    /// </summary>
    public GameObject carryPoint;
    public GameObject bulletPrefab;
    public GameObject shockEffect;
    public GameObject shockField;
    private AudioSource audioSource;
    /// <summary>
    /// Seconds into the current clip after which a held left click restarts it. Each weapon key
    /// sets its own value, for example 0.3 for the shock gun.
    /// </summary>
    public float soundDelayRate = 0.3f;

    public Transform shootPoint;

    /// <summary>
    /// Stays true while holdItem is parented under carryPoint; it is cleared on drop or when the
    /// held object no longer exists.
    /// </summary>
    public bool holdingItem;
    public GameObject holdItem;

    [Header("Shock Gun")]
    public float shootDistance = 8f;
    public float weaponDmg = 2f;
    public float weaponEnergyUse = 2f;
    /// <summary>
    /// Cleared when the left button is released in shock mode and set again only by
    /// SetRecoverEnergyTrue.
    /// </summary>
    public bool canShock = true;

    public bool canScan = true;
    public float scanCooldown = 0.4f;
    public float scannerDistance = 7.5f;

    public bool canBlast = true;
    public float blastCooldown = 0.4f;

    public WEAPON activeWeapon;

    public GameObject gunModelObject;
    public Material gunGlow;
    public AudioClip weaponChangeSound;
    public AudioClip shockSound;

    /// <summary>
    /// While true, Update adds one energy per frame through RecoverEnergy.
    /// </summary>
    public bool recoverEnergy = false;

    [Header("Teleporter Gun")]
    public GameObject teleportEffect;
    public GameObject teleportEffectCause;
    public AudioClip teleportSound;

    [Header("Scanner")]
    public Enemy scannedEnemy;
    public AudioClip scannerSound;
    public AudioClip scannerConfirmSound;
    public GameObject scannerEffect;
    public GameObject scannerEffectCause;
    /// <summary>
    /// The one live scanner marker instance, replaced on each new target.
    /// </summary>
    public GameObject scannerEffectCauseObject;

    [Header("Blaster")]
    public GameObject blasterEffect;
    public GameObject blasterBullet;
    public AudioClip blasterSound;


    [Header("Prefabs")]
    public GameObject[] enemyPrefabs;

    // Use this for initialization
    void Start ()
    {
        // Renderer.materials returns per-renderer material instances named with an " (Instance)"
        // suffix, so the name match finds this gun's own glow material, and recoloring it leaves
        // other renderers unchanged.
        Material[] materials = gunModelObject.GetComponent<Renderer>().materials;

        foreach (Material mat in materials)
        {
            if (mat.name == "gunGlow (Instance)")
            {
                gunGlow = mat;
                gunGlow.color = ColorTools.orange;
                gunGlow.SetColor("_EmissionColor", ColorTools.orange);
            }
        }

        player = FindObjectOfType<Player>();
        inventory = FindObjectOfType<Inventory>();
        fpc = FindObjectOfType<FirstPersonController>();
        uiManager = FindObjectOfType<UIManager>();
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = shockSound;
        mainCamera = Camera.main.gameObject;

        // Beam effects start hidden and are shown only while the matching mode is fired.
        shockEffect.SetActive(false);
        teleportEffect.SetActive(false);
        scannerEffect.SetActive(false);
        blasterEffect.SetActive(false);

        enemyPrefabs = Resources.LoadAll<GameObject>("Enemies");
    }


    void Update()
    {
        // don't do anything when in menu
        if (player.fpc.enabled == false)
        {
            // Skipping the whole frame also skips weapon keys, clicks, carrying and energy
            // recovery while the controller is off.
            return;
        }

        // select weapons
        if (Input.GetKeyDown("1"))
        {
            // Every weapon key hides the three beam effects so a beam from the previous mode
            // cannot stay visible.
            activeWeapon = WEAPON.SHOCKGUN;
            audioSource.clip = shockSound;
            soundDelayRate = 0.3f;
            shockEffect.SetActive(false);
            teleportEffect.SetActive(false);
            scannerEffect.SetActive(false);

            gunGlow.color = ColorTools.orange;
            gunGlow.SetColor("_EmissionColor", ColorTools.orange);

            audioSource.PlayOneShot(weaponChangeSound);

            if(canShock == false)
            {
                // Switching back while shock is disabled schedules re-enabling it after
                // energyCooldown.
                Invoke("SetRecoverEnergyTrue", GAMESTATS.energyCooldown);
            }
        }

        if (Input.GetKeyDown("2"))
        {
            activeWeapon = WEAPON.TELEPORTER;
            audioSource.clip = teleportSound;
            soundDelayRate = 0.5f;
            shockEffect.SetActive(false);
            teleportEffect.SetActive(false);
            scannerEffect.SetActive(false);

            gunGlow.color = ColorTools.pink;
            gunGlow.SetColor("_EmissionColor", ColorTools.pink);

            audioSource.PlayOneShot(weaponChangeSound);
        }

        if (Input.GetKeyDown("3"))
        {
            activeWeapon = WEAPON.SCANNER;
            audioSource.clip = scannerSound;
            soundDelayRate = 0.5f;
            shockEffect.SetActive(false);
            teleportEffect.SetActive(false);
            scannerEffect.SetActive(false);

            gunGlow.color = ColorTools.blue;
            gunGlow.SetColor("_EmissionColor", ColorTools.blue);

            audioSource.PlayOneShot(weaponChangeSound);
        }

        if (Input.GetKeyDown("4"))
        {
            activeWeapon = WEAPON.BLASTER;
            audioSource.clip = blasterSound;
            soundDelayRate = 0.5f;
            shockEffect.SetActive(false);
            teleportEffect.SetActive(false);
            scannerEffect.SetActive(false);

            gunGlow.color = ColorTools.green;
            gunGlow.SetColor("_EmissionColor", ColorTools.green);

            audioSource.PlayOneShot(weaponChangeSound);
        }

        // disable gun
        if (Input.GetMouseButtonUp(0))
        {
            // Releasing the button in shock mode disables shocking and starts recovery at once.
            if(activeWeapon == WEAPON.SHOCKGUN)
            {
                canShock = false;
                recoverEnergy = true;
            }
        }

        if(recoverEnergy == true) {
            // Recovery is one unit per frame, so its rate follows frame rate, for example about 60
            // energy per second at 60 frames per second.
            RecoverEnergy();
        }

        // left click
        if (Input.GetMouseButton(0))
        {
            // SHOCK GUN
            if (activeWeapon == WEAPON.SHOCKGUN)
            {
                if (canShock == true)
                {
                    // Holding the button stops recovery for this frame.
                    recoverEnergy = false;

                    // Cancelling and requeuing every held frame keeps the pending re-enable calls
                    // dated from the latest frame, so they fire energyCooldown seconds after
                    // holding stops.
                    if (IsInvoking("SetRecoverEnergyTrue"))
                    {
                        CancelInvoke("SetRecoverEnergyTrue");
                        Invoke("SetRecoverEnergyTrue", GAMESTATS.energyCooldown);
                    }
                    
                    Invoke("SetRecoverEnergyTrue", GAMESTATS.energyCooldown);

                    // For example, with 1 energy left and weaponEnergyUse of 2, nothing fires and
                    // the beam and sound stop.
                    if (GAMESTATS.energy >= weaponEnergyUse)
                    {
                        ShockGun();
                    }
                    else
                    {
                        Invoke("SetRecoverEnergyTrue", GAMESTATS.energyCooldown);
                        shockEffect.SetActive(false);
                        audioSource.Stop();
                    }
                    
                }
                // deactivate lightning
                else
                {
                    // Shock is disabled here, so the beam stays hidden until SetRecoverEnergyTrue
                    // runs.
                    shockEffect.SetActive(false);
                }
                
            }

            // TELEPORTER
            else if (activeWeapon == WEAPON.TELEPORTER)
            {                
                // The teleporter has no cooldown flag and runs every held frame.
                Teleporter();
            }

            // SCANNER
            else if (activeWeapon == WEAPON.SCANNER)
            {
                if (canScan == true)
                {
                    // Clearing canScan first makes a held button scan only once per scanCooldown,
                    // for example about every 0.4 seconds.
                    canScan = false;
                    Scanner();
                    scannerEffect.SetActive(true);

                    if (IsInvoking("SetCanScanTrue"))
                    {
                        CancelInvoke("SetCanScanTrue");
                    }

                    Invoke("SetCanScanTrue", scanCooldown);
                }
            }

            // Restarts the clip when playback has passed soundDelayRate, or when it is at the
            // start and energy covers a shot. Blaster mode is left out because Blaster plays its
            // own sound on the press frame.
            if (audioSource.time > (soundDelayRate) || (audioSource.time == 0 && GAMESTATS.energy >= weaponEnergyUse))
            {
                if (activeWeapon == WEAPON.SHOCKGUN && canShock == true)
                {
                    audioSource.Play();
                }
                else if (activeWeapon == WEAPON.TELEPORTER || activeWeapon == WEAPON.SCANNER)
                {
                    audioSource.Play();
                }
                    
            }
        }

        else
        {
            if (activeWeapon == WEAPON.SHOCKGUN)
            {
                if (canShock == false)
                {
                    // Queues another re-enable call each released frame until one fires and
                    // canShock becomes true.
                    Invoke("SetRecoverEnergyTrue", GAMESTATS.energyCooldown);
                }
            }

            // The effects are hidden and the sound stopped only once, on the first released frame
            // that finds an effect active.
            if (shockEffect.activeInHierarchy || teleportEffect.activeInHierarchy || scannerEffect.activeInHierarchy)
            {
                shockEffect.SetActive(false);
                teleportEffect.SetActive(false);
                scannerEffect.SetActive(false);
                audioSource.Stop();
            }
            
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            // The blaster fires on the press frame only, not while the button is held.
            if(activeWeapon == WEAPON.BLASTER)
            {
                Blaster();
            }
        }

        // right click
        if (Input.GetMouseButtonDown(1))
        {
            ShootItem();
        }
        

        CarryAndDrop();

        

        // spawn zombie
        if (Input.GetKeyDown("x"))
        {
            // Pressing x spawns the prefab named Zombie at the gun with zero health and random
            // colors.
            GameObject zom = Instantiate(GetEnemyPrefabByName("Zombie"), transform.position, Quaternion.identity);
            zom.GetComponent<Enemy>().health = 0f;
            zom.GetComponent<Enemy>().SetZombieRandomColors();
            zom.GetComponent<Enemy>().GetAndUpdateColors();
        }
    }
    /// <summary>
    /// Finds the catalogue prefab whose name matches the selected stack and is throwable. It spawns
    /// a copy at shootPoint with a new Rigidbody pushed along the camera forward with a force of
    /// 2000, then removes one from that stack. The count check makes a selection past the last held
    /// stack do nothing.
    /// </summary>
    void ShootItem()
    {
        if (GAMESTATS.items.Count > 0)
        {
            foreach (GameObject item in inventory.itemsDatabse)
            {
                if (GAMESTATS.items.Count > inventory.selectedSlot && item.GetComponent<Item>().itemName == GAMESTATS.items[inventory.selectedSlot].itemName && item.GetComponent<Item>().throwable)
                {
                    GameObject itemObj = Instantiate(item, shootPoint.transform.position, Quaternion.identity);
                    itemObj.AddComponent<Rigidbody>();
                    itemObj.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 2000);

                    inventory.RemoveItem(inventory.selectedSlot);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds a captured enemy from its EnemyClone at numInList, then removes that entry, so
    /// later entries shift down one index. Size and colors are assigned before UpdateSize and
    /// GetAndUpdateColors apply them.
    /// </summary>
    public GameObject SpawnZombie(Transform spawnPoint, int numInList)
    {
        GameObject zom = Instantiate(GetEnemyPrefabByName(GAMESTATS.zombiesCaptured[numInList].enemyType), spawnPoint.position, Quaternion.identity);
        zom.GetComponent<Enemy>().health = 0;
        zom.GetComponent<Enemy>().age = GAMESTATS.zombiesCaptured[numInList].age;
        zom.GetComponent<Enemy>().revived = true;
        zom.GetComponent<Enemy>().skinColor = GAMESTATS.zombiesCaptured[numInList].skinColor;
        zom.GetComponent<Enemy>().shirtColor = GAMESTATS.zombiesCaptured[numInList].shirtColor;
        zom.GetComponent<Enemy>().whiteColor = GAMESTATS.zombiesCaptured[numInList].whiteColor;
        zom.GetComponent<Enemy>().bootsEyesColor = GAMESTATS.zombiesCaptured[numInList].bootsEyesColor;
        zom.GetComponent<Enemy>().pantsColor = GAMESTATS.zombiesCaptured[numInList].pantsColor;
        zom.GetComponent<Enemy>().weight = GAMESTATS.zombiesCaptured[numInList].weight;
        zom.GetComponent<Enemy>().size = GAMESTATS.zombiesCaptured[numInList].size;
        zom.GetComponent<Enemy>().enemyType = GAMESTATS.zombiesCaptured[numInList].enemyType;
        zom.GetComponent<Enemy>().UpdateSize();
        zom.GetComponent<Enemy>().GetAndUpdateColors();
        zom.GetComponent<Enemy>().enemyName = GAMESTATS.zombiesCaptured[numInList].enemyName;
        GAMESTATS.zombiesCaptured.RemoveAt(numInList);
        return zom;
    }

    /// <summary>
    /// Spawns a fresh enemy of the same type at spawnPoint with health 100, copying identity,
    /// colors and body values from zom.
    /// </summary>
    public GameObject ReviveZombie(Vector3 spawnPoint, Enemy zom)
    {
        GameObject newZom = Instantiate(GetEnemyPrefabByName(zom.enemyType), spawnPoint, Quaternion.identity);
        newZom.GetComponent<Enemy>().health = 100;
        newZom.GetComponent<Enemy>().revived = true;
        newZom.GetComponent<Enemy>().age = zom.age;
        newZom.GetComponent<Enemy>().skinColor = zom.skinColor;
        newZom.GetComponent<Enemy>().shirtColor = zom.shirtColor;
        newZom.GetComponent<Enemy>().whiteColor = zom.whiteColor;
        newZom.GetComponent<Enemy>().bootsEyesColor = zom.bootsEyesColor;
        newZom.GetComponent<Enemy>().pantsColor = zom.pantsColor;
        newZom.GetComponent<Enemy>().enemyName = zom.enemyName;
        newZom.GetComponent<Enemy>().weight = zom.weight;
        newZom.GetComponent<Enemy>().size = zom.size;
        newZom.GetComponent<Enemy>().UpdateSize();
        newZom.GetComponent<Enemy>().GetAndUpdateColors();
        return newZom;
    }


    /// <summary>
    /// Spawns a child of zom's type with random colors and name, weight in 15 to 250, size in 0.5
    /// to 0.7 and age 0.
    /// </summary>
    public GameObject CreateBabyZombie(Vector3 spawnPoint, Enemy zom)
    {
        GameObject newZom = Instantiate(GetEnemyPrefabByName(zom.enemyType), spawnPoint, Quaternion.identity);
        newZom.GetComponent<Enemy>().health = 100;
        newZom.GetComponent<Enemy>().revived = true;

        newZom.GetComponent<Enemy>().SetZombieRandomColors();

        newZom.GetComponent<Enemy>().enemyName = Names.GetRandomName();
        newZom.GetComponent<Enemy>().weight = UnityEngine.Random.Range(15f, 250f);
        newZom.GetComponent<Enemy>().age = 0;
        newZom.GetComponent<Enemy>().isChild = true;
        newZom.GetComponent<Enemy>().size = UnityEngine.Random.Range(0.5f, 0.7f);
        newZom.GetComponent<Enemy>().UpdateSize();
        newZom.GetComponent<Enemy>().GetAndUpdateColors();
        newZom.GetComponent<Enemy>().age = 0;
        return newZom;
    }

    /// <summary>
    /// Pressing e picks up a dead enemy hit within 5 units at screen center. It stops the enemy's
    /// velocity, turns off its CharacterController and parents it under carryPoint so it moves with
    /// the player.
    /// </summary>
    void CarryAndDrop()
    {
        if (Input.GetKeyDown("e") && holdingItem == false)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));

            // raycast to hit corpses
            if (Physics.Raycast(ray, out hit, 5f))
            {
                GameObject hitObject = hit.collider.gameObject;
                if (hitObject.GetComponentInParent<Enemy>() != null)
                {
                    if (hitObject.GetComponentInParent<Enemy>().state == ENEMYSTATE.DEAD)
                    {
                        hitObject.GetComponentInParent<Enemy>().GetComponent<Rigidbody>().velocity = Vector3.zero;
                        hitObject.GetComponentInParent<Enemy>().gameObject.GetComponentInParent<CharacterController>().enabled = false;

                        hitObject.GetComponentInParent<Enemy>().transform.SetParent(carryPoint.transform);

                        holdingItem = true;
                        holdItem = hitObject.GetComponentInParent<Enemy>().gameObject;
                    }
                }
            }
        }

        // Dropping makes the ragdoll colliders' bodies non-kinematic again, unparents the enemy
        // and asks it to refresh its position.
        if (Input.GetKeyDown("q") && holdingItem == true)
        {
            holdItem.GetComponent<Rigidbody>().velocity = Vector3.zero;
            holdItem.GetComponent<Rigidbody>().Sleep();

            foreach (Collider col in holdItem.GetComponent<Ragdoll>().cols)
            {
                col.GetComponent<Rigidbody>().isKinematic = false;
            }

            holdItem.transform.SetParent(null);
            holdItem.GetComponentInParent<Enemy>().InvokeRefreshZombiePos();

            holdingItem = false;
            holdItem = null;
        }

        if (holdingItem)
        {
            if(holdItem != null)
            {
                // While carrying, the ragdoll bodies are forced kinematic every frame so physics
                // does not pull them away from carryPoint.
                foreach (Collider col in holdItem.GetComponentInParent<Ragdoll>().cols)
                {
                    col.GetComponent<Rigidbody>().isKinematic = true;
                }
            }
            else
            {
                // A destroyed held object compares equal to null in Unity, for example after
                // teleporting it, so the carry flag is cleared.
                holdingItem = false;
            }
        }
    }

    void ShockGun()
    {
        // Energy is spent every frame this runs, even when the ray hits nothing.
        GAMESTATS.energy -= weaponEnergyUse;

        RaycastHit hit;
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));

        // raycast to hit zombie
        if (Physics.Raycast(ray, out hit, shootDistance))
        {
            GameObject hitObject = hit.collider.gameObject;

            // Only a collider whose own object has an Enemy takes damage, weaponDmg per frame, for
            // example 2.
            if (hitObject.GetComponent<Enemy>() != null)
            {
                hitObject.GetComponent<Enemy>().health -= weaponDmg;
                // A shock field is attached only when the target has no LightningBoltScript below
                // it, so repeated frames do not stack fields. The new field gets an AutoKill set
                // to 3 seconds.
                if(hitObject.GetComponentInChildren<DigitalRuby.LightningBolt.LightningBoltScript>() == null)
                {
                    GameObject shockFieldObject = Instantiate(shockField, hitObject.transform.position, Quaternion.identity, hitObject.transform);
                    shockFieldObject.transform.localPosition = new Vector3(-0.473f, 2f, -1.89f);
                    shockFieldObject.AddComponent<AutoKill>();
                    shockFieldObject.GetComponent<AutoKill>().seconds = 3f;
                }
            }
        }

        shockEffect.SetActive(true);
    }

    void Teleporter()
    {
        // Captures are refused once zombiesCaptured reaches zombieTeleporterMax, but the beam
        // effect still shows.
        if (GAMESTATS.zombiesCaptured.Count < GAMESTATS.zombieTeleporterMax)
        {

            RaycastHit hit;
            Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));

            // raycast to hit corpses
            if (Physics.Raycast(ray, out hit, 5f))
            {
                GameObject hitObject = hit.collider.gameObject;

                if (hitObject.GetComponentInParent<Enemy>() != null)
                {
                    if (hitObject.GetComponentInParent<Enemy>().state == ENEMYSTATE.DEAD)
                    {
                        // The dead enemy is copied into an EnemyClone, stored, and its object
                        // destroyed, so SpawnZombie can rebuild it later.
                        EnemyClone cloned = new EnemyClone();
                        cloned.CloneZombie(hitObject.GetComponentInParent<Enemy>());
                        GAMESTATS.zombiesCaptured.Add(cloned);

                        Instantiate(teleportEffectCause, hitObject.transform.position, Quaternion.identity);

                        Destroy(hitObject.GetComponentInParent<Enemy>().gameObject);
                    }
                }
            }
        }

        teleportEffect.SetActive(true);
    }

    void Scanner()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));

        // raycast to hit corpses
        if (Physics.Raycast(ray, out hit, scannerDistance))
        {
            GameObject hitObject = hit.collider.gameObject;

            if (hitObject.GetComponentInParent<Enemy>() != null)
            {
                // The panel is refilled on every scan, so it tracks whichever enemy is under the
                // crosshair.
                uiManager.scanPanel.SetActive(true);
                uiManager.scanPanelTextName.text = hitObject.GetComponentInParent<Enemy>().enemyName;
                uiManager.scanPanelTextType.text = hitObject.GetComponentInParent<Enemy>().enemyType;
                uiManager.scanPanelTextAge.text = hitObject.GetComponentInParent<Enemy>().age.ToString("f0");
                uiManager.scanPanelTextWeight.text = hitObject.GetComponentInParent<Enemy>().weight.ToString("f2");
                uiManager.scanPanelTextSize.text = hitObject.GetComponentInParent<Enemy>().size.ToString("f2");

                if (hitObject.GetComponentInParent<Enemy>() != scannedEnemy)
                {
                    scannedEnemy = hitObject.GetComponentInParent<Enemy>();
                    audioSource.PlayOneShot(scannerConfirmSound);

                    if (scannerEffectCauseObject != null)
                    {
                        // Destroying the old marker before creating a new one keeps at most one
                        // marker alive.
                        Destroy(scannerEffectCauseObject);
                        scannerEffectCauseObject = Instantiate(scannerEffectCause, hitObject.transform.position, Quaternion.identity);
                    }
                    else
                    {
                        scannerEffectCauseObject = Instantiate(scannerEffectCause, hitObject.transform.position, Quaternion.identity);
                    }
                }

                // Restarting the timer hides the panel 5 seconds after the last scan that hit an
                // enemy.
                if (IsInvoking("DeactivateScanPanel"))
                {
                    CancelInvoke("DeactivateScanPanel");
                }

                Invoke("DeactivateScanPanel", 5f);
            }
        }
    }

    void Blaster()
    {
        if (canBlast)
        {
            audioSource.Play();
            // canBlast stays false until SetCanBlastTrue runs blastCooldown seconds later. The
            // muzzle flash is hidden after 0.15 seconds.
            canBlast = false;
            GameObject blast = Instantiate(blasterBullet, shootPoint.transform.position, Quaternion.identity);
            blast.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 3200);

            blasterEffect.SetActive(true);
            Invoke("DeactivateBlasterEffect", 0.15f);

            Invoke("SetCanBlastTrue", blastCooldown);
        }
    }

    void DeactivateBlasterEffect()
    {
        blasterEffect.SetActive(false);
    }

    void SetCanBlastTrue()
    {
        canBlast = true;
    }

    /// <summary>
    /// Returns the last prefab with an Enemy whose name matches, or null when there is none.
    /// </summary>
    GameObject GetEnemyPrefabByName(string name)
    {
        GameObject enemy = null;
        foreach (GameObject prefab in enemyPrefabs)
        {
            if (prefab.GetComponent<Enemy>() != null && prefab.name == name)
            {
                enemy = prefab;
            }
        }
        return enemy;
    }

    void DeactivateScanPanel()
    {
        uiManager.scanPanel.SetActive(false);
    }

    void SetCanScanTrue()
    {
        canScan = true;
    }

    void RecoverEnergy()
    {
        // Adds 1 per call only while energy is below energyMax.
        if (GAMESTATS.energy < GAMESTATS.energyMax)
        {
            GAMESTATS.energy++;
        }
    }

    void SetRecoverEnergyTrue()
    {
        // Re-enables shocking and energy recovery together.
        recoverEnergy = true;
        canShock = true;
    }
}
