/// <summary>
/// Two tutorial step values, 1 and 3; no member has value 2.
/// </summary>
public enum TutorialStep
{
	STEP_DISTANCERACE_END = 1,
	STEP_RETURN = 3
}
