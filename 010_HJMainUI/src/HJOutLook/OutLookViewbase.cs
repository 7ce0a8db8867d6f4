/*
 * A form used as a view inside a section that also observes an IOutLookSubject. SetParent embeds
 * it as a borderless child of a host control, shows it and raises ViewActivedChanged, with true on
 * the first raise and false afterwards. The Start...Working methods disable the view's label
 * controller and open a progress bar of a given kind. StopWorking re-enables the controller and
 * closes the bar, and a progress-bar timeout also runs StopWorking.
 */
using System;
using HJMainUI;
using HJMainUI.HJControls;
using HJCommon.DataAccess;
using HJMainUI.Pattens;

namespace HJMainUI.HJOutLook
{
	/// <summary>
	/// OutLookViewbase 的摘要说明。
	/// </summary>
	public class OutLookViewbase :FrmMainBase,IOutLookObserver
	{
		private SectionActivedChangedEventHandler viewActivedChanged;
		/// <summary>
		/// Set-only and only stored here; subclasses decide whether to use it.
		/// </summary>
		private IOutLookSubject subject;
		private OutLookSection section;
     
		public OutLookViewbase()
		{

		}

		//子类只可调用重写此方法
		public event SectionActivedChangedEventHandler ViewActivedChanged
		{
			add
			{
				viewActivedChanged += value;
			}
			remove
			{
				viewActivedChanged -= value;
			}
		}

		
		#region  属性

		/// <summary>
		/// Goes from 0 to 1 on the first raise with a subscriber, so only that call passes true.
		/// </summary>
		private int activeNumber = 0;//声明为重复调用，通过判断为了触发事件通知。
		
		
		#region 实现IOutLookObserver接口

		public virtual IOutLookSubject Subject
		{
			set
			{
				subject = value;
			}
		}

	    #endregion

		/// <summary>
		/// Does nothing by default; subclasses override it to handle commands.
		/// </summary>
		public virtual void Execute(string commandArg)
		{
			
		}
		#endregion

		/// <summary>
		/// 和Section操作用，防止跳转
		/// </summary>
		public OutLookSection Section
		{
			get
			{
				return section;
			}
			set
			{
				section = value;
			}
		}
		private string caption = "";
		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		private OutlookViewLabelController viewLabelController;
		public OutlookViewLabelController ViewLabelController
		{
			get
			{
				return viewLabelController;
			}
			set
			{
				viewLabelController = value;
				// Sets the controller's back-reference to this view, so a null value fails here.
				viewLabelController.OutLookView = this;
			}
		}

        #region 重载虚方法

		//视图视为窗体，放入父容器
		public void SetParent(System.Windows.Forms.Control parent)
		{
			// Each call takes the section from the main explorer bar's ActiveSection, replacing
			// any value set earlier through the Section property.
			section = MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection;
			// The view is embedded only once; later calls just show it, bring it to the front and
			// raise the event again.
			if (!parent.Contains(this))
			{
				this.Dock = System.Windows.Forms.DockStyle.Fill;
				// A Form must stop being top-level before it can be added to another control's
				// Controls collection.
				this.TopLevel = false;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				parent.Controls.Add(this);
			}
			this.Show();
			this.BringToFront();
			this.OnViewActivedChanged();

		}

		/// <summary>
		/// 重载通知事件调用
		/// </summary>
		public virtual void OnViewActivedChanged()
		{
			if (viewActivedChanged != null)
			{
				if (activeNumber == 0)
				{
					activeNumber++;
					viewActivedChanged(true);
				}
				else
					viewActivedChanged(false);
			}
		}

		//开启进度条工作状态
		public void StartWorking(string workName,int timeOut)
		{
			// The label controller stays disabled until StopWorking, which each progress variant
			// pairs with.
			if (viewLabelController != null)
				viewLabelController.Enabled = false;

			this.OpenPrograssBar(workName,timeOut,false);
		}

		//删除进度
		public void StartDeleteWorking(int timeOut)
		{
			if (viewLabelController != null)
				viewLabelController.Enabled = false;

			this.OpenDeletePrograssBar(timeOut,false);
		}
		//保存进度
		public void StartSaveWorking(int timeOut)
		{
			if (viewLabelController != null)
				viewLabelController.Enabled = false;

			this.OpenSavePrograssBar(timeOut);
		}
		//加载进度
		public void StartDownLoadWorking(int timeOut)
		{
			if (viewLabelController != null)
				viewLabelController.Enabled = false;

			this.OpenDownLoadPrograssBar(timeOut);
		}

		//关闭进度条工作状态和时间超时
		public virtual void StopWorking()
		{
			if (viewLabelController != null)
				viewLabelController.Enabled = true;

			this.ClosePrograssBar();
		}

		/// <summary>
		/// A timeout ends the work through StopWorking, so the label controller is re-enabled even
		/// if the work never reports completion.
		/// </summary>
		protected override void AfterPrograssBarTimeOut()
		{
			this.StopWorking();
		}
		#endregion
	}
}
