// Stand-in for the Excel COM interop (Interop.Excel, namespace Excel): an Excel with no window that
// keeps the cells the program sets and writes a workbook to its file as tab-separated text
// (UTF-8; a field holding a tab, line break or quote is quoted, quotes doubled, as Excel's
// "Text (Tab delimited)" does; a workbook with several filled sheets starts each with a line of a
// form feed and the sheet's name). Workbooks.Open reads that same form, so templates are given as
// such text files. Formatting (fonts, alignment, sizes) is held but not written; formulas are
// written as their text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Excel
{
	public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152 }
	public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignBottom = -4107 }
	public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

	public interface Application
	{
		bool Visible { get; set; }
		Workbooks Workbooks { get; }
		void Quit();
	}

	public class ApplicationClass : Application
	{
		readonly Workbooks workbooks;
		bool visible;
		internal Dictionary<long, object> Clipboard;
		internal int ClipRows, ClipCols;

		public ApplicationClass()
		{
			workbooks = new Workbooks( this );
		}

		public Workbooks Workbooks { get { return workbooks; } }

		/// <summary>
		/// Showing Excel hands the open workbooks to the person at the desk; this Excel has no
		/// window, so it shows each workbook that has a file name by writing it to that file.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if( value )
					foreach( Workbook book in workbooks.Books )
						if( book.FullName != null )
							book.Write( book.FullName );
			}
		}

		public void Quit()
		{
			workbooks.Books.Clear();
		}

		internal static string LocalPath( string path )
		{
			if( Path.DirectorySeparatorChar != '\\' && !File.Exists( path ) && !Directory.Exists( Path.GetDirectoryName( path ) ?? "" ) )
				path = path.Replace( '\\', Path.DirectorySeparatorChar );
			// a bare name goes to Excel's default folder, the user's documents
			return Path.IsPathRooted( path ) ? path : Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), path );
		}
	}

	public class Workbooks
	{
		readonly ApplicationClass app;
		internal readonly List<Workbook> Books = new List<Workbook>();

		internal Workbooks( ApplicationClass app )
		{
			this.app = app;
		}

		/// <summary>A new workbook with three empty sheets, as Excel makes it.</summary>
		public Workbook Add( object Template )
		{
			Workbook book = new Workbook( app );
			for( int i = 0; i < 3; i++ )
				book.Sheets.Add( Missing.Value, book.Sheets.Count == 0 ? Missing.Value : book.Sheets[book.Sheets.Count], 1, Missing.Value );
			Books.Add( book );
			return book;
		}

		public Workbook Open( string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru )
		{
			string path = ApplicationClass.LocalPath( Filename );
			byte[] bytes = File.ReadAllBytes( path );
			if( bytes.Length >= 4 && bytes[0] == 0xD0 && bytes[1] == 0xCF && bytes[2] == 0x11 && bytes[3] == 0xE0 )
				throw new NotSupportedException( path + " is a binary Excel file; this stand-in reads workbooks saved as tab-separated text" );
			Workbook book = new Workbook( app );
			book.Read( new StreamReader( new MemoryStream( bytes ), Encoding.UTF8, true ).ReadToEnd() );
			Books.Add( book );
			return book;
		}
	}

	public class Workbook
	{
		internal readonly ApplicationClass App;
		readonly Sheets sheets;

		internal Workbook( ApplicationClass app )
		{
			App = app;
			sheets = new Sheets( this );
		}

		/// <summary>The file the workbook was last saved as (null before).</summary>
		public string FullName { get; private set; }

		public Sheets Sheets { get { return sheets; } }
		public Sheets Worksheets { get { return sheets; } }

		public void SaveAs( object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
			object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout )
		{
			FullName = ApplicationClass.LocalPath( (string)Filename );
			Write( FullName );
		}

		internal void Write( string path )
		{
			List<Worksheet> filled = sheets.List.FindAll( s => s.Cells_.Count > 0 );
			StringBuilder sb = new StringBuilder();
			foreach( Worksheet sheet in filled )
			{
				if( filled.Count > 1 )
					sb.Append( '\f' ).Append( sheet.Name ).Append( "\r\n" );
				int rows = 0, cols = 0;
				foreach( long key in sheet.Cells_.Keys )
				{
					rows = Math.Max( rows, (int)( key >> 32 ) );
					cols = Math.Max( cols, (int)( key & 0xFFFFFFFF ) );
				}
				for( int r = 1; r <= rows; r++ )
				{
					for( int c = 1; c <= cols; c++ )
					{
						if( c > 1 )
							sb.Append( '\t' );
						object v;
						string s = sheet.Cells_.TryGetValue( Worksheet.Key( r, c ), out v ) ? Convert.ToString( v, CultureInfo.InvariantCulture ) : "";
						if( s.IndexOfAny( new char[] { '\t', '\r', '\n', '"' } ) >= 0 )
							s = "\"" + s.Replace( "\"", "\"\"" ) + "\"";
						sb.Append( s );
					}
					sb.Append( "\r\n" );
				}
			}
			File.WriteAllText( path, sb.ToString(), Encoding.UTF8 );
		}

		internal void Read( string text )
		{
			Worksheet sheet = null;
			int row = 1, col = 1, i = 0;
			bool lineStart = true;
			while( i < text.Length )
			{
				if( lineStart && text[i] == '\f' )
				{
					int end = text.IndexOf( '\n', i );
					end = end < 0 ? text.Length : end;
					sheet = sheets.AddSheet( sheets.List.Count, text.Substring( i + 1, end - i - 1 ).TrimEnd( '\r' ) );
					row = 1;
					i = end + 1;
					continue;
				}
				if( sheet == null )
					sheet = sheets.AddSheet( 0, null );
				StringBuilder field = new StringBuilder();
				if( text[i] == '"' )
				{
					for( i++; i < text.Length; i++ )
						if( text[i] != '"' )
							field.Append( text[i] );
						else if( i + 1 < text.Length && text[i + 1] == '"' )
							field.Append( text[++i] );
						else
						{
							i++;
							break;
						}
				}
				while( i < text.Length && text[i] != '\t' && text[i] != '\n' && text[i] != '\r' )
					field.Append( text[i++] );
				if( field.Length > 0 )
					sheet.Cells_[Worksheet.Key( row, col )] = field.ToString();
				lineStart = false;
				if( i < text.Length && text[i] == '\t' )
					col++;
				else
				{
					if( i < text.Length && text[i] == '\r' )
						i++;
					row++;
					col = 1;
					lineStart = true;
				}
				i++;
			}
			if( sheets.List.Count == 0 )
				sheets.AddSheet( 0, null );
		}
	}

	public class Sheets
	{
		readonly Workbook book;
		internal readonly List<Worksheet> List = new List<Worksheet>();
		int made;

		internal Sheets( Workbook book )
		{
			this.book = book;
		}

		public int Count { get { return List.Count; } }

		/// <summary>A sheet by its 1-based number or its name.</summary>
		public object this[object Index]
		{
			get
			{
				string name = Index as string;
				return name != null ? List.Find( s => s.Name == name ) : List[Convert.ToInt32( Index ) - 1];
			}
		}

		internal Worksheet AddSheet( int at, string name )
		{
			made++;
			Worksheet sheet = new Worksheet( book, name ?? "Sheet" + made );
			List.Insert( at, sheet );
			return sheet;
		}

		/// <summary>Adds Count sheets before Before or after After (before the first sheet when neither is given); returns the last added.</summary>
		public object Add( object Before, object After, object Count, object Type )
		{
			int at = Before is Worksheet ? List.IndexOf( (Worksheet)Before ) : After is Worksheet ? List.IndexOf( (Worksheet)After ) + 1 : 0;
			int n = Count == null || Count is Missing ? 1 : Convert.ToInt32( Count );
			Worksheet sheet = null;
			for( int i = 0; i < n; i++ )
				sheet = AddSheet( at + i, null );
			return sheet;
		}
	}

	public class Worksheet
	{
		internal readonly Workbook Book;
		internal readonly Dictionary<long, object> Cells_ = new Dictionary<long, object>();
		internal readonly List<int[]> Merges = new List<int[]>();
		internal int ActiveRow = 1, ActiveCol = 1;

		internal Worksheet( Workbook book, string name )
		{
			Book = book;
			Name = name;
		}

		internal static long Key( int row, int col )
		{
			return ( (long)row << 32 ) | (uint)col;
		}

		public string Name { get; set; }

		/// <summary>All cells of the sheet; Cells[row, column] is one cell.</summary>
		public Range Cells { get { return new Range( this, 1, 1, 1048576, 16384 ); } }

		public Range get_Range( object Cell1, object Cell2 )
		{
			Range a = (Range)Cell1;
			Range b = Cell2 is Range ? (Range)Cell2 : a;
			return new Range( this, Math.Min( a.Row1, b.Row1 ), Math.Min( a.Col1, b.Col1 ), Math.Max( a.Row2, b.Row2 ), Math.Max( a.Col2, b.Col2 ) );
		}

		/// <summary>Pastes the copied cells at Destination, or at the selected cell.</summary>
		public void Paste( object Destination, object Link )
		{
			Dictionary<long, object> clip = Book.App.Clipboard;
			if( clip == null )
				return;
			Range to = Destination as Range;
			int row = to != null ? to.Row1 : ActiveRow, col = to != null ? to.Col1 : ActiveCol;
			for( int r = 0; r < Book.App.ClipRows; r++ )
				for( int c = 0; c < Book.App.ClipCols; c++ )
				{
					object v;
					if( clip.TryGetValue( Key( r, c ), out v ) )
						Cells_[Key( row + r, col + c )] = v;
					else
						Cells_.Remove( Key( row + r, col + c ) );
				}
		}
	}

	public class Font
	{
		public object Bold { get; set; }
		public object Size { get; set; }
	}

	public class Range
	{
		readonly Worksheet sheet;
		internal readonly int Row1, Col1, Row2, Col2;
		readonly Font font = new Font();

		internal Range( Worksheet sheet, int row1, int col1, int row2, int col2 )
		{
			this.sheet = sheet;
			Row1 = row1;
			Col1 = col1;
			Row2 = row2;
			Col2 = col2;
		}

		/// <summary>The cell at the 1-based row and column inside this range.</summary>
		public object this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int r = Row1 + Convert.ToInt32( RowIndex ) - 1, c = Col1 + Convert.ToInt32( ColumnIndex ) - 1;
				return new Range( sheet, r, c, r, c );
			}
		}

		/// <summary>
		/// The value of the first cell; setting it fills every cell of the range, except the cells of
		/// a merged area other than its first.
		/// </summary>
		public object Value2
		{
			get
			{
				object v;
				return sheet.Cells_.TryGetValue( Worksheet.Key( Row1, Col1 ), out v ) ? v : null;
			}
			set
			{
				for( int r = Row1; r <= Row2; r++ )
					for( int c = Col1; c <= Col2; c++ )
					{
						if( sheet.Merges.Exists( m => r >= m[0] && r <= m[2] && c >= m[1] && c <= m[3] && ( r != m[0] || c != m[1] ) ) )
							continue;
						if( value == null || value as string == "" )
							sheet.Cells_.Remove( Worksheet.Key( r, c ) );
						else
							sheet.Cells_[Worksheet.Key( r, c )] = value;
					}
			}
		}

		public object FormulaR1C1
		{
			get { return Value2; }
			set { Value2 = value; }
		}

		public void Merge( object Across )
		{
			sheet.Merges.Add( new int[] { Row1, Col1, Row2, Col2 } );
			object first = Value2;
			Value2 = null;
			if( first != null )
				sheet.Cells_[Worksheet.Key( Row1, Col1 )] = first;
		}

		public Font Font { get { return font; } }
		public object HorizontalAlignment { get; set; }
		public object VerticalAlignment { get; set; }
		public object ColumnWidth { get; set; }
		public object RowHeight { get; set; }

		public object Select()
		{
			sheet.ActiveRow = Row1;
			sheet.ActiveCol = Col1;
			return true;
		}

		/// <summary>Copies the range's cells to Excel's own clipboard (not the system one).</summary>
		public object Copy( object Destination )
		{
			ApplicationClass app = sheet.Book.App;
			app.Clipboard = new Dictionary<long, object>();
			app.ClipRows = Row2 - Row1 + 1;
			app.ClipCols = Col2 - Col1 + 1;
			for( int r = Row1; r <= Row2; r++ )
				for( int c = Col1; c <= Col2; c++ )
				{
					object v;
					if( sheet.Cells_.TryGetValue( Worksheet.Key( r, c ), out v ) )
						app.Clipboard[Worksheet.Key( r - Row1, c - Col1 )] = v;
				}
			return true;
		}
	}
}
