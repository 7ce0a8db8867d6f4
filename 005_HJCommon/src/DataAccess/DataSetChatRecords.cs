/*
 * Holds chat session records in memory as a typed DataSet with one table, "ChatRecords", of 53
 * columns (32 cr_ columns, 13 UI columns, 5 vi_ columns, si_name, UISexText and rn). The outer
 * DataSet builds that table in InitClass, or rebuilds it from an XML schema during binary
 * deserialization or XML reading; those rebuild paths, and Clone, end in InitVars so the cached
 * table field and the table's cached column fields point at the live objects. The table's
 * NewRowFromBuilder override makes every row a ChatRecordsRow, whose properties read and write
 * values through the cached columns. Row change notifications from the base DataTable are raised
 * again as typed events carrying the row and its action.
 */
namespace HJCommon.DataAccess {
        [global::System.Serializable()]
        [global::System.Diagnostics.DebuggerStepThrough()]
        [global::System.ComponentModel.DesignerCategoryAttribute("code")]
        [global::System.ComponentModel.ToolboxItem(true)]
        public partial class DataSetChatRecords : global::System.Data.DataSet {
            
            /// <summary>
            /// Cached reference to the ChatRecords table, read by the ChatRecords property.
            /// InitClass sets it directly. InitVars sets it again after cloning, binary
            /// deserialization, XML reading and any table or relation removal, so the property
            /// follows whatever table named "ChatRecords" is currently in Tables. It becomes null
            /// when no table of that name exists, for example after the table has been removed.
            /// </summary>
            private ChatRecordsDataTable tableChatRecords;

            /// <summary>
            /// Default construction builds the schema first and subscribes afterwards. InitClass's
            /// own Tables.Add therefore runs before the handler exists, and later additions reach
            /// SchemaChanged, which ignores everything except removals.
            /// </summary>
            public DataSetChatRecords() {
                this.InitClass();
                // One handler instance is subscribed to both the table and relation collections,
                // so removing either a table or a relation triggers the same InitVars refresh.
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler1;
                base.Relations.CollectionChanged += schemaChangedHandler1;
            }
            
            /// <summary>
            /// Binary deserialization path. When the stream stored a schema string, the table
            /// structure is rebuilt from that schema rather than from InitClass, so the column set
            /// follows what was serialized. Only when the stored value is null does it fall back to
            /// the built-in schema. In both cases, GetSerializationData then loads the row data
            /// into the tables prepared here.
            /// </summary>
            protected DataSetChatRecords(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
                // SerializationInfo.GetValue throws a SerializationException when no "XmlSchema"
                // entry exists at all. The null test only covers an entry whose stored value is
                // null.
                string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
                if ((strSchema != null)) {
                    // The temporary DataSet holds only the schema. It is used as a source for the
                    // table name, the DataSet-level settings and the structure passed to Merge
                    // below.
                    global::System.Data.DataSet ds = new global::System.Data.DataSet();
                    ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                    // The typed table is added before Merge. Merge matches tables by name, so the
                    // schema's columns go into this ChatRecordsDataTable instead of into a new
                    // plain DataTable. The copy constructor used here copies only table-level
                    // settings, so the new typed table has no columns until the Merge.
                    if ((ds.Tables["ChatRecords"] != null)) {
                        base.Tables.Add(new ChatRecordsDataTable(ds.Tables["ChatRecords"]));
                    }
                    // DataSet-level settings are copied from the schema, so the name, XML prefix
                    // and namespace, culture, case rule and constraint flag match what was
                    // serialized, not the defaults that InitClass would set.
                    this.DataSetName = ds.DataSetName;
                    this.Prefix = ds.Prefix;
                    this.Namespace = ds.Namespace;
                    this.Locale = ds.Locale;
                    this.CaseSensitive = ds.CaseSensitive;
                    this.EnforceConstraints = ds.EnforceConstraints;
                    // With preserveChanges false and MissingSchemaAction.Add, Merge adds to this
                    // DataSet every column, constraint and table present in the schema and missing
                    // here. Because the temporary DataSet has no rows, only structure is brought
                    // over.
                    this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                    // Binds the cached fields to the columns the Merge just created, looking them
                    // up by name. A column name that the stored schema lacks leaves its field
                    // null.
                    this.InitVars();
                }
                else {
                    // No schema string was stored, so the default 53-column table, its primary key
                    // and the en-US, case-insensitive settings are built as in the default
                    // constructor.
                    this.InitClass();
                }
                // Loads the serialized rows. It must come after the schema setup above so that the
                // incoming data finds the typed table and its columns already in place.
                this.GetSerializationData(info, context);
                // The handler is attached last, after both schema setup and data loading, so that
                // building the structure does not run InitVars through the handler.
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler;
                this.Relations.CollectionChanged += schemaChangedHandler;
            }
            
            /// <summary>
            /// Browsable(false) hides the table from property grids.
            /// DesignerSerializationVisibility.Content tells designer code serialization to write
            /// the table's contents rather than assign the property, which has no setter.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
            public ChatRecordsDataTable ChatRecords {
                get {
                    return this.tableChatRecords;
                }
            }
            
