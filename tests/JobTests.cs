using System;
using System.IO;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    const float Step = 1 / 30f;
    static readonly string Devices = Tone("440.wav", 440) + ":" + Tone("1000.wav", 1000);
    readonly StringWriter output = new StringWriter();
    readonly MicrophoneInput mic;

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("MICROPHONES", Devices);
        Environment.SetEnvironmentVariable("HEADSET", null);
        Console.SetOut(output);
        mic = Launch();
    }

    static string Tone(string path, double frequency)
    {
        var tone = new SignalGenerator(44100, 1) { Frequency = frequency, Gain = 0.5 };
        WaveFileWriter.CreateWaveFile16(path, tone.Take(TimeSpan.FromSeconds(5)));
        return path;
    }

    static MicrophoneInput Launch()
    {
        var scene = Scene.Build();
        Host.Frame(Step);
        return scene;
    }

    static void Wait(float seconds)
    {
        for (float time = 0; time < seconds; time += Step)
            Host.Frame(Step);
    }

    [Fact]
    public void J1_FirstLaunchOpensHelpAndReadsTheSceneLaterLaunchDoesNot()
    {
        Assert.True(mic.DocPanel.activeSelf && mic.Help.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("MyStore"));
        Assert.Contains("Ad: get interstitial", output.ToString());
        Assert.Equal("OFF", mic.ARZStateText.text);
        Assert.Equal(mic.ARZ.reflections, mic.RefelectionsSlider.value);
        Assert.Equal("440.wav", mic.microphone);
        Assert.False(Launch().DocPanel.activeSelf);
    }
}
