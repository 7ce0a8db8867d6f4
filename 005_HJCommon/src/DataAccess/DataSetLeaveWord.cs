/*
 * Holds leave-word records in memory as a typed ADO.NET DataSet with one table, LeaveWord, whose
 * 27 columns are declared by the nested table class and read or written through the typed
 * properties of the nested row class. The outer set builds the default schema in InitClass. Every
 * path that rebuilds its tables (the serialization constructor, ReadXmlSerializable, Clone and a
 * table removal) ends in InitVars, which fetches the table by name and then has the table fetch
 * each column by name. The row properties go through those cached column fields, so InitVars must
 * have run after the last schema change for them to work. Row events from the base table are
 * raised again with typed LeaveWordRowChangeEvent arguments through the delegate declared at the
 * end.
 */
using System;
using System.Collections.Generic;

namespace HJCommon.DataAccess
{
    /// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Diagnostics.DebuggerStepThrough()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.ComponentModel.ToolboxItem(true)]
	public class DataSetLeaveWord : global::System.Data.DataSet {
		
		/// <summary>
		/// Cached reference to the LeaveWord table. InitClass or InitVars sets it, and it is null
		/// when a loaded schema has no table of that name.
		/// </summary>
		private LeaveWordDataTable tableLeaveWord;
		
		/// <summary>
		/// Builds the default schema first and only then subscribes, so the table added by
		/// InitClass raises no SchemaChanged call; the handler reacts only to removals anyway.
		/// </summary>
		public DataSetLeaveWord() {
			this.InitClass();
			// One handler instance serves both collections, so removing either a table or a
			// relation makes InitVars refresh the cached table reference.
			global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
		}
		
