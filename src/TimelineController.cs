using UnityEngine;
using UnityEngine.Playables;

/// <summary>
/// Holds one PlayableDirector per cutscene, in the order of the Cutscene values.
/// </summary>
public class TimelineController : MonoBehaviour
{
    public Cutscene Cutscene;
    public PlayableDirector[] timelines;

    public void Play()
    {
        timelines[(int)Cutscene].Play();
    }
}
