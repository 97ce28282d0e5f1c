namespace MagicTT
{
    using System;

    /// <summary>
    /// This exception indicates a recognized error condition
    /// that should be displayed to the user and the program
    /// safely exited.
    /// </summary>
    public class MagicTTException : Exception
    {
        /// <summary>
        /// Carries a message meant to be shown to the user before the program exits.
        /// </summary>
        public MagicTTException(string message)
            : base(message)
        {
        }
    }
}