		/// <summary>
		/// Restores a serialized set. When the info holds an XmlSchema string, the schema is
		/// rebuilt from it. Otherwise the default schema from InitClass is used. In both cases the
		/// row data is then read by GetSerializationData, which needs the schema already in place.
		/// </summary>
		protected DataSetLeaveWord(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
			if ((strSchema != null)) {
				global::System.Data.DataSet ds = new global::System.Data.DataSet();
				global::System.Xml.XmlTextReader schemaReader = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema));
				// With no resolver, the schema reader does not load any external resources that
				// the schema text refers to.
				schemaReader.XmlResolver = null;
				ds.ReadXmlSchema(schemaReader);
				// The copy constructor only takes table-level settings from the parsed table, not
				// its columns; the columns reach the typed table through the Merge below, which
				// matches tables by name.
				if ((ds.Tables["LeaveWord"] != null)) {
					base.Tables.Add(new LeaveWordDataTable(ds.Tables["LeaveWord"]));
				}
				// Set-level properties are copied before the Merge, so EnforceConstraints and
				// CaseSensitive already apply while the merged schema and rows come in.
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				// preserveChanges false with MissingSchemaAction.Add adds to this set every
				// column, table and constraint that the parsed schema has and this set lacks.
				this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
				// InitVars must come after the Merge: until then the typed table has no columns,
				// and every column field would stay null.
				this.InitVars();
			}
			else {
				// No schema was stored, so the fixed schema from InitClass is used and
				// GetSerializationData fills it.
				this.InitClass();
			}
			// The base DataSet reads the stored rows or diffgram from the info into the tables
			// that now exist.
			this.GetSerializationData(info, context);
			global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
		}
		
		/// <summary>
		/// Hidden from the property browser. The designer serializes the table's content, not the
		/// reference. Returns the cached field, which is null if the last loaded schema had no
		/// LeaveWord table.
		/// </summary>
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		[global::System.ComponentModel.Browsable(false)]
		public LeaveWordDataTable LeaveWord {
			get {
				return this.tableLeaveWord;
			}
		}
		
		/// <summary>
		/// The copy gets its own table and column references through InitVars, so its typed
		/// properties point at its own table and not at this set's.
		/// </summary>
		public override global::System.Data.DataSet Clone() {
			DataSetLeaveWord cln = ((DataSetLeaveWord)(base.Clone()));
			cln.InitVars();
			return cln;
		}
		
		/// <summary>
		/// Returning false tells the base DataSet not to serialize the Tables collection as a
		/// property of its own.
		/// </summary>
		protected override bool ShouldSerializeTables() {
			return false;
		}
		
		/// <summary>
		/// Returning false likewise keeps the Relations collection from being serialized as a
		/// property.
		/// </summary>
		protected override bool ShouldSerializeRelations() {
			return false;
		}
		
		/// <summary>
		/// Reset drops the current tables and data. The XML is read into a plain DataSet, and its
		/// LeaveWord table, settings, columns and rows are brought in with the same steps as the
		/// serialization constructor. The call ends in InitVars so the typed accessors point at the
		/// new columns.
		/// </summary>
		protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
			this.Reset();
			global::System.Data.DataSet ds = new global::System.Data.DataSet();
			// ReadXml reads any inline schema along with the data; without one, the base DataSet
			// infers the columns from the elements it meets.
			ds.ReadXml(reader);
			if ((ds.Tables["LeaveWord"] != null)) {
				base.Tables.Add(new LeaveWordDataTable(ds.Tables["LeaveWord"]));
			}
			this.DataSetName = ds.DataSetName;
			this.Prefix = ds.Prefix;
			this.Namespace = ds.Namespace;
			this.Locale = ds.Locale;
			this.CaseSensitive = ds.CaseSensitive;
			this.EnforceConstraints = ds.EnforceConstraints;
			this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
			this.InitVars();
		}
		
		/// <summary>
		/// Writes this set's schema into a memory stream and parses it back as an XmlSchema object.
		/// </summary>
		protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
			global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
			this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
			// Rewinding is needed because writing leaves the stream at its end, and a reader
			// starting there would find no schema text.
			stream.Position = 0;
			return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
		}
		
		/// <summary>
		/// Refreshes the cached table by name. If the table is missing, the field becomes null and
		/// no column refresh is attempted, so later LeaveWord access yields null.
		/// </summary>
		public void InitVars() {
			this.tableLeaveWord = ((LeaveWordDataTable)(base.Tables["LeaveWord"]));
			if ((this.tableLeaveWord != null)) {
				this.tableLeaveWord.InitVars();
			}
		}
		
		/// <summary>
		/// Default schema: the set is not case-sensitive and uses the en-US locale.
		/// EnforceConstraints is true, so the unique ID key made by the table's InitClass is
		/// checked on each add or change.
		/// </summary>
		private void InitClass() {
			this.DataSetName = "DataSetLeaveWord";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/DataSetLeaveWord.xsd";
			this.Locale = new global::System.Globalization.CultureInfo("en-US");
			this.CaseSensitive = false;
			this.EnforceConstraints = true;
			this.tableLeaveWord = new LeaveWordDataTable();
			base.Tables.Add(this.tableLeaveWord);
		}
		
		/// <summary>
		/// Returning false keeps the designer from writing the LeaveWord property into generated
		/// code.
		/// </summary>
		private bool ShouldSerializeLeaveWord() {
			return false;
		}
		
		/// <summary>
		/// Only removals are handled, so a removed table is not left behind in the cache. Additions
		/// need no handling here, because the code paths that add tables call InitVars themselves.
		/// </summary>
		private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
			if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
				this.InitVars();
			}
		}
		
		/// <summary>
		/// Typed table: the column fields below give named access to each DataColumn, and
		/// enumeration walks Rows, yielding LeaveWordRow objects typed as object.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public class LeaveWordDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			
			/// <summary>
			/// Each column field caches one DataColumn. InitClass sets them for a new table and
			/// InitVars for a table built from a schema; a field stays null if its column name is
			/// absent.
			/// </summary>
			private global::System.Data.DataColumn columnID;
			
			private global::System.Data.DataColumn columnSNID;
			
			private global::System.Data.DataColumn columnReceiveOPID;
			
			private global::System.Data.DataColumn columnDeptID;
			
			private global::System.Data.DataColumn columnEmail;
			
			private global::System.Data.DataColumn columnContent;
			
			private global::System.Data.DataColumn columnSoundURL;
			
			private global::System.Data.DataColumn columnMoveOPID;
			
			private global::System.Data.DataColumn columnLeaveDate;
			
			private global::System.Data.DataColumn columnResponseDate;
			
			private global::System.Data.DataColumn columnReaderOPID;
			
			private global::System.Data.DataColumn columnFileURL;
			
			private global::System.Data.DataColumn columnReceiveType;
			
			private global::System.Data.DataColumn columnLeaveStatus;
			
			private global::System.Data.DataColumn columnFileContent;
			
			private global::System.Data.DataColumn columnIsDownloading;
			
			private global::System.Data.DataColumn columnIsDownloadHistory;
			
			private global::System.Data.DataColumn columnLeaveRemark;
			
			private global::System.Data.DataColumn columnAttachUrl;
			
			private global::System.Data.DataColumn columnVisitorName;
			
			private global::System.Data.DataColumn columnSubject;
			
			private global::System.Data.DataColumn columnReceiveOPName;
			
			private global::System.Data.DataColumn columnContactTel;
			
			private global::System.Data.DataColumn columnOrderID;
			
			private global::System.Data.DataColumn columnLeaveCompany;
			
			private global::System.Data.DataColumn columnrn;
			
			private global::System.Data.DataColumn columnli_status;
			
			/// <summary>
			/// The name must be exactly "LeaveWord", because the outer set and its loaders find the
			/// table by that name.
			/// </summary>
			public LeaveWordDataTable() {
				this.TableName = "LeaveWord";
				this.InitClass();
			}
			
			/// <summary>
			/// Copies the source table's settings but no columns or rows. The source must belong to
			/// a DataSet, since its DataSet is read. Case sensitivity, locale and namespace are
			/// copied only when the source overrides its set's value; otherwise this table keeps
			/// inheriting them from the set it joins.
			/// </summary>
			public LeaveWordDataTable(global::System.Data.DataTable table) {
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
					this.CaseSensitive = table.CaseSensitive;
				}
				// Locales are compared by their culture name string, not by reference.
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace)) {
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
				this.DisplayExpression = table.DisplayExpression;
			}
			
			/// <summary>
			/// Number of rows in the Rows collection, including rows marked deleted but not yet
			/// accepted. Hidden from the property browser.
			/// </summary>
			[global::System.ComponentModel.Browsable(false)]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			
			/// <summary>
			/// The column accessors return the cached fields, so they give null until InitClass or
			/// InitVars has found the named column.
			/// </summary>
			public global::System.Data.DataColumn IDColumn {
				get {
					return this.columnID;
				}
			}
			
			public global::System.Data.DataColumn SNIDColumn {
				get {
					return this.columnSNID;
				}
			}
			
			public global::System.Data.DataColumn ReceiveOPIDColumn {
				get {
					return this.columnReceiveOPID;
				}
			}
			
			public global::System.Data.DataColumn DeptIDColumn {
				get {
					return this.columnDeptID;
				}
			}
			
			public global::System.Data.DataColumn EmailColumn {
				get {
					return this.columnEmail;
				}
			}
			
			public global::System.Data.DataColumn ContentColumn {
				get {
					return this.columnContent;
				}
			}
			
			public global::System.Data.DataColumn SoundURLColumn {
				get {
					return this.columnSoundURL;
				}
			}
			
			public global::System.Data.DataColumn MoveOPIDColumn {
				get {
					return this.columnMoveOPID;
				}
			}
			
			public global::System.Data.DataColumn LeaveDateColumn {
				get {
					return this.columnLeaveDate;
				}
			}
			
			public global::System.Data.DataColumn ResponseDateColumn {
				get {
					return this.columnResponseDate;
				}
			}
			
			public global::System.Data.DataColumn ReaderOPIDColumn {
				get {
					return this.columnReaderOPID;
				}
			}
			
			public global::System.Data.DataColumn FileURLColumn {
				get {
					return this.columnFileURL;
				}
			}
			
			public global::System.Data.DataColumn ReceiveTypeColumn {
				get {
					return this.columnReceiveType;
				}
			}
			
			public global::System.Data.DataColumn LeaveStatusColumn {
				get {
					return this.columnLeaveStatus;
				}
			}
			
			public global::System.Data.DataColumn FileContentColumn {
				get {
					return this.columnFileContent;
				}
			}
			
			public global::System.Data.DataColumn IsDownloadingColumn {
				get {
					return this.columnIsDownloading;
				}
			}
			
			public global::System.Data.DataColumn IsDownloadHistoryColumn {
				get {
					return this.columnIsDownloadHistory;
				}
			}
			
			public global::System.Data.DataColumn LeaveRemarkColumn {
				get {
					return this.columnLeaveRemark;
				}
			}
			
			public global::System.Data.DataColumn AttachUrlColumn {
				get {
					return this.columnAttachUrl;
				}
			}
			
			public global::System.Data.DataColumn VisitorNameColumn {
				get {
					return this.columnVisitorName;
				}
			}
			
			public global::System.Data.DataColumn SubjectColumn {
				get {
					return this.columnSubject;
				}
			}
			
			public global::System.Data.DataColumn ReceiveOPNameColumn {
				get {
					return this.columnReceiveOPName;
				}
			}
			
			public global::System.Data.DataColumn ContactTelColumn {
				get {
					return this.columnContactTel;
				}
			}
			
			public global::System.Data.DataColumn OrderIDColumn {
				get {
					return this.columnOrderID;
				}
			}
			
			public global::System.Data.DataColumn LeaveCompanyColumn {
				get {
					return this.columnLeaveCompany;
				}
			}
			
			public global::System.Data.DataColumn rnColumn {
				get {
					return this.columnrn;
				}
			}
			
			public global::System.Data.DataColumn li_statusColumn {
				get {
					return this.columnli_status;
				}
			}
			
			/// <summary>
			/// Position-based row access. An index outside 0..Count-1 makes the underlying row
			/// collection throw, and the cast holds because every row of this table is built as a
			/// LeaveWordRow.
			/// </summary>
			public LeaveWordRow this[int index] {
				get {
					return ((LeaveWordRow)(this.Rows[index]));
				}
			}
			
			/// <summary>
			/// The four typed events are raised by the On* overrides below, each after the base
			/// DataTable has raised its own untyped event.
			/// </summary>
			public event LeaveWordRowChangeEventHandler LeaveWordRowChanged;
			
			public event LeaveWordRowChangeEventHandler LeaveWordRowChanging;
			
			public event LeaveWordRowChangeEventHandler LeaveWordRowDeleted;
			
			public event LeaveWordRowChangeEventHandler LeaveWordRowDeleting;
			
			/// <summary>
			/// Adds a row made by NewLeaveWordRow. The add fails if the row already belongs to a
			/// table or if its ID breaks the unique key.
			/// </summary>
			public void AddLeaveWordRow(LeaveWordRow row) {
				this.Rows.Add(row);
			}
			
			/// <summary>
			/// Builds a row from all 27 values in schema order: the array position of each value
			/// must match the column order in InitClass. For example, the int passed as rn lands in
			/// slot 25, the rn column, and the two bools fill the IsDownloading and
			/// IsDownloadHistory slots.
			/// </summary>
			public LeaveWordRow AddLeaveWordRow(string ID, string SNID, string ReceiveOPID, string DeptID, string Email, string Content, string SoundURL, string MoveOPID, string LeaveDate, string ResponseDate, string ReaderOPID, string FileURL, string ReceiveType, string LeaveStatus, string FileContent, bool IsDownloading, bool IsDownloadHistory, string LeaveRemark, string AttachUrl, string VisitorName, string Subject, string ReceiveOPName, string ContactTel, string OrderID, string LeaveCompany, int rn, string li_status) {
				LeaveWordRow rowLeaveWordRow = ((LeaveWordRow)(this.NewRow()));
				object[] columnValuesArray = new object[] {
						ID,
						SNID,
						ReceiveOPID,
						DeptID,
						Email,
						Content,
						SoundURL,
						MoveOPID,
						LeaveDate,
						ResponseDate,
						ReaderOPID,
						FileURL,
						ReceiveType,
						LeaveStatus,
						FileContent,
						IsDownloading,
						IsDownloadHistory,
						LeaveRemark,
						AttachUrl,
						VisitorName,
						Subject,
						ReceiveOPName,
						ContactTel,
						OrderID,
						LeaveCompany,
						rn,
						li_status};
				// Assigning ItemArray converts each value to its column's type. Rows.Add then
				// enforces the ID rules, so a null or repeated ID makes the add fail and the row
				// stays detached.
				rowLeaveWordRow.ItemArray = columnValuesArray;
				this.Rows.Add(rowLeaveWordRow);
				return rowLeaveWordRow;
			}
			
			/// <summary>
			/// Rows.Find searches the primary key, which InitClass makes the ID column. It returns
			/// null when no row has that ID, and a table with no primary key makes Find throw.
			/// </summary>
			public LeaveWordRow FindByID(string ID) {
				return ((LeaveWordRow)(this.Rows.Find(new object[] {
							ID})));
			}
			
			public global::System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			
			/// <summary>
			/// base.Clone builds the copy through CreateInstance and then gives it the schema.
			/// InitVars then points the copy's column fields at the copy's own columns.
			/// </summary>
			public override global::System.Data.DataTable Clone() {
				LeaveWordDataTable cln = ((LeaveWordDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			
			/// <summary>
			/// Makes base cloning and copying produce this typed table rather than a plain
			/// DataTable.
			/// </summary>
			protected override global::System.Data.DataTable CreateInstance() {
				return new LeaveWordDataTable();
			}
			
			/// <summary>
			/// Looks each column up by name; a name not found leaves that field null, and any typed
			/// row property using it then fails.
			/// </summary>
			public void InitVars() {
				this.columnID = base.Columns["ID"];
				this.columnSNID = base.Columns["SNID"];
				this.columnReceiveOPID = base.Columns["ReceiveOPID"];
				this.columnDeptID = base.Columns["DeptID"];
				this.columnEmail = base.Columns["Email"];
				this.columnContent = base.Columns["Content"];
				this.columnSoundURL = base.Columns["SoundURL"];
				this.columnMoveOPID = base.Columns["MoveOPID"];
				this.columnLeaveDate = base.Columns["LeaveDate"];
				this.columnResponseDate = base.Columns["ResponseDate"];
				this.columnReaderOPID = base.Columns["ReaderOPID"];
				this.columnFileURL = base.Columns["FileURL"];
				this.columnReceiveType = base.Columns["ReceiveType"];
				this.columnLeaveStatus = base.Columns["LeaveStatus"];
				this.columnFileContent = base.Columns["FileContent"];
				this.columnIsDownloading = base.Columns["IsDownloading"];
				this.columnIsDownloadHistory = base.Columns["IsDownloadHistory"];
				this.columnLeaveRemark = base.Columns["LeaveRemark"];
				this.columnAttachUrl = base.Columns["AttachUrl"];
				this.columnVisitorName = base.Columns["VisitorName"];
				this.columnSubject = base.Columns["Subject"];
				this.columnReceiveOPName = base.Columns["ReceiveOPName"];
				this.columnContactTel = base.Columns["ContactTel"];
				this.columnOrderID = base.Columns["OrderID"];
				this.columnLeaveCompany = base.Columns["LeaveCompany"];
				this.columnrn = base.Columns["rn"];
				this.columnli_status = base.Columns["li_status"];
			}
			
			/// <summary>
			/// Column order here sets the ItemArray positions that AddLeaveWordRow relies on. All
			/// columns are strings except the two bool flags and the int rn.
			/// </summary>
			private void InitClass() {
				this.columnID = new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnID);
				this.columnSNID = new global::System.Data.DataColumn("SNID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSNID);
				this.columnReceiveOPID = new global::System.Data.DataColumn("ReceiveOPID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnReceiveOPID);
				this.columnDeptID = new global::System.Data.DataColumn("DeptID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnDeptID);
				this.columnEmail = new global::System.Data.DataColumn("Email", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnEmail);
				this.columnContent = new global::System.Data.DataColumn("Content", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnContent);
				this.columnSoundURL = new global::System.Data.DataColumn("SoundURL", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSoundURL);
				this.columnMoveOPID = new global::System.Data.DataColumn("MoveOPID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnMoveOPID);
				this.columnLeaveDate = new global::System.Data.DataColumn("LeaveDate", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnLeaveDate);
				this.columnResponseDate = new global::System.Data.DataColumn("ResponseDate", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnResponseDate);
				this.columnReaderOPID = new global::System.Data.DataColumn("ReaderOPID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnReaderOPID);
				this.columnFileURL = new global::System.Data.DataColumn("FileURL", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnFileURL);
				this.columnReceiveType = new global::System.Data.DataColumn("ReceiveType", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnReceiveType);
				this.columnLeaveStatus = new global::System.Data.DataColumn("LeaveStatus", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnLeaveStatus);
				this.columnFileContent = new global::System.Data.DataColumn("FileContent", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnFileContent);
				this.columnIsDownloading = new global::System.Data.DataColumn("IsDownloading", typeof(bool), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnIsDownloading);
				this.columnIsDownloadHistory = new global::System.Data.DataColumn("IsDownloadHistory", typeof(bool), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnIsDownloadHistory);
				this.columnLeaveRemark = new global::System.Data.DataColumn("LeaveRemark", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnLeaveRemark);
				this.columnAttachUrl = new global::System.Data.DataColumn("AttachUrl", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnAttachUrl);
				this.columnVisitorName = new global::System.Data.DataColumn("VisitorName", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnVisitorName);
				this.columnSubject = new global::System.Data.DataColumn("Subject", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnSubject);
				this.columnReceiveOPName = new global::System.Data.DataColumn("ReceiveOPName", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnReceiveOPName);
				this.columnContactTel = new global::System.Data.DataColumn("ContactTel", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnContactTel);
				this.columnOrderID = new global::System.Data.DataColumn("OrderID", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnOrderID);
				this.columnLeaveCompany = new global::System.Data.DataColumn("LeaveCompany", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnLeaveCompany);
				this.columnrn = new global::System.Data.DataColumn("rn", typeof(int), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnrn);
				this.columnli_status = new global::System.Data.DataColumn("li_status", typeof(string), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnli_status);
				// Marking the constraint as primary key makes ID the table's PrimaryKey, which
				// FindByID depends on. Together with the two lines below, ID must be present and
				// unique.
				this.Constraints.Add(new global::System.Data.UniqueConstraint("DataSetLeaveWordKey1", new global::System.Data.DataColumn[] {
								this.columnID}, true));
				this.columnID.AllowDBNull = false;
				this.columnID.Unique = true;
				// Captions only set display labels, not storage, lookups or the ItemArray order.
				this.columnSNID.Caption = "发送者访客SNID";
				this.columnReceiveOPID.Caption = "接受者客服ID";
				this.columnDeptID.Caption = "部门ID";
				this.columnEmail.Caption = "留言者email";
				this.columnContent.Caption = "留言内容";
				this.columnSoundURL.Caption = "语音文件URL  如果为空，则无";
				this.columnMoveOPID.Caption = "转移客服ID";
				this.columnLeaveDate.DefaultValue = "留言时间";
				this.columnResponseDate.Caption = "留言回复时间";
				this.columnReaderOPID.Caption = "阅读客服ID";
				this.columnFileURL.Caption = "留言访客信息记录文件URL";
				this.columnReceiveType.Caption = "留言对象 0：客服  1：部门 2：网站";
				this.columnLeaveStatus.Caption = "留言状态 0：新 1：旧";
				// New rows start with both download flags false rather than DBNull, so the bool
				// getters read the stored value.
				this.columnIsDownloading.DefaultValue = false;
				this.columnIsDownloadHistory.DefaultValue = false;
				this.columnLeaveRemark.Caption = "留言备注";
				this.columnAttachUrl.Caption = "下载附件URL";
				this.columnVisitorName.Caption = "留言者姓名";
				this.columnSubject.Caption = "留言主题";
				this.columnReceiveOPName.Caption = "负责客服名称";
				this.columnContactTel.Caption = "联系电话";
				// New rows get OrderID "0", so the OrderID getter, which has no null check, works
				// unless the value is later set to null.
				this.columnOrderID.DefaultValue = "0";
			}
			
			/// <summary>
			/// The new row is detached: it carries the column defaults but does not join Rows until
			/// it is added.
			/// </summary>
			public LeaveWordRow NewLeaveWordRow() {
				return ((LeaveWordRow)(this.NewRow()));
			}
			
			/// <summary>
			/// The base NewRow calls this, which is why every row this table creates is a
			/// LeaveWordRow and the casts elsewhere hold.
			/// </summary>
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new LeaveWordRow(builder);
			}
			
			/// <summary>
			/// Tells the base table which row type it holds, so its internal row arrays are created
			/// with that type.
			/// </summary>
			protected override global::System.Type GetRowType() {
				return typeof(LeaveWordRow);
			}
			
			/// <summary>
			/// Runs the base handling first so untyped listeners see the change before typed ones;
			/// the typed event is raised only if someone subscribed.
			/// </summary>
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.LeaveWordRowChanged != null)) {
					this.LeaveWordRowChanged(this, new LeaveWordRowChangeEvent(((LeaveWordRow)(e.Row)), e.Action));
				}
			}
			
			/// <summary>
			/// Raised before a change is applied; a handler that throws here makes the base table
			/// cancel that change.
			/// </summary>
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.LeaveWordRowChanging != null)) {
					this.LeaveWordRowChanging(this, new LeaveWordRowChangeEvent(((LeaveWordRow)(e.Row)), e.Action));
				}
			}
			
			/// <summary>
			/// Raised after a row is deleted, with the row and the action reported by the base
			/// event.
			/// </summary>
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.LeaveWordRowDeleted != null)) {
					this.LeaveWordRowDeleted(this, new LeaveWordRowChangeEvent(((LeaveWordRow)(e.Row)), e.Action));
				}
			}
			
			/// <summary>
			/// Raised before a row is deleted, so handlers can still read the row's current values.
			/// </summary>
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.LeaveWordRowDeleting != null)) {
					this.LeaveWordRowDeleting(this, new LeaveWordRowChangeEvent(((LeaveWordRow)(e.Row)), e.Action));
				}
			}
			
			/// <summary>
			/// Rows.Remove takes the row out of the table at once, unlike Delete, so no deleted-row
			/// state is kept for a later update.
			/// </summary>
			public void RemoveLeaveWordRow(LeaveWordRow row) {
				this.Rows.Remove(row);
			}
		}
		
		/// <summary>
		/// Typed row: each property reads or writes its cell through the owning table's cached
		/// column fields.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public class LeaveWordRow : global::System.Data.DataRow {
			
			/// <summary>
			/// The owning table, cast once when the row is built so the property getters need not
			/// cast Table on each call.
			/// </summary>
			private LeaveWordDataTable tableLeaveWord;
			
			/// <summary>
			/// Called through NewRowFromBuilder when the table creates a row, so Table is already
			/// this table's type.
			/// </summary>
			public LeaveWordRow(global::System.Data.DataRowBuilder rb) : 
					base(rb) {
				this.tableLeaveWord = ((LeaveWordDataTable)(this.Table));
			}
			
			/// <summary>
			/// No null check, because the ID column does not allow null in the default schema.
			/// </summary>
			public string ID {
				get {
					return ((string)(this[this.tableLeaveWord.IDColumn]));
				}
				set {
					this[this.tableLeaveWord.IDColumn] = value;
				}
			}
			
			/// <summary>
			/// DBNull is returned as string.Empty, so an empty value and a missing one look the
			/// same. The other getters that return string.Empty follow the same rule, and only
			/// IsSNIDNull tells the two cases apart.
			/// </summary>
			public string SNID {
				get {
					if (this.IsSNIDNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.SNIDColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.SNIDColumn] = value;
				}
			}
			
			public string ReceiveOPID {
				get {
					if (this.IsReceiveOPIDNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.ReceiveOPIDColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.ReceiveOPIDColumn] = value;
				}
			}
			
			public string DeptID {
				get {
					if (this.IsDeptIDNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.DeptIDColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.DeptIDColumn] = value;
				}
			}
			
			public string Email {
				get {
					if (this.IsEmailNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.EmailColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.EmailColumn] = value;
				}
			}
			
			public string Content {
				get {
					if (this.IsContentNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.ContentColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.ContentColumn] = value;
				}
			}
			
			public string SoundURL {
				get {
					if (this.IsSoundURLNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.SoundURLColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.SoundURLColumn] = value;
				}
			}
			
			public string MoveOPID {
				get {
					if (this.IsMoveOPIDNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.MoveOPIDColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.MoveOPIDColumn] = value;
				}
			}
			
			public string LeaveDate {
				get {
					if (this.IsLeaveDateNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.LeaveDateColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.LeaveDateColumn] = value;
				}
			}
			
			public string ResponseDate {
				get {
					if (this.IsResponseDateNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.ResponseDateColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.ResponseDateColumn] = value;
				}
			}
			
			public string ReaderOPID {
				get {
					if (this.IsReaderOPIDNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.ReaderOPIDColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.ReaderOPIDColumn] = value;
				}
			}
			
			public string FileURL {
				get {
					if (this.IsFileURLNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.FileURLColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.FileURLColumn] = value;
				}
			}
			
			public string ReceiveType {
				get {
					if (this.IsReceiveTypeNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.ReceiveTypeColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.ReceiveTypeColumn] = value;
				}
			}
			
			public string LeaveStatus {
				get {
					if (this.IsLeaveStatusNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.LeaveStatusColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.LeaveStatusColumn] = value;
				}
			}
			
			public string FileContent {
				get {
					if (this.IsFileContentNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.FileContentColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.FileContentColumn] = value;
				}
			}
			
			/// <summary>
			/// DBNull reads as false here, matching the column default, so only IsIsDownloadingNull
			/// shows whether the cell is really empty.
			/// </summary>
			public bool IsDownloading {
				get {
					if (this.IsIsDownloadingNull()) {
						return false;
					}
					else {
						return ((bool)(this[this.tableLeaveWord.IsDownloadingColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.IsDownloadingColumn] = value;
				}
			}
			
			public bool IsDownloadHistory {
				get {
					if (this.IsIsDownloadHistoryNull()) {
						return false;
					}
					else {
						return ((bool)(this[this.tableLeaveWord.IsDownloadHistoryColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.IsDownloadHistoryColumn] = value;
				}
			}
			
			public string LeaveRemark {
				get {
					if (this.IsLeaveRemarkNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.LeaveRemarkColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.LeaveRemarkColumn] = value;
				}
			}
			
			public string AttachUrl {
				get {
					if (this.IsAttachUrlNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.AttachUrlColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.AttachUrlColumn] = value;
				}
			}
			
			public string VisitorName {
				get {
					if (this.IsVisitorNameNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.VisitorNameColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.VisitorNameColumn] = value;
				}
			}
			
			public string Subject {
				get {
					if (this.IsSubjectNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.SubjectColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.SubjectColumn] = value;
				}
			}
			
			/// <summary>
			/// No null check: casting a DBNull cell to string throws InvalidCastException, which is
			/// rethrown as StrongTypingException with the cast error inside. Callers should check
			/// IsReceiveOPNameNull first.
			/// </summary>
			public string ReceiveOPName {
				get {
					try {
						return ((string)(this[this.tableLeaveWord.ReceiveOPNameColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
					}
				}
				set {
					this[this.tableLeaveWord.ReceiveOPNameColumn] = value;
				}
			}
			
			/// <summary>
			/// Same rule as ReceiveOPName: reading a null cell throws StrongTypingException, so
			/// check IsContactTelNull first.
			/// </summary>
			public string ContactTel {
				get {
					try {
						return ((string)(this[this.tableLeaveWord.ContactTelColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
					}
				}
				set {
					this[this.tableLeaveWord.ContactTelColumn] = value;
				}
			}
			
			/// <summary>
			/// Throws StrongTypingException when the cell holds DBNull; the default of "0" avoids
			/// that for new rows unless SetOrderIDNull was called.
			/// </summary>
			public string OrderID {
				get {
					try {
						return ((string)(this[this.tableLeaveWord.OrderIDColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
					}
				}
				set {
					this[this.tableLeaveWord.OrderIDColumn] = value;
				}
			}
			
			/// <summary>
			/// Throws StrongTypingException on a null cell; IsLeaveCompanyNull guards the read.
			/// </summary>
			public string LeaveCompany {
				get {
					try {
						return ((string)(this[this.tableLeaveWord.LeaveCompanyColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
					}
				}
				set {
					this[this.tableLeaveWord.LeaveCompanyColumn] = value;
				}
			}
			
			/// <summary>
			/// Unboxing DBNull to int throws InvalidCastException, which is turned into
			/// StrongTypingException. The column has no default, so new rows throw here until a
			/// value is set.
			/// </summary>
			public int rn {
				get {
					try {
						return ((int)(this[this.tableLeaveWord.rnColumn]));
					}
					catch (global::System.InvalidCastException e) {
						throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
					}
				}
				set {
					this[this.tableLeaveWord.rnColumn] = value;
				}
			}
			
			/// <summary>
			/// Like the other guarded strings, a null cell reads back as string.Empty.
			/// </summary>
			public string li_status {
				get {
					if (this.Isli_statusNull()) {
						return string.Empty;
					}
					else {
						return ((string)(this[this.tableLeaveWord.li_statusColumn]));
					}
				}
				set {
					this[this.tableLeaveWord.li_statusColumn] = value;
				}
			}
			
			/// <summary>
			/// Each Is…Null and Set…Null pair checks or stores DBNull in one column. ID has no such
			/// pair because its column does not allow null.
			/// </summary>
			public bool IsSNIDNull() {
				return this.IsNull(this.tableLeaveWord.SNIDColumn);
			}
			
			public void SetSNIDNull() {
				this[this.tableLeaveWord.SNIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsReceiveOPIDNull() {
				return this.IsNull(this.tableLeaveWord.ReceiveOPIDColumn);
			}
			
			public void SetReceiveOPIDNull() {
				this[this.tableLeaveWord.ReceiveOPIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsDeptIDNull() {
				return this.IsNull(this.tableLeaveWord.DeptIDColumn);
			}
			
			public void SetDeptIDNull() {
				this[this.tableLeaveWord.DeptIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsEmailNull() {
				return this.IsNull(this.tableLeaveWord.EmailColumn);
			}
			
			public void SetEmailNull() {
				this[this.tableLeaveWord.EmailColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsContentNull() {
				return this.IsNull(this.tableLeaveWord.ContentColumn);
			}
			
			public void SetContentNull() {
				this[this.tableLeaveWord.ContentColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsSoundURLNull() {
				return this.IsNull(this.tableLeaveWord.SoundURLColumn);
			}
			
			public void SetSoundURLNull() {
				this[this.tableLeaveWord.SoundURLColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsMoveOPIDNull() {
				return this.IsNull(this.tableLeaveWord.MoveOPIDColumn);
			}
			
			public void SetMoveOPIDNull() {
				this[this.tableLeaveWord.MoveOPIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsLeaveDateNull() {
				return this.IsNull(this.tableLeaveWord.LeaveDateColumn);
			}
			
			public void SetLeaveDateNull() {
				this[this.tableLeaveWord.LeaveDateColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsResponseDateNull() {
				return this.IsNull(this.tableLeaveWord.ResponseDateColumn);
			}
			
			public void SetResponseDateNull() {
				this[this.tableLeaveWord.ResponseDateColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsReaderOPIDNull() {
				return this.IsNull(this.tableLeaveWord.ReaderOPIDColumn);
			}
			
			public void SetReaderOPIDNull() {
				this[this.tableLeaveWord.ReaderOPIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsFileURLNull() {
				return this.IsNull(this.tableLeaveWord.FileURLColumn);
			}
			
			public void SetFileURLNull() {
				this[this.tableLeaveWord.FileURLColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsReceiveTypeNull() {
				return this.IsNull(this.tableLeaveWord.ReceiveTypeColumn);
			}
			
			public void SetReceiveTypeNull() {
				this[this.tableLeaveWord.ReceiveTypeColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsLeaveStatusNull() {
				return this.IsNull(this.tableLeaveWord.LeaveStatusColumn);
			}
			
			public void SetLeaveStatusNull() {
				this[this.tableLeaveWord.LeaveStatusColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsFileContentNull() {
				return this.IsNull(this.tableLeaveWord.FileContentColumn);
			}
			
			public void SetFileContentNull() {
				this[this.tableLeaveWord.FileContentColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// After SetIsDownloadingNull, the IsDownloading getter reads false again, so this
			/// check is the only way to see the stored null.
			/// </summary>
			public bool IsIsDownloadingNull() {
				return this.IsNull(this.tableLeaveWord.IsDownloadingColumn);
			}
			
			public void SetIsDownloadingNull() {
				this[this.tableLeaveWord.IsDownloadingColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsIsDownloadHistoryNull() {
				return this.IsNull(this.tableLeaveWord.IsDownloadHistoryColumn);
			}
			
			public void SetIsDownloadHistoryNull() {
				this[this.tableLeaveWord.IsDownloadHistoryColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsLeaveRemarkNull() {
				return this.IsNull(this.tableLeaveWord.LeaveRemarkColumn);
			}
			
			public void SetLeaveRemarkNull() {
				this[this.tableLeaveWord.LeaveRemarkColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsAttachUrlNull() {
				return this.IsNull(this.tableLeaveWord.AttachUrlColumn);
			}
			
			public void SetAttachUrlNull() {
				this[this.tableLeaveWord.AttachUrlColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsVisitorNameNull() {
				return this.IsNull(this.tableLeaveWord.VisitorNameColumn);
			}
			
			public void SetVisitorNameNull() {
				this[this.tableLeaveWord.VisitorNameColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsSubjectNull() {
				return this.IsNull(this.tableLeaveWord.SubjectColumn);
			}
			
			public void SetSubjectNull() {
				this[this.tableLeaveWord.SubjectColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsReceiveOPNameNull() {
				return this.IsNull(this.tableLeaveWord.ReceiveOPNameColumn);
			}
			
			public void SetReceiveOPNameNull() {
				this[this.tableLeaveWord.ReceiveOPNameColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsContactTelNull() {
				return this.IsNull(this.tableLeaveWord.ContactTelColumn);
			}
			
			public void SetContactTelNull() {
				this[this.tableLeaveWord.ContactTelColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsOrderIDNull() {
				return this.IsNull(this.tableLeaveWord.OrderIDColumn);
			}
			
			public void SetOrderIDNull() {
				this[this.tableLeaveWord.OrderIDColumn] = global::System.Convert.DBNull;
			}
			
			public bool IsLeaveCompanyNull() {
				return this.IsNull(this.tableLeaveWord.LeaveCompanyColumn);
			}
			
			public void SetLeaveCompanyNull() {
				this[this.tableLeaveWord.LeaveCompanyColumn] = global::System.Convert.DBNull;
			}
			
			/// <summary>
			/// Check this before reading rn, whose getter throws on a null cell.
			/// </summary>
			public bool IsrnNull() {
				return this.IsNull(this.tableLeaveWord.rnColumn);
			}
			
			public void SetrnNull() {
				this[this.tableLeaveWord.rnColumn] = global::System.Convert.DBNull;
			}
			
			public bool Isli_statusNull() {
				return this.IsNull(this.tableLeaveWord.li_statusColumn);
			}
			
			public void Setli_statusNull() {
				this[this.tableLeaveWord.li_statusColumn] = global::System.Convert.DBNull;
			}
		}
		
		/// <summary>
		/// Event argument that carries the row and the action copied from the base
		/// DataRowChangeEventArgs. Both are set once in the constructor and are read-only
		/// afterward.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public class LeaveWordRowChangeEvent : global::System.EventArgs {
			
			private LeaveWordRow eventRow;
			
			private global::System.Data.DataRowAction eventAction;
			
			public LeaveWordRowChangeEvent(LeaveWordRow row, global::System.Data.DataRowAction action) {
				this.eventRow = row;
				this.eventAction = action;
			}
			
			public LeaveWordRow Row {
				get {
					return this.eventRow;
				}
			}
			
			public global::System.Data.DataRowAction Action {
				get {
					return this.eventAction;
				}
			}
		}
		
		/// <summary>
		/// Signature shared by the four typed row events of LeaveWordDataTable.
		/// </summary>
		public delegate void LeaveWordRowChangeEventHandler(object sender, LeaveWordRowChangeEvent e);
	}
}
