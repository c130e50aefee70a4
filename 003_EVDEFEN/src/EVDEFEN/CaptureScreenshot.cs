/*
 * Saves numbered PNG screenshots to the app's persistent data folder when F6, Print or SysReq is
 * released, then shows a banner for a short time. Awake clears old files from that folder and sets
 * imageIndex so numbering carries on from the files kept. OnGUI only sets the capturing flag.
 * LateUpdate does the capture, clears the flag and sets showTime and hideTime. OnGUI then reads
 * those times to draw the banner. The capturing flag stops a second key press from starting
 * another capture before LateUpdate has handled the first.
 */
using System.IO;
using UnityEngine;

namespace EVDEFEN
{
    public class CaptureScreenshot : MonoBehaviour
    {
        public static CaptureScreenshot Instance;
        public string imageName = "tg_image";
        public int superSize = 1;
        public bool preserveImages = true;

        public bool capturing;
        public string imageFolder;
        public int imageIndex;

        private float hideTimeDelay = 1f;

        public GUIStyle labelStyle = new GUIStyle();

        /// <summary>
        /// Replaced in Awake by a full-width strip 50 pixels tall, one sixth of the way down the
        /// screen.
        /// </summary>
        private Rect labelPos = new Rect(5, 5, 500, 50);

        private float showTime;
        /// <summary>
        /// Zero means no banner is pending; LateUpdate sets it and OnGUI clears it once the time
        /// has passed.
        /// </summary>
        private float hideTime;

        public static bool Instantiated
        {
            get { return Instance != null; }
        }

        private void Awake()
        {
            labelPos = new Rect(0, Screen.height / 6,Screen.width,50);
            Instance = this;
            imageIndex = 0;
            imageFolder = Application.persistentDataPath;

            // Matches every file that starts with imageName plus a dash, such as
            // "tg_image-007-Menu.png".
            string[] filePaths = Directory.GetFiles(imageFolder, string.Format("{0}-*.png", imageName));
            int deleted = 0;
            int preserved = 0;
            if (preserveImages)
            {
                // Only the day of the month is compared, so a file is kept when its creation day
                // number equals today's.
                int day = System.DateTime.Now.Day;
                foreach (var filePath in filePaths)
                {
                    var fileDay = File.GetCreationTime(filePath).Day;
                    if (fileDay != day)
                    {
                        File.Delete(filePath);
                        deleted++;
                    }
                    else
                    {
                        // For "tg_image-007-Menu.png" the tokens are "tg_image", "007" and
                        // "Menu.png", so the index 7 is parsed. If that token does not parse, the
                        // file is kept but does not affect the numbering.
                        string[] tokens = Path.GetFileName(filePath).Split('-');
                        int value;
                        if (int.TryParse(tokens[1], out value))
                        {
                            if (value > preserved)
                                preserved = value;
                        }
                    }
                }
                // With files 3 and 7 kept, imageIndex becomes 7, and the next capture
                // pre-increments it to write 008.
                imageIndex = preserved;
            }
            else
            {
                if (filePaths.Length > 0)
                {
                    foreach (var filePath in filePaths)
                    {
                        File.Delete(filePath);
                        deleted++;
                    }
                }
            }

            if (deleted > 0)
                Debug.LogWarning(string.Concat("Deleted ", deleted, " old files"));
                
        }

        private void OnDestroy()
        {
            // Clears the static reference only if it still points to this component, so a newer
            // instance stays registered.
            if (Instance == this) Instance = null;
        }

        private void OnGUI()
        {
            // Only key-up events are handled, and only while no capture is pending, so holding a
            // key cannot queue repeats.
            if (!capturing && Event.current.type == EventType.KeyUp)
            {
                if(Event.current.keyCode == KeyCode.Print 
                    || Event.current.keyCode == KeyCode.SysReq
                    || Event.current.keyCode == KeyCode.F6
                    )
                {
                    capturing = true;
                }
            }

            // A nonzero hideTime means a capture was made; the banner is drawn from showTime until
            // hideTime.
            if (hideTime != 0 )
            {
                if (Time.realtimeSinceStartup > showTime)
                {
                    if (Time.realtimeSinceStartup > hideTime)
                    {
                        hideTime = 0;
                    }
                    else
                    {
                        // A font size of 0 means the style has not been set up yet, so it is
                        // configured once, on the first frame the banner is drawn.
                        if (labelStyle.fontSize == 0)
                        {
                            labelStyle.normal.textColor = Color.yellow;
                            labelStyle.fontStyle = FontStyle.Bold;
                            labelStyle.fontSize = 24;
                            labelStyle.alignment = TextAnchor.UpperCenter;
                        }
                        GUI.Label(labelPos, "C A P T U R I N G   S C R E E N S H O T !", labelStyle);
                    }
                }
            }
        }

        private void LateUpdate()
        {
            if (capturing)
            {
                // With imageIndex 7 and level "Menu", this produces "tg_image-008-Menu.png"; the
                // {1:000} format pads the index to three digits.
                string imagePath = Path.Combine(imageFolder, string.Format("{0}-{1:000}-{2}.png", imageName, ++imageIndex, Application.loadedLevelName));
                Debug.LogWarning("Print " + imagePath);
                Application.CaptureScreenshot(imagePath, superSize);
                capturing = false;
                // The banner starts 0.2 seconds after the capture request and lasts hideTimeDelay
                // (1 second) from then.
                showTime = Time.realtimeSinceStartup + .2f;
                hideTime = showTime + hideTimeDelay;
            }
        }
    }
}
