/*
 * Adds a Rotate extension turning a 2D vector counterclockwise by the given degrees.
 */
using UnityEngine;

public static class Vector2Extension
{
	public static Vector2 Rotate(this Vector2 v, float degrees) {
		float radians = degrees * Mathf.Deg2Rad;
		float sin = Mathf.Sin(radians);
		float cos = Mathf.Cos(radians);
		
		float tx = v.x;
		float ty = v.y;
		
		// The standard rotation matrix; for example, (1,0) at 90 degrees gives about (0,1).
		return new Vector2(cos * tx - sin * ty, sin * tx + cos * ty);
	}
}
