/*
 * Wraps a ColorDialog opened in full mode and preset to a given colour; callers call ShowDialog,
 * read PrimaryColor, then Dispose.
 */
using System.Drawing;
using System.Windows.Forms;

namespace X.Projects.GWP.Drawing
{
    /// <summary>
    /// Picks a colour, starting from the one given.
    /// </summary>
    public class AdobeColorPicker
    {
        #region Fields
        private ColorDialog _Dialog;
        #endregion

        #region Constructors
        public AdobeColorPicker(Color color)
        {
            _Dialog = new ColorDialog();
            // Opens with the custom-colour section already expanded.
            _Dialog.FullOpen = true;
            _Dialog.Color = color;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The colour picked.
        /// </summary>
        public Color PrimaryColor
        {
            // Reads the dialog's current colour, so before ShowDialog it gives the colour passed
            // to the constructor.
            get { return _Dialog.Color; }
        }
        #endregion

        #region Methods
        public DialogResult ShowDialog()
        {
            return _Dialog.ShowDialog();
        }

        public void Dispose()
        {
            _Dialog.Dispose();
        }
        #endregion
    }
}
