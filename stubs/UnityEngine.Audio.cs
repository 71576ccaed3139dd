// Stand-in for Unity's audio (not rebuilt): microphones are the WAV files named in MICROPHONES,
// read with NAudio.Core; an AudioSource plays its clip as game time passes; the spectrum comes from FftSharp.
using System;
using System.Collections.Generic;
using System.Linq;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity audio over plain float arrays: a recording and a playing source both find
    /// their sample position as the game seconds since Start or Play times the clip's frequency,
    /// and the mixer keeps whatever floats it is given.
    /// </summary>
    public class AudioClip
    {
        internal float[] data;
        internal int frequency;

        internal AudioClip(int samples, int frequency)
        {
            data = new float[samples];
            this.frequency = frequency;
        }
    }

    public static class AudioSettings
    {
        public static int outputSampleRate = 48000;
    }

    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>
        /// Volume, pitch and priority start at 0 here, whereas an AudioSource added in Unity starts
        /// at 1, 1 and 128.
        /// </summary>
        public float volume;
        public float pitch;
        public float spatialBlend;
        public float panStereo;
        public int priority;
        public float reverbZoneMix;
        public AudioMixerGroup outputAudioMixerGroup;
        bool playing;
        float playStart;

        public bool isPlaying { get { return playing && (loop || Position() < clip.data.Length); } }

        public void Play()
        {
            playing = true;
            playStart = Time.time;
        }

        public void Stop() { playing = false; }

        int Position() { return (int)((Time.time - playStart) * clip.frequency); }

        public void GetOutputData(float[] samples, int channel)
        {
            int start = isPlaying ? Position() - samples.Length : -samples.Length;
            for (int i = 0; i < samples.Length; i++)
                samples[i] = start + i < 0 ? 0 : clip.data[(start + i) % clip.data.Length];
        }

        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            var output = new float[samples.Length * 2];
            GetOutputData(output, channel);
            double[] weights = Window(window).Create(output.Length, false);
            double[] magnitudes = FftSharp.FFT.Magnitude(FftSharp.FFT.Forward(output.Select((s, i) => s * weights[i]).ToArray()), true);
            for (int i = 0; i < samples.Length; i++)
                samples[i] = (float)magnitudes[i];
        }

        static FftSharp.IWindow Window(FFTWindow window)
        {
            switch (window)
            {
                case FFTWindow.Triangle: return new FftSharp.Windows.Bartlett();
                case FFTWindow.Hamming: return new FftSharp.Windows.Hamming();
                case FFTWindow.Hanning: return new FftSharp.Windows.Hanning();
                case FFTWindow.Blackman: return new FftSharp.Windows.Blackman();
                case FFTWindow.BlackmanHarris: return new FftSharp.Windows.FlatTop(0.35875, 0.48829, 0.14128, 0.01168, 0);
                default: return new FftSharp.Windows.Rectangular();
            }
        }
    }

    public static class Microphone
    {
        static Dictionary<string, (float start, bool loop, AudioClip clip)> recordings = new Dictionary<string, (float start, bool loop, AudioClip clip)>();

        public static string[] devices
        {
            get { return (Environment.GetEnvironmentVariable("MICROPHONES") ?? "").Split(':', StringSplitOptions.RemoveEmptyEntries); }
        }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            // The whole WAV file is read into the clip at once, up to the clip's length, whereas
            // Unity fills the clip as the device records; any samples left over stay zero.
            var clip = new AudioClip(lengthSec * frequency, frequency);
            using (var reader = new WaveFileReader(deviceName))
            {
                ISampleProvider sound = reader.ToSampleProvider();
                if (sound.WaveFormat.Channels == 2)
                    sound = sound.ToMono();
                if (sound.WaveFormat.SampleRate != frequency)
                    sound = new WdlResamplingSampleProvider(sound, frequency);
                int read, total = 0;
                while (total < clip.data.Length && (read = sound.Read(clip.data, total, clip.data.Length - total)) > 0)
                    total += read;
            }
            recordings[deviceName] = (Time.time, loop, clip);
            return clip;
        }

        public static void End(string deviceName) { recordings.Remove(deviceName); }
        public static bool IsRecording(string deviceName) { return recordings.ContainsKey(deviceName); }

        public static int GetPosition(string deviceName)
        {
            if (!recordings.TryGetValue(deviceName, out var recording))
                return 0;
            int position = (int)((Time.time - recording.start) * recording.clip.frequency);
            int length = recording.clip.data.Length;
            return recording.loop ? position % length : Math.Min(position, length);
        }
    }

    public enum AudioReverbPreset
    {
        Off, Generic, PaddedCell, Room, Bathroom, Livingroom, Stoneroom, Auditorium, Concerthall, Cave, Arena, Hangar,
        Hallway, StoneCorridor, Alley, Forest, City, Mountains, Quarry, Plain, ParkingLot, SewerPipe,
        Underwater, Drugged, Dizzy, Psychotic, User
    }

    public class AudioReverbZone : Behaviour
    {
        public float minDistance;
        public float maxDistance;
        public AudioReverbPreset reverbPreset;
        public int room = -1000;
        public int roomHF = -100;
        public int roomLF;
        public float decayTime = 1.49f;
        public float decayHFRatio = 0.83f;
        public int reflections = -2602;
        public int reverb = 200;
        public float HFReference = 5000;
        public float LFReference = 250;
        public float diffusion = 100;
        public float density = 100;
    }

    public class AudioHighPassFilter : Behaviour
    {
        public float cutoffFrequency;
    }

    public class AudioLowPassFilter : Behaviour
    {
        public float cutoffFrequency;
    }

    public class AudioEchoFilter : Behaviour
    {
        public float delay;
    }

    public class AudioChorusFilter : Behaviour
    {
        public float delay;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true is returned, whereas Unity returns false for a parameter the
        /// mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }

    public class AudioMixerGroup
    {
        public AudioMixer audioMixer = new AudioMixer();
    }
}
