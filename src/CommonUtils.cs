/*
 * Helpers that turn a delimited string into a vector and draw a four-cornered outline as debug
 * lines.
 */
using UnityEngine;
using System;
using System.Globalization;

public static class CommonUtils
{
	public static Vector3 networkStringToVector3(string value, char messageSeparator)
	{
		Vector3 result = Vector3.zero;

		// Extract message into x, y, z
		var message = value.Split(messageSeparator);
		// Requires exactly three parts; commas are not converted here, so "1,5" fails to parse.
		if (message.Length != 3)
		{
			throw new Exception("You received a stupid surface");
		}
		result.x = float.Parse(message[0], CultureInfo.InvariantCulture);
		result.y = float.Parse(message[1], CultureInfo.InvariantCulture);
		result.z = float.Parse(message[2], CultureInfo.InvariantCulture);
		return result;
	}

	/// <summary>
	/// Draws A to B to C to D and back to A.
	/// </summary>
	public static void drawSurface(Vector3 A, Vector3 B, Vector3 C, Vector3 D, Color color)
	{
		Debug.DrawLine(A, B, color);
		Debug.DrawLine(B, C, color);
		Debug.DrawLine(C, D, color);
		Debug.DrawLine(D, A, color);
	}
}
