/*
 * A font-size combo box that, when created at run time, fills its list with ten fixed point sizes
 * and then puts a header entry at index 0, leaving eleven items.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJFontSizeComBox 的摘要说明。
	/// </summary>
    public class HJFontSizeComBox : HJComBox
    {
        private System.ComponentModel.Container components = null;

        public HJFontSizeComBox()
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                string[] strSizes = { "8", "9", "10", "11", "12", "14", "16", "18", "22", "24" };
                for (int intCounter = 0; intCounter < strSizes.Length; intCounter++)
                {
                    this.Items.Add((object)strSizes[intCounter], strSizes[intCounter]);
                }
                // The header entry carries the value "12", the same as the twelve-point entry, so
                // choosing either gives the same value. It is inserted after the loop so that it
                // comes first.
                this.Items.Insert(0, (object)"12", "字号");
            }
        }

    }
}
