/*
 * A ready-made 'next' button. Once the control is created, it takes a fixed caption and an image
 * from the resource manager, placed on the right and centered vertically.
 */
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

using Resource.CalmeVan;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 系统主窗体的功能按钮(下一条)
    /// </summary>
    public class HJNextButton : HJBaseButton
    {
        #region 成员变量

        private System.ComponentModel.Container components = null;

        #endregion

        #region 方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public HJNextButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        protected override void OnCreateControl()
        {
            // These values are applied after the base call, so any caption or image alignment
            // assigned before the control was created is replaced.
            base.OnCreateControl();

            this.Text = "下一条";
            this.Appearance.Image = HJResourceManager.Instance.GetBitmap("bindingNavigatorMoveNextItem.Image.png");
            this.Appearance.ImageVAlign = VAlign.Middle;
            this.Appearance.ImageHAlign = HAlign.Right;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // 清理
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器生成的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        } 

        #endregion
    }
}
