// Stand-in for RenderQueueModifier, the NGUI add-on script that draws a particle system in front of or behind
// a widget by changing its render queue. Nothing is drawn here: it keeps its target and kind.
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour
{
	public enum RenderType { FRONT, BACK }

	public UIWidget m_target;
	public RenderType m_type = RenderType.FRONT;
}
