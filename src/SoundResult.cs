/// <summary>
/// Sound indexes of the results scene, into SoundManager.adcpBgm and adcpEffectSound.
/// </summary>
public class SoundResult
{
	public enum eBgm { RESULT_BGM = 2 }
	public enum eSound { RESULT_GAMESTART = 4 }
}
