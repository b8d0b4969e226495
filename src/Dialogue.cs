using UnityEngine;

/// <summary>
/// Serializable so that a DialogueTrigger can set it up in the inspector.
/// </summary>
[System.Serializable]
public class Dialogue
{
    /// <summary>
    /// Name of Actor/Animator
    /// </summary>
    public string name;

    /// <summary>
    /// Animator component of Character
    /// </summary>
    public Animator Actor;

    /// <summary>
    /// Camera will focus on this Transform
    /// </summary>
    public Transform Focus;

    /// <summary>
    /// If Dialogue Has single Action then Leave this unCheck or 
    /// these are for Particular dialogue
    /// </summary>
    public bool singleAction;
    /// <summary>
    /// One action per sentence, in order. Once these run out, DialogueManager plays action 0. Each
    /// value is cast to int for the ActionType parameter.
    /// </summary>
    public Actions[] ActionAnimation;

    /// <summary>
    /// Set The Name of function using Unity Events
    /// </summary>
    [Header("<-----Note these Event Called After The Current Dialgue")]
    public UnityEngine.Events.UnityEvent[] TriggerEvents;

    /// <summary>
    /// Line is Next To Line In Diologue UI
    /// </summary>
    [TextArea(3, 10)]
    public string[] sentences;
}
