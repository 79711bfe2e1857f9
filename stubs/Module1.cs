// Stand-in for the program's hidden-string decoder: decodes nothing, returns the hidden string as it stands.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
