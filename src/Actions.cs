/// <summary>
/// Dialogue actions. Each value is the Animator's ActionType; 0 is the plain talking action that
/// DialogueManager falls back to.
/// </summary>
public enum Actions
{
    Talking,
    Waving,
    Pointing
}
