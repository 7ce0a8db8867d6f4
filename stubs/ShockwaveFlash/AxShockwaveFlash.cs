// Stand-in for AxShockwaveFlashObjects (AxInterop.ShockwaveFlashObjects, the WinForms host of the
// Shockwave Flash ActiveX): a plain control that plays nothing. It keeps the movie, the variables
// and the ExternalInterface calls it is given, shows the movie's name, and raises FSCommand or
// FlashCall only when told to through RaiseOnFSCommand / RaiseOnFlashCall (the raisers the
// ActiveX wrapper has), since no movie runs to raise them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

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
		/// Calls; no movie runs to answer, so the result is the "nothing returned" value.
		/// </summary>
		public string CallFunction( string request )
		{
			calls.Add( request );
			return "<undefined/>";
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
