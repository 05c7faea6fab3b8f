// Stand-in for the program's string decoder, which the first commit does not hold. It returns a
// hidden string in its stored form (the bytes read as UTF-16) and recovers no text.
internal static class TextDecoder
{
    internal static string Decode(byte[] data)
    {
        return System.Text.Encoding.Unicode.GetString(data);
    }
}
