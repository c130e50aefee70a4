/*
 * Shows a timed download or upload indicator: a direction label, a slider that fills for a
 * download or empties for an upload over a given number of seconds, and an optional one-shot
 * sound. Awake makes sure an AudioSource exists and registers the static instance, and Start finds
 * the labels and slider by name under the root. StartRamDownload and StartRamUpload then set label
 * visibility and start the bar. updateProgressbar advances the bar on a repeating Invoke until it
 * cancels itself or StopRamProgressbar cancels it. If a start method runs before Start has found
 * the objects, the null checks skip the label and bar steps.
 */
using UnityEngine;

public class DownloadMediator : MonoBehaviour
{
    /// <summary>
    /// Speed indication.
    ///
    /// true  == upload (out)
    /// false == download (in)
    /// </summary>
    private const bool DIRECTION_UPLOAD = true; // out

    /// <summary>
    /// Refresh interva in seconds.
    /// </summary>
    public float updateInterval = 0.2f;

    /// <summary>
    /// Root object to search for game objects.
    /// 
    /// Leave this unset and the root will be found automatically.
    /// </summary>
    public GameObject MyGameRoot;

    /// <summary>
    /// Sound to play when data is being downloaded.
    /// </summary>
    public AudioClip downloadSound;

    /// <summary>
    /// Sound to play when data is being uploaded.
    /// </summary>
    public AudioClip uploadSound;

    /// <summary>
    /// Set in Awake; OnDestroy clears it only while it still points at this object, so a newer
    /// instance that registered later is not wiped out.
    /// </summary>
    public static DownloadMediator INSTANCE { get; private set; }

    private string mLanguage;

    private UILabel downloading;
    private UILabel uploading;
    private UISlider progressbar;

    /// <summary>
    /// Progress state shared between StartProgressbar and updateProgressbar; an end time of 0 marks
    /// that the final bar value has already been drawn.
    /// </summary>
    private bool progressbarDirection;
    private float progressbarDurationSec;
    private float progressbarCurTime;
    private float progressbarEndTime;

    private float nextTraceTime;

    #region UnityOverrides

    void Awake()
    {
        // MusicManager.PlayOneShot is given this object's AudioSource, so one is added here when
        // none exists.
        if (this.audio == null)
        {
            gameObject.AddComponent<AudioSource>();
        }
        INSTANCE = this;
    }

    void OnDestroy()
    {
        if (INSTANCE == this)
        {
            INSTANCE = null;
        }
    }

    void Start()
    {
        // With no root assigned, the search for labels and the slider covers this object and its
        // children.
        if (MyGameRoot == null)
        {
            MyGameRoot = this.gameObject;
        }
        SetupObjects();
    }

    #endregion

    /// <summary>
    /// Shows only the downloading label, starts the bar filling from 0 to 1 over the given seconds,
    /// and plays the download sound if one is set; each step is skipped if its object was not
    /// found.
    /// </summary>
    public void StartRamDownload(int seconds)
    {
        if (downloading != null)
        {
            downloading.gameObject.SetActive(true);
        }
        if (uploading != null)
        {
            uploading.gameObject.SetActive(false);
        }
        if (progressbar != null)
        {
            // Passing the negated constant selects the download direction.
            StartProgressbar(seconds, !DIRECTION_UPLOAD);
        }
        if (downloadSound != null)
        {
            MusicManager.PlayOneShot(this.audio, downloadSound);
        }
    }

    /// <summary>
    /// Mirror of StartRamDownload: shows only the uploading label and runs the bar from 1 down to
    /// 0.
    /// </summary>
    public void StartRamUpload(int seconds)
    {
        if (downloading != null)
        {
            downloading.gameObject.SetActive(false);
        }
        if (uploading != null)
        {
            uploading.gameObject.SetActive(true);
        }
        if (progressbar != null)
        {
            StartProgressbar(seconds, DIRECTION_UPLOAD);
        }
        if (uploadSound != null)
        {
            MusicManager.PlayOneShot(this.audio, uploadSound);
        }
    }

