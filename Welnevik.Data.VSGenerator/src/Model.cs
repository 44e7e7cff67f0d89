/*
 * Turns one XML model node into a CodeDom class declaration for a data entity. OnInit splits the
 * node's children into one key property and a list of ordinary properties. Builder then creates a
 * partial, serializable class deriving from EntityBase, and each private builder appends members
 * to it through the shared mEntity field. The generated static query methods pass the static
 * mSelectString and mGroupString fields to EntityBase helpers. Each overload without a context
 * opens one through GetContext and disposes of it in finally. Builder must be called before any
 * other builder, and the view flag and the key decide which members appear.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using System.CodeDom;
using System.Collections.Generic;

namespace Welnevik.Data.VSGenerator
{
    /// <summary>
    /// 映射类
    /// </summary>
    class Model : Element
    {
        /// <summary>
        /// Reading the child nodes happens in OnInit, which the base constructor is expected to
        /// drive.
        /// </summary>
        public Model(XmlNode node) : base(node) 
        {

        }
        #region override

        /// <summary>
        /// ID and Properties are filled here and read by every builder, so this must have run
        /// before Builder is called. Children are visited in document order, and that order carries
        /// through to the generated properties, the OnLoadData assignments, the select list and the
        /// fields passed to OnSave.
        /// </summary>
        protected override void OnInit(System.Xml.XmlNode node)
        {
            // The base class runs first, so Name and the attributes are available before the
            // children are read.
            base.OnInit(node);
            //初始化属性
            foreach (XmlNode child in node.ChildNodes)
            {
                // Only a child node named exactly "ID" becomes the key. Every other child,
                // whatever its name, becomes an ordinary property. If several ID nodes appear, the
                // last one wins.
                if (child.Name == "ID")
                {
                    // An ID node that is replaced by a later one is dropped entirely. It is not
                    // moved into Properties, so its column appears nowhere in the generated class.
                    ID = new IDProperty(child);
                }
                else
                    Properties.Add(new Property(child));
            }
        }

        #endregion

        #region prop

        /// <summary>
        /// 连接实例
        /// </summary>
        public string DBContext
        {
            get
            {
                // The value is read from the node's attributes on every access. GetContext
                // compares it by exact string to pick which static DBContext property the
                // self-contained overloads open.
                return GetAttribute("DBContext");
            }
        }

        /// <summary>
        /// 字段ID，唯一
        /// </summary>
        public IDProperty ID { get; set; }

        /// <summary>
        /// Properties exclude the key. It is held separately in ID, which stays null when the XML
        /// has no ID node.
        /// </summary>
        private IList<Property> mProperties = new List<Property>();
        /// <summary>
        /// 集合
        /// </summary>
        public IList<Property> Properties
        {
            get
            {
                // The same list instance is returned on every access and there is no setter, so
                // anything added to it through this property is seen by every later builder.
                return mProperties;
            }
        }
        /// <summary>
        /// 数据表
        /// </summary>
        public string Table
        {
            get
            {

                // If the Table attribute is missing or empty, the model name is used as the table
                // name.
                string v = GetAttribute("Table");
                // Only an exact empty string triggers the fallback; a value made of spaces is kept
                // as the table name. For example, a model named Order with no Table attribute maps
                // to the table Order, and that name then appears in the select string, in
                // FieldInfo, in Count, in the aggregates and in Save.
                if (v == string.Empty) v = Name;
                return v;
            }
        }
        /// <summary>
        /// 是否视图
        /// </summary>
        public bool View
        {
            // Like the other attribute-backed properties here, this re-reads the attribute on each
            // access; nothing is cached.
            get
            {
                // bool.TryParse ignores case and surrounding white space. So "true", "True" and "
                // TRUE " all mark the model as a view, while "1" or "yes" fail to parse and leave
                // it false.
                bool result = false;
                // An absent or unparsable View attribute leaves the value false, so the model is
                // treated as a table.
                bool.TryParse(GetAttribute("View"), out result);
                return result;
            }
        }
        #endregion

        /// <summary>
        /// This holds the declaration that the current Builder call is filling. It is null until
        /// Builder runs, so calling any private builder first would fail on mEntity.Members. A
        /// second Builder call replaces it with a new declaration in the namespace it is given.
        /// </summary>
        private CodeTypeDeclaration mEntity = null;

        /// <summary>
        /// The builders run in a fixed order: query methods, properties, the reader, the select and
        /// group strings, Table, then the members that depend on the view flag and the key. Each
        /// builder appends to mEntity.Members, so the members appear in the generated class in this
        /// same order.
        /// </summary>
        public void Builder(CodeNamespace nspace)
        {

            //生成类声明
            mEntity = new CodeTypeDeclaration(this.Name);
            // The type is added to the namespace before it is filled in. All later builders add
            // members through mEntity, so Builder must run before any of them.
            nspace.Types.Add(mEntity);
            //继承
            mEntity.BaseTypes.Add("EntityBase");
            //加映射特性
            mEntity.CustomAttributes.Add(new CodeAttributeDeclaration("Serializable"));
            //声明为部分类
            mEntity.IsPartial = true;
            //注释
            mEntity.Comments.Add(new CodeCommentStatement("<summary>", true));
            // These lines become the XML doc summary of the generated class. The mapped table and
            // the model's Comment are written into it.
            mEntity.Comments.Add(new CodeCommentStatement("Welnevik.Data.VSGenerator Copyright Sample Author", true));
            mEntity.Comments.Add(new CodeCommentStatement("Email:author@mail.example", true));
            // Table is the resolved name here, so a model without a Table attribute shows its own
            // name after MappingTable.
            mEntity.Comments.Add(new CodeCommentStatement("MappingTable:" + Table, true));
            // The model's Comment goes between the summary tags as one doc-comment line.
            mEntity.Comments.Add(new CodeCommentStatement(Comment, true));
            mEntity.Comments.Add(new CodeCommentStatement("</summary>", true));

            //生成类方法
            BuilderList();
            // List and ListFirst refer to mSelectString and mGroupString, which
            // BuilderSelectAndGroup declares later. That is fine because member order inside a C#
            // class does not affect name lookup.
            BuilderListFirst();
            // Count receives the group string but not the select string.
            BuilderCount();
            // AVG and SUM each produce eight overloads carrying a DISTINCT flag. MAX and MIN,
            // built next, produce four overloads each, without that flag.
            BuilderAVG();
            BuilderSUM();
            BuilderMAX();
            BuilderMIN();
            //生成包装属性
            BuilderProperty();

            // OnLoadData indexes the reader by the same "_" plus property name aliases that
            // BuilderSelectAndGroup writes into mSelectString, so the two builders must agree.
            BuilderReader();

            // This has to run for every model, views included, because List, ListFirst, Load,
            // Count and the aggregates built above refer to mSelectString and mGroupString by name
            // in the emitted code.
            BuilderSelectAndGroup();// mGroupString mSelectString
            // The padded Table property is emitted for every model, views and key-less models
            // included.
            BuilderTable();

            // Views get no delete-by-expression, and they also get no Save or instance Delete
            // further down. Only Load depends on the key alone.
            if (!View)
            {
                // A non-view model without a key still gets this expression-based Delete. It does
                // not get Load, Save or the instance Delete, because those read ID.
                BuilderDelete();
            }
            //存在主键，则生成以下方法
            if (ID != null)
            {
                //Load
                BuilderLoad();
            }
            //试图的方法到此为止，下面操作对试图无什么意义
            if (ID != null && !View)
            {
                //Save
                BuilderSave();
                //Delete
                BuilderDeleteObject();
            }

        }
        /// <summary>
        /// The key property is generated first, followed by the other properties in XML order.
        /// </summary>
        private void BuilderProperty()
        {
            // The key property gets the same backing field, change-tracking setter and static
            // FieldInfo as any other property. Only its position, first, sets it apart.
            if (ID != null)
                BuilderPropertyItem(ID);
            // Properties are visited in the order OnInit added them, which is the XML order.
            foreach (Property p in Properties)
            {
                BuilderPropertyItem(p);
            }
        }
        /// <summary>
        /// Three members are emitted per property: a backing field named "m" plus the property
        /// name, a public property whose setter stores the value and calls EntityState.FieldChange,
        /// and a public static FieldInfo. Example: property Price on column price_col in table
        /// Goods gives mPrice, Price and a static field price initialised to new FieldInfo("Goods",
        /// "price_col").
        /// </summary>
        private void BuilderPropertyItem(Property p)
        {
            //属性私有成员
            CodeMemberField cmf = new CodeMemberField(p.Type, "m" + p.Name);
            // The field keeps CodeDom's default attributes, which the C# generator emits as
            // private.
            mEntity.Members.Add(cmf);

            //属性
            CodeMemberProperty cmp = new CodeMemberProperty();
            // p.Type is given as a type name string, so it must be a name that the generated code
            // can resolve. The same string also types the backing field, the reader cast and the
            // Convert call.
            cmp.Type = new CodeTypeReference(p.Type);
            cmp.Name = p.Name;
            // Final is not set, so the C# generator emits this property as public virtual, and a
            // partial or derived class can override it.
            cmp.Attributes = MemberAttributes.Public;
            //返回值
            cmp.GetStatements.Add(new CodeMethodReturnStatement(
                new CodeFieldReferenceExpression(
                new CodeThisReferenceExpression(), "m" + p.Name)));
            //设置
            cmp.SetStatements.Add(
               new CodeAssignStatement(new CodeFieldReferenceExpression(
                new CodeThisReferenceExpression(), "m" + p.Name), new CodePropertySetValueReferenceExpression())
               );

            // Every setter reports the column name, not the property name, to
            // EntityState.FieldChange. This means the change tracking is keyed by database column.
            cmp.SetStatements.Add(new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(
                new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "EntityState"), "FieldChange"),
                new CodePrimitiveExpression(p.Column)
                ));

            //属性注释
            cmp.Comments.Add(new CodeCommentStatement("<summary>", true));
            // The property's own Comment attribute becomes its summary in the generated code.
            cmp.Comments.Add(new CodeCommentStatement(p.Comment, true));
            cmp.Comments.Add(new CodeCommentStatement("</summary>", true));

            // The property is added after its backing field, so each field comes just before its
            // property in the output, followed by its FieldInfo.
            mEntity.Members.Add(cmp);

            // The static FieldInfo member is named after the property with only its first letter
            // lowered, for example "UserName" gives "userName", so the mangled field "mUserName"
            // and this static name never collide. A one-letter name also works, since Substring(1,
            // 0) yields an empty string.
            string strField = p.Name.Substring(0, 1).ToLower() + p.Name.Substring(1, p.Name.Length - 1);

            // This is a public static descriptor holding the table and the column, one per
            // property, so query expressions can name columns without string literals.
            cmf = new CodeMemberField(new CodeTypeReference("FieldInfo"), strField);
            // Static together with Public emits a public static field. It is initialised once per
            // generated type, not per instance.
            cmf.Attributes = MemberAttributes.Static | MemberAttributes.Public;
            // The table literal here is the unpadded Table value, unlike the static Table
            // property, which adds a space on each side.
            cmf.InitExpression = new CodeObjectCreateExpression(
                new CodeTypeReference("FieldInfo"),
                new CodePrimitiveExpression(Table),
                new CodePrimitiveExpression(p.Column));
            mEntity.Members.Add(cmf);
        }


        #region OnLoadData(IDataReader reader)

        /// <summary>
        /// OnLoadData overrides a protected base member, and it reads the key first and then each
        /// property in XML order.
        /// </summary>
        private void BuilderReader()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "OnLoadData";
            // The parameter must be named "reader". BuilderReaderItem refers to it by that name
            // through CodeArgumentReferenceExpression, and no one checks the name until the
            // generated code is compiled.
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(IDataReader)), "reader"));
            // Override with Family emits protected override, so the generated code compiles only
            // if EntityBase declares an overridable OnLoadData that takes an IDataReader.
            cmm.Attributes = MemberAttributes.Override | MemberAttributes.Family;
            mEntity.Members.Add(cmm);
            //读取属性
            if (ID != null)
            {
                // The key is read first, matching its place at the front of the select list.
                BuilderReaderItem(ID, cmm);
            }
            // Properties are read in the same order BuilderProperty generated them.
            foreach (Property p in Properties)
            {
                BuilderReaderItem(p, cmm);
            }
        }
        /// <summary>
        /// One if statement is appended per property. For a property Name of type System.String it
        /// emits roughly: if (reader["_Name"] != DBNull.Value) this.Name =
        /// (System.String)this.Convert(typeof(System.String), reader["_Name"]). The reader is
        /// indexed twice, once for the test and once for the value.
        /// </summary>
        private void BuilderReaderItem(Property p, CodeMemberMethod method)
        {
            // Each column is assigned only when the reader value is not DBNull.Value. A null
            // column leaves the property, and so the field's default, untouched, and the setter's
            // FieldChange call is skipped for it.
            CodeConditionStatement conditionCheckNull = new CodeConditionStatement();
            // IdentityInequality emits a reference comparison (!=). That is enough here because
            // DBNull.Value is a single shared instance.
            conditionCheckNull.Condition = new CodeBinaryOperatorExpression(
                new CodeIndexerExpression(new CodeArgumentReferenceExpression("reader"), new CodePrimitiveExpression("_" + p.Name)),
                CodeBinaryOperatorType.IdentityInequality,
                new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(TypeReferenceFactory.DBNull()), "Value"));

            // The value goes through the entity's own Convert with the target type and is then
            // cast. The assignment goes through the property, not the backing field, so loading
            // also raises FieldChange.
            conditionCheckNull.TrueStatements.Add(new CodeAssignStatement(
                new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), p.Name),
                new CodeCastExpression(new CodeTypeReference(p.Type),
                    new CodeMethodInvokeExpression(new CodeThisReferenceExpression(),
                        "Convert",
                        new CodeTypeOfExpression(new CodeTypeReference(p.Type)),
                        new CodeIndexerExpression(new CodeArgumentReferenceExpression("reader"),
                        new CodePrimitiveExpression("_" + p.Name))))));

            // Statements are appended, so the reads in the generated method run in the order in
            // which BuilderReader calls this.
            method.Statements.Add(conditionCheckNull);
        }

        #endregion
        #region Table
        /// <summary>
        /// Table
        /// </summary>
        private void BuilderTable()
        {
            CodeMemberProperty cmp = new CodeMemberProperty();
            cmp.Name = "Table";
            cmp.Type = TypeReferenceFactory.StringType();
            // Static, so generated code reads it as Name.Table without an instance.
            cmp.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            // The literal has one space on each side, so table Users gives " Users ". The value is
            // fixed when the generator runs. mSelectString, FieldInfo, Count, Delete, the
            // aggregates and Save all use the unpadded name instead.
            cmp.GetStatements.Add(new CodeMethodReturnStatement(
                new CodePrimitiveExpression(" " + this.Table + " ")));
            mEntity.Members.Add(cmp);
        }
        #endregion
        #region mGroupString,mSelectString

        /// <summary>
        /// This builds the two static strings passed to EntityBase by List, ListFirst, Load, Count
        /// and the aggregates. Example: key Id on column id, property Name on column name, and
        /// property Total with Stat SUM on column amount. The select list is "(id) as _Id,(name) as
        /// _Name,(SUM(amount)) as _Total" and the group list is "(id),(name)". itemCount is 3 and
        /// hasAggregate is true, so both fields get values.
        /// </summary>
        private void BuilderSelectAndGroup()
        {
            StringBuilder selectList = new StringBuilder();
            StringBuilder groupList = new StringBuilder();
            // itemCount counts every select item, the key included, whether aggregated or not.
            int itemCount = 0;
            bool hasAggregate = false;
            if (ID != null)
            {
                // The key column always leads the select list, and every item is aliased "_" plus
                // the property name. BuilderReaderItem indexes the reader by that same "_Name", so
                // renaming either side breaks row loading.
                selectList.Append("(" + ID.Column + ") as _" + ID.Name);
                // The key is always grouped, because it is never treated as an aggregate.
                groupList.Append("(" + ID.Column + ")");
                itemCount++;
            }
            // Each property adds exactly one select item. Only plain columns also add a group
            // item.
            foreach (Property p in Properties)
            {
                // A comma goes in only once something is already in the list. Without a key, the
                // first property is written with no leading comma.
                if (selectList.Length > 1)
                    selectList.Append(",");
                // A property with a Stat value becomes an aggregate such as "(SUM(Amount)) as
                // _Amount" and is kept out of the group list. Only plain columns are grouped.
                if (p.Stat != string.Empty)
                {
                    // A single aggregate anywhere in the list is enough to turn grouping on.
                    hasAggregate = true;
                    // Distinct is read only for aggregate properties and has no effect on a plain
                    // column. Example: Stat COUNT with Distinct on column cust for property
                    // Customers gives "(COUNT( Distinct cust)) as _Customers".
                    if (p.Distinct)
                        selectList.Append("(" + p.Stat + "( Distinct " + p.Column + ")) as _" + p.Name);
                    else
                        selectList.Append("(" + p.Stat + "(" + p.Column + ")) as _" + p.Name);
                }
                else
                {
                    // A plain column is wrapped and aliased, so property Name on column name gives
                    // "(name) as _Name".
                    selectList.Append("(" + p.Column + ") as _" + p.Name);
                    // This mirrors the select-list comma rule. With no key and an aggregate as the
                    // first property, the first grouped column still gets no leading comma.
                    if (groupList.Length > 1) groupList.Append(",");
                    groupList.Append("(" + p.Column + ")");
                }
                itemCount++;
            }
            // Neither Public nor Private is set, so the C# output has only the static modifier and
            // the field is private to the generated class. EntityBase never reads it directly; the
            // generated methods pass its value as an argument.
            CodeMemberField d = new CodeMemberField();
            d.Type = TypeReferenceFactory.StringType();
            d.Attributes = MemberAttributes.Static;
            // List, ListFirst and Load refer to this field by name through the type name. Renaming
            // it here alone would stop the generated class from compiling.
            d.Name = "mSelectString";
            // The full statement is fixed when the generator runs, for example "Select (Id) as
            // _Id,(Name) as _Name from Users". Callers add only the where, order and group parts.
            d.InitExpression = new CodePrimitiveExpression("Select " + selectList.ToString() + " from " + this.Table);
            mEntity.Members.Add(d);
            d = new CodeMemberField();
            // Count, List, ListFirst and all four aggregate builders refer to this field by name.
            d.Name = "mGroupString";
            d.Attributes = MemberAttributes.Static;
            d.Type = TypeReferenceFactory.StringType();
            // The field is added before its initializer is set. That works because CodeDom reads
            // the object only when the code is emitted.
            mEntity.Members.Add(d);
            // A group clause is emitted only when there are at least two select items and at least
            // one of them is an aggregate. Otherwise mGroupString is null, which the EntityBase
            // helpers receive as "no grouping". For example, a key plus one SUM property gives
            // "(Id)". A single aggregate column alone gives null.
            if (itemCount > 1 && hasAggregate)
            {
                // The string holds only the parenthesised columns joined by commas, with no GROUP
                // BY keyword, so "(id),(name)" is passed on exactly as built.
                d.InitExpression = new CodePrimitiveExpression(groupList.ToString());
            }
            else
                d.InitExpression = new CodePrimitiveExpression(null);

        }
        #endregion
        #region ListFrist
        /// <summary>
        /// These are the ListFirst overloads. There are two that take a context, with and without
        /// OrderBy, and two that open their own context.
        /// </summary>
        private void BuilderListFirst()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "ListFirst";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.StringType(), "OrderBy"));
            // Static, so callers use Name.ListFirst(...) without an instance.
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            // The method reference carries Name as a type argument, so the statement emits
            // EntityBase.OnListFirst<Name>(context, Name.mSelectString, expression, OrderBy,
            // Name.mGroupString). The argument order must match OnListFirst's parameters.
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnListFirst", new CodeTypeReference(Name)),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mSelectString"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeArgumentReferenceExpression("OrderBy"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // This overload forwards to the three-argument ListFirst above and passes a null
            // OrderBy.
            cmm.Name = "ListFirst";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "ListFirst"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodePrimitiveExpression(null))));
            //}
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // The declaration and the assignment objects are built once and then added to two
            // methods below. CodeDom emits a shared statement separately in each method body.
            CodeAssignStatement c = GetContext();
            // This overload and the next take no context. Each emits the same pattern: declare
            // _context, assign it from the DBContext property chosen by GetContext, then a try
            // that returns the forwarded call, a catch that rethrows e_, and a finally that calls
            // _context.Dispose().
            cmm = new CodeMemberMethod();
            cmm.Name = "ListFirst";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.StringType(), "OrderBy"));
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            // The overloads without a context open their own context from GetContext and always
            // dispose of it in finally, even when the inner call throws. The catch only rethrows.
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "ListFirst"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeArgumentReferenceExpression("OrderBy"))));
            // typeof(Exception) makes the catch match every exception. Its body throws e_ again,
            // and the finally still runs and disposes of the context.
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            //}

            cmm = new CodeMemberMethod();
            cmm.Name = "ListFirst";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            // The shared declaration and assignment can be reused, but each method needs its own
            // try statement because the returned call differs per overload.
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "ListFirst"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            //}
        }
        #endregion
        #region List
        /// <summary>
        /// These are the List overloads. The fullest one takes a context, an expression, a region
        /// and OrderBy, and the others fill the missing arguments with null or open their own
        /// context.
        /// </summary>
        private void BuilderList()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "List";
            // IList_1(Name) builds the IList<Name> return type, so each List overload returns a
            // list of the generated entity.
            cmm.ReturnType = TypeReferenceFactory.IList_1(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.Region(), "region"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.StringType(), "OrderBy"));
            mEntity.Members.Add(cmm);
            // The attributes are set after the method is added to mEntity. CodeDom reads them only
            // at emit time, so the order makes no difference.
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnList", new CodeTypeReference(Name)),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mSelectString"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeArgumentReferenceExpression("region"),
                    new CodeArgumentReferenceExpression("OrderBy"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // The two-argument overload forwards to the full one with both region and OrderBy set
            // to null.
            cmm.Name = "List";
            cmm.ReturnType = TypeReferenceFactory.IList_1(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "List"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodePrimitiveExpression(null),
                new CodePrimitiveExpression(null))));
            //}
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // GetContext is called once per builder. The returned assignment object is shared by
            // the two context-free List overloads below.
            CodeAssignStatement c = GetContext();
            cmm = new CodeMemberMethod();
            cmm.Name = "List";
            cmm.ReturnType = TypeReferenceFactory.IList_1(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.Region(), "region"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.StringType(), "OrderBy"));
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            // The three-argument context-free overload passes every argument through unchanged,
            // with _context in front.
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "List"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeArgumentReferenceExpression("region"),
                    new CodeArgumentReferenceExpression("OrderBy"))));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            //}

            cmm = new CodeMemberMethod();
            cmm.Name = "List";
            cmm.ReturnType = TypeReferenceFactory.IList_1(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            // With only an expression given, region and OrderBy are both passed as null, which
            // reaches the full overload through the context-taking List.
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "List"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodePrimitiveExpression(null),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            //}
        }

        #endregion
        #region Load
        /// <summary>
        /// This runs only when ID is set, because it reads ID.Type and ID.Column. Example: key Id
        /// of type System.Int32 on column user_id in model User gives Load(context, System.Int32
        /// id), which returns EntityBase.OnLoad&lt;User&gt;(context, User.mSelectString, "user_id",
        /// id), and a Load(id) that wraps it with its own context.
        /// </summary>
        private void BuilderLoad()
        {
            //加载
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "Load";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            // The id parameter has the key's declared type, so callers pass the key value in that
            // type.
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(ID.Type), "id"));
            mEntity.Members.Add(cmm);
            // Static, so Load is called on the type and returns a new entity rather than filling
            // an existing one.
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            // Load passes the key column name and value to EntityBase.OnLoad, and the shared
            // select string is reused for it. The parameter type follows ID.Type.
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnLoad", new CodeTypeReference(Name)),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mSelectString"),
                    new CodePrimitiveExpression(this.ID.Column),
                    new CodeArgumentReferenceExpression("id")
                    )
                ));
            // This overload takes only the id, opens its own context and forwards to Load(context,
            // id).
            cmm = new CodeMemberMethod();
            cmm.Name = "Load";
            cmm.ReturnType = new CodeTypeReference(Name);
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(ID.Type), "id"));
            mEntity.Members.Add(cmm);

            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            CodeAssignStatement c = GetContext();
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            cmm.Statements.Add(e);
            // The overload without a context disposes its own context after Load returns or
            // throws.
            e.TryStatements.Add(new CodeMethodReturnStatement(
               new CodeMethodInvokeExpression(
                   new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "Load"),
                   new CodeVariableReferenceExpression("_context"),
                   new CodeArgumentReferenceExpression("id")
                   )
               ));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region get database context type
        /// <summary>
        /// This maps the DBContext attribute to a static DBContext property. The names are compared
        /// case-sensitively, and any unknown or empty value falls back to DBContext.Context.
        /// </summary>
        private CodeAssignStatement GetContext()
        {
            // The switch matches the lower-case values context and context1 to context5 and emits
            // a reference to the matching capitalised property. For example, "context3" gives
            // _context = DBContext.Context3. A value such as "Context3", with a capital C, matches
            // no case and falls to default. Each call returns a new assignment object.
            switch (DBContext)
            {
                case "context":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context"));
                case "context1":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context1"));
                case "context2":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context2"));
                case "context3":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context3"));
                case "context4":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context4"));
                case "context5":
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context5"));
                // The default produces the same assignment as the "context" case, so an absent,
                // empty or unknown attribute also uses DBContext.Context.
                default:
                    return new CodeAssignStatement(
                      new CodeVariableReferenceExpression("_context"),
                      new CodePropertyReferenceExpression(new CodeTypeReferenceExpression("DBContext"), "Context"));
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// There are two Save overloads. Save(context) does the work, and Save() opens its own
        /// context, calls it and then disposes of the context.
        /// </summary>
        private void BuilderSave()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "Save";
            // Public without Static or Final makes this an instance method, which the C# generator
            // emits as public virtual. It reads the values from this entity's own properties.
            cmm.Attributes = MemberAttributes.Public;
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeVariableDeclarationStatement(TypeReferenceFactory.IList_1("Field"), "_fields"));
            // Three locals are declared first and assigned afterwards. _fields is a List<Field>
            // for the non-key columns, _id is the Field for the key, and item is reused for each
            // property.
            cmm.Statements.Add(new CodeVariableDeclarationStatement(new CodeTypeReference("Field"), "_id"));
            cmm.Statements.Add(new CodeVariableDeclarationStatement(new CodeTypeReference("Field"), "item"));
            cmm.Statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression("_fields"), new CodeObjectCreateExpression(TypeReferenceFactory.List_1("Field"))));
            cmm.Statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression("_id"), new CodeObjectCreateExpression(new CodeTypeReference("Field"))));
            // _id.Name gets the key column as a literal, and _id.Value gets the current value of
            // the key property, read through its getter.
            cmm.Statements.Add(new CodeAssignStatement(
                     new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("_id"), "Name"),
                     new CodePrimitiveExpression(this.ID.Column)));
            cmm.Statements.Add(new CodeAssignStatement(
                 new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("_id"), "Value"),
                 new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), ID.Name)));

            // GetValueBy and GetValueAfterInsert are copied from the model's key node into the
            // generated code as literals. Their meaning is settled by OnSave.
            cmm.Statements.Add(new CodeAssignStatement(
                 new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("_id"), "GetValueBy"),
                 new CodePrimitiveExpression(ID.GetValueBy)));
            cmm.Statements.Add(new CodeAssignStatement(
                 new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("_id"), "GetValueAfterInsert"),
                 new CodePrimitiveExpression(ID.GetValueAfterInsert)));

            // The key is not in Properties, so it never goes into _fields and travels only in _id.
            // Example: properties Name and Total give two item blocks, and _fields holds their two
            // Field entries in that order.
            foreach (Property p in this.Properties)
            {
                // The single local "item" is reassigned for each property. Each Field object is
                // added to the list before the next one is created.
                cmm.Statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression("item"), new CodeObjectCreateExpression(new CodeTypeReference("Field"))));
                // item.Name holds the column name, not the property name, matching what the
                // setters report to FieldChange.
                cmm.Statements.Add(new CodeAssignStatement(
                         new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("item"), "Name"),
                         new CodePrimitiveExpression(p.Column)));
                cmm.Statements.Add(new CodeAssignStatement(
                     new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("item"), "Value"),
                     new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), p.Name)));
                // After the loop, the generated code calls OnSave with the table literal, this
                // list and _id. It then converts _id.Value to ID.Type with this.Convert, casts it
                // and assigns it back to the key property. That assignment goes through the
                // setter, so it also raises FieldChange for the key column.
                cmm.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_fields"), "Add"),
                    new CodeVariableReferenceExpression("item")));
            }
            // OnSave receives the table name as a literal fixed at generation time, not the padded
            // Table property.
            cmm.Statements.Add(new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "OnSave"),
                new CodeArgumentReferenceExpression("context"),
                new CodePrimitiveExpression(Table),
                new CodeVariableReferenceExpression("_fields"),
                new CodeVariableReferenceExpression("_id")));
            //_id.Value=Convert.ChangeType(entity.ID,typeof(System.Int32));
            cmm.Statements.Add(new CodeAssignStatement(
                new CodePropertyReferenceExpression(
                    new CodeThisReferenceExpression(),
                    ID.Name),
                    new CodeCastExpression(
                        new CodeTypeReference(ID.Type),
                     new CodeMethodInvokeExpression(
                         new CodeThisReferenceExpression(),
                         "Convert",
                         new CodeTypeOfExpression(new CodeTypeReference(ID.Type)),
                         new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("_id"), "Value")))
                   ));

            //}

            cmm = new CodeMemberMethod();
            // The context-free Save has no return value, so its try holds a plain call to
            // Save(_context) rather than a return statement.
            cmm.Name = "Save";
            cmm.Attributes = MemberAttributes.Public;
            mEntity.Members.Add(cmm);
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // The context chosen by the model's DBContext attribute is opened here and disposed of
            // in the finally added below.
            CodeAssignStatement c = GetContext();
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            cmm.Statements.Add(e);
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);


            e.TryStatements.Add(new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "Save"),
                new CodeVariableReferenceExpression("_context")));


            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region Count

        /// <summary>
        /// Count has two overloads, one taking a context and an expression and one taking only an
        /// expression.
        /// </summary>
        private void BuilderCount()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            {
                // The object created just above is replaced here before it is ever used.
                cmm = new CodeMemberMethod();
                // Count gives OnCount the unpadded table literal, the expression and mGroupString,
                // but not mSelectString. It is called on EntityBase without a type argument.
                cmm.Name = "Count";
                // The return type is int, unlike the aggregates, which return object.
                cmm.ReturnType = new CodeTypeReference(typeof(int));
                cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
                cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
                cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
                mEntity.Members.Add(cmm);
                //{
                cmm.Statements.Add(new CodeMethodReturnStatement(
                    new CodeMethodInvokeExpression(
                        new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnCount"),
                        new CodeArgumentReferenceExpression("context"),
                        new CodePrimitiveExpression(Table),
                        new CodeArgumentReferenceExpression("expression"),
                        new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
                //}
                CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
                CodeAssignStatement c = GetContext();
                //##模式2
                cmm = new CodeMemberMethod();
                // This overload takes only an expression and wraps the context-taking Count with
                // its own context.
                cmm.Name = "Count";
                cmm.ReturnType = new CodeTypeReference(typeof(int));
                cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
                mEntity.Members.Add(cmm);
                //{
                cmm.Statements.Add(d);
                cmm.Statements.Add(c);
                CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
                cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
                cmm.Statements.Add(e);
                e.TryStatements.Add(new CodeMethodReturnStatement(
                    new CodeMethodInvokeExpression(
                        new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "Count"),
                        new CodeVariableReferenceExpression("_context"),
                        new CodeArgumentReferenceExpression("expression"))));
                //}
                CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
                f.Statements.Add(new CodeThrowExceptionStatement(
                    new CodeVariableReferenceExpression("e_")));
                e.CatchClauses.Add(f);
                e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            }
        }

        #endregion

        #region Delete object

        /// <summary>
        /// There are two instance Delete overloads. Delete(context) removes this entity's row by
        /// its key, and Delete() opens its own context and then disposes of it.
        /// </summary>
        private void BuilderDeleteObject()
        {
            //##删除对象
            CodeMemberMethod cmm = new CodeMemberMethod();
            // This overload is emitted only for a non-view model with a key. It shares the name
            // Delete with the static overloads from BuilderDelete.
            cmm.Name = "Delete";
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            // Public without Static makes this an instance method. It calls OnDeleteObject on
            // this, passing the unpadded table name, the key column literal and the current value
            // of the key property.
            cmm.Attributes = MemberAttributes.Public;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(
                        new CodeThisReferenceExpression(),
                        "OnDeleteObject"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodePrimitiveExpression(this.Table),
                    new CodePrimitiveExpression(this.ID.Column),
                    new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), this.ID.Name)));
            //}

            {
                // The inner braces only limit the scope of d, c, e and f. The context-free
                // overload is built the same way as Save().
                CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
                CodeAssignStatement c = GetContext();
                CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
                cmm = new CodeMemberMethod();
                cmm.Name = "Delete";
                cmm.Attributes = MemberAttributes.Public;
                mEntity.Members.Add(cmm);
                cmm.Statements.Add(d);
                cmm.Statements.Add(c);
                cmm.Statements.Add(e);
                CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
                f.Statements.Add(new CodeThrowExceptionStatement(
                    new CodeVariableReferenceExpression("e_")));
                e.CatchClauses.Add(f);
                e.TryStatements.Add(new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "Delete"),
                    new CodeVariableReferenceExpression("_context")));
                e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// These are the static Delete overloads, taking a context and an expression, or an
        /// expression only.
        /// </summary>
        private void BuilderDelete()
        {
            //##删除
            CodeMemberMethod cmm = new CodeMemberMethod();
            // Up to four Delete methods can exist together: static (context, expression), static
            // (expression), instance (context) and instance (). The two single-parameter ones
            // differ only in parameter type.
            cmm.Name = "Delete";
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            // This static Delete removes the rows matching the expression from the table. It is
            // generated only for models that are not views.
            cmm.Statements.Add(new CodeMethodInvokeExpression(
                new CodeMethodReferenceExpression(
                    new CodeTypeReferenceExpression("EntityBase"),
                    "OnDelete"),
                new CodeArgumentReferenceExpression("context"),
                new CodePrimitiveExpression(this.Table),
                new CodeArgumentReferenceExpression("expression")));
            // Here the method is added after its statement, unlike most builders in this class.
            // Either order works, because CodeDom emits nothing until later.
            mEntity.Members.Add(cmm);
            //}

            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // Called only for models that are not views, so the context-free static Delete is
            // never generated for a view.
            CodeAssignStatement c = GetContext();
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm = new CodeMemberMethod();
            cmm.Name = "Delete";
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            cmm.Statements.Add(e);
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            // This call form gives the type, the method name and then the arguments. It emits
            // Name.Delete(_context, expression), which resolves to the static overload above.
            e.TryStatements.Add(new CodeMethodInvokeExpression(
                new CodeTypeReferenceExpression(Name), "Delete",
                new CodeVariableReferenceExpression("_context"),
                new CodeArgumentReferenceExpression("expression")));
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region AVG

        /// <summary>
        /// AVG gets eight static overloads: four that take a context and four that open their own.
        /// All of them reach the first one, which calls EntityBase.OnAggregation with the table,
        /// the literal "AVG", the field, the DISTINCT flag, the expression and mGroupString.
        /// Example: AVG("price") calls AVG(_context, "price", false, null), which calls
        /// OnAggregation(_context, table, "AVG", "price", false, null, mGroupString).
        /// </summary>
        private void BuilderAVG()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            // The parameter is named DISTINCT in capitals, and the forwarding overloads refer to
            // it by that exact name.
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnAggregation"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodePrimitiveExpression(Table),
                    new CodePrimitiveExpression("AVG"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // This overload has no DISTINCT parameter and passes false in its place to the full
            // overload.
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"))));
            // This overload passes false for DISTINCT and null for the expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodePrimitiveExpression(null))));
            // This overload passes the caller's DISTINCT flag and a null expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodePrimitiveExpression(null))));


            // The four AVG overloads without a context mirror the three that take one plus the
            // full one. Each opens and disposes its own context.
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            CodeAssignStatement c = GetContext();
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            // d and c are shared by all four context-free AVG overloads, so each emits the same
            // declaration and reads the same DBContext property.
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            // The full context-free overload passes field, DISTINCT and expression through
            // unchanged, with _context in front.
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodeArgumentReferenceExpression("expression"))));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // This context-free overload passes false for DISTINCT.
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // With only a field, both defaults apply: DISTINCT is false and the expression is
            // null.
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // The last AVG overload keeps the caller's DISTINCT flag and passes a null expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "AVG";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "AVG"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region SUM

        /// <summary>
        /// SUM mirrors AVG overload for overload, with the literal "SUM" passed to OnAggregation
        /// and the same defaults for DISTINCT and the expression.
        /// </summary>
        private void BuilderSUM()
        {
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            // The full SUM overload is the only one that calls EntityBase; the other seven call
            // SUM on the generated type.
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnAggregation"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodePrimitiveExpression(Table),
                    new CodePrimitiveExpression("SUM"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // This overload passes false for DISTINCT to the full overload.
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"))));
            //}
            
            cmm = new CodeMemberMethod();
            // Here DISTINCT becomes false and the expression becomes null.
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodePrimitiveExpression(null))));
            //}
            cmm = new CodeMemberMethod();
            // This overload keeps DISTINCT from the caller and passes a null expression.
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodePrimitiveExpression(null))));
            //}


            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // This single assignment is shared by the four context-free SUM overloads that follow.
            CodeAssignStatement c = GetContext();
            cmm = new CodeMemberMethod();
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodeArgumentReferenceExpression("expression"))));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));

            // This context-free overload passes false for DISTINCT and keeps the caller's
            // expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // With only a field, DISTINCT is false and the expression is null.
            cmm = new CodeMemberMethod();
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // The final SUM overload keeps DISTINCT from the caller and passes a null expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "SUM";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(bool)), "DISTINCT"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "SUM"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("DISTINCT"),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region MAX

        /// <summary>
        /// MAX has only four overloads. They are built from context and no context, with and
        /// without an expression.
        /// </summary>
        private void BuilderMAX()
        {
            // MAX takes no DISTINCT parameter. The full overload always passes false to
            // OnAggregation, along with "MAX", the field, the expression and mGroupString.
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "MAX";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnAggregation"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodePrimitiveExpression(Table),
                    new CodePrimitiveExpression("MAX"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // This overload forwards with a null expression.
            cmm.Name = "MAX";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MAX"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(null))));
            //}
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // These are shared by the two context-free MAX overloads.
            CodeAssignStatement c = GetContext();
            cmm = new CodeMemberMethod();
            cmm.Name = "MAX";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MAX"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("expression"))));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // With only a field, it opens its own context and forwards with a null expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "MAX";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MAX"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion

        #region MIN

        /// <summary>
        /// MIN has the same four overloads as MAX.
        /// </summary>
        private void BuilderMIN()
        {
            // MIN is built like MAX. The full overload passes "MIN" and a fixed false for DISTINCT
            // to OnAggregation.
            CodeMemberMethod cmm = new CodeMemberMethod();
            cmm.Name = "MIN";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression("EntityBase"), "OnAggregation"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodePrimitiveExpression(Table),
                    new CodePrimitiveExpression("MIN"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(false),
                    new CodeArgumentReferenceExpression("expression"),
                    new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(Name), "mGroupString"))));
            //}
            cmm = new CodeMemberMethod();
            // This overload forwards with a null expression.
            cmm.Name = "MIN";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.IConnectinContext(), "context"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            mEntity.Members.Add(cmm);
            //{
            cmm.Statements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MIN"),
                    new CodeArgumentReferenceExpression("context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(null))));
            //}
            CodeVariableDeclarationStatement d = new CodeVariableDeclarationStatement(TypeReferenceFactory.IConnectinContext(), "_context");
            // These are shared by the two context-free MIN overloads.
            CodeAssignStatement c = GetContext();
            cmm = new CodeMemberMethod();
            cmm.Name = "MIN";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(TypeReferenceFactory.WhereBody(), "expression"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            CodeTryCatchFinallyStatement e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MIN"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodeArgumentReferenceExpression("expression"))));
            CodeCatchClause f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
            // This is the last member generated by the aggregate builders. It opens its own
            // context and forwards the field with a null expression.
            cmm = new CodeMemberMethod();
            cmm.Name = "MIN";
            cmm.ReturnType = new CodeTypeReference(typeof(object));
            cmm.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(string)), "field"));
            mEntity.Members.Add(cmm);
            cmm.Statements.Add(d);
            cmm.Statements.Add(c);
            e = new CodeTryCatchFinallyStatement();
            cmm.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            cmm.Statements.Add(e);
            e.TryStatements.Add(new CodeMethodReturnStatement(
                new CodeMethodInvokeExpression(
                    new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(Name), "MIN"),
                    new CodeVariableReferenceExpression("_context"),
                    new CodeArgumentReferenceExpression("field"),
                    new CodePrimitiveExpression(null))));
            f = new CodeCatchClause("e_", new CodeTypeReference(typeof(Exception)));
            f.Statements.Add(new CodeThrowExceptionStatement(
                new CodeVariableReferenceExpression("e_")));
            e.CatchClauses.Add(f);
            e.FinallyStatements.Add(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression("_context"), "Dispose")));
        }

        #endregion
    }
}
