namespace MyXPButton
{
    /// <summary>
    /// Holder class for the nested enums; its name stands as spelled. BtnShape counts on Rectangle
    /// being 0 so that a zero value means Rectangle. XPStyle pins Default at 0 and Blue at 1, so
    /// OliveGreen is 2, Silver is 3, FadeBitton is 4 and Normal is 5. Reordering members changes
    /// stored values.
    /// </summary>
    public class emunType
    {
        #region Specifies the shape of the button

        /// <summary>
        /// Specifies the shape of the button
        /// </summary>
        public enum BtnShape
        {
            /// <summary>
            /// The control has a rectangle shape
            /// </summary>
            Rectangle = 0,

            /// <summary>
            /// The control has an ellipse shape
            /// </summary>
            Ellipse,
        }

        #endregion

        #region Specifies the XP color style

        /// <summary>
        /// Specifies the XP color style
        /// </summary>
        public enum XPStyle
        {
            /// <summary>
            /// Default style
            /// </summary>
            Default = 0,

            /// <summary>
            /// Blue style
            /// </summary>
            Blue = 1,

            /// <summary>
            /// Olive style
            /// </summary>
            OliveGreen,

            /// <summary>
            /// Silver style
            /// </summary>
            Silver,

            /// <summary>
            /// Fading flat style (the name stands as spelled)
            /// </summary>
            FadeBitton,

            /// <summary>
            /// Normal system button style
            /// </summary>
            Normal
        }

        #endregion
    }
}
