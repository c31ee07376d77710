using System;

namespace zalnerix.Model.CustomEvents
{
    /// <summary>
    /// Event Args for application errors
    /// </summary>
    public class ApplicationErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the error message
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationErrorEventArgs" /> class.
        /// </summary>
        /// <param name="errorMsg">The error MSG.</param>
        public ApplicationErrorEventArgs(string errorMsg)
        {
            // The message is stored as passed, with no null or empty check, so handlers may
            // receive either.
            ErrorMsg = errorMsg;
        }
    }
}
