using System;
using System.Linq;

namespace ElleRen.Core.Importing.Database {
    /// <summary>
    /// Event arguments that carry information about progress in time-spanning operation.
    /// </summary>
    public class ProgressEventArgs : EventArgs {

        #region Properties

        /// <summary>
        /// Not checked: values outside 0 to 1 are passed on as given.
        /// </summary>
        float progress;
        /// <summary>
        /// Gets the value of the progress from <c>0</c> to <c>1</c>.
        /// </summary>
        public float Progress {
            get { return progress; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="progress">The current progress.</param>
        public ProgressEventArgs(float progress) {
            this.progress = progress;
        }
        #endregion
    }
}
