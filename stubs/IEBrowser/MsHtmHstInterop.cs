// Stand-in for MsHtmHstInterop (the interop assembly of the MSHTML hosting interfaces): only the
// interfaces and structs HJWebbrowser implements or receives. The stand-in browser calls
// IDocHostUIHandler.ShowContextMenu on the client site set through IOleObject.SetClientSite.
using System;

namespace MsHtmHstInterop
{
	public struct tagPOINT
	{
		public int x;
		public int y;
	}

	public struct tagRECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	public struct tagMSG
	{
		public IntPtr hwnd;
		public uint message;
		public uint wParam;
		public int lParam;
		public uint time;
		public tagPOINT pt;
	}

	public struct _DOCHOSTUIINFO
	{
		public uint cbSize;
		public uint dwFlags;
		public uint dwDoubleClick;
		public IntPtr pchHostCss;
		public IntPtr pchHostNS;
	}

	/// <summary>
	/// These interfaces declare no members and carry no ComImport or Guid attributes, unlike the
	/// interop assembly, where they declare their COM methods, so they cannot stand for real COM
	/// objects.
	/// </summary>
	public interface IOleInPlaceActiveObject { }
	public interface IOleCommandTarget { }
	public interface IOleInPlaceUIWindow { }
	public interface IOleInPlaceFrame : IOleInPlaceUIWindow { }
	public interface IDropTarget { }
	public interface IDataObject { }

	public interface IOleClientSite
	{
		void SaveObject();
		void GetMoniker( uint dwAssign, uint dwWhichMoniker, object ppmk );
		void GetContainer( object ppContainer );
		void ShowObject();
		void OnShowWindow( bool fShow );
		void RequestNewObjectLayout();
	}

	public interface IDocHostUIHandler
	{
		void ShowContextMenu( uint dwID, ref tagPOINT ppt, object pcmdtReserved, object pdispReserved );
		void GetHostInfo( ref _DOCHOSTUIINFO pInfo );
		void ShowUI( uint dwID, IOleInPlaceActiveObject pActiveObject, IOleCommandTarget pCommandTarget, IOleInPlaceFrame pFrame, IOleInPlaceUIWindow pDoc );
		void HideUI();
		void UpdateUI();
		void EnableModeless( int fEnable );
		void OnDocWindowActivate( int fActivate );
		void OnFrameWindowActivate( int fActivate );
		void ResizeBorder( ref tagRECT prcBorder, IOleInPlaceUIWindow pUIWindow, int fRameWindow );
		void TranslateAccelerator( ref tagMSG lpMsg, ref Guid pguidCmdGroup, uint nCmdID );
		void GetOptionKeyPath( out string pchKey, uint dw );
		void GetDropTarget( IDropTarget pDropTarget, out IDropTarget ppDropTarget );
		void GetExternal( out object ppDispatch );
		void TranslateUrl( uint dwTranslate, ref ushort pchURLIn, IntPtr ppchURLOut );
		void FilterDataObject( IDataObject pDO, out IDataObject ppDORet );
	}
}
