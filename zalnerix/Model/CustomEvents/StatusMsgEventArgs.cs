using System;
using zalnerix.Model.Enum;

namespace zalnerix.Model.CustomEvents
{
    /// <summary>
    /// Carries a file-operation status together with the color to show it in, so the receiver does
    /// not pick the color itself.
    /// </summary>
    public class StatusMsgEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public StatusFileOperationEnum Status { get; set; }

        /// <summary>
        /// Gets or sets the color of the status.
        /// </summary>
        /// <value>
        /// The color of the status.
        /// </value>
        public System.Drawing.Color StatusColor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusMsgEventArgs"/> class.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="statusColor">Color of the status.</param>
        public StatusMsgEventArgs(StatusFileOperationEnum status, System.Drawing.Color statusColor)
        {
            // Both values are stored unchanged, and any color is accepted.
            Status = status;
            StatusColor = statusColor;

        }
    }
}
