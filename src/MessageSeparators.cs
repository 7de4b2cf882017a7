/// <summary>
/// Delimiter characters for the text messages, named by level, plus the key-value sign.
/// </summary>
public static class MessageSeparators
{
    public const char L0 = '$';
    public const char L1 = '#';
    public const char L2 = '/';
    public const char L3 = ':';
    public const char SET = '=';
}
