// Stand-in for mshtml's element side (IHTMLElement): an in-memory element tree built by a small
// tolerant HTML reader, with the members the program reads (tagName, id, getAttribute,
// parentElement, innerText, innerHTML). Nothing is laid out or rendered.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLElement
	{
		string tagName { get; }
		string id { get; set; }
		IHTMLElement parentElement { get; }
		string innerHTML { get; set; }
		string innerText { get; set; }
		object getAttribute( string strAttributeName, int lFlags );
		void setAttribute( string strAttributeName, object AttributeValue, int lFlags );
	}

	internal class DomNode
	{
		public DomElement Parent;
		public string Text;   // text of a text node (decoded); null for elements
	}

	internal class DomElement : DomNode, IHTMLElement
	{
		static readonly string[] voidTags = { "AREA", "BASE", "BR", "COL", "EMBED", "HR", "IMG", "INPUT", "LINK", "META", "PARAM", "SOURCE" };
		static readonly string[] blockTags = { "P", "DIV", "TABLE", "TR", "LI", "UL", "OL", "H1", "H2", "H3", "H4", "H5", "H6", "PRE", "BLOCKQUOTE" };
		static readonly Regex token = new Regex( @"<!--.*?-->|<!.*?>|<(/?)([A-Za-z][\w:-]*)((?:[^>""']|""[^""]*""|'[^']*')*)>|[^<]+|<", RegexOptions.Singleline );
		static readonly Regex attr = new Regex( @"([^\s=/>""']+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?" );

		public readonly string TagName;
		public readonly List<string[]> Attributes = new List<string[]>();
		public readonly List<DomNode> Children = new List<DomNode>();

		public DomElement( string tag )
		{
			TagName = tag.ToUpperInvariant();
		}

		public string tagName { get { return TagName; } }
		public IHTMLElement parentElement { get { return Parent; } }

		public string id
		{
			get { return GetAttr( "id" ) ?? ""; }
			set { SetAttr( "id", value ); }
		}

		public string GetAttr( string name )
		{
			foreach( string[] a in Attributes )
				if( string.Equals( a[0], name, StringComparison.OrdinalIgnoreCase ) )
					return a[1];
			return null;
		}

		public void SetAttr( string name, string value )
		{
			foreach( string[] a in Attributes )
				if( string.Equals( a[0], name, StringComparison.OrdinalIgnoreCase ) )
				{
					a[1] = value;
					return;
				}
			Attributes.Add( new string[] { name, value } );
		}

		/// <summary>
		/// lFlags is ignored here, so the name always matches case-insensitively and the value is a
		/// string or null, whereas MSHTML treats flag 1 as a case-sensitive match; setAttribute
		/// below likewise ignores lFlags and stores every value as a string.
		/// </summary>
		public object getAttribute( string strAttributeName, int lFlags )
		{
			return GetAttr( strAttributeName );
		}

		public void setAttribute( string strAttributeName, object AttributeValue, int lFlags )
		{
			SetAttr( strAttributeName, Convert.ToString( AttributeValue ) );
		}

		public void Append( DomNode node )
		{
			if( node.Parent != null )
				node.Parent.Children.Remove( node );
			node.Parent = this;
			Children.Add( node );
		}

		/// <summary>The first of this element and its descendants that matches, or null.</summary>
		public DomElement Find( Predicate<DomElement> match )
		{
			if( match( this ) )
				return this;
			foreach( DomNode n in Children )
			{
				DomElement e = n as DomElement;
				DomElement found = e == null ? null : e.Find( match );
				if( found != null )
					return found;
			}
			return null;
		}

		public string innerHTML
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach( DomNode n in Children )
					Write( n, sb );
				return sb.ToString();
			}
			set
			{
				foreach( DomNode n in Children )
					n.Parent = null;
				Children.Clear();
				Parse( value ?? "", this );
			}
		}

		public string innerText
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				AppendText( this, sb, false );
				return sb.ToString();
			}
			set
			{
				foreach( DomNode n in Children )
					n.Parent = null;
				Children.Clear();
				Append( new DomNode { Text = value ?? "" } );
			}
		}

		/// <summary>The text a person would see: like innerText, without elements styled display:none.</summary>
		public string VisibleText()
		{
			StringBuilder sb = new StringBuilder();
			AppendText( this, sb, true );
			return sb.ToString();
		}

		static void AppendText( DomElement e, StringBuilder sb, bool visibleOnly )
		{
			foreach( DomNode n in e.Children )
			{
				DomElement c = n as DomElement;
				if( c == null )
					sb.Append( n.Text );
				else if( c.TagName == "BR" )
					sb.Append( "\r\n" );
				else if( c.TagName == "SCRIPT" || c.TagName == "STYLE" || c.TagName == "HEAD" || c.TagName == "TITLE" )
					continue;
				else if( visibleOnly && Regex.IsMatch( c.GetAttr( "style" ) ?? "", @"display\s*:\s*none", RegexOptions.IgnoreCase ) )
					continue;
				else
				{
					bool block = Array.IndexOf( blockTags, c.TagName ) >= 0;
					if( block && sb.Length > 0 && sb[sb.Length - 1] != '\n' )
						sb.Append( "\r\n" );
					AppendText( c, sb, visibleOnly );
					if( block && sb.Length > 0 && sb[sb.Length - 1] != '\n' )
						sb.Append( "\r\n" );
				}
			}
		}

		static void Write( DomNode n, StringBuilder sb )
		{
			DomElement e = n as DomElement;
			if( e == null )
			{
				bool raw = n.Parent != null && ( n.Parent.TagName == "SCRIPT" || n.Parent.TagName == "STYLE" );
				sb.Append( raw ? n.Text : n.Text.Replace( "&", "&amp;" ).Replace( "<", "&lt;" ).Replace( ">", "&gt;" ) );
				return;
			}
			sb.Append( '<' ).Append( e.TagName );
			foreach( string[] a in e.Attributes )
				sb.Append( ' ' ).Append( a[0] ).Append( "=\"" ).Append( ( a[1] ?? "" ).Replace( "&", "&amp;" ).Replace( "\"", "&quot;" ) ).Append( '"' );
			sb.Append( '>' );
			if( Array.IndexOf( voidTags, e.TagName ) >= 0 )
				return;
			foreach( DomNode c in e.Children )
				Write( c, sb );
			sb.Append( "</" ).Append( e.TagName ).Append( '>' );
		}

		/// <summary>
		/// Reads HTML into children of parent, forgiving as browsers are: void tags never nest, an
		/// end tag closes up to its open element and is dropped when none is open, and the text of
		/// SCRIPT and STYLE is kept as it stands.
		/// </summary>
		public static void Parse( string html, DomElement parent )
		{
			// Unlike a browser's parser, this reader adds no implied structure: no HTML, HEAD,
			// BODY or TBODY elements are created, and an open P or LI is not closed by the next P
			// or LI, so such elements nest inside one another.
			DomElement current = parent;
			int pos = 0;
			while( pos < html.Length )
			{
				Match m = token.Match( html, pos );
				pos = m.Index + m.Length;
				if( m.Value.StartsWith( "<!" ) )
					continue;
				if( !m.Groups[2].Success )
				{
					current.Append( new DomNode { Text = WebUtility.HtmlDecode( m.Value ) } );
					continue;
				}
				string tag = m.Groups[2].Value.ToUpperInvariant();
				if( m.Groups[1].Value == "/" )
				{
					for( DomElement e = current; e != parent; e = e.Parent )
						if( e.TagName == tag )
						{
							current = e.Parent;
							break;
						}
					continue;
				}
				DomElement el = new DomElement( tag );
				foreach( Match a in attr.Matches( m.Groups[3].Value ) )
				{
					string v = a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value;
					el.Attributes.Add( new string[] { a.Groups[1].Value, WebUtility.HtmlDecode( v ) } );
				}
				current.Append( el );
				if( tag == "SCRIPT" || tag == "STYLE" )
				{
					int end = html.IndexOf( "</" + tag, pos, StringComparison.OrdinalIgnoreCase );
					if( end < 0 )
						end = html.Length;
					if( end > pos )
						el.Append( new DomNode { Text = html.Substring( pos, end - pos ) } );
					int close = html.IndexOf( '>', end );
					pos = close < 0 ? html.Length : close + 1;
				}
				else if( Array.IndexOf( voidTags, tag ) < 0 && !m.Groups[3].Value.TrimEnd().EndsWith( "/" ) )
					current = el;
			}
		}
	}
}
