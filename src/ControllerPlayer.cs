/*
 * Moves and animates the player from on-screen button events. The Down/Up handlers set speed,
 * facing and the Animator's status integer: 0 on release, 1 while walking, 2 on jump, 3 during an
 * attack. Update pushes speed into the Rigidbody2D each frame. attackDown runs the tancong
 * coroutine, which briefly enables the selected skill's child object. Awake reads upgrade levels
 * from PlayerPrefs to set maxSpeed and the x scale of that child. While choang is true every
 * handler and movement is ignored, and while checktancong is true walking input is blocked and
 * Update stops setting velocity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControllerPlayer : MonoBehaviour
{
    
    /// <summary>
    /// Holds the running tancong coroutine so a new attack press can stop it before starting
    /// another.
    /// </summary>
    IEnumerator IETanCong;
    public Animator anim;
    public GameObject Player;
    public float speed;
    public float maxSpeed;
    public bool checktancong;
    public bool checkdi;
    public static ControllerPlayer instance;
    public bool checkquay;
    public bool choang;
    private bool nhan;
    public float highJump = 5f;
    /// <summary>
    /// The nangcap0 levels 0 to 5 map to maxSpeed 1 + 0.2 × level, so level 3 gives 1.6. A missing
    /// key reads as 0 and gives 1, and any other value keeps the inspector value.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (PlayerPrefs.GetInt("nangcap0") == 0)
        {
            maxSpeed = 1f;
        }
        if (PlayerPrefs.GetInt("nangcap0") == 1)
        {
            maxSpeed = 1.2f;
        }
        if (PlayerPrefs.GetInt("nangcap0") == 2)
        {
            maxSpeed = 1.4f;
        }
        if (PlayerPrefs.GetInt("nangcap0") == 3)
        {
            maxSpeed = 1.6f;
        }
        if (PlayerPrefs.GetInt("nangcap0") == 4)
        {
            maxSpeed = 1.8f;
        }
        if (PlayerPrefs.GetInt("nangcap0") == 5)
        {
            maxSpeed = 2f;
        }
        // The skill child index is chonloaiskill + 1. Index 8 gets no scaling, and index 6 uses a
        // smaller scale table than the others.
        if (PlayerPrefs.GetInt("chonloaiskill") + 1 != 8)
        {
            // For index 6, nangcap1 levels 1 to 5 give x scales 1, 1.5, 2, 2.5 and 3. Level 0
            // leaves the scale as it is.
            if (PlayerPrefs.GetInt("chonloaiskill") + 1 == 6)
            {
                if (PlayerPrefs.GetInt("nangcap1") == 1)
                {
                    Player.transform.GetChild(6).transform.localScale = new Vector3(1f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 2)
                {
                    Player.transform.GetChild(6).transform.localScale = new Vector3(1.5f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 3)
                {
                    Player.transform.GetChild(6).transform.localScale = new Vector3(2f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 4)
                {
                    Player.transform.GetChild(6).transform.localScale = new Vector3(2.5f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 5)
                {
                    Player.transform.GetChild(6).transform.localScale = new Vector3(3f, 1f, 1f);
                }
            }
            else
            {
                // For other indices, nangcap1 levels 0 to 5 give x scales 1, 2, 2.5, 3, 3.5 and 4,
                // so level 3 stretches the child to 3 wide.
                if (PlayerPrefs.GetInt("nangcap1") == 0)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(1f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 1)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(2f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 2)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(2.5f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 3)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(3f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 4)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(3.5f, 1f, 1f);
                }
                if (PlayerPrefs.GetInt("nangcap1") == 5)
                {
                    Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).transform.localScale = new Vector3(4f, 1f, 1f);
                }
            }
        }



    }
    /// <summary>
    /// The jump animation is set even in the air, but upward velocity is applied only when
    /// collisionPlayer.check is true. check is set on landing and cleared here, so there is one
    /// jump per landing.
    /// </summary>
    public void jumpDown()
    {
        if (!choang)
        {
            anim.SetInteger("status", 2);
            if (Player.GetComponent<collisionPlayer>().check == true)
            {
                Player.GetComponent<Rigidbody2D>().velocity = new Vector3(Player.GetComponent<Rigidbody2D>().velocity.x, highJump, 1);
                Player.GetComponent<collisionPlayer>().check = false;
            }
        }
    }

    public void jumpUp()
    {
        if (!choang)
        {
            anim.SetInteger("status", 0);
        }

    }

    public void LeftDown()
    {
        nhan = true;
        if (!choang)
        {
            if (!checktancong)
            {
                if (nhan == true)
                {
                    // The walk animation starts only when grounded, so pressing a direction in
                    // mid-air keeps the jump pose while still changing speed.
                    if (collisionPlayer.instance.chamdat == true)
                    {
                        anim.SetInteger("status", 1);
                        
                    }

                    speed = -maxSpeed;
                    // Facing comes from the sign of the x scale: positive faces left, negative
                    // faces right. checkquay records false for left and true for right.
                    Player.transform.localScale = new Vector3(.5f, .5f, .5f);
                    checkquay = false;
                    checkdi = true;
                }
                
            }
        }

    }
    /// <summary>
    /// Speed is zeroed whichever direction was held, so releasing either button stops horizontal
    /// input.
    /// </summary>
    public void LeftUp()
    {
        if (!choang)
        {
            speed = 0f;
            anim.SetInteger("status", 0);
            checkdi = false;
        }
    }

    public void RightDown()
    {
        nhan = true;
        if (!choang)
        {
            if (!checktancong)
            {
                if(nhan == true)
                {
                    if (collisionPlayer.instance.chamdat == true)
                    {
                        anim.SetInteger("status", 1);
                    }
                    
                    speed = maxSpeed;
                    Player.transform.localScale = new Vector3(-.5f, .5f, .5f);
                    checkdi = true;
                    checkquay = true;
                }
            }
        }

    }
    public void RightUp()
    {
        if (!choang)
        {
            speed = 0f;
            anim.SetInteger("status", 0);
            checkdi = false;
            
        }
    }

    /// <summary>
    /// A press during an attack stops the running coroutine and starts a fresh one, so repeated
    /// presses restart the 0.32-second attack timing.
    /// </summary>
    public void attackDown()
    {
        nhan = false;
        if (!choang)
        {
            if (checktancong == false)
            {
                checktancong = true;
                sound.instance.dam();
                IETanCong = tancong();
                StartCoroutine(IETanCong);
            }
            else if (checktancong == true)
            {
                StopCoroutine(IETanCong);
                sound.instance.dam();
                IETanCong = tancong();
                StartCoroutine(IETanCong);
            }
        }
    }

    public void attackUp()
    {
        
    }
    /// <summary>
    /// Only the x velocity is replaced and y is kept, so gravity and jumps are unaffected. The z of
    /// 1 is dropped when the Vector3 becomes the Rigidbody2D's Vector2 velocity.
    /// </summary>
    public void move(float speed)
    {
        if (!choang)
        {
            Player.GetComponent<Rigidbody2D>().velocity = new Vector3(speed, Player.GetComponent<Rigidbody2D>().velocity.y, 1);
        }
        
    }





    /// <summary>
    /// The skill child chonloaiskill + 1 is active from 0.02 to 0.32 seconds into the attack. After
    /// that, status returns to 1 or 0 depending on whether a direction is still held.
    /// </summary>
    IEnumerator tancong()
    {
        anim.SetInteger("status", 3);
        yield return new WaitForSeconds(0.02f);
        Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Player.transform.GetChild(PlayerPrefs.GetInt("chonloaiskill") + 1).gameObject.SetActive(false);
        anim.SetInteger("status", 1);
        if (checkdi)
        {
            anim.SetInteger("status", 1);
        }
        else
        {
            anim.SetInteger("status", 0);
        }
        // checktancong is cleared last, so walking input and Update's movement resume only after
        // the skill child has been hidden again.
        checktancong = false;
    }
    /// <summary>
    /// While attacking, velocity is not rewritten, so the Rigidbody2D keeps whatever velocity it
    /// had when the attack began.
    /// </summary>
    void Update()
    {
        if (!choang && !checktancong)
        {
            move(speed);
        }
    }
}
