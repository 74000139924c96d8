/*
 * Plays the assigned clip through NGUI when the chosen trigger arrives: hover in or out, press or
 * release, or click.
 */
using UnityEngine;
using DATA = GameData_GARNEREL;

/// <summary>
/// Add this script to an object to create a very basic sound.
/// </summary>

public class SoundManager_GARNEREL : MonoBehaviour
{

    /// <summary>
    /// Each handler plays only when its event matches the selected trigger, so one component sounds
    /// for one kind of event.
    /// </summary>
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
    }

    public AudioClip audioClip;
    public Trigger trigger = Trigger.OnClick;
    public float volume = 1.0f;
    public float pitch = 1.0f;

    void OnHover(bool isOver)
    {
        if (enabled)
        {
            if ((isOver && trigger == Trigger.OnMouseOver) ||
                (!isOver && trigger == Trigger.OnMouseOut))
            {
                NGUITools.PlaySound(audioClip, volume, pitch);
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if ((isPressed && trigger == Trigger.OnPress) ||
                (!isPressed && trigger == Trigger.OnRelease))
            {
                NGUITools.PlaySound(audioClip, volume, pitch);
            }
        }
    }

    void OnClick()
    {
        // Only clicks check the global effect setting, so hover and press sounds still play when
        // effects are off.
        if (DATA.Instance.EFFECT == true)
        {
            if (enabled && trigger == Trigger.OnClick)
            {
                NGUITools.PlaySound(audioClip, volume, pitch);
            }
        }
    }
}
