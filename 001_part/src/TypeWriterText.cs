/*
 * Reveals a string one character at a time: SetFullText resets the state, and GetText, called
 * repeatedly, returns a growing prefix.
 */
using UnityEngine;
[System.Serializable]
public class TypeWriterText {

    private string fullText;
    private string currentText;
    private int currentPos;
    private int maxPos;
    private float nextCharTime;
    private static float defaultCharDelay = 0.02f;
    private float nextCharDelay;

    public virtual  void SetFullText(string text) {
        if (Localizer.currentLanguage == "Chinese.zh-CN")
        {
            // Chinese uses half the delay, 0.01 s per character instead of 0.02 s.
            nextCharDelay = defaultCharDelay / 2;
        } else {
            nextCharDelay = defaultCharDelay;
        }
        nextCharTime = 0;
        fullText = text;
        maxPos = fullText.Length;
        // Starts with the first character shown, or nothing for empty text; for example, "Hello"
        // gives maxPos 5 and shows "H".
        currentPos = maxPos < 1 ? maxPos : 1;
        currentText = fullText.Substring(0, currentPos);
    }

    public virtual  string GetText() {
        // Adds at most one character per call, so the reveal speed is limited by both the delay
        // and how often GetText is called.
        if (currentPos < maxPos && Time.time > nextCharTime){
            nextCharTime = Time.time + nextCharDelay;
            currentText = fullText.Substring(0, ++currentPos);
        }
        return currentText;
    }
}
