/*
 * Keeps one persistent instance reachable through _instance. It shows the saved high score in the
 * menu and updates the live score and the crystal count for the current run every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{

    public static ScoreManager _instance;
    public Transform player;
    public Text scoreInGame, highScoreMenu, crystalsInGame;
    public int crystals;
    public GameManager gm;
    public bool rewardShown;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            // A newer instance replaces the old one and carries over rewardShown, so that flag
            // survives scene reloads.
            Destroy(_instance.gameObject);
            rewardShown = _instance.rewardShown;
            _instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        highScoreMenu.text = PlayerPrefs.GetInt(Main._highScore).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        scoreInGame.text = ((int)(player.position.z / 2f)).ToString();
        crystalsInGame.text = crystals.ToString();
    }
}
