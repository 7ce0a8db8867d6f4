// Stand-in for AxShockwaveFlashObjects (AxInterop.ShockwaveFlashObjects, the WinForms host of the
// Shockwave Flash ActiveX): a plain control that plays nothing. It keeps the movie, the variables
// and the ExternalInterface calls it is given, shows the movie's name, and raises FSCommand or
// FlashCall when told to through RaiseOnFSCommand / RaiseOnFlashCall (the raisers the ActiveX
// wrapper has). Of the movies, it does only the file part of C_UPandDown.swf that the chat relies
// on (Fun initurl/browse/executeUpload/cancel, answered with the selected and ULDL calls).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AxShockwaveFlashObjects
{
	public class _IShockwaveFlashEvents_FSCommandEvent
	{
		public string command;
		public string args;
		public _IShockwaveFlashEvents_FSCommandEvent( string command, string args )
		{
			this.command = command;
			this.args = args;
		}
	}

	public class _IShockwaveFlashEvents_FlashCallEvent
	{
		public string request;
		public _IShockwaveFlashEvents_FlashCallEvent( string request )
		{
			this.request = request;
		}
	}

	public delegate void _IShockwaveFlashEvents_FSCommandEventHandler( object sender, _IShockwaveFlashEvents_FSCommandEvent e );
	public delegate void _IShockwaveFlashEvents_FlashCallEventHandler( object sender, _IShockwaveFlashEvents_FlashCallEvent e );

	public class AxShockwaveFlash : Control, ISupportInitialize
	{
		string movie;
		readonly Dictionary<string, string> variables = new Dictionary<string, string>();
		readonly List<string> calls = new List<string>();
		string uploadUrl, filesUrl, uploadPath;
		WebClient upload;
		// One file dialog for the process: Mono's file dialog never disposes its window, and when the
		// finalizer disposes it the client ends (it lays out controls whose fonts are already freed).
		static OpenFileDialog dialog;

		public event _IShockwaveFlashEvents_FSCommandEventHandler FSCommand;
		public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }

		[Browsable( false )]
		public AxHost.State OcxState { get; set; }

		public ContainerControl ContainingControl { get; set; }

		public int ScaleMode { get; set; }

		/// <summary>Path or address of the .swf.</summary>
		public string Movie
		{
			get { return movie; }
			set
			{
				movie = value;
				Invalidate();
			}
		}

		public bool Playing { get; private set; }

		public void Play()
		{
			Playing = true;
		}

		public void SetVariable( string name, string value )
		{
			variables[name] = value;
		}

		public string GetVariable( string name )
		{
			string value;
			return variables.TryGetValue( name, out value ) ? value : null;
		}

		/// <summary>
		/// An ExternalInterface call into the movie (an &lt;invoke&gt; XML request). It is kept in
		/// Calls, and the upload movie's Fun calls are done (see UploadFun); the result is the
		/// "nothing returned" value.
		/// </summary>
		public string CallFunction( string request )
		{
			calls.Add( request );
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( request );
			List<string> args = new List<string>();
			foreach( XmlNode node in doc.DocumentElement.SelectNodes( "arguments/*" ) )
				args.Add( node.InnerText );
			if( doc.DocumentElement.GetAttribute( "name" ) == "Fun" && args.Count > 0 )
				UploadFun( args );
			return "<undefined/>";
		}

		/// <summary>
		/// C_UPandDown.swf: initurl keeps the upload address and the address the uploaded files are
		/// read from; browse opens a file dialog and calls selected(name); executeUpload posts the
		/// file to the upload address (the file name as ?filename=, the stored name comes back) and
		/// calls ULDL(ULDL, 0 = upload, state): 0 ready, then 9 done with the file's address, 2
		/// error or 8 cancelled; cancel stops it.
		/// </summary>
		void UploadFun( List<string> args )
		{
			if( args[0] == "initurl" && args.Count > 2 )
			{
				uploadUrl = args[1];
				filesUrl = args[2];
			}
			else if( args[0] == "browse" )
			{
				if( dialog == null )
					dialog = new OpenFileDialog();
				dialog.FileName = "";
				if( dialog.ShowDialog() != DialogResult.OK )
					return;
				uploadPath = dialog.FileName;
				Call( "selected", Path.GetFileName( uploadPath ) );
			}
			else if( args[0] == "executeUpload" && uploadPath != null )
			{
				upload = new WebClient();
				upload.UploadFileCompleted += delegate( object sender, UploadFileCompletedEventArgs e )
				{
					if( e.Cancelled )
						Call( "ULDL", "ULDL", "0", "8" );
					else if( e.Error != null || Encoding.UTF8.GetString( e.Result ) == "error" )
						Call( "ULDL", "ULDL", "0", "2" );
					else
						Call( "ULDL", "ULDL", "0", "9", filesUrl + Encoding.UTF8.GetString( e.Result ) );
				};
				Call( "ULDL", "ULDL", "0", "0" );
				upload.UploadFileAsync( new Uri( uploadUrl + "?filename=" + Uri.EscapeDataString( Path.GetFileName( uploadPath ) ) ), "POST", uploadPath );
			}
			else if( args[0] == "cancel" && upload != null )
				upload.CancelAsync();
		}

		/// <summary>The movie calling the host through ExternalInterface: FlashCall with an &lt;invoke&gt; request.</summary>
		void Call( string name, params string[] args )
		{
			string request = "<invoke name=\"" + name + "\" returntype=\"xml\"><arguments>";
			foreach( string arg in args )
				request += "<string>" + SecurityElement.Escape( arg ) + "</string>";
			RaiseOnFlashCall( this, new _IShockwaveFlashEvents_FlashCallEvent( request + "</arguments></invoke>" ) );
		}

		/// <summary>The requests given to CallFunction, oldest first.</summary>
		[Browsable( false )]
		public IList<string> Calls { get { return calls.AsReadOnly(); } }

		/// <summary>The answer the host gives to the FlashCall being handled.</summary>
		public string ReturnValue { get; private set; }

		public void SetReturnValue( string returnValue )
		{
			ReturnValue = returnValue;
		}

		public void RaiseOnFSCommand( object sender, _IShockwaveFlashEvents_FSCommandEvent e )
		{
			if( FSCommand != null )
				FSCommand( sender, e );
		}

		public void RaiseOnFlashCall( object sender, _IShockwaveFlashEvents_FlashCallEvent e )
		{
			if( FlashCall != null )
				FlashCall( sender, e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			if( movie != null )
				TextRenderer.DrawText( e.Graphics, Path.GetFileName( movie.Replace( '\\', '/' ) ), Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak );
		}
	}
}
