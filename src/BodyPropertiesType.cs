/// <summary>
/// List all the properties that we can find inside the body, and that
/// we are interested in.
/// IMPLEMENTATION NOTE: Do not reorder the items of this enum. This is a bad bad bad practice
/// but since it's been a long time, I will leave this notice here for future developers that
/// might modify this file.
/// </summary>
public enum BodyPropertiesType
{
    /// <summary>
    /// Names are matched against message keys; the note above also forbids reordering.
    /// </summary>
    UID,
    HandLeftState,
    HandLeftConfidence,
    HandRightState,
    HandRightConfidence
}