    /// <summary>
    /// Stops the repeating update and leaves the bar at the value it last had.
    /// </summary>
    public void StopRamProgressbar()
    {
        if (IsInvoking("updateProgressbar"))
        {
            CancelInvoke("updateProgressbar");
        }
    }

    #region private void methods

    /// <summary>
    /// Records the start and end from Time.time and puts the bar at its starting end. It cancels
    /// any running repeat before scheduling a new one, so a second call does not leave two repeats
    /// driving the bar.
    /// </summary>
    private void StartProgressbar(int seconds, bool upload)
    {
        progressbarDurationSec = seconds;
        progressbarDirection = upload;
        progressbarCurTime = Time.time;
        progressbarEndTime = progressbarCurTime + progressbarDurationSec;

        if (progressbarDirection /*DIRECTION_UPLOAD*/ ) // out
        {
            progressbar.value = 1.0f;
        }
        else
        {
            progressbar.value = 0.0f;
        }
        nextTraceTime = Time.time + 0.5f;

        if (IsInvoking("updateProgressbar"))
        {
            CancelInvoke("updateProgressbar");
        }
        // updateInterval is both the first delay and the repeat period; at 0.2 a 3-second transfer
        // gets about 15 updates.
        InvokeRepeating("updateProgressbar", updateInterval, updateInterval);
    }

    private void updateProgressbar()
    {
        progressbarCurTime = Time.time;
        // After the end time passes, one tick draws the bar at its end and zeroes the end time,
        // and the next tick cancels the repeat.
        if (progressbarCurTime > progressbarEndTime)
        {
            if (progressbarEndTime == 0)
            {
                CancelInvoke("updateProgressbar");
                return;
            }
            progressbarEndTime = 0;
            // Uploads finish empty and downloads finish full, even if the last regular tick landed
            // short of the end.
            progressbar.value = progressbarDirection /*DIRECTION_UPLOAD*/ ? 0.0f : 1.0f;
        }
        else
        {
            // current is the elapsed seconds. For a 4-second download at 1 second in, end minus
            // now is 3, so current is 1 and the bar reads 0.25; an upload at the same point reads
            // 0.75.
            float current = progressbarDurationSec - (progressbarEndTime - progressbarCurTime);
            if (progressbarDirection /*DIRECTION_UPLOAD*/ ) // out
            {
                progressbar.value = 1.0f - (current / progressbarDurationSec);
            }
            else
            {
                progressbar.value = (current / progressbarDurationSec);
            }
            if (Time.time > nextTraceTime)
            {
                nextTraceTime = Time.time + 0.5f;
            }
        }
    }

    /// <summary>
    /// Matches children by exact object name, inactive ones included; when several share a name the
    /// last one found wins, and a missing one leaves its field null.
    /// </summary>
    private void SetupObjects()
    {
        bool includeInactive = true;
        UILabel[] labels = MyGameRoot.GetComponentsInChildren<UILabel>(includeInactive);
        foreach (UILabel label in labels)
        {
            switch (label.name)
            {
                case "LabelDownloading":
                    Attach(out downloading, label);
                    break;
                case "LabelUploading":
                    Attach(out uploading, label);
                    break;
                default:
                    break;
            }
        }

        UISlider[] bars = MyGameRoot.GetComponentsInChildren<UISlider>(includeInactive);
        foreach (UISlider bar in bars)
        {
            switch (bar.name)
            {
                case "ProgressBarDownload":
                    Attach(out progressbar, bar);
                    // Starts the bar empty; zero steps lets the slider take any value rather than
                    // snapping to fixed steps.
                    progressbar.value = 0.0f;
                    progressbar.numberOfSteps = 0;
                    break;
                default:
                    break;
            }
        }
    }

    private void Attach<T>(out T target, T component)
    {
        target = component;
    }
    #endregion
}
