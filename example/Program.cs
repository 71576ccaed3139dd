/*
 * Drives MicrophoneInput from standard input: it builds the scene, runs one frame and prints the
 * starting state, then for each non-blank line echoes it, runs that command, advances a frame and
 * prints the result. Act matches a command to special words, MicrophoneInput methods, named
 * sliders and input fields, or MicrophoneInput fields. Print compares each new snapshot with the
 * one kept in last, so only differences appear.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

const float Step = 1 / 30f;
var mic = Scene.Build();
// Previous snapshot written by Print; it starts empty, so the first Print lists every non-null
// value.
var last = new Dictionary<string, string>();
Host.Frame(Step);
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + line);
    Act(words[0], words.Length > 1 ? words[1] : null);
    Host.Frame(Step);
    Print();
}

void Act(string name, string arg)
{
    var method = typeof(MicrophoneInput).GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
    var field = typeof(MicrophoneInput).GetField(name);
    // Scene names each object it creates after its MicrophoneInput field, so a field name here
    // finds that field's object.
    var target = GameObject.Find(name);
    // The cases below are tried in order, so a special word wins over a method, slider or field of
    // the same name; "wait 0.5" runs round(0.5 / (1/30)) = 15 frames.
    if (name == "wait")
        for (int i = 0; i < Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Step); i++)
            Host.Frame(Step);
    else if (name == "unplug" || name == "plug")
        Environment.SetEnvironmentVariable("HEADSET", name == "unplug" ? "unplugged" : null);
    else if (method != null)
    {
        var dropdown = GameObject.Find("MicDropdown").GetComponent<Dropdown>();
        // Every parameter is handed the dropdown, whatever its declared type, and the dropdown's
        // value is first set from the argument, so "name 2" selects option 2 before the call.
        var parameters = method.GetParameters().Select(p => (object)dropdown).ToArray();
        if (parameters.Length > 0)
            dropdown.value = int.Parse(arg);
        var result = method.Invoke(mic, parameters);
        if (method.ReturnType != typeof(void))
            Console.WriteLine(name + " returned " + result);
    }
    else if (target?.GetComponent<Slider>() != null)
        target.GetComponent<Slider>().value = float.Parse(arg, CultureInfo.InvariantCulture);
    else if (target?.GetComponent<InputField>() != null)
        target.GetComponent<InputField>().text = arg;
    else if (name == "ScrollLimit")
        mic.ScrollLimit.transform.position = new Vector2(float.Parse(arg, CultureInfo.InvariantCulture), 0);
    else if (field != null)
        field.SetValue(mic, Convert.ChangeType(arg, field.FieldType, CultureInfo.InvariantCulture));
    else
        Console.WriteLine("unknown: " + line);
}

void Print()
{
    var now = new Dictionary<string, string>();
    foreach (var field in typeof(MicrophoneInput).GetFields())
        now[field.Name] = Describe(field.GetValue(mic));
    // Each of these components is listed as TypeName.Member; the filter keeps every public field
    // but only properties declared on the component's own type.
    var components = new Component[] { mic.GetComponent<AudioSource>(), mic.GetComponent<AudioHighPassFilter>(), mic.GetComponent<AudioLowPassFilter>(), mic.GetComponent<AudioEchoFilter>(), mic.GetComponent<AudioChorusFilter>(), mic.ARZ };
    foreach (var component in components)
        foreach (var member in component.GetType().GetMembers().Where(m => m is FieldInfo || m is PropertyInfo && m.DeclaringType == component.GetType()))
            now[component.GetType().Name + "." + member.Name] = Describe(member is FieldInfo f ? f.GetValue(component) : ((PropertyInfo)member).GetValue(component));
    now["ScrollLimit.x"] = mic.ScrollLimit.transform.position.x.ToString();
    mic.GetComponent<AudioSource>().outputAudioMixerGroup.audioMixer.GetFloat("MasterVol", out float masterVol);
    now["MasterVol"] = masterVol.ToString();
    now["Visualiser"] = GameObject.Find("Visualiser").GetComponent<Renderer>().material?.name;
    // Only new or changed keys are printed; a value that becomes null is not printed at all.
    foreach (var pair in now.Where(p => p.Value != null && (!last.ContainsKey(p.Key) || last[p.Key] != p.Value)))
        Console.WriteLine(pair.Key + ": " + pair.Value);
    last = now;
}

// Gives the text Print compares: visible UI state (a button's sprite name, a GameObject as shown
// or hidden), ToString for plain values, and null otherwise, which Print skips.
static string Describe(object value)
{
    switch (value)
    {
        case Text text: return text.text;
        case InputField input: return input.text;
        case GameObject gameObject: return gameObject.activeSelf ? "shown" : "hidden";
        case Button button: return button.GetComponent<Image>().sprite?.name;
        case Slider slider: return slider.value.ToString();
        case RectTransform rect: return rect.offsetMin + " " + rect.offsetMax;
        case string or bool or int or float or Enum: return value.ToString();
        default: return null;
    }
}
