/// <summary>
/// Sound indexes of the game scene, into SoundManager.adcpBgm and adcpEffectSound.
/// </summary>
public class SoundGame
{
	public enum eBgm { GAME_BGM = 1 }
	public enum eSound { ROBOT_COLLID = 2 }
}
