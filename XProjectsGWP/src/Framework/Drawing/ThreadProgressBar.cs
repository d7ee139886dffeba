using System;
using System.Windows.Forms;

namespace X.Framework.Drawing
{
    /// <summary>
    /// A progress bar that worker threads drive: each call marshals itself onto the UI thread.
    /// </summary>
    public class ThreadProgressBar : ProgressBar
    {
        #region Delegates
        private delegate void ValueHandler(int value);
        #endregion

        #region Methods
        /// <summary>
        /// Starts the bar again at 0 with the given maximum.
        /// </summary>
        public void Initialize(int max)
        {
            if (InvokeRequired)
            {
                Invoke(new ValueHandler(Initialize), max);
                return;
            }

            Minimum = 0;
            Maximum = Math.Max(max, 1);
            Value = 0;
        }

        /// <summary>
        /// Moves the bar to the value, held within its range.
        /// </summary>
        public void PerformProgress(int value)
        {
            if (InvokeRequired)
            {
                Invoke(new ValueHandler(PerformProgress), value);
                return;
            }

            Value = Math.Max(Minimum, Math.Min(value, Maximum));
        }

        public void Clear()
        {
            PerformProgress(0);
        }
        #endregion
    }
}
