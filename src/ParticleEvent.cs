/// <summary>
/// Names three particle event kinds: None, Attack and UI.
/// </summary>
public enum ParticleEvent
{
	None,
	Attack,
	UI,
}
