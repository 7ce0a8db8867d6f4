/*
 * Hosts the WebBrowser ActiveX control, supplies MSHTML host callbacks and turns page events into
 * .NET events. After every DocumentComplete, InitWEBEVENTs attaches click, mouse-down and key-down
 * handlers to the document. Each handler is an InteropEventClass whose dispatch-id-0 method passes
 * window.event to a private delegate and returns its returnValue, which OnClick sets to false to
 * cancel reported link and image clicks. The IDocHostUIHandler methods answer MSHTML by throwing
 * COMException with HRESULT 0 (handled) or 1 (not handled). Setting DocumentText writes the HTML
 * to a uniquely named file under tempfolder and navigates there.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxSHDocVw;
using MsHtmHstInterop;
using HJCommon.Helper;
using System.Diagnostics;
using mshtml;
using HJCommon;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// Webbrowser 的摘要说明。
	/// 设定属性 ImeMode==1 的时候才能输入中文
	/// </summary>
	[Description( "恒聚Webbrowser" )]
	public class HJWebbrowser : AxSHDocVw.AxWebBrowser, IOleClientSite, IDocHostUIHandler
	{
		/// <summary>
		/// Subscribers receive the raw event object; url is the href or src attribute text as
		/// getAttribute returns it, and button is the event's button value as mapped in OnClick or
		/// OnMouseDOWN.
		/// </summary>
		public delegate void DocumentClickLinkHandler( IHTMLEventObj eventobj, string url, MouseButtons button );
		public delegate void DocumentIMGClickHandler( IHTMLEventObj eventobj, string url, MouseButtons button );
		public delegate void DocumentMouseDownHandler( IHTMLEventObj eventobj, MouseButtons button );
		public delegate void DocumentKeyDownHandler( IHTMLEventObj eventobj );
		public delegate void HJDragEventHandler( object e );

		/// <summary>
		/// After a DocumentClickLink or DocumentIMGClick subscriber returns, OnClick sets
		/// returnValue to false, so while a subscriber is attached the browser's default action for
		/// that click, such as following the link, is cancelled.
		/// </summary>
		public event DocumentClickLinkHandler DocumentClickLink;
		public event DocumentIMGClickHandler DocumentIMGClick;
		public event DocumentMouseDownHandler DocumentMouseDown;
		public event DocumentKeyDownHandler DocumentKeyDown;
		
		[DllImport( "User32.dll" )]
		public static extern short GetAsyncKeyState( int vKey );

		private System.ComponentModel.Container components = null;
		private bool _is3DBorder = false; //是否显示3D外观
		private bool _isScroll = false;//是否显示滚动条
		private bool _deleteDocumentFile = true;

		/// <summary>
		/// 指示是否显示webbrowser的右键菜单
		/// </summary>
		private bool canShowContentMenu = true;

		/// <summary>
		/// 是否显示webbrowser的右键菜单
		/// </summary>
		[Description( "是否显示WebBrowser菜单" )]
		[Browsable( true )]
		[DefaultValue( true )]
		public bool CanShowContentMenu
		{
			get
			{
				return canShowContentMenu;
			}
			set
			{
				canShowContentMenu = value;
			}
		}

		/// <summary>
		/// 是否删除加载文档
		/// </summary>
		[Browsable( true )]
		[Description( "是否删除加载文档" )]
		public bool DeleteDocumentFile
		{
			get
			{
				return _deleteDocumentFile;
			}
			set
			{
				_deleteDocumentFile = value;
			}
		}

		/// <summary>
		/// 是否显示3D外观
		/// </summary>
		[Description( "是否显示3D外观" )]
		[DefaultValue( false )]
		public bool Is3DBorder
		{
			get
			{
				return _is3DBorder;
			}
			set
			{
				_is3DBorder = value;
			}
		}

		/// <summary>
		/// 是否显示滚动条
		/// </summary>
		[DefaultValue( false )]
		[Description( "是否显示滚动条" )]
		public bool IsScroll
		{
			get
			{
				return _isScroll;
			}
			set
			{
				_isScroll = value;
			}
		}

		/// <summary>
		/// Passes Missing.Value for the four optional arguments so the ActiveX Navigate uses its
		/// own defaults for flags, target frame, post data and headers.
		/// </summary>
		public void Navigate( string url )
		{
			Object none = System.Reflection.Missing.Value;
			this.Navigate( url, ref none, ref none, ref none, ref none );

		}

		/// <summary>
		/// HTML文档
		/// </summary>
		[Description( "HTML文档" )]
		[Browsable( false )]
		public mshtml.HTMLDocument HTMLDocument
		{
			get
			{
				if( this.Document != null )
				{
					return this.Document as mshtml.HTMLDocument;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Html窗口
		/// </summary>
		[Description( "Html窗口" )]
		[Browsable( false )]
		public mshtml.HTMLWindow2 HtmlWindow
		{
			get
			{
				if( this.Document != null )
				{
					mshtml.HTMLDocument doc = this.Document as mshtml.HTMLDocument;
					return ((DispHTMLDocument)doc).parentWindow as mshtml.HTMLWindow2;
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Calls a global script function of the loaded page by late binding on the window object,
		/// passing parms as its arguments and returning the script's result; with no document it
		/// returns null without calling anything.
		/// </summary>
		public Object InvokeScript( string functionName, params Object[] parms )
		{
			if( HtmlWindow != null )
				return HtmlWindow.GetType().InvokeMember( functionName, System.Reflection.BindingFlags.InvokeMethod, null, HtmlWindow, parms );
			else
				return null;
		}

		public Object InvokeScript( string functionName )
		{
			if( HtmlWindow != null )
				return HtmlWindow.GetType().InvokeMember( functionName, System.Reflection.BindingFlags.InvokeMethod, null, HtmlWindow, null );
			else
				return null;
		}

		private System.Windows.Forms.ContextMenu myContextMenu;
		public System.Windows.Forms.ContextMenu MyContextMenu
		{
			get { return myContextMenu; }
			set { myContextMenu = value; }
		}

		public HJWebbrowser()
		{
			InitializeComponent();

			InitVars();
			InitEvents();
		}
		private void InitVars()
		{
			// Overrides the field's declared default, so a new control suppresses the browser's
			// own context menu and shows MyContextMenu instead until CanShowContentMenu is set to
			// true.
			canShowContentMenu = false;
			this.ImeMode = ImeMode.On;
		}

		private void InitEvents()
		{
			// The three delegates are created once and kept in fields, so the same instances are
			// wrapped again each time InitWEBEVENTs attaches them to a newly loaded document.
			this.DocumentComplete += new DWebBrowserEvents2_DocumentCompleteEventHandler( HJWebbrowser_DocumentComplete );
			onMouseDownInvok = new webBEventHandler( onMouseDown );
			onKeyDownInvok = new webBEventHandler( onKeyDown );
			onClickInvok = new webBEventHandler( onClick );
		}

		#region 拖拽文件到浏览器控件

		[Browsable( true )]
		public event HJDragEventHandler DragDrop;
		public event HJDragEventHandler DragEnter;

		protected override void OnDragDrop( System.Windows.Forms.DragEventArgs e )
		{
			base.OnDragDrop( e );
			if( DragDrop != null && e.Data.GetDataPresent( DataFormats.FileDrop ) )
			{
				Array aData = (Array)e.Data.GetData( DataFormats.FileDrop );
				// Only the first entry of the FileDrop array is passed on; for a drop of three
				// files, subscribers see just the first path.
				this.DragDrop( aData.GetValue( 0 ) );
			}
		}


		protected override void OnDragEnter( System.Windows.Forms.DragEventArgs e )
		{
			// Dragged text is accepted as a copy and its string is raised through DragEnter;
			// dragged files are also accepted as a copy below but raise no DragEnter event.
			if( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;
				if( DragEnter != null )
					DragEnter( e.Data.GetData( DataFormats.Text ).ToString() );
			}
			if( e.Data.GetDataPresent( System.Windows.Forms.DataFormats.FileDrop ) )
				e.Effect = System.Windows.Forms.DragDropEffects.Copy;

			base.OnDragEnter( e );
		}

		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

		#region 自动生成的代码
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion


		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		#region IOleClientSite 成员

		void IOleClientSite.SaveObject()
		{
		}

		void IOleClientSite.GetMoniker( uint dwAssign, uint dwWhichMoniker, object ppmk )
		{
		}

		void IOleClientSite.GetContainer( object ppContainer )
		{
			ppContainer = this;
		}

		void IOleClientSite.ShowObject()
		{
		}

		void IOleClientSite.OnShowWindow( bool fShow )
		{
		}

		void IOleClientSite.RequestNewObjectLayout()
		{
		}
		#endregion

		#region IDocHostUIHandler 成员

		/// <summary>
		/// When canShowContentMenu is false, MyContextMenu (if any) is shown and HRESULT 0 tells
		/// MSHTML the menu was handled, so the browser's own menu stays hidden; otherwise HRESULT 1
		/// lets MSHTML show its default menu.
		/// </summary>
		public void ShowContextMenu( uint unInt, ref MsHtmHstInterop.tagPOINT pPoint, Object pCommandTarget, Object HTMLTagElement )
		{
			if( !canShowContentMenu )
			{
				// pPoint arrives in screen coordinates; PointToClient converts it so Show places
				// MyContextMenu at the cursor relative to this control.
				Point ptAt = new Point( pPoint.x, pPoint.y );
				ptAt = this.PointToClient( ptAt );
				if( MyContextMenu != null )
					MyContextMenu.Show( this, ptAt );

				throw new System.Runtime.InteropServices.COMException( "", 0 );
			}
			else
				throw new System.Runtime.InteropServices.COMException( "", 1 );
		}

		/// <summary>
		/// Both false gives 12, the sum of the 4 and 8 used for the single cases; when both
		/// properties are true no branch runs and dwFlags keeps whatever value it arrived with.
		/// </summary>
		public void GetHostInfo( ref _DOCHOSTUIINFO theHostUIInfo )
		{
			if( _is3DBorder == false && _isScroll == true )
				theHostUIInfo.dwFlags = 4u;
			if( _is3DBorder == true && _isScroll == false )
				theHostUIInfo.dwFlags = 8u;
			if( _is3DBorder == false && _isScroll == false )
				theHostUIInfo.dwFlags = 12u;

		}

		public void ShowUI( uint dwID, MsHtmHstInterop.IOleInPlaceActiveObject pActiveObject, MsHtmHstInterop.IOleCommandTarget pCommandTarget, MsHtmHstInterop.IOleInPlaceFrame pFrame, MsHtmHstInterop.IOleInPlaceUIWindow pDoc )
		{
		}

		public void HideUI()
		{
		}

		public void UpdateUI()
		{
		}

		public void EnableModeless( int fEnable )
		{
			int test = fEnable;

			System.Diagnostics.Trace.WriteLine( "EnableModeless: fEnable= " + test );

		}

		public void OnDocWindowActivate( int fActivate )
		{
		}

		public void OnFrameWindowActivate( int fActivate )
		{
		}

		public void ResizeBorder( ref MsHtmHstInterop.tagRECT prcBorder, MsHtmHstInterop.IOleInPlaceUIWindow pUIWindow, int fFrameWindow )
		{
		}

		/// <summary>
		/// Every message other than 0x100 returns HRESULT 1 so MSHTML handles it normally. For
		/// 0x100, wParam is cut to its low byte. Code 116 (F5) returns HRESULT 0, marking it
		/// handled so the browser does not act on it, but only while canShowContentMenu is true;
		/// all other keys return 1.
		/// </summary>
		public void TranslateAccelerator( ref MsHtmHstInterop.tagMSG lpMsg, ref System.Guid pguidCmdGroup, uint nCmdID )
		{
			if( lpMsg.message != 0x100 )
				throw new System.Runtime.InteropServices.COMException( "", 1 );
			GetAsyncKeyState( 17 );
			lpMsg.wParam = lpMsg.wParam & 255;
			// F5
			if( lpMsg.wParam == 116 && canShowContentMenu )
				throw new System.Runtime.InteropServices.COMException( "", 0 );
			else
				throw new System.Runtime.InteropServices.COMException( "", 1 );
		}

		/// <summary>
		/// Attaches the three page handlers to the current document and stops the page acting as a
		/// drop target. Returns true on success, and false when no document is loaded or when an
		/// assignment throws, which is logged. Assigning the onclick-style properties replaces
		/// rather than adds handlers, so repeated calls do not stack them.
		/// </summary>
		public bool InitWEBEVENTs()
		{
			if( HTMLDocument != null )
			{
				try
				{
					((DispHTMLDocument)HTMLDocument).onmousedown = InteropEventClass.AttachEventObjectS( onMouseDownInvok, HTMLDocument );
					((DispHTMLDocument)HTMLDocument).onclick = InteropEventClass.AttachEventObjectS( onClickInvok, HTMLDocument );
					((DispHTMLDocument)HTMLDocument).onkeydown = InteropEventClass.AttachEventObjectS( onKeyDownInvok, HTMLDocument );
					this.RegisterAsDropTarget = false;
				}
				catch( Exception exp )
				{
					LogHelp.Loghelp.trace( "初始化WEBBrowser事件时出错！" + exp.ToString() );
					return false;
				}
				return true;
			}
			return false;
		}

		//获取选项文件夹的路径
		public void GetOptionKeyPath( ref int pchKey, int dw )
		{ }

		public void GetDropTarget( MsHtmHstInterop.IDropTarget pDropTarget, out MsHtmHstInterop.IDropTarget pDropTarget1 )
		{ pDropTarget1 = null; }

		public void GetExternal( out object o )
		{ o = null; }

		public int TranslateUrl( int dwTranslate, int pchURLIn )
		{ return 0; }

		public void FilterDataObject( MsHtmHstInterop.IDataObject pDO, out MsHtmHstInterop.IDataObject pDO1 )
		{ pDO1 = null; }

		//获取选项文件夹的路径
		public void GetOptionKeyPath( out string pchKey, uint dw )
		{ pchKey = ""; }


		public void TranslateUrl( uint dwTranslate, ref ushort pchURLIn, System.IntPtr ppchURLOut )
		{
		}
		#endregion


		private void onMouseDown( IHTMLEventObj eventobj )
		{
			OnMouseDOWN( eventobj );
		}

		private void onKeyDown( IHTMLEventObj eventobj )
		{
			OnKeyDOWN( eventobj );
		}

		private void onClick( IHTMLEventObj eventobj )
		{
			OnClick( eventobj );
		}

		/// <summary>
		/// Maps the event's button value 1, 2 and 4 to Left, Right and Middle, and anything else,
		/// including 0, to None. It then picks the target: an A element reports its href, an IMG
		/// its src, and an element whose direct parent is A reports the parent's href. Text nested
		/// two elements deep inside a link matches none of these. Clicks outside links and images
		/// get returnValue true, so the browser acts normally.
		/// </summary>
		public virtual void OnClick( IHTMLEventObj eventobj )
		{
			MouseButtons button;
			switch( eventobj.button )
			{
				case 1:
					button = MouseButtons.Left;
					break;
				case 2:
					button = MouseButtons.Right;
					break;
				case 4:
					button = MouseButtons.Middle;
					break;
				default:
					button = MouseButtons.None;
					break;
			}


			if( eventobj.srcElement.tagName == "A" )
			{
				if( DocumentClickLink != null )
				{
					DocumentClickLink( eventobj, (string)eventobj.srcElement.getAttribute( "href", 0 ), button );
					// Cancelling happens only when a subscriber exists; without one, returnValue
					// is left untouched and the browser follows the link.
					eventobj.returnValue = false;
				}
			}
			else if( eventobj.srcElement.tagName == "IMG" )
			{
				if( DocumentIMGClick != null )
				{
					DocumentIMGClick( eventobj, (string)eventobj.srcElement.getAttribute( "src", 0 ), button );
					eventobj.returnValue = false;
				}

			}
			else if( eventobj.srcElement.parentElement != null && eventobj.srcElement.parentElement.tagName == "A" )
			{
				if( DocumentClickLink != null )
				{
					DocumentClickLink( eventobj, (string)eventobj.srcElement.parentElement.getAttribute( "href", 0 ), button );
					eventobj.returnValue = false;
				}
			}
			else
				eventobj.returnValue = true;
		}

		/// <summary>
		/// Uses the same button mapping as OnClick and raises DocumentMouseDown for every
		/// mouse-down, with no element filtering and no change to returnValue.
		/// </summary>
		public virtual void OnMouseDOWN( IHTMLEventObj eventobj )
		{
			MouseButtons button;
			switch( eventobj.button )
			{
				case 1:
					button = MouseButtons.Left;
					break;
				case 2:
					button = MouseButtons.Right;
					break;
				case 4:
					button = MouseButtons.Middle;
					break;
				default:
					button = MouseButtons.None;
					break;
			}
			if( DocumentMouseDown != null )
				DocumentMouseDown( eventobj, button );
		}

		public virtual void OnKeyDOWN( IHTMLEventObj eventobj )
		{
			if( DocumentKeyDown != null )
				DocumentKeyDown( eventobj );
		}

		/// <summary>
		/// 用字符串的形式设置浏览器控件的显示内容
		/// </summary>
		/// <param name="value">HTML字符串</param>
		[Browsable( false )]
		public string DocumentText
		{
			// Each assignment writes value to a new file rather than overwriting the previous one
			// and stores its full path in fileName. It then navigates to that file, so the page
			// loads through DocumentComplete like any other navigation and gets the event handlers
			// attached.
			set
			{
				this.fileName = this.CreateFileName();
				if( !System.IO.Directory.Exists( FunctionUtility.Instance.tempfolder ) )
				{
					System.IO.Directory.CreateDirectory( FunctionUtility.Instance.tempfolder );
				}
				// The file goes under the startup folder's tempfolder, the same folder
				// CreateFileName checks for existing names.
				this.fileName = System.Windows.Forms.Application.StartupPath + "\\tempfolder\\" + this.fileName;

				System.IO.FileStream file = System.IO.File.Open( fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write );
				System.IO.StreamWriter w = new System.IO.StreamWriter( file );
				w.Write( value );
				file.Flush();
				// Closing the writer flushes its buffered text into the file before Navigate opens
				// it.
				w.Close();
				w = null;
				file.Close();
				file = null;
				this.Navigate( fileName );
			}

		}

		/// <summary>
		/// Builds yyyyMMddHHmmss followed by a 4-digit millisecond value, for example 2024 03 05 14
		/// 07 09 0042 joined into one string, plus .html. When a page written before already holds
		/// that name (two pages set in the same millisecond), _1, _2, ... follows the time.
		/// </summary>
		private string CreateFileName()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Today.Year, 4 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Today.Month, 2 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Today.Day, 2 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Now.Hour, 2 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Now.Minute, 2 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Now.Second, 2 ) );
			sb.Append( FunctionUtility.Instance.FormatString( System.DateTime.Now.Millisecond, 4 ) );
			string name = sb.ToString();
			// Each pass rebuilds the name from the timestamp base, so candidates run base_1,
			// base_2 rather than base_1_2, and the first name with no existing file is used.
			for( int i = 1; System.IO.File.Exists( System.Windows.Forms.Application.StartupPath + "\\tempfolder\\" + name + ".html" ); i++ )
				name = sb.ToString() + "_" + i;
			return name + ".html";
		}

		private string fileName = "";

		private delegate void webBEventHandler( IHTMLEventObj eventobj );

		private webBEventHandler onMouseDownInvok;
		private webBEventHandler onKeyDownInvok;
		private webBEventHandler onClickInvok;

		private void HJWebbrowser_NavigateComplete2( object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e )
		{

		}

		/// <summary>
		/// DocumentComplete also fires for frames, so the top-level handlers may be reassigned
		/// several times per page, which only replaces them.
		/// </summary>
		private void HJWebbrowser_DocumentComplete( object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e )
		{
			this.InitWEBEVENTs();
		}
	}

	/// <summary>
	/// Wraps a delegate as a COM dispatch object so it can be assigned to an MSHTML onclick-style
	/// property; MSHTML invokes the member with dispatch id 0 when the event fires.
	/// </summary>
	public class InteropEventClass
	{
		private System.Delegate eventss;
		private mshtml.HTMLDocument Doc;
		public InteropEventClass( System.Delegate events, mshtml.HTMLDocument doc )
		{
			eventss = events;
			Doc = doc;
		}

		[System.Runtime.InteropServices.DispId( 0 )]
		public object defaultMethod()
		{
			mshtml.IHTMLWindow2 win = ((DispHTMLDocument)Doc).parentWindow;
			this.eventss.DynamicInvoke( new object[] { win.@event } );
			// Returning returnValue, which the delegate may have set, lets a handler cancel the
			// browser's default action for the event.
			return win.@event.returnValue;
		}

		public System.Runtime.InteropServices.DispatchWrapper AttachEventObject()
		{
			System.Runtime.InteropServices.DispatchWrapper obj;
			obj = new System.Runtime.InteropServices.DispatchWrapper( this );
			return obj;
		}

		static public  System.Runtime.InteropServices.DispatchWrapper AttachEventObjectS( System.Delegate events, mshtml.HTMLDocument doc )
		{
			try
			{
				System.Runtime.InteropServices.DispatchWrapper obj;
				obj = new System.Runtime.InteropServices.DispatchWrapper( new InteropEventClass( events, doc ) );
				return obj;
			}
			catch( System.Exception exp )
			{
				LogHelp.Loghelp.trace( exp.ToString() );
				return null;
			}
		}
	}
}
