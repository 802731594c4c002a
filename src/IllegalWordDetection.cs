/// <summary>
/// Masks the words of its list in a text, one mask per character.
/// </summary>
public class IllegalWordDetection
{
    private static readonly string[] m_words = { "fuck", "shit", "bitch", "傻逼", "操你" };

    public static string Filter(string text, string mask)
    {
        foreach (string word in m_words)
        {
            string masked = string.Empty;
            for (int i = 0; i < word.Length; i++)
            {
                masked += mask;
            }
            text = text.Replace(word, masked);
        }
        return text;
    }
}
