/*
 * A group box that applies the shared group-box theme on first creation. This covers border
 * colours and style for the frame, a gradient and border for the content area, and colours for the
 * header. All of it is skipped when DefaultProperty is cleared before creation. Reset hands the
 * whole box to ControlCommandCenter's ResetText.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJGroupBox 的摘要说明。
	/// </summary>
    public class HJGroupBox : UltraGroupBox
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Read only in OnCreateControl, so changing it afterwards leaves the applied appearance
        /// untouched.
        /// </summary>
        private bool _defaultProperty = true;

        public HJGroupBox()
        {
            InitializeComponent();

        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 重置控件。
        /// </summary>
        public void Reset()
        {
            // Passes the box itself to ControlCommandCenter.ResetText instead of calling the
            // control's own ResetText, as the date picker does.
            CommonClass.ControlCommandCenter.Instance.ResetText(this);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // SupportThemes
            // 不支持系统的控件样式（若设为支持，则无法设置单个控件的样式）
            this.SupportThemes = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl ();
            
            if (_defaultProperty)
            {
                // Appearance
                Infragistics.Win.Appearance defaultAppearance = new Infragistics.Win.Appearance();
                // Each Appearance object is created per instance, so styling one group box never
                // alters another's appearance objects.
                defaultAppearance.BorderColor = SystemThemes.GroupBoxStyle.BORDERBORDERCOLOR;
                defaultAppearance.BorderColor3DBase = SystemThemes.GroupBoxStyle.BORDERBORDERCOLOR3DBASE;
                this.Appearance = defaultAppearance;
                // BorderStyle
                this.BorderStyle = SystemThemes.GroupBoxStyle.BORDERSTYLE;
                // ContentAreaAppearance
                Infragistics.Win.Appearance contentAppearance = new Infragistics.Win.Appearance();
                // The content area gets its own border colours besides the frame's, both taken
                // from SystemThemes.GroupBoxStyle.
                contentAppearance.BackColor = SystemThemes.GroupBoxStyle.CONTENTBACKCOLOR;
                contentAppearance.BackColor2 = SystemThemes.GroupBoxStyle.CONTENTBACKCOLOR2;
                contentAppearance.BackGradientStyle = SystemThemes.GroupBoxStyle.BACKGRADIENTSTYLE;
                contentAppearance.BorderColor = SystemThemes.GroupBoxStyle.CONTENTBORDERCOLOR;
                contentAppearance.BorderColor3DBase = SystemThemes.GroupBoxStyle.CONTENTBORDERCOLOR3DBASE;
                this.ContentAreaAppearance = contentAppearance;
                // HeaderAppearance
                Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
                headerAppearance.BackColor =SystemThemes.GroupBoxStyle.HEADERBACKCOLOR ;
                headerAppearance.BackColor2 = SystemThemes.GroupBoxStyle.HEADERBACKCOLOR2;
                this.HeaderAppearance = headerAppearance;
            }

        }

        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set { _defaultProperty = value; }
        }
    }
}
