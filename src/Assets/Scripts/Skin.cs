/*
 * Represents one shop item for a ball or map skin, with ownership stored as a PlayerPrefs flag
 * under type plus id. SetBuySkin spends crystals to buy the skin, or flashes the price and opens
 * the free-coins panel when the player is short, or simply applies a skin that is already owned.
 * Applying saves the chosen id and swaps in the material from the Shop's arrays, onto the player
 * or onto every crystal spawner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Skin : MonoBehaviour
{

    public string type;
    public int id, price;
    public Text priceText;
    public bool free;

    void Start()
    {
        if (!IsBought() && !free)
        {
            priceText.text = price.ToString();
        }
        else
        {
            priceText.text = string.Empty;
        }
    }

    void Update()
    {
    }

    public void SetBuySkin()
    {
        if (!IsBought() && !free)
        {
            if (GetCrystals() >= price)
            {
                PlayerPrefs.SetInt(Main._crystals, GetCrystals() - price);
                priceText.text = string.Empty;
                // A key such as "ball3" records the purchase; any nonzero value counts as bought.
                PlayerPrefs.SetInt(type + id, 1);
                FindObjectOfType<Main>().UpdateCrystals();
                ActivateSkin();
            }
            else
            {
                StartCoroutine(NotEnoughMoneyAnim());
                FindObjectOfType<Shop>().freeCoinsPanel.SetActive(true);
            }
        }
        else
        {
            ActivateSkin();
        }
    }

    void ActivateSkin()
    {
        // Only the "ball" and "map" types do anything; any other type saves nothing.
        if (type == "ball")
        {
            PlayerPrefs.SetInt(Main._ballSkin, id);
            FindObjectOfType<Player>().gameObject.GetComponent<Renderer>().material = FindObjectOfType<Shop>().ballSkins[id];
        }
        else if (type == "map")
        {
            PlayerPrefs.SetInt(Main._mapSkin, id);

            CrystalSpawner[] spawners = FindObjectsOfType<CrystalSpawner>();

            foreach (CrystalSpawner spawner in spawners)
            {
                spawner.gameObject.GetComponent<Renderer>().material = FindObjectOfType<Shop>().mapSkins[id];
            }
        }
    }

    IEnumerator NotEnoughMoneyAnim()
    {
        Vector3 startScale = priceText.transform.localScale;

        float t = 0;

        while (t < 1)
        {
            // t climbs at five per second, so each half of the pulse lasts about 0.2 seconds,
            // scaling up to 1.2 and tinting red before easing back.
            t += Time.deltaTime * 5;
            priceText.transform.localScale = Vector3.Lerp(startScale, Vector3.one * 1.2f, t);
            priceText.color = Color.Lerp(Color.white, Color.red, t);
            yield return null;
        }

        while (t >= 0)
        {
            t -= Time.deltaTime * 5;
            priceText.transform.localScale = Vector3.Lerp(startScale, Vector3.one * 1.2f, t);
            priceText.color = Color.Lerp(Color.white, Color.red, t);
            yield return null;
        }

        priceText.transform.localScale = Vector3.one;
        priceText.color = Color.white;
    }

    bool IsBought()
    {
        if (PlayerPrefs.GetInt(type + id) == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    int GetCrystals()
    {
        return PlayerPrefs.GetInt(Main._crystals);
    }
}
