/*
 * Builds the scene the test runs against: a Listener object with an AudioSource routed to a mixer
 * group, four disabled audio filters and a MicrophoneInput, plus an options controller, a
 * visualiser with eight named materials and a microphone dropdown. Make fills every sprite,
 * GameObject and component field of MicrophoneInput with a new object named after that field, so
 * Program can find it by name.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scene
{
    static readonly string[] Hidden = { "MyStore", "MyStoreCode", "VolIncreaser", "ColorsPanel", "PlzHeadPhone", "ARZPanel", "SecondPanelOptions", "DocPanel", "Help", "Documentation", "AdvancedOptions", "AudioDoxText", "ReverbZoneButtons" };
    static readonly string[] Colors = { "Original", "Yellow", "Green", "White", "Red", "Pink", "Blue", "Orange" };

    public static MicrophoneInput Build()
    {
        Host.NewScene();
        var listener = new GameObject("Listener");
        listener.AddComponent<AudioSource>().outputAudioMixerGroup = new AudioMixerGroup();
        listener.AddComponent<AudioHighPassFilter>().enabled = false;
        listener.AddComponent<AudioLowPassFilter>().enabled = false;
        listener.AddComponent<AudioEchoFilter>().enabled = false;
        listener.AddComponent<AudioChorusFilter>().enabled = false;
        var mic = listener.AddComponent<MicrophoneInput>();
        // DeclaredOnly skips inherited fields, so only MicrophoneInput's own references are
        // filled.
        foreach (var field in typeof(MicrophoneInput).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))
                field.SetValue(mic, Make(field.FieldType, field.Name));
        mic.fftWindow = FFTWindow.BlackmanHarris;
        mic.limitLeft = -300;
        mic.limitRight = 300;
        MicrophoneInput.Ch = true;
        var options = new GameObject("Options").AddComponent<OptionsController>();
        options.sensitivitySlider = new GameObject("SensitivitySlider").AddComponent<Slider>();
        // This slider is shared with MicrophoneInput, so moving it changes
        // OptionsController.thresh on the next frame.
        options.thresholdSlider = mic.thresholdSlider;
        var visualiser = new GameObject("Visualiser");
        visualiser.AddComponent<Renderer>();
        visualiser.AddComponent<MaterialChanger>().materials = Colors.Select(c => new Material { name = c }).ToArray();
        new GameObject("MicDropdown").AddComponent<Dropdown>().AddOptions(Microphone.devices.ToList());
        return mic;
    }

    static object Make(System.Type type, string name)
    {
        if (type == typeof(Sprite))
            return new Sprite { name = name };
        var gameObject = new GameObject(name);
        // Objects named in Hidden start inactive, so Print reports them as hidden.
        gameObject.SetActive(!Hidden.Contains(name));
        if (type == typeof(GameObject))
            return gameObject;
        // The Image lets Describe report the button's sprite name.
        if (type == typeof(Button))
            gameObject.AddComponent<Image>();
        return gameObject.AddComponent(type);
    }
}
