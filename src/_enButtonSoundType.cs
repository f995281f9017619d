/// <summary>
/// Button sounds by SoundManagerCs.PlayButtonSound index; 1 is the click that every button plays.
/// </summary>
public enum _enButtonSoundType
{
	_1337_play_btn_tapA = 1
}
