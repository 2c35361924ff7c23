namespace WindowsApplicationMain.Report {
    
    
    /// <summary>
    ///表示类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DataSetCustomerSaleDetail")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class DataSetCustomerSaleDetail : global::System.Data.DataSet {
        
        private 商品销售信息DataTable table商品销售信息;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DataSetCustomerSaleDetail() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DataSetCustomerSaleDetail(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["商品销售信息"] != null)) {
                    base.Tables.Add(new 商品销售信息DataTable(ds.Tables["商品销售信息"]));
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
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public 商品销售信息DataTable 商品销售信息 {
            get {
                return this.table商品销售信息;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Browsable(true)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            DataSetCustomerSaleDetail cln = ((DataSetCustomerSaleDetail)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["商品销售信息"] != null)) {
                    base.Tables.Add(new 商品销售信息DataTable(ds.Tables["商品销售信息"]));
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
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.table商品销售信息 = ((商品销售信息DataTable)(base.Tables["商品销售信息"]));
            if ((initTable == true)) {
                if ((this.table商品销售信息 != null)) {
                    this.table商品销售信息.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DataSetCustomerSaleDetail";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DataSetCustomerSaleDetail.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.table商品销售信息 = new 商品销售信息DataTable();
            base.Tables.Add(this.table商品销售信息);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerialize商品销售信息() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DataSetCustomerSaleDetail ds = new DataSetCustomerSaleDetail();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        ///表示“商品销售信息”的类型化表。
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class 商品销售信息DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn column用户编号;
            
            private global::System.Data.DataColumn column销售单编号;
            
            private global::System.Data.DataColumn column销售日期;
            
            private global::System.Data.DataColumn column业务类型;
            
            private global::System.Data.DataColumn column仓库;
            
            private global::System.Data.DataColumn column顾客;
            
            private global::System.Data.DataColumn column总金额;
            
            private global::System.Data.DataColumn column收款金额;
            
            private global::System.Data.DataColumn column结算状态;
            
            private global::System.Data.DataColumn column货款收款账户;
            
            private global::System.Data.DataColumn column收款员;
            
            private global::System.Data.DataColumn column备注;
            
            private global::System.Data.DataColumn column单内序号;
            
            private global::System.Data.DataColumn column商品名称;
            
            private global::System.Data.DataColumn column计量单位;
            
            private global::System.Data.DataColumn column销售单价;
            
            private global::System.Data.DataColumn column销售数量;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息DataTable() {
                this.TableName = "商品销售信息";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal 商品销售信息DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected 商品销售信息DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 用户编号Column {
                get {
                    return this.column用户编号;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 销售单编号Column {
                get {
                    return this.column销售单编号;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 销售日期Column {
                get {
                    return this.column销售日期;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 业务类型Column {
                get {
                    return this.column业务类型;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 仓库Column {
                get {
                    return this.column仓库;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 顾客Column {
                get {
                    return this.column顾客;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 总金额Column {
                get {
                    return this.column总金额;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 收款金额Column {
                get {
                    return this.column收款金额;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 结算状态Column {
                get {
                    return this.column结算状态;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 货款收款账户Column {
                get {
                    return this.column货款收款账户;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 收款员Column {
                get {
                    return this.column收款员;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 备注Column {
                get {
                    return this.column备注;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 单内序号Column {
                get {
                    return this.column单内序号;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 商品名称Column {
                get {
                    return this.column商品名称;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 计量单位Column {
                get {
                    return this.column计量单位;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 销售单价Column {
                get {
                    return this.column销售单价;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn 销售数量Column {
                get {
                    return this.column销售数量;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息Row this[int index] {
                get {
                    return ((商品销售信息Row)(this.Rows[index]));
                }
            }
            
            public event 商品销售信息RowChangeEventHandler 商品销售信息RowChanging;
            
            public event 商品销售信息RowChangeEventHandler 商品销售信息RowChanged;
            
            public event 商品销售信息RowChangeEventHandler 商品销售信息RowDeleting;
            
            public event 商品销售信息RowChangeEventHandler 商品销售信息RowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Add商品销售信息Row(商品销售信息Row row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息Row Add商品销售信息Row(string 用户编号, string 销售单编号, System.DateTime 销售日期, string 业务类型, string 仓库, string 顾客, decimal 总金额, decimal 收款金额, string 结算状态, string 货款收款账户, string 收款员, string 备注, int 单内序号, string 商品名称, string 计量单位, decimal 销售单价, decimal 销售数量) {
                商品销售信息Row rowby = ((商品销售信息Row)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        用户编号,
                        销售单编号,
                        销售日期,
                        业务类型,
                        仓库,
                        顾客,
                        总金额,
                        收款金额,
                        结算状态,
                        货款收款账户,
                        收款员,
                        备注,
                        单内序号,
                        商品名称,
                        计量单位,
                        销售单价,
                        销售数量};
                rowby.ItemArray = columnValuesArray;
                this.Rows.Add(rowby);
                return rowby;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                商品销售信息DataTable cln = ((商品销售信息DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new 商品销售信息DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.column用户编号 = base.Columns["用户编号"];
                this.column销售单编号 = base.Columns["销售单编号"];
                this.column销售日期 = base.Columns["销售日期"];
                this.column业务类型 = base.Columns["业务类型"];
                this.column仓库 = base.Columns["仓库"];
                this.column顾客 = base.Columns["顾客"];
                this.column总金额 = base.Columns["总金额"];
                this.column收款金额 = base.Columns["收款金额"];
                this.column结算状态 = base.Columns["结算状态"];
                this.column货款收款账户 = base.Columns["货款收款账户"];
                this.column收款员 = base.Columns["收款员"];
                this.column备注 = base.Columns["备注"];
                this.column单内序号 = base.Columns["单内序号"];
                this.column商品名称 = base.Columns["商品名称"];
                this.column计量单位 = base.Columns["计量单位"];
                this.column销售单价 = base.Columns["销售单价"];
                this.column销售数量 = base.Columns["销售数量"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.column用户编号 = new global::System.Data.DataColumn("用户编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column用户编号);
                this.column销售单编号 = new global::System.Data.DataColumn("销售单编号", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column销售单编号);
                this.column销售日期 = new global::System.Data.DataColumn("销售日期", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column销售日期);
                this.column业务类型 = new global::System.Data.DataColumn("业务类型", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column业务类型);
                this.column仓库 = new global::System.Data.DataColumn("仓库", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column仓库);
                this.column顾客 = new global::System.Data.DataColumn("顾客", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column顾客);
                this.column总金额 = new global::System.Data.DataColumn("总金额", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column总金额);
                this.column收款金额 = new global::System.Data.DataColumn("收款金额", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column收款金额);
                this.column结算状态 = new global::System.Data.DataColumn("结算状态", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column结算状态);
                this.column货款收款账户 = new global::System.Data.DataColumn("货款收款账户", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column货款收款账户);
                this.column收款员 = new global::System.Data.DataColumn("收款员", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column收款员);
                this.column备注 = new global::System.Data.DataColumn("备注", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column备注);
                this.column单内序号 = new global::System.Data.DataColumn("单内序号", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column单内序号);
                this.column商品名称 = new global::System.Data.DataColumn("商品名称", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column商品名称);
                this.column计量单位 = new global::System.Data.DataColumn("计量单位", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column计量单位);
                this.column销售单价 = new global::System.Data.DataColumn("销售单价", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column销售单价);
                this.column销售数量 = new global::System.Data.DataColumn("销售数量", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column销售数量);
                this.column用户编号.AllowDBNull = false;
                this.column用户编号.MaxLength = 100;
                this.column销售单编号.AllowDBNull = false;
                this.column销售单编号.MaxLength = 40;
                this.column业务类型.MaxLength = 40;
                this.column仓库.MaxLength = 100;
                this.column顾客.MaxLength = 200;
                this.column结算状态.MaxLength = 40;
                this.column货款收款账户.MaxLength = 40;
                this.column收款员.MaxLength = 40;
                this.column备注.MaxLength = 400;
                this.column商品名称.MaxLength = 400;
                this.column计量单位.MaxLength = 20;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息Row New商品销售信息Row() {
                return ((商品销售信息Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new 商品销售信息Row(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(商品销售信息Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.商品销售信息RowChanged != null)) {
                    this.商品销售信息RowChanged(this, new 商品销售信息RowChangeEvent(((商品销售信息Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.商品销售信息RowChanging != null)) {
                    this.商品销售信息RowChanging(this, new 商品销售信息RowChangeEvent(((商品销售信息Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.商品销售信息RowDeleted != null)) {
                    this.商品销售信息RowDeleted(this, new 商品销售信息RowChangeEvent(((商品销售信息Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.商品销售信息RowDeleting != null)) {
                    this.商品销售信息RowDeleting(this, new 商品销售信息RowChangeEvent(((商品销售信息Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Remove商品销售信息Row(商品销售信息Row row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DataSetCustomerSaleDetail ds = new DataSetCustomerSaleDetail();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute stamp = new global::System.Xml.Schema.XmlSchemaAttribute();
                stamp.Name = "namespace";
                stamp.FixedValue = ds.Namespace;
                type.Attributes.Add(stamp);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchemaAttribute stamp2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                stamp2.Name = "tableTypeName";
                stamp2.FixedValue = "商品销售信息DataTable";
                type.Attributes.Add(stamp2);
                return type;
            }
        }
        
        /// <summary>
        ///表示“商品销售信息”表中的强类型行。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class 商品销售信息Row : global::System.Data.DataRow {
            
            private 商品销售信息DataTable table商品销售信息;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal 商品销售信息Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.table商品销售信息 = ((商品销售信息DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 用户编号 {
                get {
                    return ((string)(this[this.table商品销售信息.用户编号Column]));
                }
                set {
                    this[this.table商品销售信息.用户编号Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 销售单编号 {
                get {
                    return ((string)(this[this.table商品销售信息.销售单编号Column]));
                }
                set {
                    this[this.table商品销售信息.销售单编号Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime 销售日期 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.table商品销售信息.销售日期Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“销售日期”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.销售日期Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 业务类型 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.业务类型Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“业务类型”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.业务类型Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 仓库 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.仓库Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“仓库”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.仓库Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 顾客 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.顾客Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“顾客”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.顾客Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal 总金额 {
                get {
                    try {
                        return ((decimal)(this[this.table商品销售信息.总金额Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“总金额”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.总金额Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal 收款金额 {
                get {
                    try {
                        return ((decimal)(this[this.table商品销售信息.收款金额Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“收款金额”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.收款金额Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 结算状态 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.结算状态Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“结算状态”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.结算状态Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 货款收款账户 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.货款收款账户Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“货款收款账户”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.货款收款账户Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 收款员 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.收款员Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“收款员”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.收款员Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 备注 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.备注Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“备注”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.备注Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int 单内序号 {
                get {
                    try {
                        return ((int)(this[this.table商品销售信息.单内序号Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“单内序号”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.单内序号Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 商品名称 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.商品名称Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“商品名称”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.商品名称Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string 计量单位 {
                get {
                    try {
                        return ((string)(this[this.table商品销售信息.计量单位Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“计量单位”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.计量单位Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal 销售单价 {
                get {
                    try {
                        return ((decimal)(this[this.table商品销售信息.销售单价Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“销售单价”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.销售单价Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal 销售数量 {
                get {
                    try {
                        return ((decimal)(this[this.table商品销售信息.销售数量Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“商品销售信息”中列“销售数量”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.table商品销售信息.销售数量Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is销售日期Null() {
                return this.IsNull(this.table商品销售信息.销售日期Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set销售日期Null() {
                this[this.table商品销售信息.销售日期Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is业务类型Null() {
                return this.IsNull(this.table商品销售信息.业务类型Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set业务类型Null() {
                this[this.table商品销售信息.业务类型Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is仓库Null() {
                return this.IsNull(this.table商品销售信息.仓库Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set仓库Null() {
                this[this.table商品销售信息.仓库Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is顾客Null() {
                return this.IsNull(this.table商品销售信息.顾客Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set顾客Null() {
                this[this.table商品销售信息.顾客Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is总金额Null() {
                return this.IsNull(this.table商品销售信息.总金额Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set总金额Null() {
                this[this.table商品销售信息.总金额Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is收款金额Null() {
                return this.IsNull(this.table商品销售信息.收款金额Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set收款金额Null() {
                this[this.table商品销售信息.收款金额Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is结算状态Null() {
                return this.IsNull(this.table商品销售信息.结算状态Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set结算状态Null() {
                this[this.table商品销售信息.结算状态Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is货款收款账户Null() {
                return this.IsNull(this.table商品销售信息.货款收款账户Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set货款收款账户Null() {
                this[this.table商品销售信息.货款收款账户Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is收款员Null() {
                return this.IsNull(this.table商品销售信息.收款员Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set收款员Null() {
                this[this.table商品销售信息.收款员Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is备注Null() {
                return this.IsNull(this.table商品销售信息.备注Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set备注Null() {
                this[this.table商品销售信息.备注Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is单内序号Null() {
                return this.IsNull(this.table商品销售信息.单内序号Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set单内序号Null() {
                this[this.table商品销售信息.单内序号Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is商品名称Null() {
                return this.IsNull(this.table商品销售信息.商品名称Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set商品名称Null() {
                this[this.table商品销售信息.商品名称Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is计量单位Null() {
                return this.IsNull(this.table商品销售信息.计量单位Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set计量单位Null() {
                this[this.table商品销售信息.计量单位Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is销售单价Null() {
                return this.IsNull(this.table商品销售信息.销售单价Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set销售单价Null() {
                this[this.table商品销售信息.销售单价Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is销售数量Null() {
                return this.IsNull(this.table商品销售信息.销售数量Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set销售数量Null() {
                this[this.table商品销售信息.销售数量Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///表示“商品销售信息”表中的行发生的行更改事件。
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class 商品销售信息RowChangeEvent : global::System.EventArgs {
            
            private 商品销售信息Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息RowChangeEvent(商品销售信息Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public 商品销售信息Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void 商品销售信息RowChangeEventHandler(object sender, 商品销售信息RowChangeEvent e);
    }
}

#pragma warning restore 1591