            /// <summary>
            /// The base Clone copies the structure into a new instance of this class, and InitVars
            /// then rebinds the clone's cached table and column fields to the clone's own objects.
            /// Without this step, the clone's accessors would keep using whatever the constructor
            /// cached instead of the cloned table.
            /// </summary>
            public override global::System.Data.DataSet Clone() {
                DataSetChatRecords cln = ((DataSetChatRecords)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Returning false stops designer code serialization from writing the Tables
            /// collection. The constructors build or rebuild the tables themselves.
            /// </summary>
            protected override bool ShouldSerializeTables() {
                return false;
            }
            
            /// <summary>
            /// Returning false likewise keeps designer code serialization from writing the
            /// Relations collection. InitClass defines no relations, so there is nothing of them to
            /// persist.
            /// </summary>
            protected override bool ShouldSerializeRelations() {
                return false;
            }
            
            /// <summary>
            /// XML deserialization path used through IXmlSerializable. It clears this DataSet,
            /// reads the XML into a plain DataSet, then rebuilds the typed table and merges schema
            /// and rows in the same order as the binary deserialization constructor.
            /// </summary>
            protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
                // Reset discards the current tables, rows and settings, so the XML fully replaces
                // the contents rather than adding to them. The cached tableChatRecords field stays
                // stale until InitVars runs at the end.
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                // ReadXml on a plain DataSet reads an inline schema when the XML carries one, or
                // infers a schema from the elements otherwise. The typed table's column types
                // therefore come from what this XML provides.
                ds.ReadXml(reader);
                // When the XML has no ChatRecords table, no typed table is added. Merge still
                // brings over any other tables as plain DataTables, and InitVars then leaves
                // tableChatRecords null.
                if ((ds.Tables["ChatRecords"] != null)) {
                    base.Tables.Add(new ChatRecordsDataTable(ds.Tables["ChatRecords"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Unlike the binary path, the temporary DataSet here holds the rows as well. This
                // Merge brings in both the missing schema and the data in one step, filling the
                // typed table added just above.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // Rebinds the cached table and column fields to the objects created by the Reset
                // and Merge above.
                this.InitVars();
            }
            
            /// <summary>
            /// Produces the XmlSchema describing this DataSet by writing its schema to memory and
            /// parsing it back.
            /// </summary>
            protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
                global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
                // A null encoding makes XmlTextWriter write UTF-8 without an encoding declaration.
                // The stream keeps the bytes for the reader below.
                this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
                // The stream position is at the end after writing. Rewinding to 0 lets the reader
                // start at the first byte; without it the reader would see no content.
                stream.Position = 0;
                // A null validation handler means schema errors surface as exceptions instead of
                // being reported through a callback.
                return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
            }
            
            /// <summary>
            /// Public so callers that change the schema directly, such as by removing or adding the
            /// table, can rebind the cached fields. The lookup is by name, so a table named
            /// "ChatRecords" that is not a ChatRecordsDataTable makes the cast throw
            /// InvalidCastException.
            /// </summary>
            public void InitVars() {
                this.tableChatRecords = ((ChatRecordsDataTable)(base.Tables["ChatRecords"]));
                // Skipped when no table of that name is present, so the DataSet can exist without
                // its table; ChatRecords then returns null.
                if ((this.tableChatRecords != null)) {
                    this.tableChatRecords.InitVars();
                }
            }
            
            /// <summary>
            /// Builds the default schema for a fresh DataSet. The table created here calls its own
            /// InitClass in its constructor, so the cached fields are assigned directly and no
            /// separate InitVars call is needed on this path.
            /// </summary>
            private void InitClass() {
                this.DataSetName = "DataSetChatRecords";
                this.Prefix = "";
                this.Namespace = "http://tempuri.org/DataSetChatRecords.xsd";
                // The culture governs string comparison, sorting and expression evaluation in the
                // DataSet's tables. The ChatRecords table inherits it because its default
                // constructor does not set its own Locale.
                this.Locale = new global::System.Globalization.CultureInfo("en-US");
                // Case-insensitive comparison applies to Find, Select and the unique constraint on
                // cr_id, which the table inherits. For example, after a row with cr_id "A12" is
                // added, adding "a12" fails because the two compare equal.
                this.CaseSensitive = false;
                // Keeps the unique, non-null rule on cr_id active, so violations raise exceptions
                // when rows are added or edited rather than being tolerated.
                this.EnforceConstraints = true;
                this.tableChatRecords = new ChatRecordsDataTable();
                base.Tables.Add(this.tableChatRecords);
            }
            
            /// <summary>
            /// Returning false keeps designer code serialization from persisting the ChatRecords
            /// property; the constructors recreate the table.
            /// </summary>
            private bool ShouldSerializeChatRecords() {
                return false;
            }
            
            /// <summary>
            /// Only removals need handling. After a table or relation is removed, InitVars sets
            /// tableChatRecords to null if ChatRecords is gone, or rebinds it and its columns to
            /// whatever table now has that name. Additions and refreshes leave the cached fields as
            /// they are.
            /// </summary>
            private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
                if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                    this.InitVars();
                }
            }
            
            /// <summary>
            /// Signature shared by the four typed row events declared on ChatRecordsDataTable. It
            /// carries the sender table and a ChatRecordsRowChangeEvent with the row and its
            /// action.
            /// </summary>
            public delegate void ChatRecordsRowChangeEventHandler(object sender, ChatRecordsRowChangeEvent e);
            
            /// <summary>
            ///Represents the strongly named DataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerStepThrough()]
            public partial class ChatRecordsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
                
                /// <summary>
                /// Cached column references, one per column, starting with cr_id. The table's
                /// InitClass creates and assigns them, and InitVars re-reads them by column name.
                /// Every typed column property and every ChatRecordsRow accessor reads through
                /// these fields, so a field left null, because a loaded schema lacked that column,
                /// makes the matching row accessor fail rather than return a value.
                /// </summary>
                private global::System.Data.DataColumn columncr_id;
                
                private global::System.Data.DataColumn columncr_company;
                
                private global::System.Data.DataColumn columncr_chat_type;
                
                private global::System.Data.DataColumn columncr_snid;
                
                private global::System.Data.DataColumn columncr_nickname;
                
                private global::System.Data.DataColumn columncr_op_id;
                
                private global::System.Data.DataColumn columncr_req_bt_id;
                
                private global::System.Data.DataColumn columncr_req_dep_id;
                
                private global::System.Data.DataColumn columncr_req_time;
                
                private global::System.Data.DataColumn columncr_queue_start_time;
                
                private global::System.Data.DataColumn columncr_queue_end_time;
                
                private global::System.Data.DataColumn columncr_chat_start_time;
                
                private global::System.Data.DataColumn columncr_chat_end_time;
                
                /// <summary>
                /// Holds the chat file column. Its caption names it as the chat record file name,
                /// but the column stores only the name string and nothing here reads the file.
                /// </summary>
                private global::System.Data.DataColumn columncr_chat_file;
                
                private global::System.Data.DataColumn columncr_chat_code;
                
                private global::System.Data.DataColumn columncr_user_id;
                
                private global::System.Data.DataColumn columncr_from_type;
                
                private global::System.Data.DataColumn columncr_from_value;
                
                private global::System.Data.DataColumn columncr_total_bytes;
                
                private global::System.Data.DataColumn columncr_send_nums;
                
                private global::System.Data.DataColumn columncr_max_interval;
                
                private global::System.Data.DataColumn columncr_serv_level;
                
                private global::System.Data.DataColumn columncr_avg_input_time;
                
                private global::System.Data.DataColumn columncr_op_bt_id;
                
                private global::System.Data.DataColumn columncr_op_dep_id;
                
                private global::System.Data.DataColumn columncr_op_topic_id;
                
                private global::System.Data.DataColumn columncr_op_remark;
                
                private global::System.Data.DataColumn columncr_exit_type;
                
                private global::System.Data.DataColumn columncr_satis_degree;
                
                private global::System.Data.DataColumn columncr_satis_note;
                
                private global::System.Data.DataColumn columncr_note;
                
                private global::System.Data.DataColumn columncr_chat_content;
                
                /// <summary>
                /// The UI-prefixed columns are ordinary string columns in the table. Their captions
                /// describe them as values derived from the cr_ columns, for example UIChatType
                /// from cr_chat_type and UIOpName from cr_op_id, but nothing in this class computes
                /// them; callers fill them.
                /// </summary>
                private global::System.Data.DataColumn columnUIShortSNID;
                
                private global::System.Data.DataColumn columnUIChatType;
                
                private global::System.Data.DataColumn columnUIOpName;
                
                private global::System.Data.DataColumn columnUIFromType;
                
                private global::System.Data.DataColumn columnUIOpBtName;
                
                private global::System.Data.DataColumn columnUIOpDepName;
                
                private global::System.Data.DataColumn columnUIOpTopicList;
                
                private global::System.Data.DataColumn columnUIExitType;
                
                private global::System.Data.DataColumn columnUIHowlong;
                
                private global::System.Data.DataColumn columnUIDepName;
                
                private global::System.Data.DataColumn columnUIDate;
                
                private global::System.Data.DataColumn columnUIRemark;
                
                private global::System.Data.DataColumn columnUIFileContent;
                
                /// <summary>
                /// The vi_ columns and si_name are plain string columns added alongside the chat
                /// record columns. Like the rest, they have no constraints and accept DBNull.
                /// </summary>
                private global::System.Data.DataColumn columnvi_name;
                
                private global::System.Data.DataColumn columnvi_sex;
                
                private global::System.Data.DataColumn columnvi_tel;
                
                private global::System.Data.DataColumn columnvi_mobile;
                
                private global::System.Data.DataColumn columnvi_email;
                
                private global::System.Data.DataColumn columnsi_name;
                
                private global::System.Data.DataColumn columnUISexText;
                
                /// <summary>
                /// Holds rn, the only int column; every other column except cr_chat_end_time stores
                /// strings.
                /// </summary>
                private global::System.Data.DataColumn columnrn;

                /// <summary>
                /// Sets the table name before InitClass. "ChatRecords" is the name the DataSet uses
                /// in Tables["ChatRecords"], in both InitVars and the deserialization paths, so the
                /// two must stay identical.
                /// </summary>
                public ChatRecordsDataTable() {
                    this.TableName = "ChatRecords";
                    this.InitClass();
                }
                
                /// <summary>
                /// Used only while rebuilding from a schema: copies table-level settings from a
                /// table in a temporary DataSet, and leaves columns and rows to the Merge that
                /// follows. The source table must belong to a DataSet, because its settings are
                /// compared against that DataSet's.
                /// </summary>
                public ChatRecordsDataTable(global::System.Data.DataTable table) {
                    this.TableName = table.TableName;
                    // Copies CaseSensitive only when the source table overrode its DataSet's
                    // value. Setting the property unconditionally would stop this table from
                    // inheriting the value from the DataSet it joins.
                    if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                        this.CaseSensitive = table.CaseSensitive;
                    }
                    // Cultures are compared by name through ToString, so "en-US" against "en-US"
                    // counts as equal and the Locale is left to be inherited. A table with its own
                    // culture, such as a different name from its DataSet's, keeps that culture
                    // here.
                    if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                        this.Locale = table.Locale;
                    }
                    // Same rule for the XML namespace: the namespace is copied only when the
                    // source table set its own, so an inherited namespace stays inherited.
                    if ((table.Namespace != table.DataSet.Namespace)) {
                        this.Namespace = table.Namespace;
                    }
                    // Prefix, MinimumCapacity and DisplayExpression are copied without comparison,
                    // since none of them is inherited from the DataSet.
                    this.Prefix = table.Prefix;
                    this.MinimumCapacity = table.MinimumCapacity;
                    this.DisplayExpression = table.DisplayExpression;
                }
                
                /// <summary>
                /// Row count taken from Rows, so rows marked deleted but not yet accepted are still
                /// counted. Browsable(false) hides it from property grids.
                /// </summary>
                [global::System.ComponentModel.Browsable(false)]
                public int Count {
                    get {
                        return this.Rows.Count;
                    }
                }
                
