/*
 * Drives menu and in-game UI across scenes, branching on whether the loaded scene is
 * MainSceneName. In the main menu it restores the sound and music buttons from PlayerPrefs and
 * handles Escape as a quit-or-close toggle; in any other scene Escape pauses or resumes. Pausing,
 * failing and clearing a level set Time.timeScale and AudioListener.volume to 0 and call
 * AdsManager, and handlers that leave or resume play set both back to 1, since both settings
 * persist across scene loads. Level progression reads and advances StoreManager.LoadedLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public GameObject MainMenuPanel;
    public GameObject QuitPanel;
    public GameObject SettingPanel;
    public GameObject PausePanel;
    public GameObject GamePlayPanel;
    public GameObject LevelFailedPanel;
    public GameObject LevelCompletedPanel;
    public string MainSceneName;
    AudioSource audio;
    public AudioClip ButtonClickSound;
    public Sprite SoundOnImage;
    public Sprite SoundOffImage;
    public Sprite MusicOnImage;
    public Sprite MusicOffImage;
    public GameObject SoundButton;
    public GameObject MusicButton;
    public GameObject splashPanel;
    /// <summary>
    /// Looked up by name in Start; the music lines assume an object named MusicController exists in
    /// the scene.
    /// </summary>
    GameObject MusicController;

    void Start()
    {
        MusicController = GameObject.Find("MusicController");
        audio = GetComponent<AudioSource>();
        #region Main Menu
        // The scene name decides which panels and buttons this instance expects to have assigned.
        if (Application.loadedLevelName == MainSceneName)
        {

            #region Sound
            // A never-saved status reads as an empty string and counts as ON, so the button shows
            // the on sprite by default.
            if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
            {
                SoundButton.GetComponent<Image>().sprite = SoundOnImage;
                audio.enabled = true;
            }
            else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
            {
                SoundButton.GetComponent<Image>().sprite = SoundOffImage;
                  audio.enabled = false;
            }
            #endregion
            #region Music
            if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
            {
                MusicButton.GetComponent<Image>().sprite = MusicOnImage;
                MusicController.GetComponent<AudioSource>().enabled = true;
            }
            else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
            {
                // OFF only changes the sprite; the music source is left as it was set in the
                // scene.
                MusicButton.GetComponent<Image>().sprite = MusicOffImage;
            }
            #endregion
            if (MainMenuPanel != null)
            {
                MainMenuPanel.SetActive(true);
            }
            if (QuitPanel != null)
            {
                QuitPanel.SetActive(false);
            }
            if (SettingPanel != null)
            {
                SettingPanel.SetActive(false);
            }


        }
        #endregion
        #region Second level
        // Outside the main menu the saved statuses only switch sources on, and all result panels
        // start hidden so the Escape checks begin with no panel open.
        if (Application.loadedLevelName != MainSceneName)
        {
            if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
            {
                audio.enabled = true;
            }
            if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
            {
                MusicController.GetComponent<AudioSource>().enabled = true;
            }
            if (PausePanel != null)
            {
                PausePanel.SetActive(false);
            }
            if (LevelFailedPanel != null)
            {
                LevelFailedPanel.SetActive(false);
            }
            if (LevelCompletedPanel != null)
            {
                LevelCompletedPanel.SetActive(false);
            }
        }
        #endregion
    }
    void LateUpdate()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            #region In Main Menu
            if (Application.loadedLevelName == MainSceneName)
            {
                // Five cases, checked in order: with a settings panel that is closed and the quit
                // panel closed, open quit; without a settings panel, Escape toggles quit; an open
                // settings panel closes back to the main menu; otherwise an open quit panel
                // closes. QuitPanel must be assigned, since it is read without a null check.
                if (SettingPanel != null && !SettingPanel.activeInHierarchy && !QuitPanel.activeInHierarchy)
                {
                    QuitPanel.SetActive(true);
                    MainMenuPanel.SetActive(false);

                }
                else if (SettingPanel == null && !QuitPanel.activeInHierarchy)
                {

                    QuitPanel.SetActive(true);
                    MainMenuPanel.SetActive(false);

                }
                else if (SettingPanel == null && QuitPanel.activeInHierarchy)
                {
                    QuitPanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                }
                else if (SettingPanel != null && SettingPanel.activeInHierarchy)
                {
                    SettingPanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                }
                else if (SettingPanel != null && !SettingPanel.activeInHierarchy && QuitPanel.activeInHierarchy)
                {
                    QuitPanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                }
            }
            #endregion
            #region In Gameplay
            else if (Application.loadedLevelName != MainSceneName)
            {
                // Pauses only when no pause, failed or completed panel is showing, so Escape does
                // nothing over a result panel. Scenes without LevelCompletedPanel fall to the next
                // branch, which skips that check; a scene missing LevelFailedPanel or PausePanel
                // never pauses by key.
                if (LevelFailedPanel != null && LevelCompletedPanel != null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !LevelCompletedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
                {
                    // Time scale 0 freezes time-based motion and volume 0 mutes every source
                    // through the listener.
                    Time.timeScale = 0;
                    GamePlayPanel.SetActive(false);
                    PausePanel.SetActive(true);
                    AdsManager.Instance.ShowHeyzappAmob();
                    AdsManager.Instance.ShowBannerAtTop();
                    AudioListener.volume = 0;
                }//if Win Panel Failpanel and paused screen are not null
                else if (LevelFailedPanel != null && LevelCompletedPanel == null && PausePanel != null && !LevelFailedPanel.activeInHierarchy && !PausePanel.activeInHierarchy)
                {

                    Time.timeScale = 0;
                    GamePlayPanel.SetActive(false);
                    PausePanel.SetActive(true);
                    AudioListener.volume = 0;
                    AdsManager.Instance.ShowHeyzappAmob();
                    AdsManager.Instance.ShowBannerAtTop();
                }//if Win Panel is  null and other Panel are Not Null
                else if (PausePanel != null && PausePanel.activeInHierarchy)
                {
                    // A second Escape while paused reverses the pause; this matches ResumeButton
                    // except for the click sound.
                    Time.timeScale = 1;
                    GamePlayPanel.SetActive(true);
                    PausePanel.SetActive(false);
                    AdsManager.Instance.HideBanner();
                    AudioListener.volume = 1;
                }
            }
            #endregion

        }
    }
    /// <summary>
    /// Level Seletion Stuff
    /// </summary>
    public void StoreButton()
    {
    
        PlayButtonClick();
        // Loads scene index 1 by build order.
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Shows SettingPanel in place of the main menu; CloseButton and Escape reverse this.
    /// </summary>
    public void MissionSelectionButton()
    {
        PlayButtonClick();
        MainMenuPanel.SetActive(false);
        SettingPanel.SetActive(true);
    }
    public void YesButton()
    {
        PlayButtonClick();
        Application.Quit();
    }
    public void NoButton()
    {
        PlayButtonClick();
        QuitPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }
    /// <summary>
    /// Level end handlers play no click and leave time scale and volume at 0 until Restart, Home or
    /// LoadNextLevelButton sets them back.
    /// </summary>
    public void Levelfailed()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        GamePlayPanel.SetActive(false);
        LevelFailedPanel.SetActive(true);
        AdsManager.Instance.ShowHeyzappAmob();
        AdsManager.Instance.ShowBannerAtTop();

    }
    /// <summary>
    /// Same as Levelfailed but shows the completed panel and calls ShowUnityAdd instead of
    /// ShowHeyzappAmob.
    /// </summary>
    public void LevelCleared()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        GamePlayPanel.SetActive(false);
        LevelCompletedPanel.SetActive(true);
        AdsManager.Instance.ShowUnityAdd();
        AdsManager.Instance.ShowBannerAtTop();
    }
    public void LoadGameLevel()
    {
        PlayButtonClick();
        Application.LoadLevel(3);
    }
    public void RestartButton()
    {
        PlayButtonClick();
        // Volume and time scale are global and survive the reload, so they are restored before
        // reloading the current scene by index.
        AudioListener.volume = 1;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void ResumeButton()
    {
        PlayButtonClick();
        Time.timeScale = 1;
		PausePanel.SetActive (false);
        GamePlayPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AudioListener.volume = 1; 
    }
    public void HomeButton()
    {
        PlayButtonClick();
        AudioListener.volume = 1;
        Time.timeScale = 1;
        Application.LoadLevel(MainSceneName);
    }
    public void LoadNextLevelButton()
    {
        PlayButtonClick();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Advances the static level name one step and reloads scene index 2, e.g. Level3 becomes
        // Level4. With Level5 or any other value no scene loads, though time scale and volume are
        // already back to 1.
        if (StoreManager.LoadedLevel == "Level1")
        {
            StoreManager.LoadedLevel = "Level2";
            Application.LoadLevel(2);
        }
        else if (StoreManager.LoadedLevel == "Level2")
        {
            StoreManager.LoadedLevel = "Level3";
            Application.LoadLevel(2);
        }
        else if (StoreManager.LoadedLevel == "Level3")
        {
            StoreManager.LoadedLevel = "Level4";
            Application.LoadLevel(2);
        }
        else if (StoreManager.LoadedLevel == "Level4")
        {
            StoreManager.LoadedLevel = "Level5";
            Application.LoadLevel(2);
        }
        else if (StoreManager.LoadedLevel == "Level5")
        {
        }
        
    }

    /// <summary>
    /// Same effect as the Escape pause, triggered from an on-screen button.
    /// </summary>
    public void PauseButton()
    {
        PlayButtonClick();
        Time.timeScale = 0;
        GamePlayPanel.SetActive(false);
        PausePanel.SetActive(true);
        AudioListener.volume = 0;
        AdsManager.Instance.ShowHeyzappAmob();
        AdsManager.Instance.ShowBannerAtTop();
    }

    /// <summary>
    /// Called by every menu button handler here; the level end, boost and quality handlers play no
    /// click.
    /// </summary>
    void PlayButtonClick()
    {
       audio.PlayOneShot(ButtonClickSound);
    }

    public void SoundControlerButton()
    {
       // Toggles the saved status, sprite and source together; empty counts as ON, so the first
       // press turns sound off. The click is played after the source is switched, so it runs on
       // the source in its new state.
       if (PlayerPrefs.GetString("SoundStatus") == string.Empty || PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            SoundButton.GetComponent<Image>().sprite = SoundOffImage;
            PlayerPrefs.SetString("SoundStatus", "OFF");
            audio.enabled = false;
            PlayButtonClick();
        }
       else if(PlayerPrefs.GetString("SoundStatus") == "OFF")
        {
            SoundButton.GetComponent<Image>().sprite = SoundOnImage;
            PlayerPrefs.SetString("SoundStatus", "ON");
            audio.enabled = true;
            PlayButtonClick();
        }
    }
    public void MusicControlerButton()
    {
        // Same toggle for music, acting on the AudioSource of the object found by name in Start.
        if (PlayerPrefs.GetString("MusicStatus") == string.Empty || PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            MusicButton.GetComponent<Image>().sprite = MusicOffImage;
            PlayerPrefs.SetString("MusicStatus", "OFF");
            MusicController.GetComponent<AudioSource>().enabled = false;
            PlayButtonClick();
        }
        else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
        {
            MusicButton.GetComponent<Image>().sprite = MusicOnImage;
            PlayerPrefs.SetString("MusicStatus", "ON");
            MusicController.GetComponent<AudioSource>().enabled = true;
            PlayButtonClick();
        }
    }
    public void NosBosstButtonDown()
    {
        // Sets a static flag on PlayerCarExtraEffects for as long as the boost button is held;
        // NosBoostButtonUp clears it.
        PlayerCarExtraEffects.NosStat = true;
    }
    public void NosBoostButtonUp()
    {
        PlayerCarExtraEffects.NosStat = false;
    }
    public void Decrease()
    {
        // Steps down one quality level and logs the new level index.
        QualitySettings.DecreaseLevel();
        print(QualitySettings.GetQualityLevel());
    }
    public void Increase()
    {
        QualitySettings.IncreaseLevel();
        print(QualitySettings.GetQualityLevel());
    }
    public void ShareButton()
    {
        // Passes a title and store link to SocialNetworks.ShareURL.
        PlayButtonClick();

        SocialNetworks.ShareURL("Snow Drift Racing", "https://play.google.com/store/apps/details?id=com.example.racing");
    }
    public void MoreButton()
    {
        PlayButtonClick();

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void CloseButton()
    {
        PlayButtonClick();
        SettingPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }


}
