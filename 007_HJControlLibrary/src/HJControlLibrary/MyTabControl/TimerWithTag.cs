using System.ComponentModel;

namespace HJControlLibrary.MyTabControl
{
    public class TimerWithTag : System.Windows.Forms.Timer
    {
        private IContainer components = null;

        /// <summary>
        /// A public field carries any caller object with the timer, so a tick handler can tell
        /// which item the timer belongs to.
        /// </summary>
        public object Tag;

        #region TimerWithTag
        /// <summary>
        /// TimerWithTag
        /// </summary>
        /// <param name="container">IContainer</param>
        public TimerWithTag(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // The timer is added to the supplied container first, so it is disposed with its
            // owner.
            InitializeComponent();

        }
        /// <summary>
        /// TimerWithTag
        /// </summary>
        public TimerWithTag()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();

        }
        #endregion


    

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the inner container is disposed; the object in Tag is left to its owner.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
