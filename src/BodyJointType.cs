/// <summary>
/// Lists all the joints a human body has
/// </summary>
public enum BodyJointType
{
    /// <summary>
    /// Member names are the keys matched in body messages, so renaming one breaks parsing of that
    /// joint.
    /// </summary>
    head = 0,
    neck,
    spineShoulder,
    spineMid,
    spineBase,
    leftShoulder,
    leftElbow,
    leftWrist,
    leftHand,
    leftThumb,
    leftHandTip,
    leftHip,
    leftKnee,
    leftAnkle,
    leftFoot,
    rightShoulder,
    rightElbow,
    rightWrist,
    rightHand,
    rightThumb,
    rightHandTip,
    rightHip,
    rightKnee,
    rightAnkle,
    rightFoot
}
