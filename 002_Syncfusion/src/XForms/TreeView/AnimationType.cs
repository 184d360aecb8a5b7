namespace Syncfusion.XForms.TreeView
{
    /// <summary>
    /// The type of animation to be used when bringing a node into view.
    /// </summary>
    internal enum AnimationType
    {
        /// <summary>
        /// No animation.
        /// </summary>
        None,

        /// <summary>
        /// Opacity will be faded in.
        /// </summary>
        FadeIn,

        /// <summary>
        /// Scale will be transformed.
        /// </summary>
        Transform
    }
}
