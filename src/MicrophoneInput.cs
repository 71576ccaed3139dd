/*
 * Captures a chosen microphone into the AudioSource on the same GameObject and plays it back live,
 * while a set of UI sliders drives that source, four filter components, a mixer parameter and an
 * AudioReverbZone. Awake loads two saved counters before Start runs: Store decides whether the
 * first-run help panels show, and StoreCode decides whether reverb presets unlock and whether the
 * ad calls run. Start lists the capture devices and copies the zone's current reverb settings into
 * the sliders. From then on, Update pushes every slider value onto the audio components each
 * frame, mirrors the values into labels, and stops capture whenever DetectHeadset.Detect reports
 * no headset. StartRecord toggles capture through the OffOn flag and the UpdateMicrophone
 * coroutine, and the remaining public methods are button handlers that swap panels, filters,
 * colour indices and reverb presets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The attribute only guarantees the AudioSource. Update also fetches AudioHighPassFilter,
/// AudioLowPassFilter, AudioEchoFilter and AudioChorusFilter from this object every frame, so those
/// components must be present too.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class MicrophoneInput : MonoBehaviour
{
    /// <summary>
    /// limitLeft and limitRight bound ScrollLimit's world x position. Update clamps it into this
    /// range each frame and resets its y to 0 whenever it clamps.
    /// </summary>
    public float limitRight;
    public float limitLeft;
    public GameObject ScrollLimit;
    /// <summary>
    /// When any code sets this public static flag to true, the next Update writes default values
    /// into a group of sliders and then clears the flag.
    /// </summary>
    public static bool Ch = false;
	/// <summary>
	/// Update overwrites this zone's properties from the sliders on every frame, so a value set on
	/// the zone directly only lasts until the next frame unless its slider is set too.
	/// </summary>
	public AudioReverbZone ARZ;
	public Text SensitivityText;
	public Text ThreshholdText;
	public Text VolIncreaserText;
	public Text PriorityText;
	public Text StereoPanText;
	public Text ReverbZoneMixText;
	public Text VolText;
	public Text PitchText;
	public Text ARZStateText;
	public Text MinDistanceText;
	public Text MaxDistanceText;
	public Text RoomText;
	public Text RoomHFText;
	public Text RoomLFText;
	public Text DecayTimeText;
	public Text DecayHFRatioText;
	public Text RefelectionsText;
	public Text ReverbText;
	public Text HFReferenceText;
	public Text LFReferenceText;
	public Text DiffusionText;
	public Text DensityText;
	public Text AHPFText;
	public Text ALPFText;
	public Text AEFText;
	public Text ACFText;

    /// <summary>
    /// These sliders are the source of truth for the audio settings: Update reads each one every
    /// frame and copies it onto its component. A preset button therefore works by moving sliders,
    /// not by writing to the components.
    /// </summary>
    public Slider VolIncreaserSlider;
    public Slider PrioritySlider;
    public Slider StereoPanSlider;
    public Slider SpatialBlendSlider;
    public Slider ReverbZoneMixSlider;
    public Slider MinDistanceSlider;
    public Slider MaxDistanceSlider;
    public Slider RoomSlider;
    public Slider RoomHFSlider;
    public Slider RoomLFSlider;
    public Slider DecayTimeSlider;
    public Slider DecayHFRatioSlider;
    public Slider RefelectionsSlider;
    public Slider ReverbSlider;
    public Slider HFReferenceSlider;
    public Slider LFReferenceSlider;
    public Slider DiffusionSlider;
    public Slider DensitySlider;
    public Slider AHPFSlider;
    public Slider ALPFSlider;
    public Slider AEFSlider;
    public Slider ACFSlider;

/// <summary>
/// A spectrum bin must be louder than this value for GetFundamentalFrequency to consider it. Start
/// seeds it from PlayerPrefsManager.GetThreshold, and the threshold slider's listener keeps it
/// updated afterwards.
/// </summary>
float minThreshold;
    /// <summary>
    /// Holds the last value GetFundamentalFrequency computed.
    /// </summary>
    float frequency = 1f;
    /// <summary>
    /// Device name passed to every Microphone call. Start keeps the first listed device here when
    /// it is null, then swaps in the saved index if that index is in range.
    /// </summary>
    public string microphone;
    public FFTWindow fftWindow;
    public Slider thresholdSlider;
    public Slider Vol;
    public Slider Pitching;
    public RectTransform trs;
    /// <summary>
    /// True means capture is stopped, so the next StartRecord press starts it. Both stop paths set
    /// it back to true.
    /// </summary>
    bool OffOn = true;
    /// <summary>
    /// Device names in Microphone.devices order. The dropdown value and the saved microphone index
    /// are both used as indexes into this list, so their order must match it.
    /// </summary>
    List<string> options = new List<string>();
    public InputField CodeInput;
    public GameObject MyStorePanel;
    public GameObject MyStore;
    public GameObject MyStoreCode;
    public GameObject VolIncreaser;
    public GameObject ColorsPanel;
    public GameObject PlzHeadPhone;
    public GameObject ARZPanel;
    public GameObject ARZOff;
    public GameObject FirstPanelOptions;
    public GameObject SecondPanelOptions;
    public GameObject RateBtn;
    public GameObject DocPanel;
    public GameObject Help;
    public GameObject DocBtn;
    public GameObject Documentation;
    public GameObject AdvancedOptions;
    public GameObject ARZDocText;
    public GameObject AudioDoxText;
    public GameObject ReverbZoneButtons;
    public bool VolInc;
    public bool AHPF;
    public bool ALPF;
    public bool AEF;
    public bool ACF;
    /// <summary>
    /// Shows the elapsed capture time as mm:ss, or "START" while stopped.
    /// </summary>
    public Text Counter;
    /// <summary>
    /// Seconds accumulated while TimerTime is true. Every stop path resets it to 0.
    /// </summary>
    private float Timer;
    int minutes, seconds;
    /// <summary>
    /// Length of the spectrum array. Unity's GetSpectrumData needs a power of two between 64 and
    /// 8192, so 8192 is the largest size it accepts.
    /// </summary>
    int samples = 8192;
    /// <summary>
    /// Stays 0 until the first-run help has been shown. Start then sets it to 1 and saves it under
    /// "MyStore".
    /// </summary>
    public int Store;
    /// <summary>
    /// When 1, the reverb preset buttons unlock and the banner and interstitial calls are skipped.
    /// It is loaded from "StoreCode" in Awake and set only by OkCheck.
    /// </summary>
    int StoreCode;
    public Button Switcher;
    public Sprite ImgOn;
    public Sprite ImgOff;
    public Button BtnBW;
    public Sprite ImgB;
    public Sprite ImgW;
    public Button ARZDocBtn;
    public Button AudioDocBtn;
    public Sprite ImgDocOff;
    public Sprite ImgDocOn;
    public Button StoreBtn;
    public Button VolIncreaserButton;
    public Button AHPFButton;
    public Button ALPFButton;
    public Button AEFButton;
    public Button ACFButton;
    public Sprite UnChecked;
    public Sprite Checked;
    /// <summary>
    /// Records whether the reverb switch reads as on. It becomes true only through SNow, 0.1 s
    /// after a switch-on, and is reset to false by the switch-off branch of ARZOffOn.
    /// </summary>
    bool ARZSwitch;
    /// <summary>
    /// Offset used by the slide animation in Update. While Increase is true it drops by 40 per
    /// frame; the handlers that close panels reset it to 0.
    /// </summary>
    private float Increaser;
    /// <summary>
    /// Shared by Settings, PanelOptions and the colour handlers. Update keeps sliding trs for as
    /// long as it is true and Increaser is above -325.
    /// </summary>
    public bool Increase;
    public bool HeadPhone;
    /// <summary>
    /// Lets Update advance the timer only while capture is running.
    /// </summary>
    bool TimerTime;
/// <summary>
/// Static, so every instance shares it. The AudioSource from the Start that runs last is the one
/// all of them use.
/// </summary>
public static AudioSource audioSource;

    /// <summary>
    /// Runs before Start, so the Store and StoreCode checks in Start already see the saved values.
    /// HasKey leaves the field at its inspector value when nothing has been saved yet.
    /// </summary>
    void Awake(){
        if(PlayerPrefs.HasKey("MyStore")){
            Store = PlayerPrefs.GetInt("MyStore", Store);
        }
        if(PlayerPrefs.HasKey("StoreCode")){
            StoreCode = PlayerPrefs.GetInt("StoreCode", StoreCode);
        }
    }

    void Start()
    {
        // When StoreCode is 0, Start calls AdmobVNTIS_Interstitial._get and keeps the result only
        // in a local variable.
        if(StoreCode == 0){
            AdmobVNTIS_Interstitial _adEmpty = AdmobVNTIS_Interstitial._get();
        }
        // First launch only: shows DocPanel and Help, then saves Store = 1 so later launches skip
        // them. Skip and DocButton hide them again.
        if(Store == 0){
        DocPanel.SetActive(true);
        Help.SetActive(true);
        Store = 1;
        PlayerPrefs.SetInt("MyStore", Store);
        }
        // Copies the zone's inspector values into the sliders first. Without this, the first
        // Update would write the sliders' default values onto the zone and replace the settings it
        // started with.
        RoomSlider.value = ARZ.room;
        RoomHFSlider.value = ARZ.roomHF;
        RoomLFSlider.value = ARZ.roomLF;
        DecayTimeSlider.value = ARZ.decayTime;
        DecayHFRatioSlider.value = ARZ.decayHFRatio;
        RefelectionsSlider.value = ARZ.reflections;
        ReverbSlider.value = ARZ.reverb;
        HFReferenceSlider.value = ARZ.HFReference;
        LFReferenceSlider.value = ARZ.LFReference;
        DiffusionSlider.value = ARZ.diffusion;
        DensitySlider.value = ARZ.density;
        // The label starts at OFF. ARZOffOn and the preset buttons rewrite it.
        ARZStateText.text = ("OFF");
        audioSource = GetComponent<AudioSource>();
        // Lists every capture device. The null check means the first device becomes the default,
        // and later devices are still added to options.
        foreach (string device in Microphone.devices) {
					if (microphone == null) {
				       microphone = device;
				    }
				    options.Add(device);
				}
				// The saved index is applied only when it is below the device count. For example,
				// index 2 with only two devices keeps the device chosen above.
				if(PlayerPrefsManager.GetMicrophone() < options.Count){
				microphone = options[PlayerPrefsManager.GetMicrophone()];
				}
				minThreshold = PlayerPrefsManager.GetThreshold();
        // Keeps minThreshold in step with the slider from now on. The slider's own value is not
        // set from the saved threshold here.
        thresholdSlider.onValueChanged.AddListener(delegate { thresholdValueChangedHandler(thresholdSlider); });
    }

    void Update ()
    {
        // Polls the headset every frame. When it reports none, this block ends capture, stops
        // playback and resets the timer and label, which is the same reset as the stop branch of
        // StartRecord.
        HeadPhone = DetectHeadset.Detect();
        if(!HeadPhone){
        Microphone.End(microphone);
        audioSource.Stop();
        TimerTime = false;
							OffOn = true;
							Timer = 0f;
							Counter.text = ("START");
                            HeadPhone = false;
        }
        // Keeps ScrollLimit's x between limitLeft and limitRight. The Vector2 becomes a Vector3
        // with z = 0, so a clamp also resets y and z.
        if(limitLeft > ScrollLimit.transform.position.x)
        {
            ScrollLimit.transform.position = new Vector2(limitLeft, 0);
        }
        if(ScrollLimit.transform.position.x > limitRight)
        {
            ScrollLimit.transform.position = new Vector2(limitRight, 0);
        }
   
        // Slides trs while Increase is set. Starting from 0, the offsetMin y values are 285, 245,
        // and so on down to 5 after eight frames. On the ninth frame Increaser is -320, which is
        // still above -325, so it becomes -360 and y becomes -35. After that the condition fails
        // and the panel stays put.
        if(Increaser > -325 && Increase == true)
        {
            Increaser += -40;
            trs.offsetMin = new Vector2(0, 325 + Increaser);
            trs.offsetMax = new Vector2(0, 0);
        }

        // Formats elapsed time; for example, Timer = 125.7 gives minutes 2 and seconds 5, shown as
        // "02:05".
        if(TimerTime)
        {
            Timer += Time.deltaTime;
            minutes = Mathf.FloorToInt(Timer / 60);
            seconds = Mathf.FloorToInt(Timer - minutes * 60);
            Counter.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        // These default values go into the sliders and are then clamped to each slider's range.
        // The writes below run later in the same Update, so the components pick up the defaults in
        // this frame.
        if(Ch == true)
        {
        Vol.value = 2;
        Pitching.value = 1;
        SpatialBlendSlider.value = 0;
        StereoPanSlider.value = 0;
        PrioritySlider.value = 128;
        ReverbZoneMixSlider.value = 1;
        AHPFSlider.value = 5000;
        ALPFSlider.value = 5000;
        ACFSlider.value = 40;
        AEFSlider.value = 500;

        Ch = false;
        }

        // Requires the AudioSource to have an output mixer group whose mixer exposes a "MasterVol"
        // parameter. The slider value is passed through unchanged, and the label below shows it in
        // dB.
        GetComponent<AudioSource>().outputAudioMixerGroup.audioMixer.SetFloat("MasterVol", VolIncreaserSlider.value);
        // The cutoffs and delays are written even while a filter is disabled. Enabling it later
        // with its button applies the current slider value straight away.
        GetComponent<AudioHighPassFilter>().cutoffFrequency = AHPFSlider.value;
        GetComponent<AudioLowPassFilter>().cutoffFrequency = ALPFSlider.value;
        GetComponent<AudioEchoFilter>().delay = AEFSlider.value;
        GetComponent<AudioChorusFilter>().delay = ACFSlider.value;
        audioSource.volume = Vol.value;
        audioSource.pitch = Pitching.value;
        audioSource.spatialBlend = SpatialBlendSlider.value;
        audioSource.panStereo = StereoPanSlider.value;
        // The int cast truncates; for example, a slider at 127.9 gives priority 127.
        audioSource.priority = (int)PrioritySlider.value;
        audioSource.reverbZoneMix = ReverbZoneMixSlider.value;
        ARZ.minDistance = MinDistanceSlider.value;
        ARZ.maxDistance = MaxDistanceSlider.value;
        // The room, roomHF, roomLF, reflections and reverb properties are ints, so slider values
        // truncate toward zero; for example, -1000.7 becomes -1000.
        ARZ.room = (int)RoomSlider.value;
        ARZ.roomHF = (int)RoomHFSlider.value;
        ARZ.roomLF = (int)RoomLFSlider.value;
        ARZ.decayTime = DecayTimeSlider.value;
        ARZ.decayHFRatio = DecayHFRatioSlider.value;
        ARZ.reflections = (int)RefelectionsSlider.value;
        ARZ.reverb = (int)ReverbSlider.value;
        ARZ.HFReference = HFReferenceSlider.value;
        ARZ.LFReference = LFReferenceSlider.value;
        ARZ.diffusion = DiffusionSlider.value;
        ARZ.density = DensitySlider.value;



// F1 keeps one decimal, so 3.14 shows as "3.1dB". Sensitivity and threshold are read from
// OptionsController's static fields, not from sliders in this class.
VolIncreaserText.text = (VolIncreaserSlider.value).ToString("F1") + "dB";
SensitivityText.text = OptionsController.sensi.ToString("F1");
ThreshholdText.text = OptionsController.thresh.ToString("F1");
// Volume and pitch use the default ToString, so they show full float precision rather than one
// decimal.
VolText.text = Vol.value.ToString();
PitchText.text = Pitching.value.ToString();
StereoPanText.text = StereoPanSlider.value.ToString("F1");
PriorityText.text = PrioritySlider.value.ToString();
ReverbZoneMixText.text = ReverbZoneMixSlider.value.ToString("F1");
MinDistanceText.text = (MinDistanceSlider.value).ToString("F1");
MaxDistanceText.text = (MaxDistanceSlider.value).ToString("F1");
RoomText.text = (RoomSlider.value).ToString("F1");
RoomHFText.text = (RoomHFSlider.value).ToString("F1");
RoomLFText.text = (RoomLFSlider.value).ToString("F1");
DecayTimeText.text = (DecayTimeSlider.value).ToString("F1");
DecayHFRatioText.text = (DecayHFRatioSlider.value).ToString("F1");
RefelectionsText.text = (RefelectionsSlider.value).ToString("F1");
ReverbText.text = (ReverbSlider.value).ToString("F1");
HFReferenceText.text = (HFReferenceSlider.value).ToString("F1") + "ms";
LFReferenceText.text = (LFReferenceSlider.value).ToString("F1") + "ms";
DiffusionText.text = (DiffusionSlider.value).ToString("F1");
DensityText.text = (DensitySlider.value).ToString("F1");
AHPFText.text = (AHPFSlider.value).ToString("F1");
ALPFText.text = (ALPFSlider.value).ToString("F1");
ACFText.text = (ACFSlider.value).ToString("F1") + "ms";
AEFText.text = (AEFSlider.value).ToString("F1");

    }

	/// <summary>
	/// Capture only toggles while a headset is detected. Without one, a prompt appears and hide
	/// clears it 1.5 s later. With one, OffOn picks the branch: start launches the coroutine and
	/// the timer, and stop resets everything.
	/// </summary>
	public void StartRecord()
	{
        HeadPhone = DetectHeadset.Detect();
        if(HeadPhone){
		if(OffOn)
			{
				StartCoroutine(UpdateMicrophone());
                TimerTime = true;
				OffOn = false;

			}
			else{
				Microphone.End(microphone);
				audioSource.Stop();
				TimerTime = false;
							OffOn = true;
							Timer = 0f;
							Counter.text = ("START");
                            HeadPhone = false;
                        // Only the stop branch reaches this. The banner and interstitial calls run
                        // when the code has not been unlocked.
                        if(StoreCode == 0)
                        {
                            AdmobVNTIS._hideBanner();
                            AdmobVNTIS_Interstitial._showInterstitialImmediately();
                        }
			}
        }
        else
        {
            PlzHeadPhone.SetActive(true);
            // Invoke looks the method up by its string name, so renaming hide would break the
            // prompt without any compile error.
            Invoke("hide", 1.5f);
        }
	}
    void hide()
    {
        PlzHeadPhone.SetActive(false);
    }
	/// <summary>
	/// Restarts capture on the current microphone and starts playback only after the device has
	/// written samples. It yields one frame at a time until GetPosition is above 0, so the source
	/// never plays an empty clip. If recording did not start, it logs the device name and leaves
	/// the source stopped.
	/// </summary>
	IEnumerator UpdateMicrophone() {
        audioSource.Stop ();
		// The clip is a 5-second ring buffer that capture wraps around, and looping the source
		// lets playback wrap with it. Using the output sample rate means the clip plays back at
		// its recorded pitch.
		audioSource.clip = Microphone.Start(microphone, true, 5, AudioSettings.outputSampleRate);
		audioSource.loop = true;
        Debug.Log(Microphone.IsRecording(microphone));
		if(Microphone.IsRecording(microphone)){
        while (!(Microphone.GetPosition(microphone) > 0)) {
            yield return 0;
        }
        Debug.Log ("recording started with " + microphone);
        audioSource.Play();
		}
		else{
			Debug.Log (microphone + " doesn't work!");
		}
     }

	/// <summary>
	/// Ends capture on the old device and selects the dropdown's entry in options, so the dropdown
	/// must list devices in the same order. Capture restarts on the new device only if it was
	/// running (OffOn false).
	/// </summary>
	public void micDropdownValueChangedHandler(Dropdown mic)
	{
		Microphone.End(microphone);
		microphone = options[mic.value];
		if(!OffOn){
			StartCoroutine(UpdateMicrophone());
		}
	}
	public void thresholdValueChangedHandler(Slider thresholdSlider)
	{
		
		minThreshold = thresholdSlider.value;
	}

	/// <summary>
	/// Mean absolute amplitude of the 256 most recent output samples on channel 0. For example,
	/// samples that all have magnitude 0.5 return 0.5, and silence returns 0.
	/// </summary>
	public float GetAveragedVolume()
		{ 
		float[] data = new float[256];
		float a = 0;
		audioSource.GetOutputData(data,0);
		foreach(float s in data)
			{
			a += Mathf.Abs(s);
		}
		return a/256;
	}

	/// <summary>
	/// Picks the strongest spectrum bin above minThreshold, starting at bin 1 so bin 0 is skipped,
	/// and converts its index to Hz. Each bin spans sampleRate / 2 / samples Hz. At 48000 Hz that
	/// is about 2.93 Hz, so bin 150 gives about 439.5 Hz. When no bin beats the threshold, i stays
	/// 0 and the result is 0.
	/// </summary>
	public float GetFundamentalFrequency()
		{
			float fundamentalFrequency = 0.0f;
			float[] data = new float[samples];
			audioSource.GetSpectrumData(data, 0, fftWindow);
			float s = 0.0f;
			int i = 0;
			for (int j = 1; j < samples; j++)
				{
					if(data[j] > minThreshold && s < data[j]){
					s = data[j];
					i = j;
					continue;
				}
			}
		// i * outputSampleRate is multiplied as an int before the float division. At most it is
		// 8191 × 48000, about 393 million, which fits in an int.
		fundamentalFrequency = i * AudioSettings.outputSampleRate/2f/samples;
		frequency = fundamentalFrequency;
		return fundamentalFrequency;
	}

    ////////////////////////////////////////////BTN'S/////////////////////////////////////
    ////////////////////////////////////////////BTN'S/////////////////////////////////////

	public void Rate()
	{
		// Opens the app's store listing through Application.OpenURL.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxsaVia.EarAgentSpyHearingBoosterFREE");
	}
    /// <summary>
    /// Closes both first-run panels that Start opened.
    /// </summary>
    public void Skip()
    {
        Help.SetActive(false);
        DocPanel.SetActive(false);
    }
    /// <summary>
    /// Hides the first-run panels and the rate and doc buttons while the documentation is open.
    /// Done restores the rate and doc buttons but not the first-run panels.
    /// </summary>
    public void DocButton()
    {
        RateBtn.SetActive(false);
        Help.SetActive(false);
        DocBtn.SetActive(false);
        DocPanel.SetActive(false);
        Documentation.SetActive(true);
    }
    public void Done()
    {
        RateBtn.SetActive(true);
        Documentation.SetActive(false);
        DocBtn.SetActive(true);
    }
    /// <summary>
    /// ARZDoc and AudioDoc work as a tab pair. Each lights its own button sprite, dims the other,
    /// and shows only its own text.
    /// </summary>
    public void ARZDoc()
    {
        ARZDocBtn.GetComponent<Image>().sprite = ImgDocOn;
        AudioDocBtn.GetComponent<Image>().sprite = ImgDocOff;
        ARZDocText.SetActive(true);
        AudioDoxText.SetActive(false);
    }
    public void AudioDoc()
    {
        ARZDocBtn.GetComponent<Image>().sprite = ImgDocOff;
        AudioDocBtn.GetComponent<Image>().sprite = ImgDocOn;
        ARZDocText.SetActive(false);
        AudioDoxText.SetActive(true);
    }
    /// <summary>
    /// Deletes every PlayerPrefs key for the app, including MyStore and StoreCode. The Store and
    /// StoreCode fields keep their current values until Awake runs on the next launch.
    /// </summary>
    public void clear()
    {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Opening sets Increase, so Update starts the slide animation, and shows the reverb panel.
    /// Closing resets Increaser and snaps trs straight to y = 375. Either way the volume, advanced,
    /// colour and preset panels close.
    /// </summary>
    public void Settings()
    {
        if(Increase == false)
        {
            Increase = true;
            ARZPanel.SetActive(true);
            RateBtn.SetActive(false);
        }
        else
        {
            Increase = false;
            Increaser = 0;
            ARZPanel.SetActive(false);
            RateBtn.SetActive(true);
            trs.offsetMin = new Vector2(0, 375);
            trs.offsetMax = new Vector2(0, 0);
        }
        VolIncreaser.SetActive(false);
        AdvancedOptions.SetActive(false);
        ColorsPanel.SetActive(false);
        ReverbZoneButtons.SetActive(false);
    }
    /// <summary>
    /// Swaps the first and second option panels, using Increase as the state flag. This shares the
    /// flag with Settings, so if Settings left Increase true, a press here takes the closing
    /// branch. Closing also resets the slide and runs the ad calls while the code is locked.
    /// </summary>
    public void PanelOptions()
    {
        if(Increase == false)
        {
            FirstPanelOptions.SetActive(false);
            SecondPanelOptions.SetActive(true);
            AdvancedOptions.SetActive(true);
            Increase = true;
        }
        else
        {
            FirstPanelOptions.SetActive(true);
            SecondPanelOptions.SetActive(false);
            AdvancedOptions.SetActive(false);
            Increaser = 0;
            trs.offsetMin = new Vector2(0, 375);
            trs.offsetMax = new Vector2(0, 0);
            Increase = false;
        if(StoreCode == 0)
        {
            AdmobVNTIS._hideBanner();
            AdmobVNTIS_Interstitial._showInterstitialImmediately();
        }
        }
        VolIncreaser.SetActive(false);
        RateBtn.SetActive(true);
        ColorsPanel.SetActive(false);
        ARZPanel.SetActive(false);
        ReverbZoneButtons.SetActive(false);
    }
    /// <summary>
    /// VolInc only becomes true 0.1 s after opening, through VolIncActive. A second press inside
    /// that window goes through the open branch again instead of closing the panel.
    /// </summary>
    public void VolIncreaserBtn()
    {
        if(VolInc == false)
        {
            VolIncreaser.SetActive(true);
            Invoke("VolIncActive", 0.1f);
            trs.offsetMin = new Vector2(0, 375);
            trs.offsetMax = new Vector2(0, 0);
        }
        if(VolInc == true)
        {
            VolIncreaser.SetActive(false);
            VolInc = false;
            trs.offsetMin = new Vector2(0, 375);
            trs.offsetMax = new Vector2(0, 0);
        }
        ARZPanel.SetActive(false);
    }
    void VolIncActive()
    {
        VolInc = true;
    }
    /// <summary>
    /// The flag is set through a 0.1 s Invoke rather than directly. If the first block set AHPF to
    /// true, the second if would run in the same call and switch the filter straight back off.
    /// ALPFBtn, AEFBtn and ACFBtn use the same pattern.
    /// </summary>
    public void AHPFBtn()
    {
        if(AHPF == false)
        {
            GetComponent<AudioHighPassFilter>().enabled = true;
            AHPFButton.GetComponent<Image>().sprite = Checked;
            Invoke("FalseMe", 0.1f);
        }
        if(AHPF == true)
        {
            GetComponent<AudioHighPassFilter>().enabled = false;
            AHPFButton.GetComponent<Image>().sprite = UnChecked;
            AHPF = false;
        }
    }
    /// <summary>
    /// Called by name from AHPFBtn and marks the high-pass filter as on. Renaming it would break
    /// that Invoke.
    /// </summary>
    void FalseMe()
    {
        AHPF = true;
    }
    /// <summary>
    /// Same two-step toggle as AHPFBtn, here for the low-pass filter with FalseMeTwo.
    /// </summary>
    public void ALPFBtn()
    {
        if(ALPF == false)
        {
            GetComponent<AudioLowPassFilter>().enabled = true;
            ALPFButton.GetComponent<Image>().sprite = Checked;
            Invoke("FalseMeTwo", 0.1f); 
        }
        if(ALPF == true)
        {
            GetComponent<AudioLowPassFilter>().enabled = false;
            ALPFButton.GetComponent<Image>().sprite = UnChecked;
            ALPF = false;
        }
    }
    /// <summary>
    /// Called by name from ALPFBtn and marks the low-pass filter as on.
    /// </summary>
    void FalseMeTwo()
    {
        ALPF = true;
    }
    /// <summary>
    /// Same two-step toggle as AHPFBtn, here for the echo filter with FalseMeThree.
    /// </summary>
    public void AEFBtn()
    {
        if(AEF == false)
        {
            GetComponent<AudioEchoFilter>().enabled = true;
            AEFButton.GetComponent<Image>().sprite = Checked;
            Invoke("FalseMeThree", 0.1f); 
        }
        if(AEF == true)
        {
            GetComponent<AudioEchoFilter>().enabled = false;
            AEFButton.GetComponent<Image>().sprite = UnChecked;
            AEF = false;
        }
    }
    /// <summary>
    /// Called by name from AEFBtn and marks the echo filter as on.
    /// </summary>
    void FalseMeThree()
    {
        AEF = true;
    }
    /// <summary>
    /// Same two-step toggle as AHPFBtn, here for the chorus filter with FalseMeFive.
    /// </summary>
    public void ACFBtn()
    {
        if(ACF == false)
        {
            GetComponent<AudioChorusFilter>().enabled = true;
            ACFButton.GetComponent<Image>().sprite = Checked;
            Invoke("FalseMeFive", 0.1f); 
        }
        if(ACF == true)
        {
            GetComponent<AudioChorusFilter>().enabled = false;
            ACFButton.GetComponent<Image>().sprite = UnChecked;
            ACF = false;
        }
    }
    /// <summary>
    /// Called by name from ACFBtn and marks the chorus filter as on.
    /// </summary>
    void FalseMeFive()
    {
        ACF = true;
    }
    /// <summary>
    /// Stops any slide and snaps trs to y = 375, then shows only the colour panel among the option
    /// panels and brings back the rate button.
    /// </summary>
    public void Colors()
    {
        Increase = false;
        Increaser = 0;
        trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        VolIncreaser.SetActive(false);
        AdvancedOptions.SetActive(false);
        RateBtn.SetActive(true);
        ColorsPanel.SetActive(true);
        ARZPanel.SetActive(false);
        ReverbZoneButtons.SetActive(false);
    }
//----------------------------------------------------------------------------------------- COLORS
    public void Original()
    {
        // Each colour handler ends the slide, closes the colour panel and writes an index into the
        // static MaterialChanger.ChangerMaterial.
        Increase = false;
        Increaser = 0;
        trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        // Original writes 0. Yellow through Orange write 1 to 7, in the order they appear below.
        MaterialChanger.ChangerMaterial = 0;
    }
    public void Yellow()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 1;
    }
    public void Green()
    {
        Increase = false;
        Increaser = 0;
        trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 2;
    }
    public void White()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 3;
    }
    public void Red()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 4;
    }
    public void Pink()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 5;
    }
    public void Blue()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 6;
    }
    public void Orange()
    {
        Increase = false;
        Increaser = 0;
       trs.offsetMin = new Vector2(0, 375);
        trs.offsetMax = new Vector2(0, 0);
        ColorsPanel.SetActive(false);
        RateBtn.SetActive(true);
        MaterialChanger.ChangerMaterial = 7;
    }
    //------------------------------------------------------------ ARZ
    public void ARZOffOn()
    {
        // The two ifs run in sequence, so ARZSwitch is set through SNow 0.1 s later; setting it
        // directly would let the second if undo the first in the same call. Switching on selects
        // the User preset so the slider-driven properties apply. Switching off selects Off and
        // shows the ARZOff overlay.
        if(ARZSwitch == false)
        {
            ARZOff.SetActive(false);
            ARZStateText.text = ("USER");
            ARZ.reverbPreset = AudioReverbPreset.User;
            Switcher.GetComponent<Image>().sprite = ImgOn;
            BtnBW.GetComponent<Image>().sprite = ImgW;
            Invoke("SNow", 0.1f);
        }
        if(ARZSwitch == true)
        {
            ARZOff.SetActive(true);
            ARZStateText.text = ("OFF");
            ARZ.reverbPreset = AudioReverbPreset.Off;
            Switcher.GetComponent<Image>().sprite = ImgOff;
            BtnBW.GetComponent<Image>().sprite = ImgB;
            ARZSwitch = false;
        }
    }
    /// <summary>
    /// Called by name from ARZOffOn and from every preset handler.
    /// </summary>
    void SNow()
    {
        ARZSwitch = true;
    }
    /// <summary>
    /// Replaces the reverb panel with the preset grid. ARZButtons reverses this 0.2 s after a
    /// preset is chosen.
    /// </summary>
    public void RPButtons()
    {
        ReverbZoneButtons.SetActive(true);
        ARZPanel.SetActive(false);
    }
    /// <summary>
    /// Every preset handler follows this shape. While locked it only opens the store. Once unlocked
    /// it selects the preset, sets the label, and loads the preset's values into the sliders,
    /// because Update copies the sliders onto the zone every frame and would otherwise overwrite
    /// them. A StoreCode other than 0 or 1 does nothing.
    /// </summary>
    public void GenericBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Generic;
            ARZStateText.text = ("GENERIC");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -100;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.83f;
            RefelectionsSlider.value = -2602;
            ReverbSlider.value = 200;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with strong high-frequency damping (roomHF -6000) and a short 0.17
    /// s decay.
    /// </summary>
    public void PaddedCellBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.PaddedCell;
            ARZStateText.text = ("PADDED CELL");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -6000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 0.17f;
            DecayHFRatioSlider.value = 0.1f;
            RefelectionsSlider.value = -1204;
            ReverbSlider.value = 207;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 0.4 s decay.
    /// </summary>
    public void RoomBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Room;
            ARZStateText.text = ("ROOM");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -100;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 0.4f;
            DecayHFRatioSlider.value = 0.83f;
            RefelectionsSlider.value = -1646;
            ReverbSlider.value = 53;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. It is one of the few presets here with density below 100 (60).
    /// </summary>
    public void BathroomBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Bathroom;
            ARZStateText.text = ("BATHROOM");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -1200;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.54f;
            RefelectionsSlider.value = -370;
            ReverbSlider.value = 1030;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 60;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with roomHF -6000 and reverb -1104.
    /// </summary>
    public void LivingrommBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Livingroom;
            ARZStateText.text = ("LIVINGROOM");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -6000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 0.5f;
            DecayHFRatioSlider.value = 0.1f;
            RefelectionsSlider.value = -1376;
            ReverbSlider.value = -1104;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 2.31 s decay.
    /// </summary>
    public void StoneroomBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Stoneroom;
            ARZStateText.text = ("STONEROOM");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -300;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 2.31f;
            DecayHFRatioSlider.value = 0.64f;
            RefelectionsSlider.value = -711;
            ReverbSlider.value = 83;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 4.32 s decay.
    /// </summary>
    public void AuditoriumBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Auditorium;
            ARZStateText.text = ("AUDITORIUM");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -476;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 4.32f;
            DecayHFRatioSlider.value = 0.59f;
            RefelectionsSlider.value = -789;
            ReverbSlider.value = -289;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 3.92 s decay.
    /// </summary>
    public void ConcerthallBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Concerthall;
            ARZStateText.text = ("CONCERTHALL");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -500;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 3.92f;
            DecayHFRatioSlider.value = 0.7f;
            RefelectionsSlider.value = -1230;
            ReverbSlider.value = -2;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. Its decay HF ratio of 1.3 is above 1.
    /// </summary>
    public void CaveBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Cave;
            ARZStateText.text = ("CAVE");
            RoomSlider.value = -1000;
            RoomHFSlider.value = 0;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 2.91f;
            DecayHFRatioSlider.value = 1.3f;
            RefelectionsSlider.value = -602;
            ReverbSlider.value = -302;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 7.24 s decay.
    /// </summary>
    public void ArenaBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Arena;
            ARZStateText.text = ("ARENA");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -698;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 7.24f;
            DecayHFRatioSlider.value = 0.33f;
            RefelectionsSlider.value = -1166;
            ReverbSlider.value = 16;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 10.05 s decay.
    /// </summary>
    public void HangarBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Hangar;
            ARZStateText.text = ("HANGAR");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -1000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 10.05f;
            DecayHFRatioSlider.value = 0.23f;
            RefelectionsSlider.value = -602;
            ReverbSlider.value = 198;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with reverb 441.
    /// </summary>
    public void HallwayBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Hallway;
            ARZStateText.text = ("HALLWAY");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -300;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.59f;
            RefelectionsSlider.value = -1219;
            ReverbSlider.value = 441;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 2.7 s decay and reverb 395.
    /// </summary>
    public void StoneCorridorBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.StoneCorridor;
            ARZStateText.text = ("STONECORRIDOR");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -237;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 2.7f;
            DecayHFRatioSlider.value = 0.79f;
            RefelectionsSlider.value = -1214;
            ReverbSlider.value = 395;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with reverb -4.
    /// </summary>
    public void AlleyBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Alley;
            ARZStateText.text = ("ALLEY");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -270;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.86f;
            RefelectionsSlider.value = -1204;
            ReverbSlider.value = -4;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. Diffusion drops to 79.
    /// </summary>
    public void ForestBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Forest;
            ARZStateText.text = ("FOREST");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -3300;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.54f;
            RefelectionsSlider.value = -2560;
            ReverbSlider.value = -229;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 79;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with diffusion 50 and reverb -1691.
    /// </summary>
    public void CityBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.City;
            ARZStateText.text = ("CITY");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -800;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.67f;
            RefelectionsSlider.value = -2273;
            ReverbSlider.value = -1691;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 50;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with diffusion 27.
    /// </summary>
    public void MountainsBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Mountains;
            ARZStateText.text = ("MOUNTAINS");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -2500;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.21f;
            RefelectionsSlider.value = -2780;
            ReverbSlider.value = -1434;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 27;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. Reflections go to -10000, which is a slider value that gets clamped
    /// to that slider's minimum.
    /// </summary>
    public void QuarryBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Quarry;
            ARZStateText.text = ("QUARRY");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -1000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.83f;
            RefelectionsSlider.value = -10000;
            ReverbSlider.value = 500;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with diffusion 21.
    /// </summary>
    public void PlainBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Plain;
            ARZStateText.text = ("PLAIN");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -2000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.5f;
            RefelectionsSlider.value = -2466;
            ReverbSlider.value = -1926;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 21;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. Its decay HF ratio of 1.5 is above 1.
    /// </summary>
    public void ParkinglotBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.ParkingLot;
            ARZStateText.text = ("PARKINGGLOT");
            RoomSlider.value = -1000;
            RoomHFSlider.value = 0;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.65f;
            DecayHFRatioSlider.value = 1.5f;
            RefelectionsSlider.value = -1363;
            ReverbSlider.value = -1153;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. This is the only preset here with positive reflections (429), and
    /// both diffusion and density are 80.
    /// </summary>
    public void SewerpipeBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.SewerPipe;
            ARZStateText.text = ("SEWERPIPE");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -1000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 2.81f;
            DecayHFRatioSlider.value = 0.14f;
            RefelectionsSlider.value = 429;
            ReverbSlider.value = 1023;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 80;
            DensitySlider.value = 80;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with reverb 1700.
    /// </summary>
    public void UnderwaterBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Underwater;
            ARZStateText.text = ("UNDERWATER");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -4000;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 1.49f;
            DecayHFRatioSlider.value = 0.1f;
            RefelectionsSlider.value = -449;
            ReverbSlider.value = 1700;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with an 8.39 s decay.
    /// </summary>
    public void DruggedBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Drugged;
            ARZStateText.text = ("DRUGGED");
            RoomSlider.value = -1000;
            RoomHFSlider.value = 0;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 8.39f;
            DecayHFRatioSlider.value = 1.39f;
            RefelectionsSlider.value = -115;
            ReverbSlider.value = 985;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn. At 17.23 s it has the longest decay here.
    /// </summary>
    public void DizzyBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Dizzy;
            ARZStateText.text = ("DIZZY");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -400;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 17.23f;
            DecayHFRatioSlider.value = 0.56f;
            RefelectionsSlider.value = -1713;
            ReverbSlider.value = -613;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Same flow as GenericBtn, with a 7.56 s decay.
    /// </summary>
    public void PsychoticBtn()
    {
        if(StoreCode == 0)
        {
            MyStore.SetActive(true);
        }
        if(StoreCode == 1)
        {
            Switcher.GetComponent<Image>().sprite = ImgOn;
            Invoke("SNow", 0.1f);
            ARZOff.SetActive(true);
            ARZ.reverbPreset = AudioReverbPreset.Psychotic;
            ARZStateText.text = ("PSYCHOTIC");
            RoomSlider.value = -1000;
            RoomHFSlider.value = -151;
            RoomLFSlider.value = 0;
            DecayTimeSlider.value = 7.56f;
            DecayHFRatioSlider.value = 0.91f;
            RefelectionsSlider.value = -626;
            ReverbSlider.value = 774;
            HFReferenceSlider.value = 5000;
            LFReferenceSlider.value = 250;
            DiffusionSlider.value = 100;
            DensitySlider.value = 100;
            Invoke("ARZButtons", 0.2f);
        }
    }
    /// <summary>
    /// Called by name 0.2 s after a preset is applied. It hides the preset grid and shows the
    /// reverb panel again.
    /// </summary>
    void ARZButtons()
    {
            ReverbZoneButtons.SetActive(false);
            ARZPanel.SetActive(true);
    }
    /// <summary>
    /// Always shows the store. Once the code has been unlocked, it swaps the purchase panel for the
    /// code panel.
    /// </summary>
    public void ShowStore()
    {
        MyStore.SetActive(true);
        if(StoreCode == 1)
        {
            MyStoreCode.SetActive(true);
            MyStorePanel.SetActive(false);
        }
    }
    public void OkCheck()
    {
        // This is an exact, case-sensitive string comparison. On a match, StoreCode becomes 1, is
        // saved under "StoreCode" and the panels swap. Any other input leaves everything
        // unchanged.
        if(CodeInput.text == "BELOVED")
        {
            StoreCode = 1;
            PlayerPrefs.SetInt("StoreCode", StoreCode);
            MyStorePanel.SetActive(false);
            MyStoreCode.SetActive(true);
        }
    }
    /// <summary>
    /// Closes the store but leaves its inner panels as they were.
    /// </summary>
    public void ExitPanel()
    {
        MyStore.SetActive(false);
    }
    public void GoPro()
    {
        // Opens a different store listing through Application.OpenURL.
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.IxsaVia.EarAgentSpyHearingBoosterPRO");
    }
    /// <summary>
    /// Deletes all PlayerPrefs in the same way as clear, and the in-memory fields stay as they are.
    /// </summary>
    public void Del()
    {
        PlayerPrefs.DeleteAll();
    }
}
