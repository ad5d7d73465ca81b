/*
 * Runs the shop panel for three upgrades, each capped at level 10 and priced at base × current
 * level. Every frame it sets each slider to its level and each label to its price or "MAXED". It
 * also colours each label: black when affordable, dark red when not, dark cyan once maxed. The
 * Upgrade methods check affordability and the cap, deduct the price, raise the level and play a
 * sound. They change only GameController's static fields and do not save.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePanel : MonoBehaviour {

    public Slider hillUpgSlider;
    public Slider adUpgSlider;
    public Slider pushUpgSlider;

    public Text hillUpgText;
    public Text adUpgText;
    public Text pushUpgText;

    /// <summary>
    /// Prices grow linearly. For example, hill level 3 costs 600, and raising hill from 1 to 10
    /// costs 200·(1+…+9) = 9000 in total.
    /// </summary>
    public int hillPriceBase = 200;
    public int adPriceBase = 250;
    public int pushPriceBase = 100;

    private string hillPriceString;
    private string adPriceString;
    private string pushPriceString;
    
    private AudioSource audio;
    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        hillUpgText.color = Color.black;
        adUpgText.color = Color.black;
        pushUpgText.color = Color.black;
    }

    void Update () 
    {
        if (GameController.score >= hillPriceBase * GameController.hillUpgrade) {
            hillUpgText.color = Color.black;
        } else if (GameController.score < hillPriceBase * GameController.hillUpgrade) {
            hillUpgText.color = new Color(0.5f, 0, 0);
        }
        // The maxed check runs last, so its colour overrides the affordability colour.
        if (GameController.hillUpgrade >= 10) {
            hillUpgText.color = new Color(0, 0.3f, 0.3f);
        }
        

        if (GameController.score >= adPriceBase * GameController.adUpgrade) {
            adUpgText.color = Color.black;
        } else if (GameController.score < adPriceBase * GameController.adUpgrade) {
            adUpgText.color = new Color(0.5f, 0, 0);
        }
        if (GameController.adUpgrade >= 10) {
            adUpgText.color = new Color(0, 0.3f, 0.3f);
        }
        

        if (GameController.score >= pushPriceBase * GameController.pushUpgrade) {
            pushUpgText.color = Color.black;
        } else if (GameController.score < pushPriceBase * GameController.pushUpgrade) {
            pushUpgText.color = new Color(0.5f, 0, 0);
        }
        if (GameController.pushUpgrade >= 10) {
            pushUpgText.color = new Color(0, 0.3f, 0.3f);
        }

        // Sliders only mirror the levels; any change made on a slider is overwritten the next
        // frame.
        hillUpgSlider.value = GameController.hillUpgrade;
        adUpgSlider.value = GameController.adUpgrade;
        pushUpgSlider.value = GameController.pushUpgrade;

        if (GameController.hillUpgrade < 10) {
            // The int price concatenates into text such as "600 c$".
            hillPriceString = hillPriceBase * GameController.hillUpgrade + " c$";
        } else {
            hillPriceString = "MAXED";
        }
        if (GameController.adUpgrade < 10) {
            adPriceString = adPriceBase * GameController.adUpgrade + " c$";
        } else {
            adPriceString = "MAXED";
        }
        if (GameController.pushUpgrade < 10) {
            pushPriceString = pushPriceBase * GameController.pushUpgrade + " c$";
        } else {
            pushPriceString = "MAXED";
        }
        hillUpgText.text = "Hill Length\n" + hillPriceString;
        adUpgText.text = "Advertise\n" + adPriceString;
        pushUpgText.text = "Push Force\n" + pushPriceString;

    }


	public void UpgradeHill () 
    {
        // The price is taken at the current level before the increment, so going from level 2 to 3
        // costs 400. At level 10 nothing happens even when the score would cover the price.
        if (GameController.score >= hillPriceBase * GameController.hillUpgrade) {
            if (GameController.hillUpgrade < 10) {
            GameController.score -= hillPriceBase * GameController.hillUpgrade;
            GameController.hillUpgrade++;
            audio.Play();
            }
        }
	}

    public void UpgradeAd()
    {
        // Works the same way as UpgradeHill, with base 250.
        if (GameController.score >= adPriceBase * GameController.adUpgrade) {
            if (GameController.adUpgrade < 10) {
                GameController.score -= adPriceBase * GameController.adUpgrade;
                GameController.adUpgrade++;
                audio.Play();
            }
        }
    }

    public void UpgradePush()
    {
        // Works the same way as UpgradeHill, with base 100.
        if (GameController.score >= pushPriceBase * GameController.pushUpgrade) {
            if (GameController.pushUpgrade < 10) {
                GameController.score -= pushPriceBase * GameController.pushUpgrade;
                GameController.pushUpgrade++;
                audio.Play();
            }
        }
    }
}
