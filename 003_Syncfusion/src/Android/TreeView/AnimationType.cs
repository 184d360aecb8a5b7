namespace Syncfusion.Android.TreeView
{
    /// <summary>
    /// How a row comes into place when a node expands or collapses: the toggled node's child rows scroll in by
    /// fading in, the rows below it are inserted by moving from their old place.
    /// </summary>
    internal enum AnimationType
    {
        None,
        Scroll,
        Insert,
        Move = Insert,
        Fade = Scroll
    }
}
