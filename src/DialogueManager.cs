/*
 * Plays a Dialogue by copying its sentences, action numbers and events into three queues, then
 * moves forward one sentence for each DisplayNextSentence call. Each line is typed one character
 * per frame, while the actor's Animator gets an Action flag and an ActionType number. Events fire
 * one per advance only when the caller passes true, or all at once in SkipDialogue. Awake must
 * have run before StartDialogue so that the queues exist.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System.Collections;

public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first manager that ran Awake; later ones still initialise but are not returned by
    /// Instance.
    /// </summary>
    private static DialogueManager _Instance;

    [Header("<---- UI---->")]
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI dialogueText;
    public Animator DialogueBoxAnimator;


    //a queue is primarily a first in, first out, or FIFO data structure
    private Queue<string> sentences;
    private Queue<Actions> actions;
    private Queue<UnityEngine.Events.UnityEvent> events;

    private bool isDialoging;
    /// <summary>
    /// Actor's Animator; it is kept from the previous dialogue when a new one has no Actor, and
    /// only Init clears it.
    /// </summary>
    private Animator m_Animator;
    /// <summary>
    /// When true, Dialoging leaves the actor's Action flag alone, so only NextAnimation changes it.
    /// </summary>
    private bool singleAction;


    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
        Init();
    }

    /// <summary>
    /// Called from Awake, so the manager is ready before any dialogue starts
    /// </summary>
    public void Init()
    {
        sentences = new Queue<string>();
        actions = new Queue<Actions>();
        events = new Queue<UnityEngine.Events.UnityEvent>();
        m_Animator = null;
    }


    public static DialogueManager Instance { get { return _Instance; } }


    public void StartDialogue(Dialogue dialogue)
    {
        // A dialogue without Focus is rejected before any state changes.
        if (!dialogue.Focus)
        {
            Debug.LogError("There is No Focus For Dialogue");
            return;
        }
        if (dialogue.Actor)
        {
            m_Animator = dialogue.Actor;
        }
        singleAction = dialogue.singleAction;
        Dialoging(true);
        nameText.text = dialogue.name;
        sentences.Clear();
        actions.Clear();
        events.Clear();

        foreach (string line in dialogue.sentences)
        {
            sentences.Enqueue(line);
        }
        foreach (Actions action in dialogue.ActionAnimation)
        {
            actions.Enqueue(action);
        }
        foreach (UnityEngine.Events.UnityEvent evnt in dialogue.TriggerEvents)
        {
            events.Enqueue(evnt);
        }

        // Passing false shows the first line without using up an event.
        DisplayNextSentence(false);
    }

    /// <summary>
    /// With EventCall true, one event is invoked before the next line, even when the lines have
    /// just run out. Example: with 2 lines and 2 events, the third advance ends the dialogue and
    /// still fires event 2.
    /// </summary>
    public void DisplayNextSentence(bool EventCall)
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
        }
        if (EventCall)
        {
            if (events.Count != 0)
            {
                UnityEngine.Events.UnityEvent evnt = events.Dequeue();
                if (evnt != null)
                    evnt.Invoke();
            }
        }
        if (sentences.Count == 0)
            return;
        // Stops the previous line's typing and any pending NextAnimation wait so they cannot
        // overwrite the new line.
        StopAllCoroutines();
        string line = sentences.Dequeue();
        StartCoroutine(TypeSentence(line));
        if (m_Animator == null)
            return;
        // Lines past the number of ActionAnimation entries use action 0.
        if (actions.Count == 0)
        {
            StartCoroutine(NextAnimation(0));
        }
        else
        {
            int action = (int)actions.Dequeue();
            StartCoroutine(NextAnimation(action));
        }


    }
    IEnumerator NextAnimation(int action)
    {
        // Skips the restart when the same action is already playing.
        if (m_Animator.GetBool("Action") && m_Animator.GetInteger("ActionType") == action)
        {
            yield break;
        }
        else
        {
            // Action is held false for 0.1 seconds so the Animator sees the change before the new
            // ActionType is set.
            m_Animator.SetBool("Action", false);
            m_Animator.applyRootMotion = false;
            yield return new WaitForSeconds(0.1f);
            m_Animator.applyRootMotion = true;
            m_Animator.SetBool("Action", true);
            m_Animator.SetInteger("ActionType", action);
        }
    }
    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }

    }

    public void EndDialogue()
    {
        Dialoging(false);
    }

    /// <summary>
    /// Closes the box and fires every remaining event in queue order; leftover sentences stay
    /// queued until the next StartDialogue clears them.
    /// </summary>
    public void SkipDialogue()
    {
        Dialoging(false);
        if (events.Count != 0)
        {
            while (events.Count != 0)
            {
                UnityEngine.Events.UnityEvent evnt = events.Dequeue();
                if (evnt != null)
                    evnt.Invoke();
            }
        }
    }

    private void Dialoging(bool IsDialoging)
    {
        isDialoging = IsDialoging;
        DialogueBoxAnimator.SetBool("IsOpen", IsDialoging);
        if (singleAction)
            return;
        if (m_Animator)
        {
            m_Animator.SetBool("Action", IsDialoging);
        }

    }
}
