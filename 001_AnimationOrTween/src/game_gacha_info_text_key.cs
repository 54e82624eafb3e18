/// <summary>
/// Text keys 165 and 166 come right after game_gacha_info_key's int keys 162 to 164.
/// </summary>
public enum game_gacha_info_text_key
{
	IMAGE_PATH = 165,
	EVENT_TEXT = 166
}
