/*
 * Wraps Everyplay gameplay recording for the game. Initialize reads the Android API level and the
 * plugin's support, then registers the event handlers. The ready handler turns on
 * BootLoader.IsEveryplay. Start, stop, pause and resume check the current recording state before
 * calling the plugin. StopRecording attaches level and difficulty metadata, turned into display
 * names by SendMetadata, before ending the clip. The thumbnail handlers keep the last thumbnail
 * loaded.
 */
using UnityEngine;

public class EveryPlayManager
{
  
    #region Recording

    private static string thumbnailPath;
    /// <summary>
    /// Starts true and is cleared by Initialize outside API levels 18 to 20. Only StartRecording
    /// checks it.
    /// </summary>
    private static bool recordingSupported = true;
    static public void Initialize()
    {
        // Reads Build.VERSION.SDK_INT through the Android Java bridge.
        AndroidJavaClass clsVersion = new AndroidJavaClass("android.os.Build$VERSION");
   

        // Example: API 19 keeps recording supported, while 17 or 21 turns it off.
        if (clsVersion.GetStatic<int>("SDK_INT") < 18 || clsVersion.GetStatic<int>("SDK_INT") > 20)
        {
            if (A.Log) Debug.Log("********** EveryPlayManager: Android API Level was smaller than 18 and higher than 20");
            recordingSupported = false; 
        }
     

        // The handlers are attached with +=, so calling Initialize a second time would subscribe
        // each one again.
        if (Everyplay.IsSupported() && recordingSupported == true)
        {

            if (A.Log) Debug.Log("********** Setup EveryPlay event handlers");

            // Register for ready for recording event.
            Everyplay.ReadyForRecording += OnReadyForRecording;

            // Register for recording started event.
            Everyplay.RecordingStarted += OnRecordingStarted;
            // Register for recording stopped event.
            Everyplay.RecordingStopped += OnRecordingStopped;

            // Register for thumnail ready events.
            Everyplay.ThumbnailReadyAtFilePath += OnThumbnailReadyAtFilePath;
        }
        else
        {
            if (A.Log) Debug.Log("********** EveryPlay recording is not supported on this platform/device!");
            // Leaves the game-wide flag off so that other code sees recording as unavailable.
            BootLoader.IsEveryplay = false;
        }


    }

    public static void ShowSharingDialog()
    {
        Everyplay.ShowSharingModal();
    }

    /// <summary>
    /// Shows the main modal with built-in feed.
    /// </summary>
    public static void Show()
    {
        Everyplay.ShowWithPath("/feed/game");
    }

    public static void StartRecording()
    {
        if (!recordingSupported)
        {
            if (A.Log) Debug.Log("********** EveryPlay Recording is not supported on this platform/device!");
            return;
        }
        // The settings check applies only when GameData exists; with no instance, recording goes
        // ahead.
        if (Melrotor.GameData.INSTANCE != null)
        {
            // Replays switched off in the options (IsReplays false, the default) disables recording.
            if (!Melrotor.GameData.INSTANCE.IsReplays)
            {
                if (A.Log) Debug.Log("********** Recording Disabled in game settings");
                return;

            }
        }

       
        if (A.Log) Debug.Log("********** Start Recording");

        // Asks the plugin again, because a supported plugin can still report that recording is not
        // supported.
        if (Everyplay.IsSupported() && Everyplay.IsRecordingSupported())
        {
            if (A.Log) Debug.Log("********** Start Recording");
            Everyplay.StartRecording();
        }


    }

