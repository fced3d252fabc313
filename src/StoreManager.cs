/*
 * Runs a store and level-select screen. Next and previous buttons step through forSaleItems,
 * showing a price and buy button or, for items flagged Sold in PlayerPrefs, a play button; buying
 * deducts the price from the stored UserEarnedCash. Play swaps the item view for level selection,
 * whose buttons are unlocked by stored flags, and each level button records its name in the static
 * LoadedLevel before loading scene index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour
{
    public GameObject[] forSaleItems;
    public int[] itemsPrice;
    /// <summary>
    /// Static, so the selection outlives a reload of this scene; it also indexes itemsPrice and,
    /// when non-empty, ActiveItemIndicator, which must be as long as forSaleItems.
    /// </summary>
    public static int currentItem = 0;
    public Image[] ActiveItemIndicator;
    public GameObject buyButton;
    public GameObject playButton;
    public GameObject LessCashUIPanel;
    public Text price;
    public Text totalEarnedCash;
    int totalItems;
    public GameObject CarsParent;
    public GameObject LevelSelectionPanel;
    public GameObject MusicController;
    AudioSource audio;
    public AudioClip LevelSelectSound;
    /// <summary>
    /// Static so the chosen name survives the scene load for UIController.LoadNextLevelButton.
    /// </summary>
    public static string LoadedLevel;
    public Button[] LevelButtons;

    void Start()
    {
        #region levelUnlock
        #region Level1
        // GetInt gives 0 for a missing key, so a button stays as set in the scene until flag Lk is
        // stored as 1, which unlocks LevelButtons[k].
        if (PlayerPrefs.GetInt("L1") == 1)
        {
            LevelButtons[1].interactable = true;
        }
        #endregion
        #region Level2
        if (PlayerPrefs.GetInt("L2") == 1)
        {
            LevelButtons[2].interactable = true;
        }
        #endregion
        #region Level3
        if (PlayerPrefs.GetInt("L3") == 1)
        {
            LevelButtons[3].interactable = true;
        }
        #endregion
        #region Level4
        if (PlayerPrefs.GetInt("L4") == 1)
        {
            LevelButtons[4].interactable = true;
        }
        #endregion
        #region Level5
        if (PlayerPrefs.GetInt("L5") == 1)
        {
        }
        #endregion
        #endregion
        audio = GetComponent<AudioSource>();
        // An empty string means the key was never saved and counts as ON, so audio defaults to on.
        if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            GetComponent<AudioSource>().enabled = true;
        }
        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            MusicController.GetComponent<AudioSource>().enabled = true;
        }
        if (ActiveItemIndicator.Length > 0)
        {
            ActiveItemIndicator[currentItem].color = Color.yellow;
        }
        totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + string.Empty;
        totalItems = forSaleItems.Length;
        forSaleItems[currentItem].SetActive(true);
        buyButton.SetActive(false);
        playButton.SetActive(true);

      
    }
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audio.Play();
            // Escape first backs out of level selection to the item view; only from the item view
            // does it load scene 0.
            if (LevelSelectionPanel.activeInHierarchy)
            {
                CarsParent.SetActive(true);
                LevelSelectionPanel.SetActive(false);
            }
            else
            {
                 Application.LoadLevel(0);
            }
           
        }
    }

    public void NextButton()
    {
        audio.Play();
        // No wrap-around: with three items, index 2 ignores the press. The new item is shown
        // before the old one is hidden.
        if (currentItem < totalItems - 1)
        {
            currentItem = currentItem + 1;
            forSaleItems[currentItem].SetActive(true);
            forSaleItems[currentItem - 1].SetActive(false);
            // Unsold items show e.g. "300$" for price 300 and the buy button.
            if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
            {
                price.text = itemsPrice[currentItem] + "$";
                buyButton.SetActive(true);
                playButton.SetActive(false);
            }// if a Specific item was sold show play button
            else
            {
                price.text = string.Empty;
                buyButton.SetActive(false);
                playButton.SetActive(true);
            }
            if (ActiveItemIndicator.Length > 0)
            {
                ActiveItemIndicator[currentItem].color = Color.yellow;
                ActiveItemIndicator[currentItem - 1].color = Color.white;
            }
        }
    }

    public void PreviousButton()
    {
        audio.Play();
        // Mirror of NextButton, stopping at index 0.
        if (currentItem > 0)
        {
            currentItem = currentItem - 1;
            print(currentItem);
            forSaleItems[currentItem].SetActive(true);
            forSaleItems[currentItem + 1].SetActive(false);
            if (PlayerPrefs.GetString("items_" + currentItem) != "Sold")
            {
                price.text = itemsPrice[currentItem] + "$";
                buyButton.SetActive(true);
                playButton.SetActive(false);
            }// if a Specific item was sold show play button
            else
            {
                price.text = string.Empty;
                buyButton.SetActive(false);
                playButton.SetActive(true);
            }
            if (ActiveItemIndicator.Length > 0)
            {
               
                ActiveItemIndicator[currentItem].color = Color.yellow;
                ActiveItemIndicator[currentItem + 1].color = Color.white;
            }
        }
    }

    public void BuyButton()
    {
        audio.Play();
        // Uses the stored cash, not the label: 500 stored and price 300 saves 200 and marks the
        // item Sold. Too little cash opens the panel that OkButton closes.
        if (PlayerPrefs.GetInt("UserEarnedCash") >= itemsPrice[currentItem])
        {
            price.text = string.Empty;
            PlayerPrefs.SetInt("UserEarnedCash", PlayerPrefs.GetInt("UserEarnedCash") - itemsPrice[currentItem]);
            PlayerPrefs.SetString("items_" + currentItem, "Sold");
            totalEarnedCash.text = PlayerPrefs.GetInt("UserEarnedCash") + string.Empty;
            buyButton.SetActive(false);
            playButton.SetActive(true);
        }
        else
        {
            LessCashUIPanel.SetActive(true);
        }
    }

    public void OkButton()
    {
        audio.Play();
        LessCashUIPanel.SetActive(false);
    }

    public void PlayButton()
    {
        audio.Play();
        CarsParent.SetActive(false);
        LevelSelectionPanel.SetActive(true);
        // The level-select clip plays as a one-shot over the click started by audio.Play.
        audio.PlayOneShot(LevelSelectSound);
    }
    public void BackButton()
    {
        audio.Play();
        Application.LoadLevel(0);
    }

    public void Level1Button()
    {
        audio.Play();
        // Every level button loads scene index 2 and differs only in the stored LoadedLevel name.
        Application.LoadLevel(2);
        LoadedLevel = "Level1";
    }
    public void Level2Button()
    {
        audio.Play();
        Application.LoadLevel(2);
        LoadedLevel = "Level2";
    }
    public void Level3Button()
    {
        audio.Play();
        Application.LoadLevel(2);
        LoadedLevel = "Level3";
    }
    public void Level4Button()
    {
        audio.Play();
        Application.LoadLevel(2);
        LoadedLevel = "Level4";
    }
    public void Level5Button()
    {
        audio.Play();
        Application.LoadLevel(2);
        LoadedLevel = "Level5";
    }
}
