/// <summary>
/// Only the reward number 1 is named; 0 has no member.
/// </summary>
public enum player_message_reward_flag
{
	PLAYER_MESSAGE_REWARD_NO = 1
}
