/*
 * Builds an endless track along the z axis by cloning randomly picked stage prefabs ahead of the
 * player, each placed where the last one ended according to its Stage length, and paints them with
 * the map skin saved in preferences. StartGame unpauses, swaps the menu for the game UI, resets
 * crystals and lays down 25 stages; Update then adds one more whenever the player comes within 20
 * units of the track's end. The random pick skips stages used recently.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public List<GameObject> stages;
    private List<int> pastStages;
    private float nextObj;
    public GameObject player, menuUI, gameUI, crystal, crystalEffect, recordMesh;
    public Shop shop;
    public string[] gameoverStrings;
    public Text gameOverSlogan;
    public GameObject gameOverUI;

    public bool isPaused = true;


    void Start()
    {
        ScoreManager._instance.gm = this;
        if (PlayerPrefs.GetInt(Main._highScore) > 4)
        {
            // The record marker sits at z = high score × 2, e.g. a high score of 10 puts it at z =
            // 20; it is only moved when the high score is above 4.
            recordMesh.transform.position = new Vector3(0f, 1f, PlayerPrefs.GetInt(Main._highScore) * 2);
        }
        pastStages = new List<int>();
        
        CrystalSpawner[] spawners = gameObject.GetComponentsInChildren<CrystalSpawner>();

        foreach (CrystalSpawner spawner in spawners)
        {
            spawner.GetComponent<Renderer>().material = shop.mapSkins[PlayerPrefs.GetInt(Main._mapSkin)];
        }
    }

    void Update()
    {
        // nextObj is the z where the track ends, so a new stage is added once the player is less
        // than 20 units from that end, and only while unpaused.
        if (nextObj - 20 < player.transform.position.z && !isPaused)
        {
            Spawn();
        }
    }

    public void StartGame()
    {
        // A second call while a game runs does nothing, so stages are not spawned twice.
        if (!isPaused)
            return;

		FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._CHAPING, EventTypeCode._eventCodeIndex, "点击开始游戏弹出广告", EventTypeCodeRewardADSCode.NONE);
			
        isPaused = false;
        menuUI.GetComponent<Animator>().Play("MenuOut");
        Invoke("DeactivateMenu", 0.8f);
        gameUI.SetActive(true);
        shop.container.SetActive(false);

        ScoreManager._instance.crystals = 0;

        for (int i = 0; i < 25; i++)
        { // spawn first 25 stages
            Spawn();
        }
    }

    void Spawn()
    {
        GameObject g = Instantiate(stages[GetNextRandomStage()]);
        g.transform.position = new Vector3(0, 0, nextObj + 10f);
        g.transform.SetParent(transform);
        SetCubeMaterials(g);

        // Advances the track end by this stage's length so the next stage starts after it.
        nextObj += g.GetComponent<Stage>().length;
    }

    int GetNextRandomStage()
    {
        // With 9 stages the limit is (9/3)*2 = 6, so the history keeps 7 entries after the add and
        // the loop below draws from the 2 or 3 stages not in it.
        if (pastStages.Count > (stages.Count / 3) * 2)
        { // keep the last two thirds of the stages in memory
            pastStages.RemoveAt(0);
        }
        int r;
        do
        {
            r = Random.Range(0, stages.Count);
        } while (pastStages.Contains(r));
        pastStages.Add(r);
        return r;
    }

    void SetCubeMaterials(GameObject g)
    {
        Renderer[] rs = g.GetComponentsInChildren<Renderer>();

        Material m = shop.mapSkins[PlayerPrefs.GetInt(Main._mapSkin)];

        foreach (Renderer r in rs)
        {
            r.material = m;
        }

    }

    public void SpawnCrystalEffect(Vector3 t)
    {
        GameObject g = Instantiate(crystalEffect);
        g.transform.position = t + Vector3.forward * 0.3f;
        g.transform.localScale = Vector3.one;
    }

    public void NewGame()
    {
        Application.LoadLevel(0);
		FindObjectOfType<SDKManager> ().ShowAdvertising (ShowAdvertisingCode._CHAPING, EventTypeCode._eventCodeIndex, "点击重玩游戏弹出广告", EventTypeCodeRewardADSCode.NONE);
    }

    void DeactivateMenu()
    {
        menuUI.SetActive(false);
    }
}
