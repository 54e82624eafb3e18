/*
 * Declares private touch, axis-inversion and output fields only, defaulting to no inversion, zero
 * axes and output off.
 */
using UnityEngine;

public class UIUserInputBase 
{
		private float touchX;
		private float touchY;
		private bool touchStartedInside = false;
		
		private bool		AxisX_inverted = false;
	  	private bool		AxisY_inverted = false;
		
		private float		output_AxisX    = 0;
		private float		output_AxisY    = 0;
		private bool		output_On       = false;
}
