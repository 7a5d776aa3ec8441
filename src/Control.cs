/*
 * Drives the player body: buttons push it sideways on each physics step, a jump press first
 * retracts the start platform and later launches the body, and contact with objects tagged
 * Player_Dead runs an explode-and-respawn sequence. The coroutines share the flags Start_Game,
 * Player_Life, CanJump, Finish_Game and Skip, so each sequence changes what later input and
 * collisions do. Reaching the Finish trigger, or a skip that glides the body toward
 * Platform_Finish until Finish runs, hands control to Finish_Level on the Level_Manager object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Control : MonoBehaviour
{
    public AudioClip Down_S, Jump_S, Explosion_S;

    public Rigidbody2D Player;
    public float Force_Right, Force_Up;
    /// <summary>
    /// Cleared by a jump and set again only when the body hits an object tagged Jump_On, which
    /// allows one jump per landing.
    /// </summary>
    bool CanJump = true;
    bool Player_Life = true;
    bool Skip = false;

    bool Start_Game = false;
    bool Finish_Game = false;
    /// <summary>
    /// Seconds since the last jump, summed in FixedUpdate; PlayerJump needs more than 0.75.
    /// </summary>
    float Timer_Jump = 0;

    int Sound_Effects_Trigger = 0;

    GameObject Explosion, Level_Manager, Platform_Start, Platform_Finish;
    ParticleSystem Player_PS;
    private ParticleSystem.EmissionModule Line_Render, Player_PS_EM;

    void Start()
    {
        Player = GetComponent<Rigidbody2D>();
        Player_PS = GetComponent<ParticleSystem>();
        Player_PS_EM = Player_PS.emission;
        Platform_Start = GameObject.Find("Platform_Start");
        Level_Manager = GameObject.Find("Level_Manager");
        Line_Render = GameObject.Find("Line_Render").GetComponent<ParticleSystem>().emission;

        // A stored value of 1 unmutes the AudioSource; any other value mutes it, including 0 when
        // the key was never set.
        Sound_Effects_Trigger = PlayerPrefs.GetInt("Sound_Effects_Trigger");
        if (Sound_Effects_Trigger == 1)
        {
            this.gameObject.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            this.gameObject.GetComponent<AudioSource>().mute = true;
        }
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step length, so this counts physics
        // time.
        Timer_Jump += Time.deltaTime;

        if (Player_Life == true && Finish_Game == false)
        {
            // The two button values are applied as opposite forces, so pressing both cancels out.
            Player.AddForce(new Vector2(JTGInput.GetButtonValue("J_Right"), 0) * Force_Right);
            Player.AddForce(new Vector2(-JTGInput.GetButtonValue("J_Left"), 0) * Force_Right);
        }

        if (Finish_Game == false)
        {
            // The trail emission runs only while either velocity component exceeds 0.1; after the
            // finish it stays as it was.
            if (Mathf.Abs(Player.velocity.x) > 0.1f || Mathf.Abs(Player.velocity.y) > 0.1f)
            {
                Line_Render.enabled = true;
            }
            else
            {
                Line_Render.enabled = false;
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (CanJump == false && collision.gameObject.tag == "Jump_On")
        {
            CanJump = true;
        }

        // Any contact not tagged Player_Dead plays the landing sound, including Jump_On landings.
        if (collision.gameObject.tag == "Player_Dead")
        {
            if (Player_Life == true)
            {
                Player_Life = false;
                StartCoroutine(PlayerDead());
            }
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Down_S);
        }
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        // This check runs on every frame of overlap but is ignored during a skip; Player_Life
        // stops a second PlayerDead from starting.
        if (collider.tag == "Player_Dead" && Skip == false && Player_Life == true)
        {
            Player_Life = false;
            StartCoroutine(PlayerDead());
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Finish")
        {
            StartCoroutine(Finish());
        }
    }
    public void PlayerJump()
    {
        // The first accepted press only retracts the start platform and sets Start_Game; later
        // presses make the body dynamic and push it upward.
        if (CanJump == true && Timer_Jump > 0.75f)
        {
            if (Start_Game == true)
            {
                Timer_Jump = 0;
                CanJump = false;
                Player.isKinematic = false;
                Player.AddForce(transform.up * Force_Up);
                GetComponent<AudioSource>().PlayOneShot(Jump_S);
            }
            else
            {
                Platform_Start.GetComponent<Platform_Start>().PlatformStartOff();
                Start_Game = true;
            }
        }
    }
    public IEnumerator Finish()
    {
        // Set first so that FixedUpdate stops input forces at once, while the body keeps moving
        // for 0.25 s.
        Finish_Game = true;

        yield return new WaitForSeconds(0.25f);

        Player.isKinematic = true;
        // Clearing Skip ends the loop in Skip_Play_On on its next frame.
        Skip = false;
        Level_Manager.GetComponent<Finish_Level>().Finish_Game();
    }
    public IEnumerator PlayerRespawn()
    {
        CanJump = true;
        // Starting at 0.5 rather than 0 lets a jump be accepted after a further 0.25 s.
        Timer_Jump = 0.5f;
        Player_Life = true;
        Player.transform.position = new Vector3(0f, -3, 0f);

        yield return new WaitForSeconds(0.1f);

        // After this reset, the next accepted press only retracts the start platform, which
        // PlayerDead turned back on.
        Start_Game = false;
        Player_PS_EM.enabled = true;

        Player.GetComponent<Animator>().SetTrigger("Open");
    }
    public IEnumerator PlayerDead()
    {
        Player.isKinematic = true;

        Platform_Start.GetComponent<Platform_Start>().PlatformStartOn();

        Explosion = Instantiate(Resources.Load("Explosion", typeof(GameObject))) as GameObject;
        GetComponent<AudioSource>().PlayOneShot(Explosion_S);
        Explosion.transform.position = Player.transform.position;
        yield return new WaitForSeconds(0.03f);

        Player.isKinematic = false;
        Player_PS_EM.enabled = false;

        yield return new WaitForSeconds(0.1f);

        // PlayerRespawn runs up to its first wait before StartCoroutine returns, so the body is
        // already moved and alive when it is frozen below.
        StartCoroutine(PlayerRespawn());

        Player.isKinematic = true;
    }
    public void Skip_Play()
    {
        Skip = true;
        GameObject.Find("Level_Manager").GetComponent<Pause>().Hide_Control();
        GameObject.Find("Level_Manager").GetComponent<Pause>().Pause_Hide();
        StartCoroutine(Skip_Play_On());
    }
    public IEnumerator Skip_Play_On()
    {
        if (Finish_Game == false)
        {
            Player.isKinematic = true;
            Platform_Finish = GameObject.Find("Platform_Finish");
            Line_Render.enabled = true;
        }

        Finish_Game = true;

        while (Skip == true)
        {
            // LerpUnclamped with t = deltaTime moves the body a share of the remaining distance
            // each frame, about 1/60 at 60 frames per second, so it slows as it nears the
            // platform.
            Player.transform.localPosition = new Vector2(Mathf.LerpUnclamped(Player.transform.localPosition.x, Platform_Finish.transform.localPosition.x, Time.deltaTime),
                Mathf.LerpUnclamped(Player.transform.localPosition.y, Platform_Finish.transform.localPosition.y, Time.deltaTime));
            yield return null;
        }
    }
}
