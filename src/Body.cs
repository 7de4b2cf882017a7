/*
 * Parses a text packet into named joint positions and string properties of a tracked body, each
 * held in a dictionary keyed by enum value. The parsing constructor splits the packet into
 * key=value segments and routes each key by exact, case-sensitive enum name. Joint values are
 * turned into vectors, while property values are stored as raw text. Unmatched keys are ignored.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Body
{
    // Joints belonging to the human body
    private Dictionary<BodyJointType, Vector3> _joints;

    // Other body info (like the user id)
    private Dictionary<BodyPropertiesType, string> _properties;

    public Body()
    {
        _start();
    }

    public Body(string pdu)
    {
        _start();

        // Later segments with the same key overwrite earlier ones, so the last value wins.
        var messages = pdu.Split(MessageSeparators.L2);

        // Process each message.
        foreach (var message in messages)
        {
            var subset = message.Split(MessageSeparators.SET);
            // Segments with no '=' or more than one are skipped without error.
            if (subset.Length == 2)
            {
                // Check if the subset belongs to the properties type.
                if (System.Enum.IsDefined(typeof(BodyPropertiesType), subset[0]))
                {
                    _properties[(BodyPropertiesType)System.Enum.Parse(typeof(BodyPropertiesType), subset[0])] = subset[1];
                }

                // Check if the subset belongs to the joint type.
                if (System.Enum.IsDefined(typeof(BodyJointType), subset[0]))
                {
                    // For example, "head=0,5:1:2" stores head at (0.5, 1, 2), because commas are
                    // read as decimal points.
                    _joints[(BodyJointType)System.Enum.Parse(typeof(BodyJointType), subset[0])] = _convertBodyJointStringToVector3(subset[1]);
                }
            }
        }
    }

    public Dictionary<BodyJointType, Vector3> Joints
    {
        get
        {
            return _joints;
        }
    }

    public Dictionary<BodyPropertiesType, string> Properties
    {
        get
        {
            return _properties;
        }
    }

    private void _start()
    {
        _joints = new Dictionary<BodyJointType, Vector3>();
        _properties = new Dictionary<BodyPropertiesType, string>();
    }

    private static Vector3 _convertBodyJointStringToVector3(string strJoint)
    {
        // Throws if fewer than three ':'-separated parts exist or a part is not a number; parts
        // beyond the third are ignored.
        string[] jointPositionStrings = strJoint.Split(MessageSeparators.L3);
        return new Vector3(
            float.Parse(jointPositionStrings[0].Replace(',', '.'), CultureInfo.InvariantCulture),
            float.Parse(jointPositionStrings[1].Replace(',', '.'), CultureInfo.InvariantCulture),
            float.Parse(jointPositionStrings[2].Replace(',', '.'), CultureInfo.InvariantCulture));
    }
}
