// The engine's part: builds the scenes and fills the Inspector fields that the scripts read, calls
// Start and LateUpdate, runs one frame a command and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Engine
{
    /// <summary>
    /// A scene's number is its index here; a name given to LoadLevel is turned back into it with
    /// Array.IndexOf, so "Store" is 1.
    /// </summary>
    public static readonly string[] SceneNames = { "MainMenu", "Store", "Race", "Race2" };
    /// <summary>The loaded scene's script: UIController, or StoreManager in the store.</summary>
    public MonoBehaviour Script;

    /// <summary>
    /// Clears the old scene's objects first; an index outside 0 to 3 then throws at the name
    /// lookup.
    /// </summary>
    public void Load(int index)
    {
        GameObject.SceneObjects.Clear();
        Application.loadedLevel = index;
        Application.loadedLevelName = SceneNames[index];
        // The music object is built before the script, so it already exists, and GameObject.Find
        // can reach it, when Start runs; the store also gets it through a field.
        var music = Silent("MusicController", null);
        Script = index == 1 ? Store(music) : UI(index == 0);
        Call("Start");
    }

    /// <summary>One frame: the click or the Back key, then LateUpdate, then the load asked for.</summary>
    public void Frame(string command)
    {
        // The key stays pressed only for this frame's LateUpdate, which reads it through
        // Input.GetKeyDown.
        if (command == "Escape")
        {
            Input.keyDown = KeyCode.Escape;
        }
        else
        {
            // Only a public, parameterless method declared on the script's own class counts as a
            // command, so inherited members never match.
            var handler = Script.GetType().GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (handler == null)
            {
                // An unknown command ends the frame here: no LateUpdate runs and no pending load
                // is taken.
                Console.WriteLine("unknown: " + command);
                return;
            }
            handler.Invoke(Script, null);
        }
        // LateUpdate runs after the click, and a load the click asked for is applied only
        // afterwards, so the old scene still gets this LateUpdate.
        Call("LateUpdate");
        Input.keyDown = KeyCode.None;
        // The request is taken and cleared before loading, so one made by the new scene's Start
        // stays pending until the next frame instead of being erased.
        var level = Application.levelToLoad;
        Application.levelToLoad = null;
        // A name such as "MainMenu" becomes index 0; a name not in SceneNames gives -1, which
        // makes Load throw.
        if (level is string name) Load(Array.IndexOf(SceneNames, name));
        else if (level is int index) Load(index);
    }

    /// <summary>
    /// Lists active objects in the order they were built, each with what its components show;
    /// anything hidden by itself or by a parent is left out.
    /// </summary>
    public string Screen()
    {
        var lines = new List<string> { "== " + Application.loadedLevelName };
        foreach (var o in GameObject.SceneObjects)
        {
            if (!o.activeInHierarchy) continue;
            var line = "  " + o.name;
            if (o.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
            if (o.GetComponent<Image>()?.sprite is Sprite sprite) line += " " + sprite.name;
            // Color is a record struct, so this compares all four channels by value and only an
            // exact Color.yellow gets the mark.
            if (o.GetComponent<Image>()?.color == Color.yellow) line += " (yellow)";
            if (o.GetComponent<Button>() is Button button) line += button.interactable ? " (open)" : " (locked)";
            if (o.GetComponent<AudioSource>() is AudioSource audio) line += audio.enabled ? " (sound on)" : " (sound off)";
            lines.Add(line);
        }
        lines.Add($"timeScale {Time.timeScale}, volume {AudioListener.volume}, quality {QualitySettings.GetQualityLevel()}, " +
                  $"LoadedLevel {StoreManager.LoadedLevel}, NosStat {PlayerCarExtraEffects.NosStat}");
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Start and LateUpdate must be non-public instance methods of the script; if one is missing,
    /// GetMethod gives null and the Invoke throws.
    /// </summary>
    void Call(string method) =>
        Script.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Script, null);

    /// <summary>
    /// Deactivated right after creation, so it and every child under it stay out of Find and Screen
    /// until a script shows it.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent = null)
    {
        var o = new GameObject(name, parent);
        o.SetActive(false);
        return o;
    }

    /// <summary>An object with an AudioSource, which starts disabled as the scripts expect.</summary>
    static GameObject Silent(string name, GameObject parent)
    {
        var o = new GameObject(name, parent);
        o.AddComponent<AudioSource>().enabled = false;
        return o;
    }

    static T With<T>(string name, GameObject parent) where T : Component, new() =>
        new GameObject(name, parent).AddComponent<T>();

    static UIController UI(bool menu)
    {
        var ui = Silent("UIController", null).AddComponent<UIController>();
        ui.MainSceneName = SceneNames[0];
        ui.ButtonClickSound = new AudioClip { name = "ButtonClickSound" };
        if (menu)
        {
            ui.MainMenuPanel = new GameObject("MainMenuPanel");
            ui.QuitPanel = new GameObject("QuitPanel");
            ui.SettingPanel = new GameObject("SettingPanel");
            ui.SoundButton = With<Image>("SoundButton", ui.SettingPanel).gameObject;
            ui.MusicButton = With<Image>("MusicButton", ui.SettingPanel).gameObject;
            ui.SoundOnImage = new Sprite { name = "SoundOn" };
            ui.SoundOffImage = new Sprite { name = "SoundOff" };
            ui.MusicOnImage = new Sprite { name = "MusicOn" };
            ui.MusicOffImage = new Sprite { name = "MusicOff" };
        }
        else
        {
            ui.GamePlayPanel = new GameObject("GamePlayPanel");
            ui.PausePanel = new GameObject("PausePanel");
            ui.LevelFailedPanel = new GameObject("LevelFailedPanel");
            ui.LevelCompletedPanel = new GameObject("LevelCompletedPanel");
        }
        return ui;
    }

    static StoreManager Store(GameObject music)
    {
        var store = Silent("StoreManager", null).AddComponent<StoreManager>();
        store.MusicController = music;
        store.LevelSelectSound = new AudioClip { name = "LevelSelectSound" };
        store.totalEarnedCash = With<Text>("TotalEarnedCash", null);
        store.CarsParent = new GameObject("CarsParent");
        store.itemsPrice = new[] { 0, 2000, 3500, 5000 };
        store.forSaleItems = new GameObject[store.itemsPrice.Length];
        store.ActiveItemIndicator = new Image[store.itemsPrice.Length];
        for (int i = 0; i < store.itemsPrice.Length; i++)
        {
            // Cars start hidden and indicators visible, all under CarsParent, so hiding CarsParent
            // hides the whole car view, including price and buttons.
            store.forSaleItems[i] = Hidden("Car" + i, store.CarsParent);
            store.ActiveItemIndicator[i] = With<Image>("Indicator" + i, store.CarsParent);
        }
        store.price = With<Text>("Price", store.CarsParent);
        store.buyButton = new GameObject("BuyButton", store.CarsParent);
        store.playButton = new GameObject("PlayButton", store.CarsParent);
        store.LessCashUIPanel = Hidden("LessCashUIPanel");
        store.LevelSelectionPanel = Hidden("LevelSelectionPanel");
        store.LevelButtons = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            store.LevelButtons[i] = With<Button>("Level" + (i + 1) + "Button", store.LevelSelectionPanel);
            // Only the first level button, named Level1Button, starts open; any other opening is
            // left to Start.
            store.LevelButtons[i].interactable = i == 0;
        }
        return store;
    }
}
