/*
 * Runs one enemy character. Start rolls a random name, weight, age, size and colours (unless
 * `revived` is set), tints the body materials and caches the player, the gun and the parent
 * components. Each frame, Update first checks health and switches to a ragdoll on death. For a
 * living enemy it then chooses between wandering, heading to a same-type partner while inLove,
 * chasing within 25 units, and attacking within attackDistance, driving the Animator bools "Walk",
 * "Run", "Attack", "Idle" and "Dead". Attacks run on Invoke timers: DamagePlayer lands after 0.7
 * s, EndAttack fires after attackStopTime, and SetCanDamageTrue re-arms canDamage after
 * attackCooldown.
 */
using DigitalRuby.LightningBolt;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Taken from the first Player in the scene. Update reads its position every frame without a
    /// null check, so a Player must exist before this enemy updates.
    /// </summary>
    private GameObject player;
    private Animator anim;
    private Rigidbody rb;
    private Ragdoll ragDoll;
    private CharacterController characterController;
    /// <summary>
    /// Used to spawn baby enemies after pairing and to spawn the revived copy in Revive.
    /// </summary>
    private Gun gun;

    /// <summary>
    /// mainTransform is scaled by `size` and is moved onto bodyTransform's position by
    /// RefreshZombiePos.
    /// </summary>
    public Transform mainTransform;
    public Transform bodyTransform;

    [Header("PersonalStats")]
    public string enemyName;

    public bool isChild;

    [Header("Stats")]
    public string enemyType;

    /// <summary>
    /// These defaults only hold when `revived` is true; otherwise Start overwrites age, size and
    /// weight.
    /// </summary>
    public int age = 20;
    public float size = 1f;
    public float weight = 50f;
    public float health = 100f;
    public float fullness = 100f;
    public float attack = 5f;
    public float rotationSpeed = 5f;
    public float walkSpeed = 0.25f;
    public float runSpeedMultiplier = 1.25f;
    /// <summary>
    /// While health is at or below zero, Update reassigns DEAD every frame, overwriting any other
    /// state written elsewhere.
    /// </summary>
    public ENEMYSTATE state;
    /// <summary>
    /// Makes the ragdoll switch happen only once. DamagePlayer and EnemyAudio also read it to stop
    /// hitting and moaning.
    /// </summary>
    public bool died = false;
    /// <summary>
    /// While true, this enemy neither chases nor attacks, and a scheduled DamagePlayer does
    /// nothing. DeactivateCalmingPotion clears it.
    /// </summary>
    public bool beenAffectedByCalmingPotion = false;

    /// <summary>
    /// While true, Update skips wandering, chasing and attacking, and instead looks for or walks to
    /// inLoveEnemy.
    /// </summary>
    public bool inLove;
    public GameObject inLoveEnemy;
    public GameObject inLoveEffect;

    [Header("Cage")]
    public bool inCaptivity;

    public GameObject cage;

    [Header("Movement")]
    private float counter = 0f;

    private float randomMoveDist = 5f;
    private Vector3 newMovePoint;
    /// <summary>
    /// A frame budget rather than seconds. It starts at 400, and each later roll is an integer from
    /// 250 to 599.
    /// </summary>
    private float randomIdleTime = 400f;
    private float randomAnimSpeed;

    [Header("Attack")]
    public float attackDmg = 15f;

    public float attackSpeed = 5f;
    public float attackDistance = 2f;
    public float attackCooldown = 2f;
    public float attackStopTime = 0.05f;
    /// <summary>
    /// Ensures only one DamagePlayer is scheduled until SetCanDamageTrue runs.
    /// </summary>
    private bool canDamage = true;
    /// <summary>
    /// While true, Update neither wanders nor chases; EndAttack clears it.
    /// </summary>
    public bool attacking = false;

    [Header("ColorStuff")]
    public GameObject body;

    /// <summary>
    /// Set before Start to keep the identity and colours already copied in, instead of rolling new
    /// ones.
    /// </summary>
    public bool revived = false;

    //Изменяемые цвета
    public Color32 skinColor;

    public Color32 shirtColor;
    public Color32 pantsColor;
    public Color32 bootsEyesColor;
    public Color32 whiteColor;

    //Пустые объекты материалов
    private Material skin;

    private Material shirt;
    private Material pants;
    private Material bootsEyes;
    private Material white;

    public System.Collections.Generic.List<GameObject> itemsCanDeposit = new System.Collections.Generic.List<GameObject>();

    public virtual void Start()
    {
        // Runs first so that enemyType is set before any partner matching compares it.
        SetEnemyType();
        if (!revived)
        {
            SetZombieRandomColors();
            enemyName = Names.GetRandomName();
            weight = Random.Range(15f, 250f);
            // The integer overload excludes the maximum, so age is 0 to 104. For example, age 12
            // gives a child with size 0.5–0.7, and age 40 gives size 0.7–1.
            age = Random.Range(0, 105);
            if (age < 18)
            {
                isChild = true;
                size = Random.Range(0.5f, 0.7f);
            }
            else
            {
                isChild = false;
                size = Random.Range(0.7f, 1f);
            }
        }
        // Runs for revived enemies too, so their stored colours are applied to the new material
        // instances.
        GetAndUpdateColors();
        UpdateSize();
        if (FindObjectOfType<Player>() != null)
        {
            player = FindObjectOfType<Player>().gameObject;
        }
        if (FindObjectOfType<Gun>() != null)
        {
            gun = FindObjectOfType<Gun>();
        }
        anim = GetComponentInParent<Animator>();
        rb = GetComponentInParent<Rigidbody>();
        ragDoll = GetComponentInParent<Ragdoll>();
        characterController = GetComponentInParent<CharacterController>();
        // Each enemy's animations play at a fixed random rate between 0.8× and 1.3×.
        randomAnimSpeed = Random.Range(0.8f, 1.3f);
        anim.speed = randomAnimSpeed;
        GetRandomMovePoint();
    }

    public virtual void Update()
    {
        if (health <= 0f)
        {
            state = ENEMYSTATE.DEAD;
            if (!died)
            {
                died = true;
                // The Animator and CharacterController are switched off so they stop fighting the
                // physics bodies that EnableRagdoll hands over.
                anim.enabled = false;
                ragDoll.EnableRagdoll();
                characterController.enabled = false;
            }
            // Repeated every dead frame, so a lightning child added after death is removed as
            // well.
            if (GetComponentInChildren<LightningBoltScript>() != null)
            {
                Destroy(GetComponentInChildren<LightningBoltScript>().gameObject);
            }
        }
        if (state != ENEMYSTATE.DEAD)
        {
            Vector3 direction = player.transform.position - characterController.transform.position;
            // Flattened so that turning toward the player never tilts the body.
            direction.y = 0;
            if (state == ENEMYSTATE.IDLE && !attacking && !inLove)
            {
                Idle(direction);
            }
            else
            {
                anim.SetBool("Walk", false);
                anim.SetBool("Run", false);
                anim.SetBool("Attack", false);
            }
            if (inLove)
            {
                if (inLoveEnemy == null)
                {
                    // Searches 5 units around for another enemy of the same type that is also
                    // inLove. The first match is linked both ways, so the partner stops searching
                    // too.
                    var hits = Physics.OverlapSphere(transform.position, 5f);
                    foreach (var hit in hits)
                    {
                        if (hit.GetComponentInParent<Enemy>() &&
                        hit.GetComponentInParent<Enemy>() != GetComponent<Enemy>() &&
                        hit.GetComponentInParent<Enemy>().enemyType == enemyType &&
                        hit.GetComponentInParent<Enemy>().inLove)
                        {
                            inLoveEnemy = hit.GetComponentInParent<Enemy>().gameObject;
                            hit.GetComponentInParent<Enemy>().inLoveEnemy = gameObject;
                            break;
                        }
                    }
                }
                else
                {
                    direction = inLoveEnemy.transform.position - characterController.transform.position;
                    InloveMovement(direction);
                    // Touching the partner within 1 unit spawns one baby, then both leave
                    // love mode; the partner check avoids resetting it twice.
                    foreach (var hit2 in Physics.OverlapSphere(transform.position, 1))
                    {
                        if (hit2.GetComponentInParent<Enemy>() && hit2.GetComponentInParent<Enemy>().gameObject == inLoveEnemy)
                        {
                            gun.CreateBabyZombie(transform.position, this);
                            if (inLoveEnemy.GetComponent<Enemy>().inLove)
                            {
                                inLoveEnemy.GetComponent<Enemy>().DeactivateInlove();
                            }
                            DeactivateInlove();
                        }
                    }
                }
            }
            // Because inLove excludes this branch, `direction` here is still the flattened vector
            // to the player.
            if (Vector3.Distance(player.transform.position, characterController.transform.position) < 25f && !beenAffectedByCalmingPotion && !attacking && !inLove)
            {
                ChasePlayer(direction);
            }
            else
            {
                // Leaving a chase clears the movement bools once. The enemy then falls back to
                // IDLE and wanders from the next frame.
                if (state == ENEMYSTATE.CHASE)
                {
                    anim.SetBool("Walk", false);
                    anim.SetBool("Run", false);
                    anim.SetBool("Attack", false);
                }
                state = ENEMYSTATE.IDLE;
            }
            // Evaluated every frame. With the default attackDistance of 2, any frame within 2
            // units calls Attack again, which restarts the EndAttack timer.
            if (Vector3.Distance(player.transform.position, characterController.transform.position) < attackDistance &&
                !beenAffectedByCalmingPotion && !inCaptivity && !inLove)
            {
                Attack();
            }
            else
            {
                anim.SetBool("Attack", false);
            }
        }
        else
        {
            anim.SetBool("Walk", false);
            anim.SetBool("Run", false);
            anim.SetBool("Idle", false);
            anim.SetBool("Attack", false);
            anim.SetBool("Dead", true);
        }
    }

    //ФУНКЦИИ ДЛЯ ХОДЬБЫ, БЕГА, АТАКИ, РЕВАЙВА

    private void Idle(Vector3 direction)
    {
        // The incoming player direction is replaced, because wandering aims at newMovePoint
        // instead.
        direction = newMovePoint - characterController.transform.position;
        direction.y = 0;
        characterController.transform.rotation = Quaternion.Lerp(characterController.transform.rotation, Quaternion.LookRotation(direction), 5f * Time.deltaTime);
        // The downward component is added after the rotation is set, so it acts as gravity in Move
        // without tilting the look direction.
        direction.y -= 9.8f;
        // For example, with randomIdleTime 400 the enemy walks 400 frames toward the point, then
        // picks a new point (inside the cage when captive) and a new budget.
        if (counter < randomIdleTime)
        {
            anim.SetBool("Walk", true);
            characterController.Move(direction * walkSpeed * Time.deltaTime);
            counter += 1f;
            if (characterController.transform.position == newMovePoint)
            {
                anim.SetBool("Walk", false);
            }
        }
        else
        {
            if (inCaptivity)
            {
                GetRandomMovePointInCage();
            }
            else
            {
                GetRandomMovePoint();
            }
            randomIdleTime = Random.Range(250, 600);
            counter = 0f;
        }
    }

    private void ChasePlayer(Vector3 direction)
    {
        // A caged enemy does not move toward the player. It only plays the walk animation and
        // returns to IDLE, so wandering resumes.
        if (!inCaptivity)
        {
            state = ENEMYSTATE.CHASE;
            characterController.transform.rotation = Quaternion.Lerp(characterController.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
            anim.SetBool("Walk", true);
            anim.SetBool("Run", true);
            direction.y -= 9.8f;
            // direction is not normalised, so speed grows with distance. At 10 units away, the
            // horizontal speed is 10 × 0.25 × 1.25 = 3.125 units per second.
            characterController.Move(direction * (walkSpeed * runSpeedMultiplier) * Time.deltaTime);
        }
        else
        {
            anim.SetBool("Walk", true);
            anim.SetBool("Run", false);
            state = ENEMYSTATE.IDLE;
        }
    }

    /// <summary>
    /// Same movement as ChasePlayer, but aimed at the partner. It keeps state at IDLE so the
    /// chase-end branch does not fire.
    /// </summary>
    private void InloveMovement(Vector3 direction)
    {
        state = ENEMYSTATE.IDLE;
        characterController.transform.rotation = Quaternion.Lerp(characterController.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
        anim.SetBool("Walk", true);
        anim.SetBool("Run", true);
        direction.y -= 9.8f;
        characterController.Move(direction * (walkSpeed * runSpeedMultiplier) * Time.deltaTime);
    }

    private void Attack()
    {
        attacking = true;
        anim.SetBool("Idle", false);
        anim.SetBool("Attack", true);
        anim.SetBool("Walk", false);
        anim.SetBool("Run", false);
        Vector3 direction = player.transform.position - characterController.transform.position;
        direction.y = 0;
        characterController.transform.rotation = Quaternion.Lerp(characterController.transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
        // Schedules one hit 0.7 s ahead and closes the gate, so frames that stay in range do not
        // stack extra hits.
        if (canDamage)
        {
            if (IsInvoking("DamagePlayer"))
            {
                CancelInvoke("DamagePlayer");
            }
            Invoke("DamagePlayer", 0.7f);
            canDamage = false;
        }
        if (IsInvoking("EndAttack"))
        {
            CancelInvoke("EndAttack");
        }
        // Restarted on every in-range frame, so EndAttack fires attackStopTime after the last
        // frame spent in range.
        Invoke("EndAttack", attackStopTime);
    }

    private void EndAttack()
    {
        attacking = false;
        anim.SetBool("Walk", true);
        anim.SetBool("Run", true);
        anim.SetBool("Attack", false);
        // Starts the cooldown even when DamagePlayer missed, so canDamage comes back after
        // attackCooldown.
        Invoke("SetCanDamageTrue", attackCooldown);
    }

    private void DamagePlayer()
    {
        // Distance is checked again when the hit lands, so leaving range within the 0.7 s delay
        // avoids damage.
        if (Vector3.Distance(player.transform.position, characterController.transform.position) < attackDistance && !beenAffectedByCalmingPotion && !died)
        {
            // Damage is subtracted from the shared GAMESTATS.health rather than from any component
            // on the player.
            GAMESTATS.health -= attackDmg;
            Invoke("SetCanDamageTrue", attackCooldown);
        }
    }

    private void SetCanDamageTrue()
    {
        canDamage = true;
    }

    private void GetRandomMovePoint()
    {
        // A point up to 5 units away on x and z, at the current height. The corners of the square
        // can be up to about 7.07 units away.
        newMovePoint = new Vector3(transform.position.x + Random.Range(-randomMoveDist, randomMoveDist), transform.position.y, transform.position.z + Random.Range(-randomMoveDist, randomMoveDist));
    }

    private void GetRandomMovePointInCage()
    {
        // Uses the collider's world-space extents around the cage transform's position. For
        // example, extents of (3, y, 2) give x ±3 and z ±2.
        newMovePoint = new Vector3(cage.transform.position.x + Random.Range(-cage.GetComponent<BoxCollider>().bounds.extents.x, cage.GetComponent<BoxCollider>().bounds.extents.x), transform.position.y, cage.transform.position.z + Random.Range(-cage.GetComponent<BoxCollider>().bounds.extents.z, cage.GetComponent<BoxCollider>().bounds.extents.z));
    }

    public void CaptureInCage(GameObject cageVar)
    {
        inCaptivity = true;
        cage = cageVar;
    }

    /// <summary>
    /// Unlike CaptureInCage, this picks an in-cage target at once, so the enemy does not finish
    /// walking to an old outside point.
    /// </summary>
    public void CaptureInCageFirstTime(GameObject cageVar)
    {
        inCaptivity = true;
        cage = cageVar;
        GetRandomMovePointInCage();
    }

    public void Revive()
    {
        Rigidbody[] rbs = GetComponentsInChildren<Rigidbody>();
        // Reads the second Rigidbody under this object, so at least two must exist. It passes that
        // position and this Enemy to the gun, then destroys this object.
        gun.ReviveZombie(rbs[1].gameObject.transform.position, GetComponentInParent<Enemy>());
        Destroy(GetComponentInParent<Enemy>().gameObject);
    }

    public void InvokeRefreshZombiePos()
    {
        rb.velocity = Vector3.zero;
        // Velocity is zeroed now. The transform fix-up waits 2 seconds.
        Invoke("RefreshZombiePos", 2f);
    }

    public void RefreshZombiePos()
    {
        // The body position is cached before moving mainTransform and written back afterwards, so
        // the body ends where it was even if it moves along with its parent.
        Vector3 bodyPos = bodyTransform.position;
        mainTransform.position = bodyPos;
        bodyTransform.position = bodyPos;
    }

    public void SetEnemyType()
    {
        // The checks run in sequence and a later match overwrites an earlier one. With none of
        // these components, enemyType keeps its Inspector value.
        if (GetComponent<Zombie>() != null)
        {
            enemyType = "Zombie";
        }
        if (GetComponent<Fatty>() != null)
        {
            enemyType = "Fatty";
        }
        if (GetComponent<Mummy>() != null)
        {
            enemyType = "Mummy";
        }
        if (GetComponent<Werewolf>() != null)
        {
            enemyType = "Werewolf";
        }
    }

    public void InvokeDeactivateCalmingPotion()
    {
        GetRandomMovePoint();
        // The integer overload gives 25 to 59 seconds. A new wander point is picked now, so the
        // calmed enemy walks away from where it was.
        Invoke("DeactivateCalmingPotion", Random.Range(25, 60));
    }

    public void DeactivateCalmingPotion()
    {
        beenAffectedByCalmingPotion = false;
    }

    //ФУНКЦИИ ДЛЯ ЦВЕТОВ

    public void UpdateSize()
    {
        mainTransform.localScale = new Vector3(size, size, size);
    }

    public void GetAndUpdateColors()
    {
        // Reading `materials` returns per-renderer instances named "<name> (Instance)", so the
        // suffix is stripped before matching. Names from several enemy types map onto the same
        // five slots, and a later match overwrites an earlier one.
        for (int i = 0; i <= body.GetComponent<Renderer>().materials.Length - 1; i++)
        {
            string matName = body.GetComponent<Renderer>().materials[i].name.Replace(" (Instance)", string.Empty);
            if (matName == "skin" || matName == "mummy" || matName == "fur1")
            {
                skin = body.GetComponent<Renderer>().materials[i];
            }
            if (matName == "shirt" || matName == "fur2")
            {
                shirt = body.GetComponent<Renderer>().materials[i];
            }
            if (matName == "pants" || matName == "mouth")
            {
                pants = body.GetComponent<Renderer>().materials[i];
            }
            if (matName == "bootsEyes" || matName == "eyes" || matName == "black")
            {
                bootsEyes = body.GetComponent<Renderer>().materials[i];
            }
            if (matName == "white" || matName == "nails")
            {
                white = body.GetComponent<Renderer>().materials[i];
            }
        }
        // Slots that no material name matched stay null and are skipped.
        if (pants != null)
        {
            pants.color = pantsColor;
        }

        if (white != null)
        {
            white.color = whiteColor;
        }

        if (shirt != null)
        {
            shirt.color = shirtColor;
        }

        if (skin != null)
        {
            skin.color = skinColor;
        }

        if (bootsEyes != null)
        {
            bootsEyes.color = bootsEyesColor;
        }
    }

    public void SetZombieRandomColors()
    {
        pantsColor = ColorTools.GetRandomColor();
        whiteColor = ColorTools.GetRandomColor();
        shirtColor = ColorTools.GetRandomColor();
        skinColor = ColorTools.GetRandomColor();
        bootsEyesColor = ColorTools.GetRandomColor();
    }

    public void FlashRed()
    {
        if (skin != null)
        {
            skin.color = Color.red;
        }

        if (shirt != null)
        {
            shirt.color = Color.red;
        }

        if (pants != null)
        {
            pants.color = Color.red;
        }

        if (bootsEyes != null)
        {
            bootsEyes.color = Color.red;
        }

        if (white != null)
        {
            white.color = Color.red;
        }
        // After 0.2 s, GetAndUpdateColors restores the stored colours onto the material instances.
        Invoke("GetAndUpdateColors", 0.2f);
    }

    //ФУНКЦИЯ ДЛЯ ВЛЮБЛЕННОСТИ

    public void InvokeDeactivateInlove()
    {
        // Love mode ends 10 seconds later unless pairing has already ended it.
        Invoke("DeactivateInlove", 10);
    }

    public void DeactivateInlove()
    {
        inLove = false;
        inLoveEnemy = null;
        if (inLoveEffect != null)
        {
            // Destroyed here so that both ends of a pairing lose the effect when they leave love
            // mode.
            Destroy(inLoveEffect);
        }
    }
}
