/*
 * Drives an Animator that shows a key or button hint on a character. Each frame Update asks
 * Rewired for gamepad templates. With none it sets the keyboard flags and fires the trigger for
 * keyboardbuttonType; otherwise it sets the controller flags and fires the trigger for
 * controllerbuttonType. Then, for a parent tagged Player, follower1 or follower2, it fires EKey or
 * GenericXButton depending on Unity's joystick names and flips the sprite to match the parent's
 * facing. Start caches the parent, so this object must be a child of its character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;
public class ControllerButtonScript : MonoBehaviour
{
    /// <summary>
    /// Enum names map to Animator triggers in the decider switches, though not always by the same
    /// name: XButtonGeneric fires GenericXButton, and the analog stick entries fire LStickLeft and
    /// LStickRight.
    /// </summary>
    public enum ButtonType { Keyboard, Controller, Mouse}
    public enum KeyboardButtonType { AKey, DKey, SKey, WKey,EKey,TAPKey,ESCKey}
    public enum ControllerButtonType { XButton,XButtonGeneric,AButton, AButtonGeneric,BButton, YButton, LBumper, RBumper, RTrigger, LTrigger, AnalogeStickLeft, AnalogeStickRight}
    public enum MouseButtonType { MouseLeftClick, MouseRightClick, MouseWheel}

    
    public bool IsUsingMouse;
    public KeyboardButtonType keyboardbuttonType;
    public ControllerButtonType controllerbuttonType;
    public MouseButtonType mousebuttonType;

    GameObject Character;
    Animator anim;
    /// <summary>
    /// DecideTypeButton refreshes these joystick names each frame and GenericXButtonChecker reads
    /// them, so Update must call the two in that order.
    /// </summary>
    string[] controller;
    void Start()
    {
        GetProperties();
        if(controllerbuttonType == ControllerButtonType.BButton)
        {
        }

    }

    void GetProperties()
    {
        Character = transform.parent.gameObject;
        anim = GetComponent<Animator>();
        GetComponent<SpriteRenderer>().sprite = null;//Reset the sprite for no flicker
    }
    void DecideTypeButton()
    {
        controller = Input.GetJoystickNames();
        // Keyboard versus controller is chosen here from Rewired's gamepad templates, while
        // GenericXButtonChecker uses Unity's joystick name list instead.
        IList<IGamepadTemplate> gamepads = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();
        if (gamepads.Count == 0)
        {          
            anim.SetBool("IsUsingController", false);
            anim.SetBool("IsUsingKeyboard", true);
            KeyboardAnimationDecider();
        }
        else
        {          
            anim.SetBool("IsUsingController", true);
            anim.SetBool("IsUsingKeyboard", false);
            ControllerAnimationDecider();
        }
    }
    void GenericXButtonChecker()//Checks if player is using keyboard or controller and changes accordingly
    {
        if(Character.tag == "Player" || Character.tag == "follower1" || Character.tag == "follower2")
        {
            // An empty list or an empty first name counts as keyboard input.
            if (controller.Length == 0 || controller[0] == string.Empty)
            {
                anim.SetTrigger("EKey");//Pressing the keybind for enter
            }
            else
            {
                anim.SetTrigger("GenericXButton");
            }
            // A negative x scale mirrors the parent and this child with it; flipping the sprite
            // undoes that so the hint does not appear mirrored.
            if (Character.transform.localScale.x < 0)
            {
                GetComponent<SpriteRenderer>().flipX = true;
            }
            else
            {
                GetComponent<SpriteRenderer>().flipX = false;
            }

        }
    }
    void Update()
    {
        // Triggers are set on every frame, not only when the input device changes.
        DecideTypeButton();
        GenericXButtonChecker();

    }
    void KeyboardAnimationDecider()//CHeckers which animation to animate
    {
        switch (keyboardbuttonType)
        {
            case KeyboardButtonType.AKey:
                anim.SetTrigger("AKey");
                break;
            case KeyboardButtonType.DKey:
                anim.SetTrigger("DKey");
                break;
            case KeyboardButtonType.WKey:
                anim.SetTrigger("WKey");
                break;
            case KeyboardButtonType.SKey:
                anim.SetTrigger("SKey");
                break;
            case KeyboardButtonType.EKey:
                anim.SetTrigger("EKey");
                break;
            case KeyboardButtonType.TAPKey:
                anim.SetTrigger("TAPKey");
                break;
            case KeyboardButtonType.ESCKey:
                anim.SetTrigger("ESCKey");
                break;
        }
    }
    void ControllerAnimationDecider()
    {
        switch (controllerbuttonType)
        {
            case ControllerButtonType.XButton:
                anim.SetTrigger("XButton");
                break;
            case ControllerButtonType.XButtonGeneric:
                anim.SetTrigger("GenericXButton");
                break;
            case ControllerButtonType.AButton:
                anim.SetTrigger("AButton");
                break;
            case ControllerButtonType.AButtonGeneric:
                anim.SetTrigger("GenericAButton");
                break;
            case ControllerButtonType.BButton:
                anim.SetTrigger("BButton");
                break;
            case ControllerButtonType.YButton:
                anim.SetTrigger("YButton");
                break;
            case ControllerButtonType.LBumper:
                anim.SetTrigger("LBumper");
                break;
            case ControllerButtonType.RBumper:
                anim.SetTrigger("RBumper");
                break;
            case ControllerButtonType.RTrigger:
                anim.SetTrigger("RTrigger");
                break;
            case ControllerButtonType.LTrigger:
                anim.SetTrigger("LTrigger");
                break;
            case ControllerButtonType.AnalogeStickLeft:
                anim.SetTrigger("LStickLeft");
                break;
            case ControllerButtonType.AnalogeStickRight:
                anim.SetTrigger("LStickRight");
                break;
        }
    }
    void MouseAnimationDecider()
    {
        switch (mousebuttonType)
        {
            case MouseButtonType.MouseLeftClick:
                anim.SetTrigger("MouseLeft");
                break;
            case MouseButtonType.MouseRightClick:
                anim.SetTrigger("MouseRight");
                break;
            case MouseButtonType.MouseWheel:
                anim.SetTrigger("MouseWheel");
                break;
        }
    }
}
