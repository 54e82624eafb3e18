/// <summary>
/// One key, 15235, also used by player_answer_info_key and EANSWER_INFO.
/// </summary>
public enum achieve_info_prop
{
	_link_type_no = 15235
}
