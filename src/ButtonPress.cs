namespace Chalked
{
    /// <summary>
    /// Values of the button fields that ControlReader fills in.
    /// </summary>
    public enum ButtonPress
    {
        /// <summary>
        /// The button was pressed on this frame.
        /// </summary>
        PRESSED = 1
    }
}
