/*
 * A typed DataSet holding one table, Shortcut, whose rows pair a unique, non-null KeyName with
 * five optional string columns. DataSetShortcut creates or rebuilds that table. ShortcutDataTable
 * caches its DataColumn objects and raises typed row events, and ShortcutRow reads and writes
 * cells through those cached columns. The cached table and column fields are shared state. After a
 * path that rebuilds or copies the table (deserialization, ReadXmlSerializable, Clone, removal
 * from Tables), InitVars must run, or the typed accessors point at stale or null objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace HJCommon.DataAccess
{
	[Serializable]
	[ToolboxItem(true)]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	public class DataSetShortcut : DataSet
	{
		/// <summary>
		/// Cached reference to the table named Shortcut in Tables. InitVars refreshes it, and it is
		/// null when no such table exists.
		/// </summary>
		private ShortcutDataTable tableShortcut;

		/// <summary>
		/// The default schema is built first, then SchemaChanged is hooked so that later removals
		/// of tables or relations refresh the cached table reference.
		/// </summary>
		public DataSetShortcut()
		{
			this.InitClass();
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			this.Tables.CollectionChanged += schemaChangedHandler;
			this.Relations.CollectionChanged += schemaChangedHandler;
		}

		/// <summary>
		/// When an XmlSchema string is present, the schema is read into a scratch DataSet. A typed
		/// ShortcutDataTable copies the Shortcut table's settings, the set-level properties are
		/// copied, and Merge with MissingSchemaAction.Add brings in the columns and any other
		/// tables. Without a schema, the default layout from InitClass is used.
		/// GetSerializationData then loads the serialized contents into whichever schema was set
		/// up.
		/// </summary>
		protected DataSetShortcut(SerializationInfo info, StreamingContext context)
		{
			string strSchema = (string)info.GetValue("XmlSchema", typeof(string));
			if (strSchema != null)
			{
				DataSet ds = new DataSet();
				XmlTextReader schemaReader = new XmlTextReader(new StringReader(strSchema));
				// The schema text is parsed with DTD processing prohibited and no resolver, so no
				// external entities or documents are fetched while reading it.
				schemaReader.DtdProcessing = DtdProcessing.Prohibit;
				schemaReader.XmlResolver = null;
				ds.ReadXmlSchema(schemaReader);
				if (ds.Tables["Shortcut"] != null)
				{
					// The typed table is added before Merge so that Merge fills this existing
					// ShortcutDataTable with columns instead of adding a plain DataTable.
					// Otherwise the cast in InitVars would fail.
					this.Tables.Add(new ShortcutDataTable(ds.Tables["Shortcut"]));
				}
				this.DataSetName = ds.DataSetName;
				this.Prefix = ds.Prefix;
				this.Namespace = ds.Namespace;
				this.Locale = ds.Locale;
				this.CaseSensitive = ds.CaseSensitive;
				this.EnforceConstraints = ds.EnforceConstraints;
				this.Merge(ds, false, MissingSchemaAction.Add);
				// The column fields stay null until the merged columns exist, so InitVars has to
				// run after Merge.
				this.InitVars();
			}
			else
			{
				this.InitClass();
			}
			this.GetSerializationData(info, context);
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
			this.Tables.CollectionChanged += schemaChangedHandler;
			this.Relations.CollectionChanged += schemaChangedHandler;
		}

		/// <summary>
		/// Returns the cached table. It is null if Tables has no table named Shortcut, as after
		/// reading a schema or XML without one.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ShortcutDataTable Shortcut
		{
			get
			{
				return this.tableShortcut;
			}
		}

		/// <summary>
		/// InitVars rebinds the cached table and columns to the copy's own Tables entries rather
		/// than leaving whatever the copy holds.
		/// </summary>
		public override DataSet Clone()
		{
			DataSetShortcut cln = (DataSetShortcut)base.Clone();
			cln.InitVars();
			return cln;
		}

		/// <summary>
		/// Returns false, so the Tables collection is reported as not needing serialization.
		/// </summary>
		protected override bool ShouldSerializeTables()
		{
			return false;
		}

		protected override bool ShouldSerializeRelations()
		{
			return false;
		}

		/// <summary>
		/// Reset clears the current tables first. The Shortcut table is then rebuilt in the same
		/// order as in the deserialization constructor: typed table added, properties copied,
		/// contents merged, InitVars. If the XML has no Shortcut table, the cached field ends up
		/// null.
		/// </summary>
		protected override void ReadXmlSerializable(XmlReader reader)
		{
			this.Reset();
			DataSet ds = new DataSet();
			ds.ReadXml(reader);
			if (ds.Tables["Shortcut"] != null)
			{
				this.Tables.Add(new ShortcutDataTable(ds.Tables["Shortcut"]));
			}
			this.DataSetName = ds.DataSetName;
			this.Prefix = ds.Prefix;
			this.Namespace = ds.Namespace;
			this.Locale = ds.Locale;
			this.CaseSensitive = ds.CaseSensitive;
			this.EnforceConstraints = ds.EnforceConstraints;
			this.Merge(ds, false, MissingSchemaAction.Add);
			this.InitVars();
		}

		/// <summary>
		/// The schema is written to a memory stream. The stream is rewound to position 0 so the
		/// reader starts at the beginning, then parsed back as an XmlSchema object.
		/// </summary>
		protected override XmlSchema GetSchemaSerializable()
		{
			MemoryStream stream = new MemoryStream();
			this.WriteXmlSchema(new XmlTextWriter(stream, null));
			stream.Position = 0;
			return XmlSchema.Read(new XmlTextReader(stream), null);
		}

		/// <summary>
		/// A missing table yields null, and the column refresh is skipped. A plain DataTable named
		/// Shortcut makes the cast throw InvalidCastException.
		/// </summary>
		public void InitVars()
		{
			this.tableShortcut = (ShortcutDataTable)this.Tables["Shortcut"];
			if (this.tableShortcut != null)
			{
				this.tableShortcut.InitVars();
			}
		}

		/// <summary>
		/// Sets the default name, namespace, en-US locale, case-insensitive comparison and
		/// constraint enforcement, then creates and adds the empty typed table.
		/// </summary>
		private void InitClass()
		{
			this.DataSetName = "DataSetShortcut";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/DataSetShortcut.xsd";
			this.Locale = new CultureInfo("en-US");
			this.CaseSensitive = false;
			this.EnforceConstraints = true;
			this.tableShortcut = new ShortcutDataTable();
			this.Tables.Add(this.tableShortcut);
		}

		private bool ShouldSerializeShortcut()
		{
			return false;
		}

		/// <summary>
		/// Only removals trigger a refresh. If the Shortcut table is removed, InitVars sets the
		/// cached field to null instead of leaving it pointing at a detached table.
		/// </summary>
		private void SchemaChanged(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Remove)
			{
				this.InitVars();
			}
		}

		public delegate void ShortcutRowChangeEventHandler(object sender, ShortcutRowChangeEvent e);

		/// <summary>
		/// Typed table with six string columns. InitClass sets the column fields for a new table,
		/// and InitVars sets them when the columns arrive from elsewhere.
		/// </summary>
		[DebuggerStepThrough]
		public class ShortcutDataTable : DataTable, IEnumerable
		{
			private DataColumn columnKeyName;
			private DataColumn columnDataValue;
			private DataColumn columnDataType;
			private DataColumn columnDescription;
			private DataColumn columnReferenceObject;
			private DataColumn columnReferenceKey;

			public ShortcutDataTable() : base("Shortcut")
			{
				this.InitClass();
			}

			/// <summary>
			/// Copies table settings only, not columns or rows; the columns come later through
			/// Merge. CaseSensitive, Locale and Namespace are copied only when they differ from the
			/// source's DataSet, so otherwise the table keeps inheriting them. table.DataSet must
			/// be non-null or these comparisons throw.
			/// </summary>
			public ShortcutDataTable(DataTable table) : base(table.TableName)
			{
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					this.Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
				this.DisplayExpression = table.DisplayExpression;
			}

			[Browsable(false)]
			public int Count
			{
				get
				{
					return this.Rows.Count;
				}
			}

			public DataColumn KeyNameColumn
			{
				get
				{
					return this.columnKeyName;
				}
			}

			public DataColumn DataValueColumn
			{
				get
				{
					return this.columnDataValue;
				}
			}

			public DataColumn DataTypeColumn
			{
				get
				{
					return this.columnDataType;
				}
			}

			public DataColumn DescriptionColumn
			{
				get
				{
					return this.columnDescription;
				}
			}

			public DataColumn ReferenceObjectColumn
			{
				get
				{
					return this.columnReferenceObject;
				}
			}

			public DataColumn ReferenceKeyColumn
			{
				get
				{
					return this.columnReferenceKey;
				}
			}

			/// <summary>
			/// Casts the row at index. An out-of-range index throws from Rows.
			/// </summary>
			public ShortcutRow this[int index]
			{
				get
				{
					return (ShortcutRow)this.Rows[index];
				}
			}

			public event ShortcutRowChangeEventHandler ShortcutRowChanged;

			public event ShortcutRowChangeEventHandler ShortcutRowChanging;

			public event ShortcutRowChangeEventHandler ShortcutRowDeleted;

			public event ShortcutRowChangeEventHandler ShortcutRowDeleting;

			public void AddShortcutRow(ShortcutRow row)
			{
				this.Rows.Add(row);
			}

			/// <summary>
			/// The ItemArray order must match the column order from InitClass. Rows.Add enforces
			/// the key rules, so a null or duplicate KeyName throws and the row is not added.
			/// </summary>
			public ShortcutRow AddShortcutRow(string KeyName, string DataValue, string DataType, string Description, string ReferenceObject, string ReferenceKey)
			{
				ShortcutRow rowShortcutRow = (ShortcutRow)this.NewRow();
				rowShortcutRow.ItemArray = new object[] {
					KeyName,
					DataValue,
					DataType,
					Description,
					ReferenceObject,
					ReferenceKey};
				this.Rows.Add(rowShortcutRow);
				return rowShortcutRow;
			}

			/// <summary>
			/// Rows.Find searches the primary key, which is KeyName because the constraint in
			/// InitClass is created as primary key. Returns null when no row matches.
			/// </summary>
			public ShortcutRow FindByKeyName(string KeyName)
			{
				return (ShortcutRow)this.Rows.Find(new object[] {
					KeyName});
			}

			public IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			public override DataTable Clone()
			{
				ShortcutDataTable cln = (ShortcutDataTable)base.Clone();
				cln.InitVars();
				return cln;
			}

			/// <summary>
			/// Lets base Clone and Copy create a ShortcutDataTable rather than a plain DataTable.
			/// </summary>
			protected override DataTable CreateInstance()
			{
				return new ShortcutDataTable();
			}

			/// <summary>
			/// Columns are looked up by name. A name that is absent leaves its field null, and the
			/// matching row accessor then fails.
			/// </summary>
			public void InitVars()
			{
				this.columnKeyName = this.Columns["KeyName"];
				this.columnDataValue = this.Columns["DataValue"];
				this.columnDataType = this.Columns["DataType"];
				this.columnDescription = this.Columns["Description"];
				this.columnReferenceObject = this.Columns["ReferenceObject"];
				this.columnReferenceKey = this.Columns["ReferenceKey"];
			}

			private void InitClass()
			{
				this.columnKeyName = new DataColumn("KeyName", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnKeyName);
				this.columnDataValue = new DataColumn("DataValue", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnDataValue);
				this.columnDataType = new DataColumn("DataType", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnDataType);
				this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnDescription);
				this.columnReferenceObject = new DataColumn("ReferenceObject", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnReferenceObject);
				this.columnReferenceKey = new DataColumn("ReferenceKey", typeof(string), null, MappingType.Element);
				this.Columns.Add(this.columnReferenceKey);
				// The third argument true makes DataSetShortcutKey1 the primary key, so
				// FindByKeyName works on a freshly built table.
				this.Constraints.Add(new UniqueConstraint("DataSetShortcutKey1", new DataColumn[] {
					this.columnKeyName}, true));
				this.columnKeyName.AllowDBNull = false;
				this.columnKeyName.Unique = true;
				// Captions are display labels only and do not affect stored values or constraints.
				this.columnDataValue.Caption = "数据值";
				this.columnDataType.Caption = "值类型0:字符串1:网址2:文件";
				this.columnDescription.Caption = "描述";
				this.columnReferenceObject.Caption = "关联对象0:预存类";
				this.columnReferenceKey.Caption = "关联对象的键值";
			}

			public ShortcutRow NewShortcutRow()
			{
				return (ShortcutRow)this.NewRow();
			}

			/// <summary>
			/// Every row this table builds is a ShortcutRow, which is why NewShortcutRow, the
			/// indexer and the event overrides can cast.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ShortcutRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(ShortcutRow);
			}

			/// <summary>
			/// Base handlers run first, then the typed event is raised with the same row and
			/// action. The same pattern holds for the three overrides below.
			/// </summary>
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (this.ShortcutRowChanged != null)
				{
					this.ShortcutRowChanged(this, new ShortcutRowChangeEvent((ShortcutRow)e.Row, e.Action));
				}
			}

			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (this.ShortcutRowChanging != null)
				{
					this.ShortcutRowChanging(this, new ShortcutRowChangeEvent((ShortcutRow)e.Row, e.Action));
				}
			}

			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (this.ShortcutRowDeleted != null)
				{
					this.ShortcutRowDeleted(this, new ShortcutRowChangeEvent((ShortcutRow)e.Row, e.Action));
				}
			}

			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (this.ShortcutRowDeleting != null)
				{
					this.ShortcutRowDeleting(this, new ShortcutRowChangeEvent((ShortcutRow)e.Row, e.Action));
				}
			}

			public void RemoveShortcutRow(ShortcutRow row)
			{
				this.Rows.Remove(row);
			}
		}

		/// <summary>
		/// Caches its owning table so each property can index by that table's cached columns.
		/// </summary>
		[DebuggerStepThrough]
		public class ShortcutRow : DataRow
		{
			private ShortcutDataTable tableShortcut;

			public ShortcutRow(DataRowBuilder rb) : base(rb)
			{
				this.tableShortcut = (ShortcutDataTable)this.Table;
			}

			public string KeyName
			{
				get
				{
					// There is no null check here. On a new row whose KeyName was never set, the
					// cell holds DBNull and the cast throws InvalidCastException.
					return (string)this[this.tableShortcut.KeyNameColumn];
				}
				set
				{
					this[this.tableShortcut.KeyNameColumn] = value;
				}
			}

			public string DataValue
			{
				get
				{
					// A null cell is returned as an empty string, so this property cannot tell
					// null from empty. IsDataValueNull can.
					if (this.IsDataValueNull())
					{
						return string.Empty;
					}
					return (string)this[this.tableShortcut.DataValueColumn];
				}
				set
				{
					this[this.tableShortcut.DataValueColumn] = value;
				}
			}

			public string DataType
			{
				get
				{
					if (this.IsDataTypeNull())
					{
						return string.Empty;
					}
					return (string)this[this.tableShortcut.DataTypeColumn];
				}
				set
				{
					this[this.tableShortcut.DataTypeColumn] = value;
				}
			}

			public string Description
			{
				get
				{
					if (this.IsDescriptionNull())
					{
						return string.Empty;
					}
					return (string)this[this.tableShortcut.DescriptionColumn];
				}
				set
				{
					this[this.tableShortcut.DescriptionColumn] = value;
				}
			}

			public string ReferenceObject
			{
				get
				{
					if (this.IsReferenceObjectNull())
					{
						return string.Empty;
					}
					return (string)this[this.tableShortcut.ReferenceObjectColumn];
				}
				set
				{
					this[this.tableShortcut.ReferenceObjectColumn] = value;
				}
			}

			public string ReferenceKey
			{
				get
				{
					if (this.IsReferenceKeyNull())
					{
						return string.Empty;
					}
					return (string)this[this.tableShortcut.ReferenceKeyColumn];
				}
				set
				{
					this[this.tableShortcut.ReferenceKeyColumn] = value;
				}
			}

			/// <summary>
			/// Checks the stored cell for DBNull, which the getter hides by returning an empty
			/// string.
			/// </summary>
			public bool IsDataValueNull()
			{
				return this.IsNull(this.tableShortcut.DataValueColumn);
			}

			/// <summary>
			/// Stores DBNull, which the DataValue getter then reports as an empty string.
			/// </summary>
			public void SetDataValueNull()
			{
				this[this.tableShortcut.DataValueColumn] = Convert.DBNull;
			}

			public bool IsDataTypeNull()
			{
				return this.IsNull(this.tableShortcut.DataTypeColumn);
			}

			public void SetDataTypeNull()
			{
				this[this.tableShortcut.DataTypeColumn] = Convert.DBNull;
			}

			public bool IsDescriptionNull()
			{
				return this.IsNull(this.tableShortcut.DescriptionColumn);
			}

			public void SetDescriptionNull()
			{
				this[this.tableShortcut.DescriptionColumn] = Convert.DBNull;
			}

			public bool IsReferenceObjectNull()
			{
				return this.IsNull(this.tableShortcut.ReferenceObjectColumn);
			}

			public void SetReferenceObjectNull()
			{
				this[this.tableShortcut.ReferenceObjectColumn] = Convert.DBNull;
			}

			public bool IsReferenceKeyNull()
			{
				return this.IsNull(this.tableShortcut.ReferenceKeyColumn);
			}

			public void SetReferenceKeyNull()
			{
				this[this.tableShortcut.ReferenceKeyColumn] = Convert.DBNull;
			}
		}

		/// <summary>
		/// Carries the row and the DataRowAction passed to the typed row events.
		/// </summary>
		[DebuggerStepThrough]
		public class ShortcutRowChangeEvent : EventArgs
		{
			private ShortcutRow eventRow;
			private DataRowAction eventAction;

			public ShortcutRowChangeEvent(ShortcutRow row, DataRowAction action)
			{
				this.eventRow = row;
				this.eventAction = action;
			}

			public ShortcutRow Row
			{
				get
				{
					return this.eventRow;
				}
			}

			public DataRowAction Action
			{
				get
				{
					return this.eventAction;
				}
			}
		}
	}
}
