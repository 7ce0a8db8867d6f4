using System.ComponentModel; 
using System.Drawing;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms; 
using System.Security.Cryptography;

namespace HJControlLibrary.MyTabControl
{
	/// <summary>
	/// 自定义面板控件
	/// </summary>
	public partial class MyPanel:Panel  
	{
        /// <summary>
        /// Only the designer-created Container is held here; components added to it are disposed
        /// along with this panel.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private string text = "";

        /// <summary>
        /// 自定义面板控件申明
        /// </summary>
        /// <param name="container">容器类</param>
        public MyPanel(IContainer container)
		{
            // The panel adds itself to the supplied container before initialization, so the owner
            // disposes it. This constructor calls initVars but not SetStyle.
            container.Add(this);
            InitializeComponent();

            initVars();
        } 


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the font and brush assigned through
			// the properties are left to the caller.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
        }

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

        #region 自定义面板控件属性

        Font font;
        Brush brushe;
        Point textLocation;

        /// <summary>
        /// 标题位置
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("标题位置")]
        public Point TextLocation
        {
            get { return textLocation; }
            set
            {
                textLocation = value;
                // Invalidate marks the panel dirty and Update forces the repaint at once, so a
                // changed caption shows without waiting for the message loop.
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// 字色笔刷
        /// </summary>
        [DescriptionAttribute("字色笔刷")]
        [BrowsableAttribute(true)]
        public Brush Brushe
        {
            get { return brushe; }
            set
            {
                brushe = value;
                this.Invalidate();
                this.Update();
            }
        }
        
        /// <summary>
        /// 标题
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("标题")]
        public string Text
        {
            set
            {
                text = value;
                this.Invalidate();
                this.Update();
            }
            get { return text; }
        }

        /// <summary>
        /// 设置字体
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("设置字体")]
        public Font TextFont
        {
            get { return font; }
            set
            {
                font = value;
                this.Invalidate();
                this.Update();
            }
        }
        #endregion

        #region MyPanel

        /// <summary>
        /// MyPanel
        /// </summary>
        public MyPanel()
        {
            InitializeComponent();

            initVars();

            // UserPaint with AllPaintingInWmPaint and DoubleBuffer draws the caption off-screen to
            // avoid flicker, and ResizeRedraw repaints it when the size changes.
            SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
            // The panel never takes focus, so it only shows the caption and does not join tab
            // navigation.
            SetStyle(ControlStyles.Selectable, false);
        }

        #endregion

        #region override OnPaint

        /// <summary>
        /// 重写OnPaint
        /// </summary>
        /// <param name="e">参数</param>
		protected override void OnPaint(PaintEventArgs e)
		{
            // The caption is drawn before base painting, and DrawString needs font and brushe set,
            // so both must hold values before the first paint.
            e.Graphics.DrawString(text, font, brushe, textLocation);
            base.OnPaint(e);
        }

        #endregion
    }
}
