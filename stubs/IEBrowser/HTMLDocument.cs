// Stand-in for mshtml's document, window and event objects (HTMLDocument, DispHTMLDocument,
// IHTMLWindow2/HTMLWindow2, IHTMLEventObj) and IOleObject: the document holds the element tree
// the browser loaded; its onclick/onkeydown/onmousedown handlers are called the way MSHTML calls
// them (the IDispatch member with DispId 0 of the object set, window.event set meanwhile).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IOleObject
	{
		void SetClientSite( MsHtmHstInterop.IOleClientSite pClientSite );
	}

	public interface IHTMLEventObj
	{
		IHTMLElement srcElement { get; }
		int button { get; }
		bool ctrlKey { get; }
		bool shiftKey { get; }
		bool altKey { get; }
		int keyCode { get; set; }
		int clientX { get; }
		int clientY { get; }
		object returnValue { get; set; }
	}

	internal class HTMLEventObj : IHTMLEventObj
	{
		public IHTMLElement srcElement { get; set; }
		public int button { get; set; }
		public bool ctrlKey { get; set; }
		public bool shiftKey { get; set; }
		public bool altKey { get; set; }
		public int keyCode { get; set; }
		public int clientX { get; set; }
		public int clientY { get; set; }
		public object returnValue { get; set; }
	}

	public interface DispHTMLDocument
	{
		IHTMLElement documentElement { get; }
		IHTMLElement body { get; }
		IHTMLWindow2 parentWindow { get; }
		object onclick { get; set; }
		object onkeydown { get; set; }
		object onmousedown { get; set; }
	}

	public class HTMLDocument : DispHTMLDocument
	{
		internal readonly DomElement Html = new DomElement( "HTML" );
		internal readonly DomElement Body;
		internal readonly HTMLWindow2 Window;

		/// <summary>
		/// Reads the page. Like MSHTML it always ends up with HTML, HEAD and BODY: what stands
		/// outside a BODY element goes into one, except what belongs in HEAD.
		/// </summary>
		internal HTMLDocument( string html, Action changed )
		{
			Window = new HTMLWindow2( this, changed );
			DomElement root = new DomElement( "#root" );
			DomElement.Parse( html, root );
			DomElement found = root.Find( e => e.TagName == "HTML" && e != root );
			DomElement source = found ?? root;
			if( found != null )
				Html.Attributes.AddRange( found.Attributes );
			DomElement head = source.Find( e => e.TagName == "HEAD" ) ?? new DomElement( "HEAD" );
			Body = source.Find( e => e.TagName == "BODY" ) ?? new DomElement( "BODY" );
			Html.Append( head );
			Html.Append( Body );
			foreach( DomNode n in source.Children.ToArray() )
			{
				DomElement e = n as DomElement;
				if( n == head || n == Body || e != null && e.Find( x => x == Body ) != null )
					continue;
				if( e != null && ( e.TagName == "META" || e.TagName == "TITLE" || e.TagName == "LINK" || e.TagName == "BASE" ) )
					head.Append( e );
				else if( e != null || n.Text.Trim().Length > 0 )
					Body.Append( n );
			}
		}

		public IHTMLElement documentElement { get { return Html; } }
		public IHTMLElement body { get { return Body; } }
		public IHTMLWindow2 parentWindow { get { return Window; } }
		public object onclick { get; set; }
		public object onkeydown { get; set; }
		public object onmousedown { get; set; }

		/// <summary>
		/// Calls the handler set for the event with window.event set to e; returns false when the
		/// handler set returnValue to false (the default action is cancelled).
		/// </summary>
		internal bool Fire( object handler, HTMLEventObj e )
		{
			if( handler == null )
				return true;
			DispatchWrapper wrapper = handler as DispatchWrapper;
			object target = wrapper != null ? wrapper.WrappedObject : handler;
			Window.CurrentEvent = e;
			try
			{
				Delegate d = target as Delegate;
				if( d != null )
					d.DynamicInvoke( e );
				else
					foreach( MethodInfo m in target.GetType().GetMethods() )
					{
						DispIdAttribute id = (DispIdAttribute)Attribute.GetCustomAttribute( m, typeof( DispIdAttribute ) );
						if( id != null && id.Value == 0 )
						{
							m.Invoke( target, null );
							break;
						}
					}
			}
			finally
			{
				Window.CurrentEvent = null;
			}
			return !( e.returnValue is bool ) || (bool)e.returnValue;
		}
	}

	public interface IHTMLWindow2
	{
		IHTMLEventObj @event { get; }
	}

	/// <summary>
	/// The window of a document. IE runs the page's own script; this stand-in cannot, so the
	/// script functions the program calls by name (HJWebbrowser.InvokeScript looks them up on this
	/// type) are written here and do to the document what the pages' scripts do: the input and
	/// message editor pages edit their BODY, the chat page keeps one table per chat group.
	/// </summary>
	public class HTMLWindow2 : IHTMLWindow2
	{
		readonly HTMLDocument doc;
		readonly Action changed;
		internal HTMLEventObj CurrentEvent;

		internal HTMLWindow2( HTMLDocument doc, Action changed )
		{
			this.doc = doc;
			this.changed = changed ?? delegate { };
		}

		public IHTMLEventObj @event { get { return CurrentEvent; } }

		DomElement Body { get { return doc.Body; } }

		void Append( DomElement to, object html )
		{
			DomElement.Parse( Convert.ToString( html ), to );
			changed();
		}

		void SetStyle( string name, object value )
		{
			string style = Regex.Replace( Body.GetAttr( "style" ) ?? "", @"(^|;)\s*" + name + @"\s*:[^;]*;?", "$1" );
			string v = Convert.ToString( value );
			Body.SetAttr( "style", v == "" ? style : style + name + ":" + v + ";" );
			changed();
		}

		// 输入窗口 (2.html) 与预存消息编辑页 (FormatMsg.htm)
		public string getContent() { return Body.innerHTML; }
		public string getMsg() { return Body.innerHTML; }

		public string getAndClearMsg()
		{
			string html = Body.innerHTML;
			clearContent();
			return html;
		}

		public void clearContent()
		{
			Body.innerHTML = "";
			changed();
		}

		public void setMsgContent( object html )
		{
			Body.innerHTML = Convert.ToString( html );
			changed();
		}

		public void setContent( object html )
		{
			Body.innerHTML = html == null ? "" : Convert.ToString( html );
			changed();
		}

		// 无焦点可给: 替身不显示光标
		public void focusMe() { }

		public void insertMsg( object html ) { Append( Body, html ); }
		public void insertMsgNoSelect( object html ) { Append( Body, html ); }
		public void writeMsg( object html ) { Append( Body, html ); }

		public void setReadonly()
		{
			Body.SetAttr( "contentEditable", "false" );
		}

		public void setEdit()
		{
			Body.SetAttr( "contentEditable", "true" );
		}

		public void setFontFamily( object v ) { SetStyle( "font-family", v ); }
		public void setFontStyle( object v ) { SetStyle( "font-style", v ); }
		public void setFontWeight( object v ) { SetStyle( "font-weight", v ); }
		public void setFontSize( object v ) { SetStyle( "font-size", v ); }
		public void setTextDecoration( object v ) { SetStyle( "text-decoration", v ); }
		public void setColor( object v ) { SetStyle( "color", v ); }

		/// <summary>window.open: the page opens in a new IE window (iexplore.exe, as FunctionUtility.StartExplore starts it).</summary>
		public void OPENWin( object url )
		{
			System.Diagnostics.Process.Start( "iexplore.exe", Convert.ToString( url ) );
		}

		// 对话显示窗口: 每个对话组一个表格 (id = 组号); 只显示 HJLiveChat_ShowHideTable 最后显示的组
		string shownGroup;

		DomElement GroupTable( object groupid )
		{
			string id = Convert.ToString( groupid );
			return Body.Find( e => e.TagName == "TABLE" && e.GetAttr( "id" ) == id );
		}

		public void HJLiveChat_InsertRow( object groupid, object msg )
		{
			DomElement table = GroupTable( groupid );
			if( table == null )
			{
				table = new DomElement( "TABLE" );
				table.SetAttr( "id", Convert.ToString( groupid ) );
				if( shownGroup != null && shownGroup != Convert.ToString( groupid ) )
					table.SetAttr( "style", "display:none" );
				Body.Append( table );
			}
			DomElement row = new DomElement( "TR" );
			DomElement cell = new DomElement( "TD" );
			table.Append( row );
			row.Append( cell );
			Append( cell, msg );
		}

		public void HJLiveChat_ShowHideTable( object groupid )
		{
			string id = shownGroup = Convert.ToString( groupid );
			foreach( DomNode n in Body.Children )
			{
				DomElement e = n as DomElement;
				if( e != null && e.TagName == "TABLE" )
					e.SetAttr( "style", e.GetAttr( "id" ) == id ? "" : "display:none" );
			}
			changed();
		}

		public void HJLiveChat_DeleteTable( object groupid )
		{
			DomElement table = GroupTable( groupid );
			if( table != null )
			{
				table.Parent.Children.Remove( table );
				table.Parent = null;
			}
			changed();
		}

		/// <summary>The selected text; nothing can be selected in this stand-in.</summary>
		public string showSelect() { return ""; }
	}
}
