using UnityEngine;

using DebugLogFile;

using System;

using MusicTypes;

/// <summary>
/// Filters messages by DebugType against the Show flags, then logs each one to the Unity console
/// and, if enabled, to a file.
/// </summary>
public class DebugUtilites // Begin DebugUtilties
{
    /// <summary>
    /// Must be set through SetDebugLogFileName before DebugTrace runs with SaveDebugToLogFile true,
    /// or the write throws.
    /// </summary>
    public DebugLog messageDebugLog;

    public bool SaveDebugToLogFile;

    public bool ShowDebugVerbose;
    public bool ShowDebug;
    public bool ShowDebugMinimal;
    public bool ShowDebugCurrentTesting;
    public bool ShowDebugFew;

    public string testRunName = string.Empty;

    public string currentDateTimeString = string.Empty;

    public string DebugLogFileName = "Test_Results";

    public string messageFileName = string.Empty;

    public DebugUtilites() // Constructor
    {
        
    } // End Constructor



    /// <summary>
    /// Calling this again with the same name empties that file.
    /// </summary>
    public void SetDebugLogFileName(string messageFileName) // Start SetDebugLogFileName
    { 
        messageDebugLog = new DebugLog(messageFileName); // Instantiate a new instance of DebugLog, using the messageFileName
    } // End SetDebugLogFileName

    public void SetTestRunName(string currentTestRunName) // Start SetTestRunName
    {
        testRunName = currentTestRunName;
    } // End SetTestRunName
    
    public void SetSaveDebugToLogFile(bool currentSaveDebugToLogFile) // Start SetSaveDebugToLogFile
    {
        SaveDebugToLogFile = currentSaveDebugToLogFile;
    } // End SetSaveDebugToLogFile

    public void SetShowDebugVerbose(bool currentShowDebugVerbose) // Start SetShowDebugVerbose
    {
        ShowDebugVerbose = currentShowDebugVerbose;
    } // End SetShowDebugVerbose

    public void SetShowDebug(bool currentShowDebug) // Start SetShowDebug
    {
        ShowDebug = currentShowDebug;
    } // End SetShowDebug

    public void SetShowDebugMinimal(bool currentShowDebugMinimal) // Start SetShowDebugMinimal
    {
        ShowDebugMinimal = currentShowDebugMinimal;
    } // End SetShowDebugMinimal

    public void SetShowDebugCurrentTesting(bool currentShowDebugCurrentTesting) // Start SetShowDebugCurrentTesting
    {
        ShowDebugCurrentTesting = currentShowDebugCurrentTesting;
    } // End SetShowDebugCurrentTesting

    public void SetShowDebugFew(bool currentShowDebugFew) // Start SetShowDebugFew
    {
        ShowDebugFew = currentShowDebugFew;
    } // End SetShowDebugFew

    public void SetCurrentDateTimeString()
    {
        // The ffff part gives ten-thousandths of a second. The colons make this text a line
        // prefix, not a usable Windows file name.
        currentDateTimeString = System.DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.ffff");
    } // End SetCurrentDateTimeString

    public void DebugTrace(string currentMessage) // Start DebugTrace
    {
        // Refreshes the shared timestamp, so the console line in DebugMessage carries the same
        // time as the file line.
        SetCurrentDateTimeString();
        if(SaveDebugToLogFile) // If the SaveDebugToLogFile is true, we then will append to the end of the current message debug log file.
        {
            // The line reads as timestamp, space, run name, colon, message.
            messageDebugLog.WriteMessage(currentDateTimeString, @" " + testRunName + @": " + currentMessage);
        } // End if SaveDebugToLogFile
    } // End DebugTrace

    public void DebugMessage(string currentMessage, DebugType currentDebugType) // Start DebugMessage
    {
        DebugMessage(currentMessage,"normal",currentDebugType);
    } // End DebugMessageStart  

    public void DebugMessage(string currentMessage, string status, DebugType currentDebugType) // Start DebugMessage
    {
        // Stays false for any DebugType the switch does not list, so such messages are dropped.
        bool displayMessage = false;

        // Determine if to display message for Debug Verbose or Debug Normal
        switch (currentDebugType)
        {
            // DebugAll and DebugEngineering pass on any of the three levels. CurrentTesting and
            // Few pass only on their own flags, not on Verbose.
            case DebugType.DebugAll:
                if(ShowDebugVerbose || ShowDebug || ShowDebugMinimal)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugMinimalOnly:
                if (ShowDebugMinimal)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugNormalOnly:
                if(ShowDebug)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugVerboseOnly:
                if(ShowDebugVerbose)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugMinimalNormal:
                if(ShowDebug || ShowDebugMinimal)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugNormalVerbose:
                if(ShowDebugVerbose || ShowDebug)
                {
                    displayMessage = true;
                } // End if
                break;

            case DebugType.DebugEngineering:
                if(ShowDebugVerbose || ShowDebug || ShowDebugMinimal)
                {
                    displayMessage = true;
                } // End if
                break;
            case DebugType.DebugCurrentTesting:
                if(ShowDebugCurrentTesting)
                {
                    displayMessage = true;
                } // End if
                break;
            case DebugType.DebugFew:
                if(ShowDebugFew)
                {
                    displayMessage = true;
                } // End if
                break;

        }


        if(displayMessage)
        {
            // Taken from MusicManager for every shown message, which overrides SetTestRunName.
            testRunName = MusicManager.GetTestRunName();

            if(ShowDebugVerbose)
            {
                DebugTrace(currentMessage);
                Debug.Log(currentDateTimeString + @" " + testRunName + @": " + currentMessage);
            }
            else
            {
                DebugTrace(currentMessage);
                Debug.Log(currentDateTimeString + @" " + testRunName + @": " + currentMessage);
            } // End if Else
        } // End if Status
    } // End DebugMessage
} // End DebugUtilies
