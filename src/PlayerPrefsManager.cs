/*
 * Reads the saved microphone index and threshold from PlayerPrefs; each gives 0 when its key was
 * never saved.
 */
using UnityEngine;

public class PlayerPrefsManager
{
    const string MICROPHONE_KEY = "microphone";
    const string THRESHOLD_KEY = "threshold";

    public static int GetMicrophone()
    {
        return PlayerPrefs.GetInt(MICROPHONE_KEY);
    }

    public static float GetThreshold()
    {
        return PlayerPrefs.GetFloat(THRESHOLD_KEY);
    }
}
