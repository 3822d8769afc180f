namespace BririBex
{
    /// <summary>
    /// Gives the text an open alert shows again each frame.
    /// </summary>
    public delegate string GetTextDelegate();
}