                /// <summary>
                /// Returns the key column. It is the sole primary key column, disallows DBNull and
                /// is unique, per InitClass.
                /// </summary>
                public global::System.Data.DataColumn cr_idColumn {
                    get {
                        return this.columncr_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_companyColumn {
                    get {
                        return this.columncr_company;
                    }
                }
                
                public global::System.Data.DataColumn cr_chat_typeColumn {
                    get {
                        return this.columncr_chat_type;
                    }
                }
                
                public global::System.Data.DataColumn cr_snidColumn {
                    get {
                        return this.columncr_snid;
                    }
                }
                
                public global::System.Data.DataColumn cr_nicknameColumn {
                    get {
                        return this.columncr_nickname;
                    }
                }
                
                public global::System.Data.DataColumn cr_op_idColumn {
                    get {
                        return this.columncr_op_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_req_bt_idColumn {
                    get {
                        return this.columncr_req_bt_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_req_dep_idColumn {
                    get {
                        return this.columncr_req_dep_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_req_timeColumn {
                    get {
                        return this.columncr_req_time;
                    }
                }
                
                public global::System.Data.DataColumn cr_queue_start_timeColumn {
                    get {
                        return this.columncr_queue_start_time;
                    }
                }
                
                public global::System.Data.DataColumn cr_queue_end_timeColumn {
                    get {
                        return this.columncr_queue_end_time;
                    }
                }
                
                public global::System.Data.DataColumn cr_chat_start_timeColumn {
                    get {
                        return this.columncr_chat_start_time;
                    }
                }
                
                /// <summary>
                /// Unlike the other time columns, which store strings, this column holds DateTime
                /// values, so callers pass a DateTime rather than text.
                /// </summary>
                public global::System.Data.DataColumn cr_chat_end_timeColumn {
                    get {
                        return this.columncr_chat_end_time;
                    }
                }
                
                public global::System.Data.DataColumn cr_chat_fileColumn {
                    get {
                        return this.columncr_chat_file;
                    }
                }
                
                public global::System.Data.DataColumn cr_chat_codeColumn {
                    get {
                        return this.columncr_chat_code;
                    }
                }
                
                public global::System.Data.DataColumn cr_user_idColumn {
                    get {
                        return this.columncr_user_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_from_typeColumn {
                    get {
                        return this.columncr_from_type;
                    }
                }
                
                public global::System.Data.DataColumn cr_from_valueColumn {
                    get {
                        return this.columncr_from_value;
                    }
                }
                
                public global::System.Data.DataColumn cr_total_bytesColumn {
                    get {
                        return this.columncr_total_bytes;
                    }
                }
                
                public global::System.Data.DataColumn cr_send_numsColumn {
                    get {
                        return this.columncr_send_nums;
                    }
                }
                
                public global::System.Data.DataColumn cr_max_intervalColumn {
                    get {
                        return this.columncr_max_interval;
                    }
                }
                
                public global::System.Data.DataColumn cr_serv_levelColumn {
                    get {
                        return this.columncr_serv_level;
                    }
                }
                
                public global::System.Data.DataColumn cr_avg_input_timeColumn {
                    get {
                        return this.columncr_avg_input_time;
                    }
                }
                
                public global::System.Data.DataColumn cr_op_bt_idColumn {
                    get {
                        return this.columncr_op_bt_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_op_dep_idColumn {
                    get {
                        return this.columncr_op_dep_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_op_topic_idColumn {
                    get {
                        return this.columncr_op_topic_id;
                    }
                }
                
                public global::System.Data.DataColumn cr_op_remarkColumn {
                    get {
                        return this.columncr_op_remark;
                    }
                }
                
                public global::System.Data.DataColumn cr_exit_typeColumn {
                    get {
                        return this.columncr_exit_type;
                    }
                }
                
                public global::System.Data.DataColumn cr_satis_degreeColumn {
                    get {
                        return this.columncr_satis_degree;
                    }
                }
                
                public global::System.Data.DataColumn cr_satis_noteColumn {
                    get {
                        return this.columncr_satis_note;
                    }
                }
                
                public global::System.Data.DataColumn cr_noteColumn {
                    get {
                        return this.columncr_note;
                    }
                }
                
                public global::System.Data.DataColumn cr_chat_contentColumn {
                    get {
                        return this.columncr_chat_content;
                    }
                }
                
                public global::System.Data.DataColumn UIShortSNIDColumn {
                    get {
                        return this.columnUIShortSNID;
                    }
                }
                
                public global::System.Data.DataColumn UIChatTypeColumn {
                    get {
                        return this.columnUIChatType;
                    }
                }
                
                public global::System.Data.DataColumn UIOpNameColumn {
                    get {
                        return this.columnUIOpName;
                    }
                }
                
                public global::System.Data.DataColumn UIFromTypeColumn {
                    get {
                        return this.columnUIFromType;
                    }
                }
                
                public global::System.Data.DataColumn UIOpBtNameColumn {
                    get {
                        return this.columnUIOpBtName;
                    }
                }
                
                public global::System.Data.DataColumn UIOpDepNameColumn {
                    get {
                        return this.columnUIOpDepName;
                    }
                }
                
                public global::System.Data.DataColumn UIOpTopicListColumn {
                    get {
                        return this.columnUIOpTopicList;
                    }
                }
                
                public global::System.Data.DataColumn UIExitTypeColumn {
                    get {
                        return this.columnUIExitType;
                    }
                }
                
                public global::System.Data.DataColumn UIHowlongColumn {
                    get {
                        return this.columnUIHowlong;
                    }
                }
                
                public global::System.Data.DataColumn UIDepNameColumn {
                    get {
                        return this.columnUIDepName;
                    }
                }
                
                public global::System.Data.DataColumn UIDateColumn {
                    get {
                        return this.columnUIDate;
                    }
                }
                
                public global::System.Data.DataColumn UIRemarkColumn {
                    get {
                        return this.columnUIRemark;
                    }
                }
                
                public global::System.Data.DataColumn UIFileContentColumn {
                    get {
                        return this.columnUIFileContent;
                    }
                }
                
                public global::System.Data.DataColumn vi_nameColumn {
                    get {
                        return this.columnvi_name;
                    }
                }
                
                public global::System.Data.DataColumn vi_sexColumn {
                    get {
                        return this.columnvi_sex;
                    }
                }
                
                public global::System.Data.DataColumn vi_telColumn {
                    get {
                        return this.columnvi_tel;
                    }
                }
                
                public global::System.Data.DataColumn vi_mobileColumn {
                    get {
                        return this.columnvi_mobile;
                    }
                }
                
                public global::System.Data.DataColumn vi_emailColumn {
                    get {
                        return this.columnvi_email;
                    }
                }
                
                public global::System.Data.DataColumn si_nameColumn {
                    get {
                        return this.columnsi_name;
                    }
                }
                
                public global::System.Data.DataColumn UISexTextColumn {
                    get {
                        return this.columnUISexText;
                    }
                }
                
                /// <summary>
                /// The one int column. Its caption describes it as a sequence number, but nothing
                /// in this class assigns or orders it.
                /// </summary>
                public global::System.Data.DataColumn rnColumn {
                    get {
                        return this.columnrn;
                    }
                }
                
                /// <summary>
                /// Typed row access by position in Rows. An index outside 0 to Count-1 throws
                /// IndexOutOfRangeException from the underlying collection.
                /// </summary>
                public ChatRecordsRow this[int index] {
                    get {
                        return ((ChatRecordsRow)(this.Rows[index]));
                    }
                }
                
                /// <summary>
                /// The four typed events are raised by the On… overrides below, each after the base
                /// class has raised its untyped counterpart.
                /// </summary>
                public event ChatRecordsRowChangeEventHandler ChatRecordsRowChanged;
                
                public event ChatRecordsRowChangeEventHandler ChatRecordsRowChanging;
                
                public event ChatRecordsRowChangeEventHandler ChatRecordsRowDeleted;
                
                public event ChatRecordsRowChangeEventHandler ChatRecordsRowDeleting;

                /// <summary>
                /// Adds a row created by this table's NewChatRecordsRow. Adding a row that already
                /// belongs to a table throws ArgumentException. The cr_id rules are checked on add:
                /// a DBNull key throws NoNullAllowedException and a duplicate throws
                /// ConstraintException.
                /// </summary>
                public void AddChatRecordsRow(ChatRecordsRow row) {
                    this.Rows.Add(row);
                }
                
                /// <summary>
                /// Builds, fills and adds a row in one call. The 53 parameters must stay in the
                /// same order as the columns created in InitClass, because the values are assigned
                /// by position, not by name.
                /// </summary>
                public ChatRecordsRow AddChatRecordsRow(string cr_id, string cr_company, string cr_chat_type, string cr_snid, string cr_nickname, string cr_op_id, string cr_req_bt_id, string cr_req_dep_id, string cr_req_time, string cr_queue_start_time, string cr_queue_end_time, string cr_chat_start_time, System.DateTime cr_chat_end_time, string cr_chat_file, string cr_chat_code, string cr_user_id, string cr_from_type, string cr_from_value, string cr_total_bytes, string cr_send_nums, string cr_max_interval, string cr_serv_level, string cr_avg_input_time, string cr_op_bt_id, string cr_op_dep_id, string cr_op_topic_id, string cr_op_remark, string cr_exit_type, string cr_satis_degree, string cr_satis_note, string cr_note, string cr_chat_content, string UIShortSNID, string UIChatType, string UIOpName, string UIFromType, string UIOpBtName, string UIOpDepName, string UIOpTopicList, string UIExitType, string UIHowlong, string UIDepName, string UIDate, string UIRemark, string UIFileContent, string vi_name, string vi_sex, string vi_tel, string vi_mobile, string vi_email, string si_name, string UISexText, int rn) {
                    // NewRow calls NewRowFromBuilder, so the result is a ChatRecordsRow tied to
                    // this table but still detached.
                    ChatRecordsRow rowChatRecordsRow = ((ChatRecordsRow)(this.NewRow()));
                    // Position i of this array fills column i. For example, the 13th value,
                    // cr_chat_end_time, lands in the DateTime column and the last value, rn, in
                    // the int column. Adding or reordering a column in InitClass without matching
                    // this list shifts every following value into the wrong column.
                    object[] columnValuesArray = new object[] {
                            cr_id,
                            cr_company,
                            cr_chat_type,
                            cr_snid,
                            cr_nickname,
                            cr_op_id,
                            cr_req_bt_id,
                            cr_req_dep_id,
                            cr_req_time,
                            cr_queue_start_time,
                            cr_queue_end_time,
                            cr_chat_start_time,
                            cr_chat_end_time,
                            cr_chat_file,
                            cr_chat_code,
                            cr_user_id,
                            cr_from_type,
                            cr_from_value,
                            cr_total_bytes,
                            cr_send_nums,
                            cr_max_interval,
                            cr_serv_level,
                            cr_avg_input_time,
                            cr_op_bt_id,
                            cr_op_dep_id,
                            cr_op_topic_id,
                            cr_op_remark,
                            cr_exit_type,
                            cr_satis_degree,
                            cr_satis_note,
                            cr_note,
                            cr_chat_content,
                            UIShortSNID,
                            UIChatType,
                            UIOpName,
                            UIFromType,
                            UIOpBtName,
                            UIOpDepName,
                            UIOpTopicList,
                            UIExitType,
                            UIHowlong,
                            UIDepName,
                            UIDate,
                            UIRemark,
                            UIFileContent,
                            vi_name,
                            vi_sex,
                            vi_tel,
                            vi_mobile,
                            vi_email,
                            si_name,
                            UISexText,
                            rn};
                    // ItemArray converts each value to its column's type and assigns all columns
                    // at once on the still-detached row. Uniqueness and non-null checks on cr_id
                    // wait until the row is added.
                    rowChatRecordsRow.ItemArray = columnValuesArray;
                    // Adding the row checks cr_id: a null cr_id argument leaves the column DBNull
                    // and throws NoNullAllowedException, and a duplicate, compared
                    // case-insensitively under the inherited setting, throws ConstraintException.
                    // A failed add leaves the row out of the table.
                    this.Rows.Add(rowChatRecordsRow);
                    // Returns the same row instance that was just added, so callers can keep
                    // editing it or reading values from it.
                    return rowChatRecordsRow;
                }
                
                /// <summary>
                /// Looks up a row by cr_id through Rows.Find, which depends on the primary key set
                /// in InitClass or restored from a stored schema. It returns null when no row
                /// matches, and the comparison follows the inherited case rule, so "A12" also finds
                /// a row stored as "a12".
                /// </summary>
                public ChatRecordsRow FindBycr_id(string cr_id) {
                    return ((ChatRecordsRow)(this.Rows.Find(new object[] {
                                cr_id})));
                }
                
                /// <summary>
                /// Allows foreach over the table. Items come from Rows as plain objects and need a
                /// cast to ChatRecordsRow; deleted rows that are not yet accepted are included.
                /// </summary>
                public System.Collections.IEnumerator GetEnumerator() {
                    return this.Rows.GetEnumerator();
                }
                
                /// <summary>
                /// The base Clone copies the structure into an instance made by CreateInstance.
                /// InitVars then rebinds the clone's cached column fields by name to the columns
                /// the clone actually holds.
                /// </summary>
                public override global::System.Data.DataTable Clone() {
                    ChatRecordsDataTable cln = ((ChatRecordsDataTable)(base.Clone()));
                    cln.InitVars();
                    return cln;
                }
                
                /// <summary>
                /// The base class calls this when it needs a new empty table of the same type, as
                /// in Clone, so copies come out as ChatRecordsDataTable instead of a plain
                /// DataTable.
                /// </summary>
                protected override global::System.Data.DataTable CreateInstance() {
                    return new ChatRecordsDataTable();
                }
                
                /// <summary>
                /// Rebinds every cached column field by name. A name missing from Columns yields
                /// null for that field, which later breaks the row accessors that use it. Any
                /// column renamed in InitClass must be renamed here too.
                /// </summary>
                public void InitVars() {
                    this.columncr_id = base.Columns["cr_id"];
                    this.columncr_company = base.Columns["cr_company"];
                    this.columncr_chat_type = base.Columns["cr_chat_type"];
                    this.columncr_snid = base.Columns["cr_snid"];
                    this.columncr_nickname = base.Columns["cr_nickname"];
                    this.columncr_op_id = base.Columns["cr_op_id"];
                    this.columncr_req_bt_id = base.Columns["cr_req_bt_id"];
                    this.columncr_req_dep_id = base.Columns["cr_req_dep_id"];
                    this.columncr_req_time = base.Columns["cr_req_time"];
                    this.columncr_queue_start_time = base.Columns["cr_queue_start_time"];
                    this.columncr_queue_end_time = base.Columns["cr_queue_end_time"];
                    this.columncr_chat_start_time = base.Columns["cr_chat_start_time"];
                    this.columncr_chat_end_time = base.Columns["cr_chat_end_time"];
                    this.columncr_chat_file = base.Columns["cr_chat_file"];
                    this.columncr_chat_code = base.Columns["cr_chat_code"];
                    this.columncr_user_id = base.Columns["cr_user_id"];
                    this.columncr_from_type = base.Columns["cr_from_type"];
                    this.columncr_from_value = base.Columns["cr_from_value"];
                    this.columncr_total_bytes = base.Columns["cr_total_bytes"];
                    this.columncr_send_nums = base.Columns["cr_send_nums"];
                    this.columncr_max_interval = base.Columns["cr_max_interval"];
                    this.columncr_serv_level = base.Columns["cr_serv_level"];
                    this.columncr_avg_input_time = base.Columns["cr_avg_input_time"];
                    this.columncr_op_bt_id = base.Columns["cr_op_bt_id"];
                    this.columncr_op_dep_id = base.Columns["cr_op_dep_id"];
                    this.columncr_op_topic_id = base.Columns["cr_op_topic_id"];
                    this.columncr_op_remark = base.Columns["cr_op_remark"];
                    this.columncr_exit_type = base.Columns["cr_exit_type"];
                    this.columncr_satis_degree = base.Columns["cr_satis_degree"];
                    this.columncr_satis_note = base.Columns["cr_satis_note"];
                    this.columncr_note = base.Columns["cr_note"];
                    this.columncr_chat_content = base.Columns["cr_chat_content"];
                    this.columnUIShortSNID = base.Columns["UIShortSNID"];
                    this.columnUIChatType = base.Columns["UIChatType"];
                    this.columnUIOpName = base.Columns["UIOpName"];
                    this.columnUIFromType = base.Columns["UIFromType"];
                    this.columnUIOpBtName = base.Columns["UIOpBtName"];
                    this.columnUIOpDepName = base.Columns["UIOpDepName"];
                    this.columnUIOpTopicList = base.Columns["UIOpTopicList"];
                    this.columnUIExitType = base.Columns["UIExitType"];
                    this.columnUIHowlong = base.Columns["UIHowlong"];
                    this.columnUIDepName = base.Columns["UIDepName"];
                    this.columnUIDate = base.Columns["UIDate"];
                    this.columnUIRemark = base.Columns["UIRemark"];
                    this.columnUIFileContent = base.Columns["UIFileContent"];
                    this.columnvi_name = base.Columns["vi_name"];
                    this.columnvi_sex = base.Columns["vi_sex"];
                    this.columnvi_tel = base.Columns["vi_tel"];
                    this.columnvi_mobile = base.Columns["vi_mobile"];
                    this.columnvi_email = base.Columns["vi_email"];
                    this.columnsi_name = base.Columns["si_name"];
                    this.columnUISexText = base.Columns["UISexText"];
                    this.columnrn = base.Columns["rn"];
                }
                
                /// <summary>
                /// Creates the 53 columns in a fixed order, then sets the primary key, the cr_id
                /// rules and the captions. The column order here defines the positions used by
                /// AddChatRecordsRow's value array.
                /// </summary>
                private void InitClass() {
                    // Each column is given a name, a type, no expression (so it stores values
                    // rather than computing them) and Element mapping, so it is written as a child
                    // element in XML.
                    this.columncr_id = new global::System.Data.DataColumn("cr_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_id);
                    this.columncr_company = new global::System.Data.DataColumn("cr_company", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_company);
                    this.columncr_chat_type = new global::System.Data.DataColumn("cr_chat_type", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_type);
                    this.columncr_snid = new global::System.Data.DataColumn("cr_snid", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_snid);
                    this.columncr_nickname = new global::System.Data.DataColumn("cr_nickname", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_nickname);
                    this.columncr_op_id = new global::System.Data.DataColumn("cr_op_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_op_id);
                    this.columncr_req_bt_id = new global::System.Data.DataColumn("cr_req_bt_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_req_bt_id);
                    this.columncr_req_dep_id = new global::System.Data.DataColumn("cr_req_dep_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_req_dep_id);
                    this.columncr_req_time = new global::System.Data.DataColumn("cr_req_time", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_req_time);
                    this.columncr_queue_start_time = new global::System.Data.DataColumn("cr_queue_start_time", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_queue_start_time);
                    this.columncr_queue_end_time = new global::System.Data.DataColumn("cr_queue_end_time", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_queue_end_time);
                    this.columncr_chat_start_time = new global::System.Data.DataColumn("cr_chat_start_time", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_start_time);
                    // The only DateTime column. Typed row accessors cast its value to DateTime,
                    // and AddChatRecordsRow takes a DateTime for it.
                    this.columncr_chat_end_time = new global::System.Data.DataColumn("cr_chat_end_time", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_end_time);
                    this.columncr_chat_file = new global::System.Data.DataColumn("cr_chat_file", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_file);
                    this.columncr_chat_code = new global::System.Data.DataColumn("cr_chat_code", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_code);
                    this.columncr_user_id = new global::System.Data.DataColumn("cr_user_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_user_id);
                    this.columncr_from_type = new global::System.Data.DataColumn("cr_from_type", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_from_type);
                    this.columncr_from_value = new global::System.Data.DataColumn("cr_from_value", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_from_value);
                    this.columncr_total_bytes = new global::System.Data.DataColumn("cr_total_bytes", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_total_bytes);
                    this.columncr_send_nums = new global::System.Data.DataColumn("cr_send_nums", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_send_nums);
                    this.columncr_max_interval = new global::System.Data.DataColumn("cr_max_interval", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_max_interval);
                    this.columncr_serv_level = new global::System.Data.DataColumn("cr_serv_level", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_serv_level);
                    this.columncr_avg_input_time = new global::System.Data.DataColumn("cr_avg_input_time", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_avg_input_time);
                    this.columncr_op_bt_id = new global::System.Data.DataColumn("cr_op_bt_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_op_bt_id);
                    this.columncr_op_dep_id = new global::System.Data.DataColumn("cr_op_dep_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_op_dep_id);
                    this.columncr_op_topic_id = new global::System.Data.DataColumn("cr_op_topic_id", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_op_topic_id);
                    this.columncr_op_remark = new global::System.Data.DataColumn("cr_op_remark", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_op_remark);
                    this.columncr_exit_type = new global::System.Data.DataColumn("cr_exit_type", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_exit_type);
                    this.columncr_satis_degree = new global::System.Data.DataColumn("cr_satis_degree", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_satis_degree);
                    this.columncr_satis_note = new global::System.Data.DataColumn("cr_satis_note", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_satis_note);
                    this.columncr_note = new global::System.Data.DataColumn("cr_note", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_note);
                    this.columncr_chat_content = new global::System.Data.DataColumn("cr_chat_content", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columncr_chat_content);
                    this.columnUIShortSNID = new global::System.Data.DataColumn("UIShortSNID", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIShortSNID);
                    this.columnUIChatType = new global::System.Data.DataColumn("UIChatType", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIChatType);
                    this.columnUIOpName = new global::System.Data.DataColumn("UIOpName", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIOpName);
                    this.columnUIFromType = new global::System.Data.DataColumn("UIFromType", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIFromType);
                    this.columnUIOpBtName = new global::System.Data.DataColumn("UIOpBtName", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIOpBtName);
                    this.columnUIOpDepName = new global::System.Data.DataColumn("UIOpDepName", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIOpDepName);
                    this.columnUIOpTopicList = new global::System.Data.DataColumn("UIOpTopicList", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIOpTopicList);
                    this.columnUIExitType = new global::System.Data.DataColumn("UIExitType", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIExitType);
                    this.columnUIHowlong = new global::System.Data.DataColumn("UIHowlong", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIHowlong);
                    this.columnUIDepName = new global::System.Data.DataColumn("UIDepName", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIDepName);
                    this.columnUIDate = new global::System.Data.DataColumn("UIDate", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIDate);
                    this.columnUIRemark = new global::System.Data.DataColumn("UIRemark", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIRemark);
                    this.columnUIFileContent = new global::System.Data.DataColumn("UIFileContent", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUIFileContent);
                    this.columnvi_name = new global::System.Data.DataColumn("vi_name", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnvi_name);
                    this.columnvi_sex = new global::System.Data.DataColumn("vi_sex", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnvi_sex);
                    this.columnvi_tel = new global::System.Data.DataColumn("vi_tel", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnvi_tel);
                    this.columnvi_mobile = new global::System.Data.DataColumn("vi_mobile", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnvi_mobile);
                    this.columnvi_email = new global::System.Data.DataColumn("vi_email", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnvi_email);
                    this.columnsi_name = new global::System.Data.DataColumn("si_name", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnsi_name);
                    this.columnUISexText = new global::System.Data.DataColumn("UISexText", typeof(string), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnUISexText);
                    // rn is created as int, so assigning text to it through the indexer must
                    // convert to a number or the assignment fails.
                    this.columnrn = new global::System.Data.DataColumn("rn", typeof(int), null, global::System.Data.MappingType.Element);
                    base.Columns.Add(this.columnrn);
                    // The true flag makes this constraint the table's primary key on cr_id. That
                    // is what lets Rows.Find, and so FindBycr_id, work; without a primary key Find
                    // throws MissingPrimaryKeyException.
                    this.Constraints.Add(new global::System.Data.UniqueConstraint("DataSetChatRecordsKey1", new global::System.Data.DataColumn[] {
                                    this.columncr_id}, true));
                    // Together with the constraint above, every row in the table must carry a
                    // non-null cr_id that differs from all others. This is also why the row class
                    // offers no Setcr_idNull or Iscr_idNull.
                    this.columncr_id.AllowDBNull = false;
                    this.columncr_id.Unique = true;
                    // Captions set from here on are display labels that bound controls can use as
                    // headers. They do not affect storage or validation; for example, the format
                    // this caption describes for cr_id is not checked anywhere in this class.
                    this.columncr_id.Caption = "对话记录ID， 以A，B，C等大写英文字母开头的字符串";
                    this.columncr_company.Caption = "所在公司ID";
                    // The caption lists numeric codes 0, 1 and 2, but the column is a string, so
                    // the codes are stored as the text "0", "1" and "2" and must be compared as
                    // strings.
                    this.columncr_chat_type.Caption = "0：访客请求对话 1：客服主动邀请 2：系统自动邀请";
                    this.columncr_snid.Caption = "访客SNID";
                    this.columncr_nickname.Caption = "访客昵称";
                    this.columncr_op_id.Caption = "客服ID";
                    // The caption describes 0 as the value for requests that did not come from the
                    // visitor. That 0 is stored as the string "0", which is distinct from DBNull,
                    // for which the row getter returns an empty string.
                    this.columncr_req_bt_id.Caption = "访客请求大类ID（如果客服主动邀请，则为0）";
                    this.columncr_req_dep_id.Caption = "访客请求部门ID（如果客服主动邀请，则为0）";
                    this.columncr_req_time.Caption = "对话请求时间";
                    this.columncr_queue_start_time.Caption = "进入排队时间";
                    this.columncr_queue_end_time.Caption = "离开队列时间";
                    this.columncr_chat_start_time.Caption = "交谈开始时间";
                    this.columncr_chat_end_time.Caption = "交谈结束时间";
                    this.columncr_chat_file.Caption = "对话记录文件名";
                    this.columncr_chat_code.Caption = "聊天内容密钥";
                    this.columncr_user_id.Caption = "访客会员ID";
                    this.columncr_from_type.Caption = "对话来源类别（1-网页）";
                    this.columncr_from_value.Caption = "网页";
                    this.columncr_total_bytes.Caption = "本次交谈总字节数";
                    this.columncr_send_nums.Caption = "本次交谈点击次数";
                    this.columncr_max_interval.Caption = "最大发送间隔";
                    this.columncr_serv_level.Caption = "服务水平";
                    this.columncr_avg_input_time.Caption = "处理时常";
                    this.columncr_op_bt_id.Caption = "客服选择对话所属大类ID";
                    this.columncr_op_dep_id.Caption = "客服选择对话所属部门ID";
                    // The caption describes a comma-separated id list: one topic is stored as a
                    // single id such as "5", and two as "5,9". The column holds that text unsplit.
                    this.columncr_op_topic_id.Caption = "对话所属主题id 以逗号分割(如果只有一个就没有逗号分割)";
                    this.columncr_op_remark.Caption = "对话分类备注";
                    // The caption lists exit codes 0 through 6. Like the other code columns, this
                    // one stores them as text, so a code of 3 arrives as "3".
                    this.columncr_exit_type.Caption = "对话结束类型0客服主动结束1超出最大访客服务时间，退出2超出最长排队时间，退出3超出最大排位数，退出4超出最长客服等待访客时间，退出5客服拒绝了访客的交谈请求6访客主动退出";
                    this.columncr_satis_degree.Caption = "满意度";
                    this.columncr_satis_note.Caption = "满意度备注";
                    this.columncr_note.Caption = "对话记录备注";
                    this.columncr_chat_content.Caption = "对话记录内容(和htm中详细内容相同)";
                    this.columnUIShortSNID.Caption = "非数据库项，客户端专用";
                    this.columnUIChatType.Caption = "客户端专用，对话类型，根据cr_chat_type赋值";
                    this.columnUIOpName.Caption = "客服姓名，根据cr_op_id获取";
                    this.columnUIFromType.Caption = "对话记录来源，根据cr_from_type赋值";
                    this.columnUIOpBtName.Caption = "客服选择对话大类名称，根据cr_op_bt_id获取";
                    this.columnUIOpDepName.Caption = "客服选择对话分类所属部门，根据cr_op_dep_id获取";
                    this.columnUIOpTopicList.Caption = "对话所属主题，根据cr_op_topic_id获取";
                    this.columnUIExitType.Caption = "对话结束类型，根据cr_exit_type赋值";
                    this.columnUIHowlong.Caption = "对话时长";
                    this.columnUIDepName.Caption = "指定对象名，根据cr_op_dep_id获取数据";
                    this.columnUIDate.Caption = "根据cr_chat_start_time获取其日期";
                    this.columnUIFileContent.Caption = "获取到的对话记录文件内容";
                    this.columnvi_name.Caption = "客户姓名";
                    this.columnvi_sex.Caption = "性别";
                    this.columnvi_tel.Caption = "固定电话";
                    this.columnvi_mobile.Caption = "手机";
                    this.columnvi_email.Caption = "邮箱";
                    // The caption lists 0, 1 and 2 codes, yet UISexText is a plain string column
                    // and nothing here maps vi_sex onto it.
                    this.columnUISexText.Caption = "0-保密 1-男 2-女";
                    this.columnrn.Caption = "序号";
                }
                
                /// <summary>
                /// Returns a new detached row whose columns are all DBNull until set, since no
                /// defaults are defined. Guarded getters return an empty string for such columns,
                /// while the throwing getters, such as rn and cr_chat_end_time, raise
                /// StrongTypingException.
                /// </summary>
                public ChatRecordsRow NewChatRecordsRow() {
                    return ((ChatRecordsRow)(this.NewRow()));
                }
                
                /// <summary>
                /// Called by NewRow and during loading. Returning ChatRecordsRow here is what makes
                /// every row in this table castable to the typed row class used by the indexer and
                /// the events.
                /// </summary>
                protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                    return new ChatRecordsRow(builder);
                }
                
                /// <summary>
                /// Tells the base class which row type this table produces, consistent with
                /// NewRowFromBuilder.
                /// </summary>
                protected override global::System.Type GetRowType() {
                    return typeof(ChatRecordsRow);
                }
                
                /// <summary>
                /// Calls the base first, so handlers of the plain RowChanged event run before the
                /// typed one. The cast of e.Row is valid because this table only creates
                /// ChatRecordsRow instances.
                /// </summary>
                protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                    base.OnRowChanged(e);
                    if ((this.ChatRecordsRowChanged != null)) {
                        this.ChatRecordsRowChanged(this, new ChatRecordsRowChangeEvent(((ChatRecordsRow)(e.Row)), e.Action));
                    }
                }
                
                /// <summary>
                /// Runs before the change is committed. The base RowChanging handlers see it first,
                /// then the typed handlers receive the same row and action.
                /// </summary>
                protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                    base.OnRowChanging(e);
                    if ((this.ChatRecordsRowChanging != null)) {
                        this.ChatRecordsRowChanging(this, new ChatRecordsRowChangeEvent(((ChatRecordsRow)(e.Row)), e.Action));
                    }
                }
                
                /// <summary>
                /// Raised after a row has been marked deleted. The row is still passed so handlers
                /// can inspect it; reading its current values is no longer possible in the deleted
                /// state.
                /// </summary>
                protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                    base.OnRowDeleted(e);
                    if ((this.ChatRecordsRowDeleted != null)) {
                        this.ChatRecordsRowDeleted(this, new ChatRecordsRowChangeEvent(((ChatRecordsRow)(e.Row)), e.Action));
                    }
                }
                
                /// <summary>
                /// Raised before a row is marked deleted, following the base RowDeleting handlers,
                /// so typed handlers see the row while its values are still readable.
                /// </summary>
                protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                    base.OnRowDeleting(e);
                    if ((this.ChatRecordsRowDeleting != null)) {
                        this.ChatRecordsRowDeleting(this, new ChatRecordsRowChangeEvent(((ChatRecordsRow)(e.Row)), e.Action));
                    }
                }
                
                /// <summary>
                /// Rows.Remove detaches the row outright instead of marking it deleted, so no
                /// deletion stays recorded in the table for later processing. Use the row's Delete
                /// method when that is needed.
                /// </summary>
                public void RemoveChatRecordsRow(ChatRecordsRow row) {
                    this.Rows.Remove(row);
                }
            }
            
            /// <summary>
            ///Represents strongly named DataRow class.
            ///</summary>
            [global::System.Diagnostics.DebuggerStepThrough()]
            public partial class ChatRecordsRow : global::System.Data.DataRow {
                
                /// <summary>
                /// The row's own table, cast once in the constructor. Every accessor reads its
                /// column objects through this reference.
                /// </summary>
                private ChatRecordsDataTable tableChatRecords;

                /// <summary>
                /// Invoked only through the table's NewRowFromBuilder, so this.Table is always a
                /// ChatRecordsDataTable and the cast below holds.
                /// </summary>
                public ChatRecordsRow(global::System.Data.DataRowBuilder rb) : 
                        base(rb) {
                    this.tableChatRecords = ((ChatRecordsDataTable)(this.Table));
                }
                
                /// <summary>
                /// Read without a DBNull guard, because the column forbids nulls once a row is in
                /// the table. On a detached row whose cr_id was never set, the cast raises
                /// InvalidCastException directly rather than StrongTypingException.
                /// </summary>
                public string cr_id {
                    get {
                        return ((string)(this[this.tableChatRecords.cr_idColumn]));
                    }
                    set {
                        this[this.tableChatRecords.cr_idColumn] = value;
                    }
                }
                
                /// <summary>
                /// Pattern shared by most string accessors: DBNull reads back as an empty string,
                /// so a stored "" and a missing value look the same. Only Iscr_companyNull tells
                /// them apart. For example, after Setcr_companyNull, cr_company returns "" and
                /// Iscr_companyNull returns true.
                /// </summary>
                public string cr_company {
                    get {
                        if (this.Iscr_companyNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_companyColumn]));
                        }
                    }
                    // Writing through the DataRow indexer checks the value against the column
                    // type. On an attached row outside BeginEdit, it also raises the row-changing
                    // and row-changed events, which reach the table's typed events.
                    set {
                        this[this.tableChatRecords.cr_companyColumn] = value;
                    }
                }
                
                /// <summary>
                /// Returns the stored text code, such as "1", or an empty string when the value is
                /// DBNull; no numeric conversion is done.
                /// </summary>
                public string cr_chat_type {
                    get {
                        if (this.Iscr_chat_typeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_chat_typeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_typeColumn] = value;
                    }
                }
                
                public string cr_snid {
                    get {
                        if (this.Iscr_snidNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_snidColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_snidColumn] = value;
                    }
                }
                
                public string cr_nickname {
                    get {
                        if (this.Iscr_nicknameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_nicknameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_nicknameColumn] = value;
                    }
                }
                
                public string cr_op_id {
                    get {
                        if (this.Iscr_op_idNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_op_idColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_op_idColumn] = value;
                    }
                }
                
                /// <summary>
                /// The caption describes "0" for requests the visitor did not start. A stored "0"
                /// comes back as "0", and DBNull comes back as "", so callers can tell the two
                /// apart by the returned text.
                /// </summary>
                public string cr_req_bt_id {
                    get {
                        if (this.Iscr_req_bt_idNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_req_bt_idColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_req_bt_idColumn] = value;
                    }
                }
                
                public string cr_req_dep_id {
                    get {
                        if (this.Iscr_req_dep_idNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_req_dep_idColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_req_dep_idColumn] = value;
                    }
                }
                
                public string cr_req_time {
                    get {
                        if (this.Iscr_req_timeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_req_timeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_req_timeColumn] = value;
                    }
                }
                
                public string cr_queue_start_time {
                    get {
                        if (this.Iscr_queue_start_timeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_queue_start_timeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_queue_start_timeColumn] = value;
                    }
                }
                
                public string cr_queue_end_time {
                    get {
                        if (this.Iscr_queue_end_timeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_queue_end_timeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_queue_end_timeColumn] = value;
                    }
                }
                
                public string cr_chat_start_time {
                    get {
                        if (this.Iscr_chat_start_timeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_chat_start_timeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_start_timeColumn] = value;
                    }
                }
                
                /// <summary>
                /// No empty fallback is possible for a DateTime. A DBNull value makes the cast
                /// throw InvalidCastException, which is rethrown as StrongTypingException with the
                /// original as its inner exception. Call Iscr_chat_end_timeNull first when the
                /// value may be missing.
                /// </summary>
                public System.DateTime cr_chat_end_time {
                    get {
                        try {
                            return ((global::System.DateTime)(this[this.tableChatRecords.cr_chat_end_timeColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            // The message states that the value cannot be obtained because it is
                            // DBNull. The caught cast exception is kept as the inner exception.
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_end_timeColumn] = value;
                    }
                }
                
                public string cr_chat_file {
                    get {
                        if (this.Iscr_chat_fileNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_chat_fileColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_fileColumn] = value;
                    }
                }
                
                public string cr_chat_code {
                    get {
                        if (this.Iscr_chat_codeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_chat_codeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_codeColumn] = value;
                    }
                }
                
                public string cr_user_id {
                    get {
                        if (this.Iscr_user_idNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_user_idColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_user_idColumn] = value;
                    }
                }
                
                /// <summary>
                /// The code is returned as stored text; the caption describes "1" as the web
                /// source. DBNull yields an empty string.
                /// </summary>
                public string cr_from_type {
                    get {
                        if (this.Iscr_from_typeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_from_typeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_from_typeColumn] = value;
                    }
                }
                
                public string cr_from_value {
                    get {
                        if (this.Iscr_from_valueNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_from_valueColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_from_valueColumn] = value;
                    }
                }
                
                public string cr_total_bytes {
                    get {
                        if (this.Iscr_total_bytesNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_total_bytesColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_total_bytesColumn] = value;
                    }
                }
                
                public string cr_send_nums {
                    get {
                        if (this.Iscr_send_numsNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_send_numsColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_send_numsColumn] = value;
                    }
                }
                
                public string cr_max_interval {
                    get {
                        if (this.Iscr_max_intervalNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_max_intervalColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_max_intervalColumn] = value;
                    }
                }
                
                public string cr_serv_level {
                    get {
                        if (this.Iscr_serv_levelNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_serv_levelColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_serv_levelColumn] = value;
                    }
                }
                
                public string cr_avg_input_time {
                    get {
                        if (this.Iscr_avg_input_timeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_avg_input_timeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_avg_input_timeColumn] = value;
                    }
                }
                
                /// <summary>
                /// Unlike its neighbour cr_op_dep_id, this accessor has no empty fallback: DBNull
                /// raises StrongTypingException. Check Iscr_op_bt_idNull before reading when the
                /// value may be absent.
                /// </summary>
                public string cr_op_bt_id {
                    get {
                        try {
                            return ((string)(this[this.tableChatRecords.cr_op_bt_idColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_op_bt_idColumn] = value;
                    }
                }
                
                public string cr_op_dep_id {
                    get {
                        if (this.Iscr_op_dep_idNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_op_dep_idColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_op_dep_idColumn] = value;
                    }
                }
                
                /// <summary>
                /// Also throws StrongTypingException on DBNull rather than returning "". The value
                /// is the raw comma-separated id text, such as "5,9", and any splitting is left to
                /// callers.
                /// </summary>
                public string cr_op_topic_id {
                    get {
                        try {
                            return ((string)(this[this.tableChatRecords.cr_op_topic_idColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_op_topic_idColumn] = value;
                    }
                }
                
                public string cr_op_remark {
                    get {
                        if (this.Iscr_op_remarkNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_op_remarkColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_op_remarkColumn] = value;
                    }
                }
                
                public string cr_exit_type {
                    get {
                        if (this.Iscr_exit_typeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_exit_typeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_exit_typeColumn] = value;
                    }
                }
                
                /// <summary>
                /// Throws StrongTypingException on DBNull, so rows without a satisfaction value
                /// must be tested with Iscr_satis_degreeNull before this property is read.
                /// </summary>
                public string cr_satis_degree {
                    get {
                        try {
                            return ((string)(this[this.tableChatRecords.cr_satis_degreeColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_satis_degreeColumn] = value;
                    }
                }
                
                public string cr_satis_note {
                    get {
                        if (this.Iscr_satis_noteNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_satis_noteColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_satis_noteColumn] = value;
                    }
                }
                
                public string cr_note {
                    get {
                        if (this.Iscr_noteNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_noteColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_noteColumn] = value;
                    }
                }
                
                /// <summary>
                /// The chat content can be large text. DBNull reads back as "", matching the
                /// behaviour of the other guarded string accessors.
                /// </summary>
                public string cr_chat_content {
                    get {
                        if (this.Iscr_chat_contentNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.cr_chat_contentColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.cr_chat_contentColumn] = value;
                    }
                }
                
                /// <summary>
                /// UI column accessors behave like the cr_ string accessors: DBNull reads back as
                /// "", and the value is whatever a caller stored, since this class derives none of
                /// them.
                /// </summary>
                public string UIShortSNID {
                    get {
                        if (this.IsUIShortSNIDNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIShortSNIDColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIShortSNIDColumn] = value;
                    }
                }
                
                public string UIChatType {
                    get {
                        if (this.IsUIChatTypeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIChatTypeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIChatTypeColumn] = value;
                    }
                }
                
                public string UIOpName {
                    get {
                        if (this.IsUIOpNameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIOpNameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIOpNameColumn] = value;
                    }
                }
                
                public string UIFromType {
                    get {
                        if (this.IsUIFromTypeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIFromTypeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIFromTypeColumn] = value;
                    }
                }
                
                public string UIOpBtName {
                    get {
                        if (this.IsUIOpBtNameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIOpBtNameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIOpBtNameColumn] = value;
                    }
                }
                
                public string UIOpDepName {
                    get {
                        if (this.IsUIOpDepNameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIOpDepNameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIOpDepNameColumn] = value;
                    }
                }
                
                public string UIOpTopicList {
                    get {
                        if (this.IsUIOpTopicListNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIOpTopicListColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIOpTopicListColumn] = value;
                    }
                }
                
                public string UIExitType {
                    get {
                        if (this.IsUIExitTypeNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIExitTypeColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIExitTypeColumn] = value;
                    }
                }
                
                /// <summary>
                /// Holds duration as caller-supplied text; nothing in this class computes it from
                /// the start and end times.
                /// </summary>
                public string UIHowlong {
                    get {
                        if (this.IsUIHowlongNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIHowlongColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIHowlongColumn] = value;
                    }
                }
                
                public string UIDepName {
                    get {
                        if (this.IsUIDepNameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIDepNameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIDepNameColumn] = value;
                    }
                }
                
                /// <summary>
                /// Returns the text a caller stored; its caption says it comes from
                /// cr_chat_start_time, but this row does not derive it.
                /// </summary>
                public string UIDate {
                    get {
                        if (this.IsUIDateNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIDateColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIDateColumn] = value;
                    }
                }
                
                /// <summary>
                /// The only UI accessor that throws StrongTypingException on DBNull instead of
                /// returning "". A new row read before UIRemark is set therefore throws, so use
                /// IsUIRemarkNull first.
                /// </summary>
                public string UIRemark {
                    get {
                        try {
                            return ((string)(this[this.tableChatRecords.UIRemarkColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIRemarkColumn] = value;
                    }
                }
                
                /// <summary>
                /// File content is kept as one string in the row. DBNull, the state before anything
                /// is loaded, reads back as "".
                /// </summary>
                public string UIFileContent {
                    get {
                        if (this.IsUIFileContentNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UIFileContentColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UIFileContentColumn] = value;
                    }
                }
                
                public string vi_name {
                    get {
                        if (this.Isvi_nameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.vi_nameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.vi_nameColumn] = value;
                    }
                }
                
                /// <summary>
                /// Returns the stored code text unchanged. Mapping it to a display value through
                /// UISexText is left to callers.
                /// </summary>
                public string vi_sex {
                    get {
                        if (this.Isvi_sexNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.vi_sexColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.vi_sexColumn] = value;
                    }
                }
                
                public string vi_tel {
                    get {
                        if (this.Isvi_telNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.vi_telColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.vi_telColumn] = value;
                    }
                }
                
                public string vi_mobile {
                    get {
                        if (this.Isvi_mobileNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.vi_mobileColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.vi_mobileColumn] = value;
                    }
                }
                
                public string vi_email {
                    get {
                        if (this.Isvi_emailNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.vi_emailColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.vi_emailColumn] = value;
                    }
                }
                
                public string si_name {
                    get {
                        if (this.Issi_nameNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.si_nameColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.si_nameColumn] = value;
                    }
                }
                
                /// <summary>
                /// Returns whatever display text a caller stored; it is not kept in step with
                /// vi_sex automatically.
                /// </summary>
                public string UISexText {
                    get {
                        if (this.IsUISexTextNull()) {
                            return string.Empty;
                        }
                        else {
                            return ((string)(this[this.tableChatRecords.UISexTextColumn]));
                        }
                    }
                    set {
                        this[this.tableChatRecords.UISexTextColumn] = value;
                    }
                }
                
                /// <summary>
                /// Unboxes the stored int; DBNull raises StrongTypingException. For example, a row
                /// whose rn was set to 3 returns 3, while after SetrnNull the getter throws and
                /// IsrnNull returns true.
                /// </summary>
                public int rn {
                    get {
                        try {
                            return ((int)(this[this.tableChatRecords.rnColumn]));
                        }
                        catch (global::System.InvalidCastException e) {
                            throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                        }
                    }
                    set {
                        this[this.tableChatRecords.rnColumn] = value;
                    }
                }
                
                /// <summary>
                /// Each Is…Null method tests the cached column through DataRow.IsNull, which is
                /// true only for DBNull. An empty string stored by a caller counts as not null.
                /// </summary>
                public bool Iscr_companyNull() {
                    return this.IsNull(this.tableChatRecords.cr_companyColumn);
                }
                
                /// <summary>
                /// Each Set…Null method stores Convert.DBNull, the same value as DBNull.Value.
                /// Afterwards the guarded getter returns "" and the matching Is…Null returns true.
                /// Like any value assignment, it raises change events on an attached row.
                /// </summary>
                public void Setcr_companyNull() {
                    this[this.tableChatRecords.cr_companyColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_chat_typeNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_typeColumn);
                }
                
                public void Setcr_chat_typeNull() {
                    this[this.tableChatRecords.cr_chat_typeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_snidNull() {
                    return this.IsNull(this.tableChatRecords.cr_snidColumn);
                }
                
                public void Setcr_snidNull() {
                    this[this.tableChatRecords.cr_snidColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_nicknameNull() {
                    return this.IsNull(this.tableChatRecords.cr_nicknameColumn);
                }
                
                public void Setcr_nicknameNull() {
                    this[this.tableChatRecords.cr_nicknameColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_op_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_op_idColumn);
                }
                
                public void Setcr_op_idNull() {
                    this[this.tableChatRecords.cr_op_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_req_bt_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_req_bt_idColumn);
                }
                
                public void Setcr_req_bt_idNull() {
                    this[this.tableChatRecords.cr_req_bt_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_req_dep_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_req_dep_idColumn);
                }
                
                public void Setcr_req_dep_idNull() {
                    this[this.tableChatRecords.cr_req_dep_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_req_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_req_timeColumn);
                }
                
                public void Setcr_req_timeNull() {
                    this[this.tableChatRecords.cr_req_timeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_queue_start_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_queue_start_timeColumn);
                }
                
                public void Setcr_queue_start_timeNull() {
                    this[this.tableChatRecords.cr_queue_start_timeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_queue_end_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_queue_end_timeColumn);
                }
                
                public void Setcr_queue_end_timeNull() {
                    this[this.tableChatRecords.cr_queue_end_timeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_chat_start_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_start_timeColumn);
                }
                
                public void Setcr_chat_start_timeNull() {
                    this[this.tableChatRecords.cr_chat_start_timeColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// The reliable way to test for a missing end time, because reading
                /// cr_chat_end_time while it is DBNull throws instead of returning a default.
                /// </summary>
                public bool Iscr_chat_end_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_end_timeColumn);
                }
                
                /// <summary>
                /// After this call, reading cr_chat_end_time throws StrongTypingException until a
                /// DateTime is assigned again.
                /// </summary>
                public void Setcr_chat_end_timeNull() {
                    this[this.tableChatRecords.cr_chat_end_timeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_chat_fileNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_fileColumn);
                }
                
                public void Setcr_chat_fileNull() {
                    this[this.tableChatRecords.cr_chat_fileColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_chat_codeNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_codeColumn);
                }
                
                public void Setcr_chat_codeNull() {
                    this[this.tableChatRecords.cr_chat_codeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_user_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_user_idColumn);
                }
                
                public void Setcr_user_idNull() {
                    this[this.tableChatRecords.cr_user_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_from_typeNull() {
                    return this.IsNull(this.tableChatRecords.cr_from_typeColumn);
                }
                
                public void Setcr_from_typeNull() {
                    this[this.tableChatRecords.cr_from_typeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_from_valueNull() {
                    return this.IsNull(this.tableChatRecords.cr_from_valueColumn);
                }
                
                public void Setcr_from_valueNull() {
                    this[this.tableChatRecords.cr_from_valueColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_total_bytesNull() {
                    return this.IsNull(this.tableChatRecords.cr_total_bytesColumn);
                }
                
                public void Setcr_total_bytesNull() {
                    this[this.tableChatRecords.cr_total_bytesColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_send_numsNull() {
                    return this.IsNull(this.tableChatRecords.cr_send_numsColumn);
                }
                
                public void Setcr_send_numsNull() {
                    this[this.tableChatRecords.cr_send_numsColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_max_intervalNull() {
                    return this.IsNull(this.tableChatRecords.cr_max_intervalColumn);
                }
                
                public void Setcr_max_intervalNull() {
                    this[this.tableChatRecords.cr_max_intervalColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_serv_levelNull() {
                    return this.IsNull(this.tableChatRecords.cr_serv_levelColumn);
                }
                
                public void Setcr_serv_levelNull() {
                    this[this.tableChatRecords.cr_serv_levelColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_avg_input_timeNull() {
                    return this.IsNull(this.tableChatRecords.cr_avg_input_timeColumn);
                }
                
                public void Setcr_avg_input_timeNull() {
                    this[this.tableChatRecords.cr_avg_input_timeColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// Needed before reading cr_op_bt_id, whose getter throws on DBNull; for most other
                /// string columns the getter alone is safe to call.
                /// </summary>
                public bool Iscr_op_bt_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_op_bt_idColumn);
                }
                
                public void Setcr_op_bt_idNull() {
                    this[this.tableChatRecords.cr_op_bt_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_op_dep_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_op_dep_idColumn);
                }
                
                public void Setcr_op_dep_idNull() {
                    this[this.tableChatRecords.cr_op_dep_idColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// Guards reads of cr_op_topic_id, which throws on DBNull instead of returning an
                /// empty list string.
                /// </summary>
                public bool Iscr_op_topic_idNull() {
                    return this.IsNull(this.tableChatRecords.cr_op_topic_idColumn);
                }
                
                public void Setcr_op_topic_idNull() {
                    this[this.tableChatRecords.cr_op_topic_idColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_op_remarkNull() {
                    return this.IsNull(this.tableChatRecords.cr_op_remarkColumn);
                }
                
                public void Setcr_op_remarkNull() {
                    this[this.tableChatRecords.cr_op_remarkColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_exit_typeNull() {
                    return this.IsNull(this.tableChatRecords.cr_exit_typeColumn);
                }
                
                public void Setcr_exit_typeNull() {
                    this[this.tableChatRecords.cr_exit_typeColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// Guards reads of cr_satis_degree, which throws StrongTypingException on DBNull.
                /// </summary>
                public bool Iscr_satis_degreeNull() {
                    return this.IsNull(this.tableChatRecords.cr_satis_degreeColumn);
                }
                
                public void Setcr_satis_degreeNull() {
                    this[this.tableChatRecords.cr_satis_degreeColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_satis_noteNull() {
                    return this.IsNull(this.tableChatRecords.cr_satis_noteColumn);
                }
                
                public void Setcr_satis_noteNull() {
                    this[this.tableChatRecords.cr_satis_noteColumn] = global::System.Convert.DBNull;
                }
                
                public bool Iscr_noteNull() {
                    return this.IsNull(this.tableChatRecords.cr_noteColumn);
                }
                
                public void Setcr_noteNull() {
                    this[this.tableChatRecords.cr_noteColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// For this column the getter already maps DBNull to "", so this check is only
                /// needed to tell a stored empty string from a missing value.
                /// </summary>
                public bool Iscr_chat_contentNull() {
                    return this.IsNull(this.tableChatRecords.cr_chat_contentColumn);
                }
                
                public void Setcr_chat_contentNull() {
                    this[this.tableChatRecords.cr_chat_contentColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIShortSNIDNull() {
                    return this.IsNull(this.tableChatRecords.UIShortSNIDColumn);
                }
                
                public void SetUIShortSNIDNull() {
                    this[this.tableChatRecords.UIShortSNIDColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIChatTypeNull() {
                    return this.IsNull(this.tableChatRecords.UIChatTypeColumn);
                }
                
                public void SetUIChatTypeNull() {
                    this[this.tableChatRecords.UIChatTypeColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIOpNameNull() {
                    return this.IsNull(this.tableChatRecords.UIOpNameColumn);
                }
                
                public void SetUIOpNameNull() {
                    this[this.tableChatRecords.UIOpNameColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIFromTypeNull() {
                    return this.IsNull(this.tableChatRecords.UIFromTypeColumn);
                }
                
                public void SetUIFromTypeNull() {
                    this[this.tableChatRecords.UIFromTypeColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIOpBtNameNull() {
                    return this.IsNull(this.tableChatRecords.UIOpBtNameColumn);
                }
                
                public void SetUIOpBtNameNull() {
                    this[this.tableChatRecords.UIOpBtNameColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIOpDepNameNull() {
                    return this.IsNull(this.tableChatRecords.UIOpDepNameColumn);
                }
                
                public void SetUIOpDepNameNull() {
                    this[this.tableChatRecords.UIOpDepNameColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIOpTopicListNull() {
                    return this.IsNull(this.tableChatRecords.UIOpTopicListColumn);
                }
                
                public void SetUIOpTopicListNull() {
                    this[this.tableChatRecords.UIOpTopicListColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIExitTypeNull() {
                    return this.IsNull(this.tableChatRecords.UIExitTypeColumn);
                }
                
                public void SetUIExitTypeNull() {
                    this[this.tableChatRecords.UIExitTypeColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIHowlongNull() {
                    return this.IsNull(this.tableChatRecords.UIHowlongColumn);
                }
                
                public void SetUIHowlongNull() {
                    this[this.tableChatRecords.UIHowlongColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIDepNameNull() {
                    return this.IsNull(this.tableChatRecords.UIDepNameColumn);
                }
                
                public void SetUIDepNameNull() {
                    this[this.tableChatRecords.UIDepNameColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIDateNull() {
                    return this.IsNull(this.tableChatRecords.UIDateColumn);
                }
                
                public void SetUIDateNull() {
                    this[this.tableChatRecords.UIDateColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// Guards reads of UIRemark, the one UI accessor that throws on DBNull.
                /// </summary>
                public bool IsUIRemarkNull() {
                    return this.IsNull(this.tableChatRecords.UIRemarkColumn);
                }
                
                public void SetUIRemarkNull() {
                    this[this.tableChatRecords.UIRemarkColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUIFileContentNull() {
                    return this.IsNull(this.tableChatRecords.UIFileContentColumn);
                }
                
                public void SetUIFileContentNull() {
                    this[this.tableChatRecords.UIFileContentColumn] = global::System.Convert.DBNull;
                }
                
                public bool Isvi_nameNull() {
                    return this.IsNull(this.tableChatRecords.vi_nameColumn);
                }
                
                public void Setvi_nameNull() {
                    this[this.tableChatRecords.vi_nameColumn] = global::System.Convert.DBNull;
                }
                
                public bool Isvi_sexNull() {
                    return this.IsNull(this.tableChatRecords.vi_sexColumn);
                }
                
                public void Setvi_sexNull() {
                    this[this.tableChatRecords.vi_sexColumn] = global::System.Convert.DBNull;
                }
                
                public bool Isvi_telNull() {
                    return this.IsNull(this.tableChatRecords.vi_telColumn);
                }
                
                public void Setvi_telNull() {
                    this[this.tableChatRecords.vi_telColumn] = global::System.Convert.DBNull;
                }
                
                public bool Isvi_mobileNull() {
                    return this.IsNull(this.tableChatRecords.vi_mobileColumn);
                }
                
                public void Setvi_mobileNull() {
                    this[this.tableChatRecords.vi_mobileColumn] = global::System.Convert.DBNull;
                }
                
                public bool Isvi_emailNull() {
                    return this.IsNull(this.tableChatRecords.vi_emailColumn);
                }
                
                public void Setvi_emailNull() {
                    this[this.tableChatRecords.vi_emailColumn] = global::System.Convert.DBNull;
                }
                
                public bool Issi_nameNull() {
                    return this.IsNull(this.tableChatRecords.si_nameColumn);
                }
                
                public void Setsi_nameNull() {
                    this[this.tableChatRecords.si_nameColumn] = global::System.Convert.DBNull;
                }
                
                public bool IsUISexTextNull() {
                    return this.IsNull(this.tableChatRecords.UISexTextColumn);
                }
                
                public void SetUISexTextNull() {
                    this[this.tableChatRecords.UISexTextColumn] = global::System.Convert.DBNull;
                }
                
                /// <summary>
                /// Guards reads of rn, whose int getter cannot return a default and throws on
                /// DBNull.
                /// </summary>
                public bool IsrnNull() {
                    return this.IsNull(this.tableChatRecords.rnColumn);
                }
                
                /// <summary>
                /// Puts rn back into the DBNull state that a new row starts in. The int getter
                /// throws until a number is assigned again.
                /// </summary>
                public void SetrnNull() {
                    this[this.tableChatRecords.rnColumn] = global::System.Convert.DBNull;
                }
            }
            
            /// <summary>
            ///Row event argument class
            ///</summary>
            [global::System.Diagnostics.DebuggerStepThrough()]
            public class ChatRecordsRowChangeEvent : global::System.EventArgs {
                
                /// <summary>
                /// The typed row that raised the event, taken from the base event's e.Row by the
                /// table's On… overrides.
                /// </summary>
                private ChatRecordsRow eventRow;

                /// <summary>
                /// The base DataRowAction forwarded unchanged, for example Add when a row is first
                /// inserted, Change for an edit and Delete for a deletion.
                /// </summary>
                private global::System.Data.DataRowAction eventAction;

                /// <summary>
                /// Stores the row and action as given, without validation. The table's overrides
                /// always pass the row from the base event cast to ChatRecordsRow.
                /// </summary>
                public ChatRecordsRowChangeEvent(ChatRecordsRow row, global::System.Data.DataRowAction action) {
                    this.eventRow = row;
                    this.eventAction = action;
                }
                
                /// <summary>
                /// Returns the row as a ChatRecordsRow, so handlers can use the typed accessors
                /// directly. During delete events, the row's current values may no longer be
                /// readable.
                /// </summary>
                public ChatRecordsRow Row {
                    get {
                        return this.eventRow;
                    }
                }
                
                /// <summary>
                /// Tells handlers what happened to the row, letting one handler distinguish
                /// additions, edits and deletions, since all four typed events share this argument
                /// type.
                /// </summary>
                public global::System.Data.DataRowAction Action {
                    get {
                        return this.eventAction;
                    }
                }
            }
        }
    }
