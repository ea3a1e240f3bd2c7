/*
 * Picture box of fixed 412 by 288 pixel size that derives, once in its constructor, the pixel
 * geometry of a gate's inner opening from a 41 pixel leg and top bar. It exposes those values
 * through read-only properties hidden from the designer's property grid.
 */
namespace SyriLin.Controls
{
    using System.Drawing;

    using System.Windows.Forms;

    internal class GateCtrl : PictureBox
    {
        public GateCtrl()
        {
            InitializeComponent();
            // Size is set before the derived fields because they read Height and Width; later
            // resizes do not update them.
            this.Size = new System.Drawing.Size(412, 288);
            _GateLegWidth = 41;
            _GateTopWidth = 41;
            // With 288 high and a 41 top: (288 - 41) + 5 = 252; the width is 412 - 2 * 41 = 330,
            // with the opening starting at (41, 41).
            _InnerHeight = (Height - _GateTopWidth) + 5;
            _InnerWidth = Width - (2 * _GateLegWidth);
            _InnerTop = _GateTopWidth;
            _InnerLeft = _GateLegWidth;
        }

        #region Private Members
        int _GateLegWidth;
        int _GateTopWidth;
        int _InnerHeight;
        int _InnerLeft;
        int _InnerTop;
        int _InnerWidth;
        private System.Windows.Forms.ImageList AssemblyTypes;
        private System.ComponentModel.IContainer components;
        #endregion Private Members

        #region Public properties

        [System.ComponentModel.Browsable(false)]
        public int GateHeight
        {
            get { return _InnerHeight; }
        }

        [System.ComponentModel.Browsable(false)]
        public int GateLeft
        {
            get { return _InnerLeft; }
        }

        [System.ComponentModel.Browsable(false)]
        public int GateTop
        {
            get { return _InnerTop; }
        }

        [System.ComponentModel.Browsable(false)]
        public int GateWidth
        {
            get { return _InnerWidth; }
        }

        [System.ComponentModel.Browsable(false)]
        public int LegWidth
        {
            get { return _GateLegWidth; }
        }

        [System.ComponentModel.Browsable(false)]
        public int TopWidth
        {
            get { return _GateTopWidth; }
        }
        #endregion Public properties

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AssemblyTypes = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // AssemblyTypes
            // 
            this.AssemblyTypes.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.AssemblyTypes.ImageSize = new System.Drawing.Size(16, 16);
            this.AssemblyTypes.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // GateCtrl
            // 
            
                this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the container holding the image list before the base picture box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)                
                    components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
    }
}
