/*
 * Controls the rolling ball. FixedUpdate pushes it forward along z at a slowly rising speed, and
 * Update maps horizontal mouse drags onto x. GameOver runs when the ball falls below y -20 or
 * touches a death-tagged object. The score is half the z distance, matching what ScoreManager
 * displays.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public float speed;
    private float baseSpeed;
    private Rigidbody rb;
    private float mouseDeltaX;
    private GameManager gm;
    public GameObject deathParticle;


    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().material = FindObjectOfType<Shop>().ballSkins[PlayerPrefs.GetInt(Main._ballSkin)];

        ScoreManager._instance.player = transform;
        gm = FindObjectOfType<GameManager>();
        rb = GetComponent<Rigidbody>();
        baseSpeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
        HandleInput();

        if (transform.position.y < -20)
        {
            GameOver();
        }
    }

    void FixedUpdate()
    {
        if (!gm.isPaused)
        {
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, speed);
            if (speed < 10f)
            {
                // Adds 1/40 per second up to a cap of 10, so a base speed of 5 reaches the cap
                // after about 200 seconds.
                speed += Time.deltaTime * 1f / 40f;
            }
        }
    }

    void HandleInput()
    {
        if (gm.isPaused)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Screen x from 0 to the screen width maps to world x from -3 to 3; the offset saved
            // on press keeps the ball from jumping to the pointer. At 750 of 1000 pixels the
            // mapped x is 1.5.
            mouseDeltaX = transform.position.x - Vector2.Lerp(-Vector2.right * 3, Vector2.right * 3, Input.mousePosition.x / Screen.width).x;
        }
        else if (Input.GetMouseButton(0))
        {
            transform.position = new Vector3(Vector2.Lerp(-Vector2.right * 3, Vector2.right * 3, Input.mousePosition.x / Screen.width).x + mouseDeltaX, transform.position.y, transform.position.z);
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.tag == "speed")
        {
            // Touching a speed object sets speed to 1.6 times the starting value, replacing any
            // gradual increase so far.
            speed = 1.6f * baseSpeed;
        }

        if (collision.gameObject.tag == "death")
        {
            GameOver();
        }
    }

    void GameOver()
    {
		FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._CHAPING, "4", "失败弹出广告", EventTypeCodeRewardADSCode.NONE);
        GameObject g = Instantiate(deathParticle);
        g.GetComponent<ParticleSystemRenderer>().material = GetComponent<Renderer>().material;
        g.transform.position = transform.position;
        // Deactivating the ball stops Update, so the fall check cannot call GameOver again.
        gameObject.SetActive(false);

        PlayerPrefs.SetInt(Main._crystals, PlayerPrefs.GetInt(Main._crystals) + ScoreManager._instance.crystals);

        gm.gameOverSlogan.text = gm.gameoverStrings[Random.Range(0, gm.gameoverStrings.Length)];
        gm.gameOverUI.SetActive(true);

        if ((int)transform.position.z / 2 > PlayerPrefs.GetInt(Main._highScore))
        {
            PlayerPrefs.SetInt(Main._highScore, (int)transform.position.z / 2);
        }
    }
}
