// Stand-in for the touch-input asset's CFInput class: its buttons hand on to the engine's input.
using UnityEngine;

public static class CFInput
{
	public static bool GetButtonDown(string name)
	{
		return Input.GetButtonDown(name);
	}
}
