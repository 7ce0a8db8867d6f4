/*
 * A feedback label that pairs a message with a success or failure image. The overloads taking a
 * FeedBackState pick the bitmap from the resource manager, record the state in BackState, and pass
 * on to the image overloads. Those set AwokeImage and then either plain Text or a resource-based
 * text through SetText. Only the plain-text state overload also changes the text colour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resource.CalmeVan;
namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJFeedBackLabel 的摘要说明。
	/// </summary>
	public class HJFeedBackLabel : HJAwokeLabel
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as Failure and changes only through the FeedBackState overloads, so calls that
		/// pass an image directly leave it at its last value.
		/// </summary>
		private FeedBackState _backState = FeedBackState.Failure;
		public FeedBackState BackState
		{
			get{return _backState;}
		}

		public HJFeedBackLabel()
		{
			InitializeComponent();

			// Clears FrontText whenever the base label left it as anything other than an empty
			// string.
			if (this.FrontText != "")
			{
				this.FrontText = "";
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

        /// <summary>
		/// 设置成功或失败的文字，同时显示相应的图片。
        /// </summary>
        /// <param name="awokeImage">自定义图片</param>
        /// <param name="resourceName">自定义资源文件名称（失败或成功的提示）</param>
        /// <param name="parms">资源具体参数</param>
        public void SetTextWithImage(Image awokeImage, string resourceName ,params string[] parms)
        {
            // Neither image overload touches BackState or ForeColor; the resource name and
            // parameters go straight to SetText.
            this.AwokeImage = awokeImage;
            this.SetText(resourceName, parms);
        }

        /// <summary>
        /// 设置成功或失败的文字，同时显示相应的图片。
        /// </summary>
        /// <param name="awokeImage">自定义图片</param>
        /// <param name="feedBackInfor">失败或成功的提示信息</param>
        public void SetTextWithImage(Image awokeImage, string feedBackInfor)
        {
            this.AwokeImage = awokeImage;
            this.Text = feedBackInfor;
        }

        /// <summary>
        /// 设置成功或失败的文字，同时显示相应的图片。
        /// </summary>
        /// <param name="state">成功或失败状态的标志</param>
        /// <param name="resourceName">自定义资源文件名称（失败或成功的提示）</param>
        /// <param name="parms">资源具体参数</param>
        public void SetTextWithImage(FeedBackState state, string resourceName, params string[] parms)
        {
            // If state is neither Success nor Failure, image stays null, AwokeImage is set to null
            // and BackState keeps its previous value.
            Image image = null;
            if(state == FeedBackState.Success)
            {
                image = HJResourceManager.Instance.GetBitmap("smallsuccess.gif");
                _backState = FeedBackState.Success;
            }
            if(state == FeedBackState.Failure)
            {
                image = HJResourceManager.Instance.GetBitmap("smallfail.gif");
                _backState = FeedBackState.Failure;
            }
            this.SetTextWithImage(image, resourceName, parms);
        }

        /// <summary>
        /// 设置成功或失败的文字，（若成功，则设置蓝色，否则设置红色），同时显示相应的图片。
        /// </summary>
        /// <param name="state">成功或失败状态的标志</param>
        /// <param name="feedBackInfor">失败或成功的提示信息</param>
        public void SetTextWithImage(FeedBackState state, string feedBackInfor)
        {
            Image image = null;
            if (state == FeedBackState.Success)
            {
                // ForeColor is not reset elsewhere in this class, so later calls through the other
                // overloads keep the last colour set here.
                this.ForeColor = Color.FromArgb(17,68,157);
                image = HJResourceManager.Instance.GetBitmap("smallsuccess.gif");
                _backState = FeedBackState.Success;
            }
            if (state == FeedBackState.Failure)
            {
                this.ForeColor = Color.FromArgb(241, 90, 34);
                image = HJResourceManager.Instance.GetBitmap("smallfail.gif");
                _backState = FeedBackState.Failure;
            }
            this.SetTextWithImage(image, feedBackInfor);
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
	}
}
