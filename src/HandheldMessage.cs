/*
 * Holds the latest state reported by a handheld device: hand, click, reset and an attitude
 * quaternion. Each Update call parses one text message of key=value segments separated by '/', and
 * replaces fields only for keys it finds. Hand, click and reset keep their previous values when
 * absent. Before any Update, Hand reads Left, the enum's zero default.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Net.Sockets;

/// <summary>
/// HandheldMessage describes a message that has the form
/// 
/// user=jdoe/hand=left or right/click=true or false/a.x=0.000,a.y=0.000,a.z=0.000,a.w=0.000
/// a stands for attitude
/// 
/// </summary>
public class HandheldMessage
{
	private HandType _hand;
	private bool _click;
	private bool _reset;
	private Quaternion _rotation;

	public HandheldMessage()
	{
		_click = false;
		_reset = false;
		_rotation = Quaternion.identity;
	}

	public HandType Hand
	{
		get
		{
			return _hand;
		}
	}

	public bool Click
	{
		get
		{
			return _click;
		}
	}

	public bool Reset
	{
		get
		{
			return _reset;
		}
	}

	public Quaternion Attitude
	{
		get
		{
			return _rotation;
		}
	}

	public void Update(string udpMessage)
	{
        var messages = udpMessage.Split(MessageSeparators.L2);
        // The attitude restarts from identity on every call, so a missing component takes its
        // identity value, not the previous reading.
        var quaternion = Quaternion.identity;

        foreach (var message in messages )
        {
			var subset = message.Split(MessageSeparators.SET);
			if (subset.Length != 2)
			{
				continue;
			}

			if (subset[0] == "hand")
			{
				// Matching is exact and case-sensitive; "right" or "left" gives Unknown.
				if (subset[1] == "Right")
				{
					_hand = HandType.Right;
				}
                else if (subset[1] == "Left")
				{
					_hand = HandType.Left;

                } else
                {
                    _hand = HandType.Unknown;
                }
			}
			else if (subset[0] == "click")
			{
				bool click;
				// An unparseable boolean leaves the previous click state unchanged.
				if (bool.TryParse(subset[1], out click))
				{
					_click = click;
				}
            }
			else if (subset[0] == "reset")
			{
				bool reset;
				if (bool.TryParse(subset[1], out reset))
				{
					_reset = reset;
				}
			}
			else if (subset[0] == "a.x")
			{
				quaternion.x = parseComponent(subset[1], quaternion.x);
			}
			else if (subset[0] == "a.y")
			{
				quaternion.y = parseComponent(subset[1], quaternion.y);
			}
			else if (subset[0] == "a.z")
			{
				quaternion.z = parseComponent(subset[1], quaternion.z);
			}
			else if (subset[0] == "a.w")
			{
				quaternion.w = parseComponent(subset[1], quaternion.w);
			}
		}

		_rotation = quaternion;
	}

	/// <summary>
	/// Reads "0,25" as 0.25 by converting commas to points; on failure the passed-in current value
	/// is kept.
	/// </summary>
	private static float parseComponent(string text, float fallback)
	{
		float value;
		if (float.TryParse(text.Replace(',', '.'), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return fallback;
	}
}
