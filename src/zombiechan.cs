/*
 * Drives a zombie of fixed type 20. It walks to a random side, chases the player once within 2
 * units, and reacts to bombs and skill hits. Update recomputes its velocity every frame. The
 * collision and trigger handlers start coroutines that slow, stun or defeat it. choangZombie
 * updates the type-20 counters in PlayerPrefs, then after two seconds sets die, so Update moves
 * the body into the capture object and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
public class zombiechan : MonoBehaviour
{
    /// <summary>
    /// checkconguoi is only ever set true in this class. canhbao limits notice to one run. die
    /// starts the move to capture. stun blocks obstacle hops.
    /// </summary>
    public bool checkconguoi, canhbao, die, stun;
    public Vector3 posZombie, posPlayer, target1;
    SkeletonAnimation ske;
    int i;
    public int hp;
    public GameObject skill1, skill2;
    public GameObject tienbay;
    public GameObject skilldefault;
    public float velNormal, velRun;
    /// <summary>
    /// Copied back into velNormal and velRun when a slow ends.
    /// </summary>
    public float velnormalSave, velRunSave;
    // Start is called before the first frame update
    void Start()
    {
        ske = GetComponent<SkeletonAnimation>();
        // Random.Range with int bounds excludes the upper one, so i is 0 or 1.
        i = Random.Range(0, 2);
        // Child 0 shows only when rdIdzombie is 20, this class's fixed type; choangZombie hides
        // it.
        if (PlayerPrefs.GetInt("rdIdzombie") == 20)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        posZombie = gameObject.transform.position;
        posPlayer = GameObject.Find("mainchar").transform.position;
        try
        {
            target1 = GameObject.Find("bombBait(Clone)").transform.position;
        }
        catch { }
        // Within 2 units the zombie chases from then on, because nothing here resets checkconguoi.
        if (Vector3.Distance(posZombie, posPlayer) < 2)
        {
            checkconguoi = true;
            if (!canhbao)
            {
                canhbao = true;
                StartCoroutine(notice());
            }
        }
        if (checkconguoi)
        {
            // Moves toward the player. Example: with the zombie at x 4 and the player at x 1, 1 <=
            // 4 gives a velocity x of -velRun and a positive scale. A negative x scale always
            // pairs with moving right.
            if (posPlayer.x <= posZombie.x)
            {
                gameObject.transform.localScale = new Vector3(0.0025f, 0.0025f, 0.0025f);
                // The 1f in z is dropped when converted to the 2D velocity. y keeps the current
                // vertical speed.
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-velRun, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
            }
            else
            {
                gameObject.transform.localScale = new Vector3(-0.0025f, 0.0025f, 0.0025f);
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(velRun, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);

            }
        }
        else
        {
            // i == 1 walks right; otherwise the zombie walks left.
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
        // Once die is set, the zombie moves 2 units per second toward capture. MoveTowards lands
        // exactly on the target, so the equality test then destroys the zombie.
        if (die)
        {
            transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("capture").transform.position, 2 * Time.deltaTime);
            gameObject.GetComponent<Animator>().enabled = true;
            if (gameObject.transform.position == GameObject.Find("capture").transform.position)
            {
                Destroy(gameObject);
            }
        }
        // Any exception from the vortex lookup is swallowed, for instance when no bomVortex(Clone)
        // exists and Find returns null. Within 3 units, the zombie snaps onto the vortex each
        // frame.
        try
        {
            if (bomVortex.instance.check)
            {
                Vector3 vortex = GameObject.Find("bomVortex(Clone)").transform.position;
                if (Vector3.Distance(posZombie, vortex) <= 3)
                {
                    gameObject.transform.position = vortex;
                }
            }
        }
        catch { }
        // Keeps the stunned animation applied every frame after defeat.
        if (hp < 1)
        {
            ske.AnimationName = "stunned";
        }
    }
    IEnumerator notice()
    {
        sound.instance.zombiechay();
        ske.AnimationName = "danger notice";
        yield return new WaitForSeconds(1);
        ske.AnimationName = "move";
        canhbao = true;
    }

    /// <summary>
    /// Each damaging tag subtracts nangcap2 + 2. Example: with hp 4 and nangcap2 1, the first hit
    /// leaves 1 and the second leaves -2, which starts choangZombie. Nothing in this handler checks
    /// whether choangZombie has already run.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "bomstun")
        {
            StartCoroutine(bomstun());
        }
        if (target.gameObject.tag == "skillthuong")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "special1")
        {
            StartCoroutine(specialSkill());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "special2")
        {
            StartCoroutine(specialSkill2());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "skill1")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "skill2")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }

        if (target.gameObject.tag == "skill3")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "skill4")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "skill5")
        {
            StartCoroutine(skillthuong());
            hp -= PlayerPrefs.GetInt("nangcap2") + 2;
            if (hp < 1)
            {
                StartCoroutine(choangZombie());
            }
        }
        if (target.gameObject.tag == "bomslow")
        {
            StartCoroutine(bomslow());
        }
    }
    /// <summary>
    /// The effect spawns 0.2 left and 0.2 up from posZombie and is removed after one second.
    /// skillthuong uses skilldefault for 0.2 seconds.
    /// </summary>
    IEnumerator specialSkill()
    {

        GameObject skill = Instantiate(skill1, new Vector3(posZombie.x - 0.2f, posZombie.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(1);
        Destroy(skill);
    }
    IEnumerator specialSkill2()
    {

        GameObject skill = Instantiate(skill2, new Vector3(posZombie.x - 0.2f, posZombie.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(1);
        Destroy(skill);
    }
    IEnumerator skillthuong()
    {
        GameObject skill = Instantiate(skilldefault, new Vector3(posZombie.x - 0.2f, posZombie.y + 0.2f, 0), Quaternion.identity);
        yield return new WaitForSeconds(0.2f);
        Destroy(skill);
    }

    /// <summary>
    /// The counters update at once, using the fixed type-20 keys. The body turns Static and the
    /// collider goes off before the two-second wait. die is set only after the wait, which starts
    /// the capture move, and a tienbay object is spawned.
    /// </summary>
    IEnumerator choangZombie()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        PlayerPrefs.SetInt("zombiemoigame20", PlayerPrefs.GetInt("zombiemoigame20") + 1);
        PlayerPrefs.SetInt("slzombie20", PlayerPrefs.GetInt("slzombie20") + 1);
        PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
        sound.instance.zombiechet();
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        ske.loop = false;
        ske.AnimationName = "stunned";
        yield return new WaitForSeconds(2);
        die = true;
        Instantiate(tienbay, transform.position, Quaternion.identity);
        sound.instance.batzombie();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Disables collisions among layer 8 objects for the whole physics world. Repeated calls
        // change nothing.
        Physics2D.IgnoreLayerCollision(8, 8);
        // Escaping through gateout or touching capture only lowers the live zombie count.
        if (collision.gameObject.tag == "gateout" || collision.gameObject.tag == "capture")
        {
            PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "bomslow")
        {
            StartCoroutine(bomslow());
        }
        // A knock-up is an instant kill. It updates the same counters as choangZombie, and the
        // zombie is destroyed without the capture move.
        if(collision.gameObject.tag == "bomknockup")
        {
            PlayerPrefs.SetInt("zombiemoigame20", PlayerPrefs.GetInt("zombiemoigame20") + 1);
            PlayerPrefs.SetInt("slzombie20", PlayerPrefs.GetInt("slzombie20") + 1);
            PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") - 1);
            sound.instance.zombiechet();
            Destroy(gameObject);
        }
    }
    IEnumerator bomslow()
    {
        // Ignores further contact with the first object tagged bomslow. For six seconds both
        // speeds drop to 0.2 and the animation runs at 0.3 speed. If two slows overlap, the first
        // to end restores full speed.
        Physics2D.IgnoreCollision(gameObject.GetComponent<BoxCollider2D>(), GameObject.FindWithTag("bomslow").GetComponent<PolygonCollider2D>());
        velNormal = 0.2f;
        velRun = 0.2f;
        ske.timeScale = 0.3f;
        yield return new WaitForSeconds(6);
        ske.timeScale = 1f;
        velNormal = velnormalSave;
        velRun = velRunSave;
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Each physics step of obstacle contact makes the zombie hop: y becomes 3 and x becomes
        // 0.5 in its current direction, with zero counting as left. Update replaces x on its next
        // run but keeps y.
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
    /// <summary>
    /// A five-second stun. The collider is off and the body Static; then the loop, the move
    /// animation, the collider and the Dynamic body come back.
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
}
