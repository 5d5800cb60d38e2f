/// <summary>
/// Indices into Gameplay.AudClips: every button plays clip 0 and collecting cash plays clip 2.
/// </summary>
public enum AUDIO
{
	UIBUTTON = 0,
	CASH_SOUND = 2,
	RUM_SHAKE_POUR_SOUND = 4
}