    public static void StopRecording()
    {
        // Stopping, and sending the metadata, happens only while a clip is being recorded;
        // otherwise the call only logs.
        if (Everyplay.IsRecording())
        {
            // Level names "1Level" to "6Level" and "XLevel" become "Area 1" to "Area 6" and "Area
            // X" in SendMetadata; any other name is sent as an empty value.
            string levelName = PlayerTracker.GetLevelName();
            if (A.Log) Debug.Log("******** Recording was paused LevelName: " + PlayerTracker.GetLevelName());
            if (A.Log) Debug.Log("******** Recording was paused: " + PlayerTracker.GetDifficulty());

            SendMetadata("level", levelName);


            // On "6Level", the difficulty code is mapped before it is sent. Example: "d3" becomes
            // "d2", which SendMetadata shows as "Insane realisation". An unlisted code, including
            // null, falls to default and becomes "d6". Other levels send the difficulty unchanged.
            if (levelName == "6Level")
            {
                string difficulty = PlayerTracker.GetDifficulty();
                                
                switch (difficulty)
                {
                    case "d1": levelName = "d1";
                        break;
                    case "d2": levelName = "d1";
                        break;
                    case "d3": levelName = "d2";
                        break;
                    case "d4": levelName = "d3";
                        break;
                    case "d5": levelName = "d4";
                        break;
                    case "d6": levelName = "d5";
                        break;
                    default: levelName = "d6";
                        break;
                }
                if (A.Log) Debug.Log("******** Level 6 finished: " + levelName);
                
                SendMetadata("difficulty", levelName);
            }
            else
                SendMetadata("difficulty", PlayerTracker.GetDifficulty());


            Everyplay.StopRecording();
            if (A.Log) Debug.Log("********** Stop Recording");
        }
        else
        {
            if (A.Log) Debug.Log("********** Stop Recording called but no Recording on");
        }
    }

    public static void PauseRecording()
    {
        // Pausing happens only during an active recording, and resuming only from a paused one, so
        // calls in the wrong state are ignored.
        if (Everyplay.IsRecording())
        {
            Everyplay.PauseRecording();
            if (A.Log) Debug.Log("******** Recording was paused");            
        }

    }

    public static void ResumeRecording()
    {
        if (Everyplay.IsPaused())
        {
            Everyplay.ResumeRecording();
            if (A.Log) Debug.Log("******** Recording was Resumed");
        }
    }


    private static void SendMetadata(string key, string value)
    {
        string sharingValue;

        // Maps internal level and difficulty codes to display text. An unknown or null value still
        // sets the key, but with an empty string.
        switch (value)
        {
            case "1Level":
                sharingValue = "Area 1";
                break;
            case "2Level":
                sharingValue = "Area 2";
                break;
            case "3Level":
                sharingValue = "Area 3";
                break;
            case "4Level":
                sharingValue = "Area 4";
                break;
            case "5Level":
                sharingValue = "Area 5";
                break;
            case "6Level":
                sharingValue = "Area 6";
                break;
            case "XLevel":
                sharingValue = "Area X";
                break;
            case "d1":
                sharingValue = "Disturbed awakening";
                break;
            case "d2":
                sharingValue = "Insane realisation";
                break;
            case "d3":
                sharingValue = "Paranoid delusions";
                break;
            case "d4":
                sharingValue = "Psychotic covenant";
                break;
            case "d5":
                sharingValue = "Nightmare dirge";
                break;
            case "d6":
                sharingValue = "Descent of despair";
                break;
            default:
                sharingValue = string.Empty;
                break;
        }

        if (A.Log) Debug.Log("******** Metadata value: " + sharingValue);
        Everyplay.SetMetadata(key, sharingValue);
    }
    
    #endregion

    static void OnRecordingStarted()
    {
        if (A.Log) Debug.Log("******** Recording was started");
    }
    static void OnRecordingStopped()
    {
        if (A.Log) Debug.Log("******** Recording ended");
    }

    /// <summary>
    /// Holds the most recent non-null thumbnail. A null result leaves the previous texture in
    /// place.
    /// </summary>
    private static Texture2D previousThumbnail;

    static void OnThumbnailReadyAtFilePath(string path)
    {
        if (A.Log) Debug.Log("Thumbnail ready: " + path);

        // Loads the image from the given file and reports the result through ThumbnailSuccess or
        // ThumbnailError.
        Everyplay.LoadThumbnailFromFilePath(path, ThumbnailSuccess, ThumbnailError);
    }

    private static void ThumbnailSuccess(Texture2D texture)
    {
        if (texture != null)
        {
            previousThumbnail = texture;
        }
    }

    private static void ThumbnailError(string error)
    {
        Debug.Log("Thumbnail loading failed: " + error);
    }


    static void OnReadyForRecording(bool enabled)
    {
        if (A.Log) Debug.Log("******** Ready For Recording " + enabled);

        // Sets the flag only when the event reports enabled and both plugin checks pass. A later
        // disabled event does not clear it.
        if (enabled && Everyplay.IsSupported() && Everyplay.IsRecordingSupported())
        {
            BootLoader.IsEveryplay = enabled;
            if (A.Log) Debug.Log("******** Recording  is now Enabled on this Device");
        }
    }
}
