/*
 * Shows one car's stats and purchase state each time its panel is enabled. The power, weight and
 * stability bars are child segments, and each bar shows as many segments as its value. A
 * PlayerPrefs flag decides whether the price and the buy button or an "Owned" label appear.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSpecs : MonoBehaviour {

    /// <summary>
    /// Each stat Transform holds one child per bar segment.
    /// </summary>
    public Transform power = null;
    public Transform weight = null;
    public Transform stability = null;
    public Text price = null;
    public Transform lockImage = null;
    public Button buyButton = null;
    public int carNumb=0;
    public float powerValue = 0;
    public float weightValue = 0;
    public float stabilityValue = 0;
    public int priceValue = 0;
    /// <summary>
    /// Every child of all three bars is hidden before the counts are turned on, so a lower value
    /// never keeps segments left over from a previous enable.
    /// </summary>
    void OnEnable()
    {

        // The loop is bounded by power's child count, so weight and stability need at least as
        // many children.
        for (int i = 0; i < power.childCount; i++)
        {
            power.GetChild(i).gameObject.SetActive(false);
            weight.GetChild(i).gameObject.SetActive(false);
            stability.GetChild(i).gameObject.SetActive(false);
        }

        // The values are floats, so a value of 2.5 shows three segments (i = 0, 1, 2).
        for (int i = 0; i < weightValue; i++)
        {
            weight.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < stabilityValue; i++)
        {
            stability.GetChild(i).gameObject.SetActive(true);
        }
        for (int i = 0; i < powerValue; i++)
        {
            power.GetChild(i).gameObject.SetActive(true);
        }


        // With carNumb 3 the key is "car3"; a missing key reads as 0 and counts as not owned.
        if(PlayerPrefs.GetInt("car"+carNumb.ToString()) == 1)
        {
            price.text = "Owned";
            lockImage.gameObject.SetActive(false);
            buyButton.interactable = false;
          
        }
        else
        {
            price.text = "$"+priceValue.ToString();
            lockImage.gameObject.SetActive(true);
            buyButton.interactable = true;

            // Car 0 always shows as owned, even with no saved flag.
            if (carNumb == 0)
            {
                price.text = "Owned";
                lockImage.gameObject.SetActive(false);
                buyButton.interactable = false;
            }
        }
    }
}
