/*
 * Drives one zombie whose FixedUpdate sets a horizontal velocity from a bomb bait, the player's
 * position or a fixed random side. Trigger and collision handlers apply bomb effects and skill
 * damage. When hp drops below 1, defeat updates the kill counters in PlayerPrefs and sets die1.
 * Two seconds later it sets die, and FixedUpdate then carries the body to the capture object and
 * destroys it. The coroutines share the speed fields, the stun flag and target2, the position
 * recorded each physics step that effects spawn beside.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class zombieSlow : MonoBehaviour
{
    public SkeletonAnimation ske;

    /// <summary>
    /// target1 is the bait position, target2 is this zombie's position from the last FixedUpdate,
    /// and player is the player's position.
    /// </summary>
    public Vector3 target1,target2,player;
    /// <summary>
    /// checkconguoi is set once the player comes within 1 unit, and nothing in this class clears
    /// it. canhbao lets notice run only once. stun blocks chasing and obstacle hops. checkbomdu
    /// marks that the bait is steering.
    /// </summary>
    public bool checkconguoi, canhbao, stun, checkbomdu;
    /// <summary>
    /// die1 is set as soon as defeat starts and halts all movement and hit handling. die follows
    /// two seconds later and starts the move to capture.
    /// </summary>
    public bool die,die1;
    public int i;
    public GameObject skill1, skill2, skilldefault;
    public GameObject tienbay;
    public int hp;
    public float velNormal, velRun;
    /// <summary>
    /// bomslow copies these back into velNormal and velRun when its six seconds end.
    /// </summary>
    public float velnormalSave, velRunSave;
    [SerializeField]
    private int id;
    // Start is called before the first frame update
    void Start()
    {
       ske=GetComponent<SkeletonAnimation>();
       // Random.Range with int bounds excludes the upper one, so i is 0 or 1 and fixes the wander
       // side for the zombie's life.
       i=Random.Range(0,2);
       // Starts far away so the 5-unit bait test fails until a bait has actually been found.
       target1= new Vector3(100, 1100, 100);
       // Only the zombie whose id matches rdIdzombie shows child 0; defeat hides it again.
       if (id == PlayerPrefs.GetInt("rdIdzombie"))
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    void FixedUpdate()
    {
        if (!die1)
        {
            target2 = gameObject.transform.position;
            player = GameObject.Find("mainchar").transform.position;
            // checkbomdu starts each step from the duquai flag, and the distance test below may
            // overwrite it.
            if (PlayerPrefs.GetInt("duquai") == 1)
            {
                checkbomdu = true;
            }
            else
            {
                checkbomdu = false;
            }
            if (PlayerPrefs.GetInt("duquai") == 1 && !checkconguoi)
            {
                // If no bombBait(Clone) exists, Find returns null, the access throws, and the
                // empty catch keeps the previous target1.
                try
                {
                    target1 = GameObject.Find("bombBait(Clone)").transform.position;
                }
                catch { }
                // Example: the bait is at x 3 and the zombie at x 5, within 5 units. Since 3 <= 5,
                // scale is positive and velocity is -velNormal, so the zombie walks left toward
                // the bait.
                if (Vector3.Distance(target1, target2) <= 5)
                {
                    checkbomdu = true;
                    if (target1.x <= target2.x)
                    {
                        gameObject.transform.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);
                        // Assigning a Vector3 to Rigidbody2D.velocity drops z, so the 1f has no
                        // effect. y keeps the current vertical speed, so falls and hops carry on.
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-velNormal, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
                    }

                    if (target1.x > target2.x)
                    {
                        gameObject.transform.localScale = new Vector3(-0.0025f, 0.0025f, 0.0025f);
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(velNormal, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
                    }
                }
                else
                {
                    checkbomdu = false;
                }
            }


                // Within 1 unit the zombie locks onto the player. On later steps this also skips
                // the bait block.
                if (Vector3.Distance(player, target2) < 1)
                {
                    checkconguoi = true;
                    if (!canhbao)
                    {
                        canhbao = true;
                        StartCoroutine(notice());

                    }

                }
                // Runs after the bait block, so it overrides that velocity. When player.x <=
                // target2.x the velocity is +velRun, so the zombie moves right, away from a player
                // on its left, and left away from one on its right.
                if (checkconguoi && !stun)
                {
                    if (player.x <= target2.x)
                    {
                        gameObject.transform.localScale = new Vector3(-0.0025f, 0.0025f, 0.0025f);
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(velRun, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
                    }
                    else
                    {
                        gameObject.transform.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-velRun, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);

                    }
                }
                // Wanders only when neither the player nor the bait is steering. i == 1 walks
                // right and 0 walks left. A negative x scale always pairs with a positive x
                // velocity.
                if(!checkconguoi && !checkbomdu)
                {
                   
                    if (i == 1)
                    {
                        gameObject.transform.localScale = new Vector3(-0.0025f, 0.0025f, 0.0025f);
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(velNormal, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
                    }
                    else
                    {
                        gameObject.transform.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);
                        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-velNormal, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
                    }
                      
                }
            
        }
        // Re-applied every step once hp is below 1.
        if (hp < 1)
        {
            ske.AnimationName = "stunned";
        }
        if (die1)
        {
            // A defeated zombie no longer collides with the player.
            Physics2D.IgnoreCollision(gameObject.GetComponent<BoxCollider2D>(), GameObject.Find("mainchar").GetComponent<Collider2D>());
            if (die)
            {
                // In FixedUpdate, Time.deltaTime equals the fixed step, so this moves 2 units per
                // second. MoveTowards lands exactly on the target once within reach, so the
                // equality below then holds and the zombie is destroyed.
                transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("capture").transform.position, 2 * Time.deltaTime);
                gameObject.GetComponent<Animator>().enabled = true;
                if (gameObject.transform.position == GameObject.Find("capture").transform.position)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Each frame, pulls the zombie onto an active vortex bomb when target2 is within 3 units of
    /// it.
    /// </summary>
    private void Update()
    {
        if (PlayerPrefs.HasKey("vortex") && bomVortex.instance.check)
        {
            Debug.Log("a");
            Vector3 vortex = GameObject.Find("bomVortex(Clone)").transform.position;
            if (Vector3.Distance(target2, vortex) <= 3)
            {
                gameObject.transform.position = vortex;
            }
        }
    }
    /// <summary>
    /// Runs the alarm once: the sound, the danger notice animation for one second, then move.
    /// </summary>
    IEnumerator notice()
    {
        sound.instance.zombiechay();
        ske.AnimationName = "danger notice";
        yield return new WaitForSeconds(1);
        ske.AnimationName = "move";
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Turns off collisions between objects on layer 8 across the whole physics world, not just
        // for this zombie. Repeated calls change nothing.
        Physics2D.IgnoreLayerCollision(8, 8);
        if (!die1)
        {
            // Leaving through gateout or touching capture only lowers the live zombie count; no
            // kill counters change.
            if (collision.gameObject.tag == "gateout" || collision.gameObject.tag == "capture")
            {
                PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
                Destroy(gameObject);
            }

                if (collision.gameObject.tag == "bomslow")
                {
                    StartCoroutine(bomslow());
                }
                // A knock-up counts as a kill. It updates the same three counters as defeat, then
                // destroys the zombie at once with no capture move.
                if (collision.gameObject.tag == "bomknockup")
                {
                    PlayerPrefs.SetInt("slzombie" + id.ToString(), PlayerPrefs.GetInt("slzombie" + id.ToString()) + 1);
                    PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
                    PlayerPrefs.SetInt("zombiemoigame" + id.ToString(), PlayerPrefs.GetInt("zombiemoigame" + id.ToString()) + 1);
                    sound.instance.zombiechet();
                    Destroy(gameObject);


                }
        }
    }

    /// <summary>
    /// Each damaging tag subtracts nangcap2 + 2. With nangcap2 unset that is 2, so hp 5 goes to 3,
    /// then 1, then -1, and the third hit starts defeat. defeat sets die1 before its first yield,
    /// so any later hit is ignored by the guard.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!die1)
        {
            if (collision.gameObject.tag == "bomstun")
            {
                StartCoroutine(bomstun());
            }
            if (collision.gameObject.tag == "skillthuong")
            {
                StartCoroutine(skillthuong());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }
            if (collision.gameObject.tag == "special1")
            {
                StartCoroutine(specialSkill());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }
            if (collision.gameObject.tag == "special2")
            {
                StartCoroutine(specialSkill2());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }

            if (collision.gameObject.tag == "skill1")
            {
                StartCoroutine(skillthuong());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }
            if (collision.gameObject.tag == "skill2")
            {
                StartCoroutine(skillthuong());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }

            if (collision.gameObject.tag == "skill3")
            {
                StartCoroutine(skillthuong());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }
            // skill4 deals damage without spawning an effect.
            if (collision.gameObject.tag == "skill4")
            {
                
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }
            if (collision.gameObject.tag == "skill5")
            {
                StartCoroutine(skillthuong());
                hp -= PlayerPrefs.GetInt("nangcap2") + 2;
                if (hp < 1)
                {
                    StartCoroutine(defeat());
                }
            }

            // bomslow is also handled in OnCollisionEnter2D, so either kind of contact slows the
            // zombie.
            if (collision.gameObject.tag == "bomslow")
            {
                StartCoroutine(bomslow());
            }

        }

    }
    /// <summary>
    /// The effect spawns 0.2 left and 0.2 up from target2 and is destroyed after one second.
    /// skillthuong does the same with skilldefault for 0.2 seconds.
    /// </summary>
    IEnumerator specialSkill()
    {

        GameObject skill = Instantiate(skill1, new Vector3(target2.x - 0.2f, target2.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(1);
        Destroy(skill);
    }
    IEnumerator specialSkill2()
    {

        GameObject skill = Instantiate(skill2, new Vector3(target2.x - 0.2f, target2.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(1);
        Destroy(skill);
    }
    IEnumerator skillthuong()
    {
        GameObject skill = Instantiate(skilldefault, new Vector3(target2.x - 0.2f, target2.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        Destroy(skill);
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        if (!die1)
        {
            // Against an obstacle the zombie hops: y becomes 3 and x becomes 0.5 in its current
            // direction, with x of exactly 0 counting as left. The next FixedUpdate replaces x but
            // keeps y, so the lift survives.
            if (collision.gameObject.tag == "vatcan" && !stun)
            {
                if (gameObject.GetComponent<Rigidbody2D>().velocity.x <= 0)
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-0.5f, 3f, 1f);
                }
                else
                {
                    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0.5f, 3f, 1f);
                }
            }

        }
    }
    /// <summary>
    /// Freezes the zombie for five seconds. The collider is off and the body Static, so it neither
    /// moves nor collides. Afterwards the loop, the move animation, the collider and the Dynamic
    /// body are restored.
    /// </summary>
    IEnumerator bomstun()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        stun = true;
        ske.loop = false;
        ske.AnimationName = "stunned";
       
        yield return new WaitForSeconds(5);
        ske.loop = true;
        ske.AnimationName = "move";
        stun = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    IEnumerator bomslow()
    {
        // Ignores further contact with the first object tagged bomslow, so that bomb slows only
        // once. If two slows overlap, the first to end restores full speed while the second is
        // still running.
        Physics2D.IgnoreCollision(gameObject.GetComponent<BoxCollider2D>(), GameObject.FindWithTag("bomslow").GetComponent<PolygonCollider2D>());
        velNormal = 0.2f;
        velRun = 0.2f;
        ske.timeScale = 0.3f;
        yield return new WaitForSeconds(6);
        ske.timeScale = 1f;
        velNormal = velnormalSave;
        velRun = velRunSave;
    }
    /// <summary>
    /// The order matters. die1 is set before the yield, so FixedUpdate and the hit handlers stop at
    /// once. After two seconds the body turns Static, the collider goes off, die is set and a
    /// tienbay object is spawned at the current position.
    /// </summary>
    IEnumerator defeat()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        // These keys are per zombie type, e.g. id 3 writes zombiemoigame3 and slzombie3. zombie is
        // the shared live count.
        PlayerPrefs.SetInt("zombiemoigame" + id.ToString(), PlayerPrefs.GetInt("zombiemoigame" + id.ToString()) + 1);
        PlayerPrefs.SetInt("slzombie" + id.ToString(), PlayerPrefs.GetInt("slzombie" + id.ToString()) + 1);
        PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
        sound.instance.zombiechet();
        ske.loop = false;
        ske.AnimationName = "stunned";
        die1 = true;
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        die = true;
        Instantiate(tienbay, transform.position, Quaternion.identity);
        sound.instance.batzombie();
    }
}
