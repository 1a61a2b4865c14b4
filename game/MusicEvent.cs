/*
 * Holds one queued music request: which loop, bridge or outro to play, how long to fade, whether
 * it starts or stops playback, and flags that track its progress. Each preset method (loop, bridge
 * loop, outro, stop, pause, unpause) first calls ResetDefaultNextEvent, so no field survives from
 * an earlier request. It then sets only the fields that preset needs and finally tags the event
 * with a method type and a name. IsValidNextEvent checks candidate values passed in as arguments
 * against the -1 "unset" sentinels, not this instance's own fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MusicEvent
{
    /// <summary>
    /// When true, a bridge number must accompany a start event; IsValidNextEvent requires a bridge
    /// number only when this flag is set.
    /// </summary>
    bool useBridge = false;
    /// <summary>
    /// When true, a stop event must carry an outro number; without it, a stop event needs no
    /// number.
    /// </summary>
    bool useOutro = false;
    
    /// <summary>
    /// Restored to NoEventMethodType on every reset; the presets set it last.
    /// </summary>
    MusicTypes.EventMethodType eventMethodType = MusicTypes.EventMethodType.NoEventMethodType;

    //Music Queue Defaults
    private const int DEFAULT_NEXT_EVENT_LOOP_NUMBER = -1;
    /// <summary>
    /// This default is above the fade floor enforced by SetFadeLength. With a fixed step of 0.02 s
    /// that floor is 0.055 s, so 0.25 is kept unchanged.
    /// </summary>
    private const float DEFAULT_NEXT_EVENT_FADE_LENGTH = 0.25f;
    private const bool DEFAULT_NEXT_EVENT_USE_BRIDGE = false;
    /// <summary>
    /// -1 is the "no number" sentinel. The IsValid*Number methods compare against a literal -1, so
    /// they must stay in step with these constants.
    /// </summary>
    private const int DEFAULT_NEXT_EVENT_BRIDGE_NUMBER = -1;
    private const bool DEFAULT_NEXT_EVENT_USE_OUTRO = false;
    private const int DEFAULT_NEXT_EVENT_OUTRO_NUMBER = -1;
    private const string DEFAULT_NEXT_EVENT_ACTION = "OnTriggerEnter";
    /// <summary>
    /// After a reset the type is "Unknown", which matches neither case in IsValidNextEvent, so only
    /// the clip check applies to it.
    /// </summary>
    private const string DEFAULT_NEXT_EVENT_EVENT_TYPE = "Unknown";
    private const string DEFAULT_NEXT_EVENT_EVENT_NAME = "";

    /// <summary>
    /// The three progress flags are cleared by every reset and are otherwise changed only through
    /// their setters.
    /// </summary>
    private bool nextTriggerEventProcessed = false;
    private bool audioPlayComplete = false;
    private bool playingLastLoop = false;

    private int loopNumber = DEFAULT_NEXT_EVENT_LOOP_NUMBER;
    private int bridgeNumber = DEFAULT_NEXT_EVENT_BRIDGE_NUMBER;

    private float fadeLength = DEFAULT_NEXT_EVENT_FADE_LENGTH;
    /// <summary>
    /// A fresh instance reports "StartEvent" until the first reset, which switches it to "Unknown".
    /// </summary>
    private string eventType = "StartEvent";
    private string eventName = DEFAULT_NEXT_EVENT_EVENT_NAME;
    /// <summary>
    /// Starts empty and becomes "OnTriggerEnter" after any reset or preset.
    /// </summary>
    private string action = string.Empty;

    private int outroNumber = DEFAULT_NEXT_EVENT_OUTRO_NUMBER;
    private bool showInMusicQueue = true;

    public MusicEvent()
    {
    }



    public bool IsValidBridgeNumber()
    {
        // Any value other than -1 counts as valid, including other negative numbers.
        return (bridgeNumber != -1);
    }

    public bool IsValidLoopNumber()
    {
        return (loopNumber != -1);
    }

    public bool IsValidOutroNumber()
    {
        return (outroNumber != -1);
    }

    public void SetLoopNumber(int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        this.loopNumber = currentLoopNumber;
    }

    public int GetLoopNumber()
    {
        return this.loopNumber;
    }

    public void SetBridgeNumber(int currentBridgeNumber)
    {
        this.bridgeNumber = currentBridgeNumber;
    }

    public int GetBridgeNumber()
    {
        return this.bridgeNumber;
    }

    public void SetUseBridge(bool currentUseBridge)
    {
        this.useBridge = currentUseBridge;
    }

    public bool GetUseBridge()
    {
        return this.useBridge;
    }

    public void SetFadeLength(float currentFadeLength)
    {
        // The fade is clamped to at least two fixed time steps plus 0.015 s. With fixedDeltaTime
        // 0.02, a request of 0.03 becomes 0.055, while 0.25 is kept. A request exactly equal to
        // the floor takes the else branch and gets the same value.
        if (currentFadeLength > (Time.fixedDeltaTime * 2) + 0.015f)
        {
            this.fadeLength = currentFadeLength;
        }
        else
        {
            this.fadeLength = (Time.fixedDeltaTime * 2) + 0.015f;
        }
    }

    public float GetFadeLength()
    {
        return this.fadeLength;
    }

    public void SetEventType(string currentEventType)
    {
        this.eventType = currentEventType;
    }

    public string GetEventType()
    {
        return this.eventType;
    }

    public void SetEventName(string currentEventName)
    {
        this.eventName = currentEventName;
    }

    public string GetEventName()
    {
        return this.eventName;
    }

    public void SetAction(string currentAction)
    {
        this.action = currentAction;
    }

    public string GetAction()
    {
        return this.action;
    }

    public void SetOutroNumber(int currentOutroNumber, ref DebugUtilites DisplayDebug)
    {
        this.outroNumber = currentOutroNumber;
    }

    public int GetOutroNumber()
    {
        return this.outroNumber;
    }

    public void SetUseOutro(bool currentUseOutro)
    {
        this.useOutro = currentUseOutro;
    }

    public bool GetUseOutro()
    {
        return this.useOutro;
    }

    public void SetEventMethodType(MusicTypes.EventMethodType currentEventMethodType)
    {
        this.eventMethodType = currentEventMethodType;
    }

    public MusicTypes.EventMethodType GetEventMethodType()
    {
        return this.eventMethodType;
    }

    public void SetNextTriggerEventProcessed(bool currentNextTriggerEventProcessed)
    {
        this.nextTriggerEventProcessed = currentNextTriggerEventProcessed;
    }

    public bool GetNextTriggerEventProcessed()
    {
        return this.nextTriggerEventProcessed;
    }

    public void SetAudioPlayComplete(bool currentAudioPlayComplete)
    {
        this.audioPlayComplete = currentAudioPlayComplete;
    }

    public bool GetAudioPlayComplete()
    {
        return this.audioPlayComplete;
    }

    public void SetPlayingLastLoop(bool currentPlayingLastLoop)
    {
        this.playingLastLoop = currentPlayingLastLoop;
    }

    public bool GetPlayingLastLoop()
    {
        return this.playingLastLoop;
    }


    public void SetShowInMusicQueue(bool currentShowInMusicQueue)
    {
        this.showInMusicQueue = currentShowInMusicQueue;
    }

    public bool GetShowInMusicQueue()
    {
        return this.showInMusicQueue;
    }




    /// <summary>
    /// Shared by both bridge presets. The reset runs first, so any outro fields from a previous
    /// request are cleared. The event name and method type are left for the caller to set.
    /// </summary>
    public void BridgeLoopSetup(float currentBlendTime, int currentLoopNumber, int currentBridgeLoopNumber, ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetFadeLength(currentBlendTime);
        SetLoopNumber(currentLoopNumber, ref DisplayDebug);
        SetEventType("StartEvent");
        SetUseBridge(true);
        SetBridgeNumber(currentBridgeLoopNumber);
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
    }

    public void BridgeLoopImmediate(float currentBlendTime, int currentLoopNumber, int currentBridgeLoopNumber, ref DebugUtilites DisplayDebug)
    {
        BridgeLoopSetup(currentBlendTime, currentLoopNumber, currentBridgeLoopNumber, ref DisplayDebug);

        // The tagging must come after the setup, because the reset inside the setup clears the
        // method type and name.
        SetEventMethodType(MusicTypes.EventMethodType.BridgeLoopImmediate);
        SetEventName("BridgeLoopImmediate");
    }


    public void BridgeLoopPost(float currentBlendTime, int currentLoopNumber, int currentBridgeLoopNumber, ref DebugUtilites DisplayDebug)
    {
        BridgeLoopSetup(currentBlendTime, currentLoopNumber, currentBridgeLoopNumber, ref DisplayDebug);

        SetEventMethodType(MusicTypes.EventMethodType.BridgeLoopPost);
        SetEventName("BridgeLoopPost");
    }







    /// <summary>
    /// Same as the bridge setup minus the bridge fields, so useBridge stays false and the bridge
    /// number stays -1 from the reset.
    /// </summary>
    public void LoopSetup(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetFadeLength(currentBlendTime);
        SetLoopNumber(currentLoopNumber, ref DisplayDebug);
        SetEventType("StartEvent");
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
    }

    public void LoopImmediate(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        LoopSetup(currentBlendTime, currentLoopNumber, ref DisplayDebug);

        SetEventName("LoopImmediate");
        SetEventMethodType(MusicTypes.EventMethodType.LoopImmediate);
    }

    public void LoopPost(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        LoopSetup(currentBlendTime, currentLoopNumber, ref DisplayDebug);

        SetEventName("LoopPost");
        SetEventMethodType(MusicTypes.EventMethodType.LoopPost);
    }


    /// <summary>
    /// Here the number argument goes to outroNumber, while loopNumber stays -1 from the reset. The
    /// "OutroPost" name set here is overwritten by both outro presets.
    /// </summary>
    public void OutroSetup(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetFadeLength(currentBlendTime);
        SetEventType("StopEvent");
        SetEventName("OutroPost");
        SetUseOutro(true);
        SetOutroNumber(currentLoopNumber, ref DisplayDebug);
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
    }

    public void OutroImmediate(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        OutroSetup(currentBlendTime, currentLoopNumber, ref DisplayDebug);

        SetEventMethodType(MusicTypes.EventMethodType.OutroImmediate);
        SetEventName("OutroImmediate");
    }

    public void OutroPost(float currentBlendTime, int currentLoopNumber, ref DebugUtilites DisplayDebug)
    {
        OutroSetup(currentBlendTime, currentLoopNumber, ref DisplayDebug);

        SetEventMethodType(MusicTypes.EventMethodType.OutroPost);
        SetEventName("OutroPost");
    }




    /// <summary>
    /// Stop, Pause and Unpause all use the "StopEvent" type and differ only in name and method
    /// type. Their fade stays at the clamped default.
    /// </summary>
    public void Stop(ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetEventType("StopEvent");
        SetEventName("Stop");
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
        SetEventMethodType(MusicTypes.EventMethodType.Stop);
    }

    public void Pause(ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetEventType("StopEvent");
        SetEventName("Pause");
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
        SetEventMethodType(MusicTypes.EventMethodType.Pause);
    }

    public void Unpause(ref DebugUtilites DisplayDebug)
    {
        ResetDefaultNextEvent(ref DisplayDebug);

        SetEventType("StopEvent");
        SetEventName("Unpause");
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
        SetEventMethodType(MusicTypes.EventMethodType.Unpause);
    }



    /// <summary>
    /// Restores every field except showInMusicQueue, which keeps whatever value was last set.
    /// </summary>
    public void ResetDefaultNextEvent(ref DebugUtilites DisplayDebug)
    {
        // The default fade goes through the setter, so the fixed-step floor applies to it as well.
        SetFadeLength(DEFAULT_NEXT_EVENT_FADE_LENGTH);
        SetUseBridge(DEFAULT_NEXT_EVENT_USE_BRIDGE);
        SetBridgeNumber(DEFAULT_NEXT_EVENT_BRIDGE_NUMBER);
        SetLoopNumber(DEFAULT_NEXT_EVENT_LOOP_NUMBER, ref DisplayDebug);
        SetEventType(DEFAULT_NEXT_EVENT_EVENT_TYPE);
        SetEventName(DEFAULT_NEXT_EVENT_EVENT_NAME);
        SetAction(DEFAULT_NEXT_EVENT_ACTION);
        SetUseOutro(DEFAULT_NEXT_EVENT_USE_OUTRO);
        SetOutroNumber(DEFAULT_NEXT_EVENT_OUTRO_NUMBER, ref DisplayDebug);
        SetEventMethodType(MusicTypes.EventMethodType.NoEventMethodType);

        SetNextTriggerEventProcessed(false);
        SetAudioPlayComplete(false);
        SetPlayingLastLoop(false);
    }






    /// <summary>
    /// Validates only its arguments, never this instance's fields. The event type selects which
    /// sentinel checks apply.
    /// </summary>
    public bool IsValidNextEvent(bool nextUseBridge,int nextBridgeNumber, int nextLoopNumber, string nextEventType, string nextEventName, bool nextUseOutro,int nextOutroNumber, bool allAudioClipsFound, DebugUtilites DisplayDebug)
    {
        bool isValidNextEvent = true;

        // Types other than "StartEvent" and "StopEvent", such as "Unknown", skip both checks.
        switch (nextEventType)
        {
            case "StartEvent":

                // A requested bridge without a number fails at once. Otherwise the loop number
                // must be set, so a loop is always required. For example, useBridge true, bridge 2
                // and loop -1 reach the else-if and fail.
                if ((nextUseBridge) && (nextBridgeNumber == DEFAULT_NEXT_EVENT_BRIDGE_NUMBER))
                {
                    isValidNextEvent = false;
                }
                else if (nextLoopNumber == DEFAULT_NEXT_EVENT_LOOP_NUMBER)
                {
                    isValidNextEvent = false;
                }

                break;

            case "StopEvent":

                // A plain stop with useOutro false passes even when the outro number is -1.
                if ((nextUseOutro) && (nextOutroNumber == DEFAULT_NEXT_EVENT_OUTRO_NUMBER))
                {
                    isValidNextEvent = false;
                }
                break;
        }

        // Missing clips make the event invalid whatever the type checks decided.
        if (!allAudioClipsFound)
        {
            isValidNextEvent = false;
        }

        return isValidNextEvent;
    }
}
