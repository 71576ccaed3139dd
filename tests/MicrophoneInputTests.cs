/*
 * Drives the scene from Scene.Build through MicrophoneInput's public members and checks the
 * results, advancing time only with Host.Frame in 1/30 s steps. Each test's constructor wipes the
 * saved prefs file, points the microphone stub at two generated five-second tones, marks the
 * headset as plugged in, redirects the console and launches the scene, so every test begins as a
 * first launch. Ads, links and logs reach the tests as console text. The tests share environment
 * variables, static Host lists, the prefs file and Console, so parallel runs are turned off.
 */
using System;
using System.IO;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MicrophoneInputTests
{
    /// <summary>
    /// One frame at 30 frames per second.
    /// </summary>
    const float Step = 1 / 30f;
    /// <summary>
    /// Width of one spectrum bin: 48000 / 2 / 8192 = 2.9296875 Hz. Frequency checks allow one bin
    /// either side.
    /// </summary>
    static readonly float Bin = AudioSettings.outputSampleRate / 2f / 8192;
    /// <summary>
    /// Both WAV files are written once, to the working folder, and joined with ':' because the
    /// Microphone stub splits MICROPHONES on that character; the first device is the 440 Hz tone.
    /// </summary>
    static readonly string Devices = Tone("440.wav", 440) + ":" + Tone("1000.wav", 1000);
    readonly StringWriter output = new StringWriter();
    readonly MicrophoneInput mic;

    public MicrophoneInputTests()
    {
        // Removing the prefs file makes the launch below a first launch, which the first test
        // relies on.
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("MICROPHONES", Devices);
        // Clearing HEADSET makes the DetectHeadset stub report a plugged-in headset until a test
        // sets it to "unplugged".
        Environment.SetEnvironmentVariable("HEADSET", null);
        // Ad, URL and log stubs all print to the console, so asserts can search this writer's
        // text.
        Console.SetOut(output);
        mic = Launch();
    }

    static string Tone(string path, double frequency)
    {
        // A mono sine at 44100 Hz with peak 0.5; the Microphone stub resamples it to whatever rate
        // is requested.
        var tone = new SignalGenerator(44100, 1) { Frequency = frequency, Gain = 0.5 };
        // Five seconds of 16-bit PCM.
        WaveFileWriter.CreateWaveFile16(path, tone.Take(TimeSpan.FromSeconds(5)));
        return path;
    }

    static MicrophoneInput Launch()
    {
        // Scripts only wake at the next frame, so one Frame runs Awake and Start before the scene
        // is used.
        var launched = Scene.Build();
        Host.Frame(Step);
        return launched;
    }

    static void Wait(float seconds)
    {
        // Runs about seconds / Step frames, for example about 15 for 0.5 s; float rounding in the
        // sum can add one more.
        for (float time = 0; time < seconds; time += Step)
            Host.Frame(Step);
    }

    float Listen()
    {
        // Half a second of frames lets the source play far enough for a frequency to be read from
        // its output.
        mic.StartRecord();
        Wait(0.5f);
        return mic.GetFundamentalFrequency();
    }

    void Type(string code)
    {
        // Sets the code field and then presses OK, as a user would.
        mic.CodeInput.text = code;
        mic.OkCheck();
    }

    static Sprite SpriteOf(Button button)
    {
        // A button's look is the sprite of its Image component.
        return button.GetComponent<Image>().sprite;
    }

    [Fact]
    public void FirstLaunchOpensHelpAndReadsTheSceneLaterLaunchDoesNot()
    {
        Assert.True(mic.DocPanel.activeSelf && mic.Help.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MyStore"));
        Assert.Contains("Ad: get interstitial", output.ToString());
        Assert.Equal("OFF", mic.ARZStateText.text);
        Assert.Equal(mic.ARZ.reflections, mic.RefelectionsSlider.value);
        Assert.Equal("440.wav", mic.microphone);
        // The prefs file written by the first launch survives, so a second launch in the same test
        // is not a first launch.
        Assert.False(Launch().DocPanel.activeSelf);
    }

    [Fact]
    public void HelpAndDocsShowHideAndSwap()
    {
        mic.Skip();
        Assert.False(mic.Help.activeSelf || mic.DocPanel.activeSelf);
        mic.DocButton();
        Assert.True(mic.Documentation.activeSelf);
        Assert.False(mic.RateBtn.activeSelf || mic.DocBtn.activeSelf);
        mic.Done();
        Assert.False(mic.Documentation.activeSelf);
        Assert.True(mic.RateBtn.activeSelf && mic.DocBtn.activeSelf);
        mic.AudioDoc();
        Assert.True(mic.AudioDoxText.activeSelf && !mic.ARZDocText.activeSelf);
        Assert.Equal(mic.ImgDocOn, SpriteOf(mic.AudioDocBtn));
        mic.ARZDoc();
        Assert.True(mic.ARZDocText.activeSelf && !mic.AudioDoxText.activeSelf);
        Assert.Equal(mic.ImgDocOff, SpriteOf(mic.AudioDocBtn));
    }

    [Fact]
    public void ListeningPlaysAndCountsAndTheSecondPressStops()
    {
        mic.StartRecord();
        // Slightly more than one second, so the counter has reached a whole second, "00:01".
        Wait(1.1f);
        Assert.True(MicrophoneInput.audioSource.isPlaying && MicrophoneInput.audioSource.loop);
        Assert.Equal("00:01", mic.Counter.text);
        // A second press of the same button stops playback and recording.
        mic.StartRecord();
        Assert.False(MicrophoneInput.audioSource.isPlaying || Microphone.IsRecording(mic.microphone));
        Assert.Equal("START", mic.Counter.text);
        Assert.Contains("Ad: show interstitial", output.ToString());
    }

    [Fact]
    public void WithoutHeadsetNothingListensAndUnpluggingStops()
    {
        mic.StartRecord();
        Host.Frame(Step);
        Assert.True(MicrophoneInput.audioSource.isPlaying);
        // Takes effect at the next frame, because the DetectHeadset stub reads the variable on
        // each call.
        Environment.SetEnvironmentVariable("HEADSET", "unplugged");
        Host.Frame(Step);
        Assert.False(MicrophoneInput.audioSource.isPlaying);
        Assert.Equal("START", mic.Counter.text);
        mic.StartRecord();
        Assert.True(mic.PlzHeadPhone.activeSelf);
        Assert.False(Microphone.IsRecording(mic.microphone));
        // Waits past the time the headset warning stays on screen.
        Wait(1.6f);
        Assert.False(mic.PlzHeadPhone.activeSelf);
    }

    [Fact]
    public void SlidersReachTheSourceMixerFiltersAndZone()
    {
        mic.Vol.value = 3;
        mic.VolIncreaserSlider.value = 6;
        mic.AHPFSlider.value = 800;
        mic.ACFSlider.value = 60;
        // Expected room is -500, so -500.7 is cut toward zero, not rounded to -501.
        mic.RoomSlider.value = -500.7f;
        mic.HFReferenceSlider.value = 4000;
        Host.Frame(Step);
        Assert.Equal(3, MicrophoneInput.audioSource.volume);
        Assert.True(mic.GetComponent<AudioSource>().outputAudioMixerGroup.audioMixer.GetFloat("MasterVol", out float masterVol));
        Assert.Equal(6, masterVol);
        // The decibel and millisecond labels show one decimal place.
        Assert.Equal("6.0dB", mic.VolIncreaserText.text);
        Assert.Equal(800, mic.GetComponent<AudioHighPassFilter>().cutoffFrequency);
        Assert.Equal(60, mic.GetComponent<AudioChorusFilter>().delay);
        Assert.Equal("60.0ms", mic.ACFText.text);
        Assert.Equal(-500, mic.ARZ.room);
        Assert.Equal("4000.0ms", mic.HFReferenceText.text);
    }

    [Fact]
    public void ChBringsTheDefaultsBack()
    {
        mic.Vol.value = 5;
        mic.AHPFSlider.value = 100;
        // Ch is a static flag: the next frame restores the default slider values and clears it.
        MicrophoneInput.Ch = true;
        Host.Frame(Step);
        Assert.Equal(2, mic.Vol.value);
        Assert.Equal(5000, mic.AHPFSlider.value);
        Assert.False(MicrophoneInput.Ch);
    }

    [Fact]
    public void TheChosenMicrophoneIsHeardAtTheNextListenAndWhileListening()
    {
        var dropdown = GameObject.Find("MicDropdown").GetComponent<Dropdown>();
        dropdown.value = 1;
        // Setting the value alone does not reach the handler, so the handler is called by hand.
        mic.micDropdownValueChangedHandler(dropdown);
        Assert.Equal("1000.wav", mic.microphone);
        Assert.InRange(Listen(), 1000 - Bin, 1000 + Bin);
        dropdown.value = 0;
        mic.micDropdownValueChangedHandler(dropdown);
        // Switching devices while listening: after half a second the 440 Hz tone is heard and the
        // 1000 Hz recording has ended.
        Wait(0.5f);
        Assert.InRange(mic.GetFundamentalFrequency(), 440 - Bin, 440 + Bin);
        Assert.False(Microphone.IsRecording("1000.wav"));
    }

    [Fact]
    public void ThresholdAboveTheToneHidesItAndTextsFollowTheOptions()
    {
        // A threshold of 1 is above the tone's 0.5 peak, so no frequency is reported and Listen
        // gives 0.
        mic.thresholdSlider.value = 1;
        GameObject.Find("SensitivitySlider").GetComponent<Slider>().value = 2;
        Assert.Equal(0, Listen());
        Assert.Equal("1.0", mic.ThreshholdText.text);
        Assert.Equal("2.0", mic.SensitivityText.text);
    }

    [Fact]
    public void AveragedVolumeIsTheMeanLevelPlayed()
    {
        // Nothing has played yet, so the level is 0.
        Assert.Equal(0, mic.GetAveragedVolume());
        mic.StartRecord();
        Wait(0.5f);
        // The range brackets 0.318, the mean absolute value of a sine with peak 0.5 (0.5 × 2/π).
        Assert.InRange(mic.GetAveragedVolume(), 0.29f, 0.35f);
    }

    [Fact]
    public void FundamentalFrequencyIsTheBinOfTheTone()
    {
        // 440 / 2.9297 ≈ 150.2, so the tone falls in bin 150 and the expected value is 150 × Bin ≈
        // 439.45 Hz, compared exactly.
        Assert.Equal(150 * Bin, Listen());
    }

    [Fact]
    public void PanelsOpenCloseAndSlideBack()
    {
        mic.Settings();
        Wait(0.5f);
        Assert.True(mic.ARZPanel.activeSelf);
        // After half a second the panel has begun sliding down from 375; closing it puts it back
        // to 375 at once.
        Assert.True(mic.trs.offsetMin.y < 325);
        mic.Settings();
        Assert.False(mic.ARZPanel.activeSelf);
        Assert.Equal(375, mic.trs.offsetMin.y);
        mic.PanelOptions();
        Assert.True(mic.AdvancedOptions.activeSelf);
        mic.PanelOptions();
        Assert.False(mic.AdvancedOptions.activeSelf);
        Assert.Contains("Ad: show interstitial", output.ToString());
        mic.VolIncreaserBtn();
        Assert.True(mic.VolIncreaser.activeSelf);
        // The test waits 0.2 s before the second press, so that press turns the switch off.
        Wait(0.2f);
        mic.VolIncreaserBtn();
        Assert.False(mic.VolIncreaser.activeSelf);
        mic.Colors();
        Assert.True(mic.ColorsPanel.activeSelf);
    }

    [Fact]
    public void FilterSwitchesTurnOnThenOffAfterTheWait()
    {
        // Each entry pairs a switch's click method with the filter it toggles and the button whose
        // sprite shows its state.
        var switches = new (Action click, Behaviour filter, Button button)[]
        {
            (mic.AHPFBtn, mic.GetComponent<AudioHighPassFilter>(), mic.AHPFButton),
            (mic.ALPFBtn, mic.GetComponent<AudioLowPassFilter>(), mic.ALPFButton),
            (mic.AEFBtn, mic.GetComponent<AudioEchoFilter>(), mic.AEFButton),
            (mic.ACFBtn, mic.GetComponent<AudioChorusFilter>(), mic.ACFButton),
        };
        foreach (var (click, filter, button) in switches)
        {
            click();
            Assert.True(filter.enabled);
            Assert.Equal(mic.Checked, SpriteOf(button));
            Wait(0.2f);
            click();
            Assert.False(filter.enabled);
            Assert.Equal(mic.UnChecked, SpriteOf(button));
        }
    }

    [Fact]
    public void ColoursChangeTheVisualiserMaterial()
    {
        string[] colours = { "Original", "Yellow", "Green", "White", "Red", "Pink", "Blue", "Orange" };
        // Going backwards means each call sets a different colour from the one before, ending back
        // on Original at index 0.
        for (int i = colours.Length - 1; i >= 0; i--)
        {
            // Each colour has a public method of the same name on MicrophoneInput.
            typeof(MicrophoneInput).GetMethod(colours[i]).Invoke(mic, null);
            Host.Frame(Step);
            // The material index equals the colour's position in the list.
            Assert.Equal(i, MaterialChanger.ChangerMaterial);
            Assert.Equal(colours[i], GameObject.Find("Visualiser").GetComponent<Renderer>().material.name);
        }
    }

    [Fact]
    public void ReverbZoneTurnsOnThenOffAfterTheWait()
    {
        mic.ARZOffOn();
        Assert.Equal("USER", mic.ARZStateText.text);
        Assert.Equal(AudioReverbPreset.User, mic.ARZ.reverbPreset);
        Assert.Equal(mic.ImgW, SpriteOf(mic.BtnBW));
        Wait(0.2f);
        mic.ARZOffOn();
        Assert.Equal("OFF", mic.ARZStateText.text);
        Assert.Equal(AudioReverbPreset.Off, mic.ARZ.reverbPreset);
        Assert.Equal(mic.ImgOff, SpriteOf(mic.Switcher));
        Assert.Equal(mic.ImgB, SpriteOf(mic.BtnBW));
    }

    [Fact]
    public void PresetsOpenTheStoreUntilTheCodeUnlocksThem()
    {
        mic.RPButtons();
        Assert.True(mic.ReverbZoneButtons.activeSelf);
        mic.CaveBtn();
        Assert.True(mic.MyStore.activeSelf);
        // A wrong code leaves the presets locked, so the preset stays off.
        Type("WRONG");
        mic.CaveBtn();
        Assert.Equal(AudioReverbPreset.Off, mic.ARZ.reverbPreset);
        Assert.Equal("OFF", mic.ARZStateText.text);
        Type("BELOVED");
        mic.CaveBtn();
        // One frame lets the sliders follow the values of the chosen preset.
        Host.Frame(Step);
        Assert.Equal(AudioReverbPreset.Cave, mic.ARZ.reverbPreset);
        Assert.Equal("CAVE", mic.ARZStateText.text);
        Assert.Equal(2.91f, mic.DecayTimeSlider.value);
        Assert.Equal(-602, mic.ARZ.reflections);
        // About 0.3 s after a preset is chosen, the preset list closes and the reverb zone panel
        // opens.
        Wait(0.3f);
        Assert.False(mic.ReverbZoneButtons.activeSelf);
        Assert.True(mic.ARZPanel.activeSelf);
    }

    [Fact]
    public void StoreUnlocksWithTheCodeAndShowsTheCodePanel()
    {
        mic.ShowStore();
        Assert.True(mic.MyStore.activeSelf && mic.MyStorePanel.activeSelf);
        Assert.False(mic.MyStoreCode.activeSelf);
        Type("BELOVED");
        // An accepted code is saved as StoreCode = 1, so later store visits show the code panel.
        Assert.Equal(1, PlayerPrefs.GetInt("StoreCode"));
        mic.ExitPanel();
        Assert.False(mic.MyStore.activeSelf);
        mic.ShowStore();
        Assert.True(mic.MyStoreCode.activeSelf && !mic.MyStorePanel.activeSelf);
        mic.GoPro();
        // The link is opened through the Application stub, which prints it.
        Assert.Contains("EarAgentSpyHearingBoosterPRO", output.ToString());
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        mic.Rate();
        Assert.Contains("EarAgentSpyHearingBoosterFREE", output.ToString());
    }

    /// <summary>
    /// Both forgetting methods erase saved state, so the next launch is a first launch again and
    /// the presets are locked again.
    /// </summary>
    [Theory]
    [InlineData("clear")]
    [InlineData("Del")]
    public void ForgettingMakesTheNextLaunchFirstAndLocked(string forget)
    {
        Type("BELOVED");
        typeof(MicrophoneInput).GetMethod(forget).Invoke(mic, null);
        var next = Launch();
        Assert.True(next.DocPanel.activeSelf);
        next.GenericBtn();
        Assert.True(next.MyStore.activeSelf);
        Assert.Equal(AudioReverbPreset.Off, next.ARZ.reverbPreset);
    }

    [Fact]
    public void ScrollLimitStaysBetweenTheLimits()
    {
        // 900 lies past the right limit; after one frame the position is held at limitRight, and
        // -900 likewise at limitLeft. The Vector2 becomes a Vector3 with z = 0.
        mic.ScrollLimit.transform.position = new Vector2(900, 0);
        Host.Frame(Step);
        Assert.Equal(mic.limitRight, mic.ScrollLimit.transform.position.x);
        mic.ScrollLimit.transform.position = new Vector2(-900, 0);
        Host.Frame(Step);
        Assert.Equal(mic.limitLeft, mic.ScrollLimit.transform.position.x);
    }
}
