/// <summary>
/// Effect indexes into SoundManager.adcpEffectSound used on the title screen.
/// </summary>
public enum EffectType
{
	Button = 3
}
