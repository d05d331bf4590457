/*
 * Builds the advanced search page's controls in code and places them into the master page's
 * ContentPlaceHolder1. The content is a heading, an Instance/Database switch, a search image
 * button, one filter table per search type (each with SELECT and WHERE sections), a results label
 * and two result grids. Each builder creates one control, stores it in the matching base field,
 * sets its properties and attaches children, and container builders call child builders in render
 * order. The constructor prepares three static fields once; FrameworkInitialize then sets the
 * string resource pointer, builds the tree and adds file dependencies, in that order. Warning
 * CS1591, about public members without XML documentation, is turned off for the class and restored
 * after it.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// Page class for the advanced search form. It derives from DatabaseReporting and serves itself
    /// as the HTTP handler. Its controls are built in code here, so control IDs and event hookups
    /// must stay in step with the fields and handlers declared on the base.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class advancedsearch_aspx : DatabaseReporting, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the shared resources and file dependencies have been loaded. Every later
        /// instance in the same application domain reuses them.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. CreateResourceBasedLiteralControl later reads slices
        /// of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the files this page depends on. It is attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs once per page object, so once per request. On the first construction in the
        /// application domain it also loads the data that every instance shares. The
        /// DebuggerNonUserCode attribute here and on each builder below lets a debugger with Just
        /// My Code enabled step over these members.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public advancedsearch_aspx() {
            // Used only inside the first-run branch. It is sized to hold exactly the four paths
            // written into it.
            string[] dependencies;
            // Page instances are created once per request, but the static fields below are filled
            // only on the first construction.
            this.AppRelativeVirtualPath = "~/AdvancedSearch.aspx";
            // There is no lock here. Two first requests may both run this block. Each writes
            // equivalent values, so the last writer wins.
            if ((ASP.advancedsearch_aspx.@__initialized == false)) {
                // ReadStringResource loads the page's string data a single time.
                // FrameworkInitialize then passes this same object to every instance, so later
                // requests do not read the resource again.
                ASP.advancedsearch_aspx.@__stringResource = this.ReadStringResource();
                // The page depends on its markup, the master page and both code-behind files. Add
                // to this list if the page gains another file it relies on, and size the array to
                // match.
                dependencies = new string[4];
                // The leading tilde makes each path app-relative, so it resolves against the
                // application root wherever the site is deployed.
                dependencies[0] = "~/AdvancedSearch.aspx";
                // The master page and its code file are listed because this page renders inside
                // the master that the tree builder assigns. If that MasterPageFile value changes,
                // these two entries should change with it.
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/AdvancedSearch.aspx.cs";
                // The four paths are converted once, into the form that AddWrappedFileDependencies
                // accepts, so requests do not repeat the conversion.
                ASP.advancedsearch_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both shared fields have values. Every later construction skips
                // the block and reuses those values.
                ASP.advancedsearch_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds. 30000000 s is roughly 347 days, so in practice a
            // long-running search is never cut off by the request timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the page heading label. Its text is added as a parsed literal child rather than
        /// through Text, and setting Label.Text clears child controls, so assigning Text later
        /// would replace this heading.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbl1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The base field is assigned before any property is set, so code on the base reaches
            // this same instance. Every builder that names a field follows this order.
            this.lbl1 = @__ctrl;
            // TemplateControl is set only on the top-level controls of the content area: heading,
            // switch, button, both tables, results label and both grids. Controls nested inside
            // table cells leave it unset.
            @__ctrl.TemplateControl = this;
            // The stylesheet skin is applied before the remaining properties. Any value assigned
            // below therefore overrides what a skin sets for the same property.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // Posted values and view state are matched to controls by ID. A renamed ID stops
            // receiving values that were posted under the old one.
            @__ctrl.ID = "lbl1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The heading text is a fixed literal. The page's localisation or culture settings
            // have no effect on it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Advanced Search"));
            return @__ctrl;
        }
        
        /// <summary>
        /// First search-type option. Only Text is set, and ListItem falls back to its Text when no
        /// Value was assigned, so Value reads as "Instance". Selected makes instance search the
        /// default on the first request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Text = "Instance";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second search-type option. Its Value also falls back to its text, "Database". It has no
        /// Selected flag, so it becomes the choice only when the user picks it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Database";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the options in order, so Instance is index 0 and Database is index 1. Any code that
        /// reads SelectedIndex depends on this order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Builds the Instance/Database switch. Its items, layout and change handler are all set
        /// here, and the handler named below lives on the base.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControloptSearchType() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.optSearchType = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "optSearchType";
            // AutoPostBack submits the form as soon as the choice changes. Without it,
            // SelectedIndexChanged would wait for the next submit, such as a click on the search
            // button.
            @__ctrl.AutoPostBack = true;
            // Horizontal puts the two options side by side on one line inside the header cell.
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            // Fills the items after the skin and layout settings. The Selected flag on the first
            // item sets the initial choice.
            this.@__BuildControl__control2(@__ctrl.Items);
            // optSearchType_SelectedIndexChanged1 must exist on this class or its base with the
            // EventHandler signature, or the page does not compile. It runs during the postback
            // that the switch triggers.
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.optSearchType_SelectedIndexChanged1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the search trigger. An ImageButton posts back along with the click point, and
        /// btnSearch_Click on the base receives it through ImageClickEventArgs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnSearch() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnSearch = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSearch";
            // The tilde path is resolved against the application root when the button renders, so
            // the image is found whatever folder the page sits in.
            @__ctrl.ImageUrl = "~/Image/button_search.gif";
            // The handler must have the ImageClickEventHandler signature, not a plain
            // EventHandler, because an ImageButton raises Click with the click coordinates.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnSearch_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the grey SELECT header cell of the instance table. BgColor is written into the
        /// td's bgcolor attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#EBE7E7";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("SELECT"));
            return @__ctrl;
        }

        /// <summary>
        /// Gives the SELECT header row its single cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// First of the four rows that the instance table receives: the SELECT header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control7(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the column picker for instance searches. No items are added, so it renders
        /// nothing until something fills Items. RepeatColumns 3 spreads checkboxes over three
        /// columns; for example, seven items need three rows, 7 / 3 rounded up. RepeatDirection
        /// keeps its vertical default, so items fill column by column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlSelectListInstance() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            this.SelectListInstance = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SelectListInstance";
            @__ctrl.RepeatColumns = 3;
            // A percentage width lets the checkbox grid stretch with its cell instead of keeping a
            // fixed size.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Wraps the instance column picker in a cell with no attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.WebControls.CheckBoxList @__ctrl1;
            @__ctrl1 = this.@__BuildControlSelectListInstance();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Gives the second instance row its single cell, the one holding the column picker.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Second instance-table row, holding the column picker under the SELECT header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control10(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the grey WHERE header cell, styled the same way as the SELECT cell above it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control14() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#EBE7E7";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("WHERE"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Gives the WHERE header row its single cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Third instance-table row: the WHERE header, above the filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control12() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control13(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox that switches the instance-name filter on. It sits in the instance table;
        /// WhereInstanceName2 is a separate checkbox for the same field in the database table, so
        /// each table keeps its own state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceName1() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceName1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceName1";
            // AutoPostBack submits the form on every toggle. No CheckedChanged handler is attached
            // in this builder, so the new checked state reaches the page through the postback data
            // alone.
            @__ctrl.AutoPostBack = true;
            // The leading space in the text separates the label from the box. The other filter
            // captions follow the same pattern.
            @__ctrl.Text = " Instance Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fixed "Like" caption in the centred operator column. Its text is set through the Text
        /// property, unlike the heading label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceNameLike() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceNameLike = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceNameLike";
            @__ctrl.Text = "Like";
            return @__ctrl;
        }
        
        /// <summary>
        /// Free-text input for the instance-name filter. It starts empty and is 420 pixels wide,
        /// which fits the third column of its row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtInstanceName1() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtInstanceName1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtInstanceName1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(420, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox for the business-critical filter. Its caption, " BusinessCritical", keeps the
        /// leading space but has no space inside the word.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceIsBusinessCritical() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceIsBusinessCritical = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceIsBusinessCritical";
            // A toggle posts back at once. The matching radio list has no AutoPostBack, so its
            // choice travels with the next submit.
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " BusinessCritical";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption in the operator column, used for this yes/no filter instead of "=".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceIsBusinessCritical() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceIsBusinessCritical = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceIsBusinessCritical";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// "True" is stored as Value "1" and is preselected. Until the user changes it, the list's
        /// SelectedValue is "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control19() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "True";
            return @__ctrl;
        }
        
        /// <summary>
        /// "False" carries Value "0". The pair gives the list a 1 or 0 value whatever words are
        /// displayed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control20() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "False";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds True before False, so index 0 maps to Value "1" and index 1 to Value "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control19();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control20();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Radio pair for the business-critical filter: 288 pixels wide, with options side by side.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoInstanceIsBusinessCritical() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoInstanceIsBusinessCritical = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoInstanceIsBusinessCritical";
            // Horizontal layout keeps True and False on one line beside the "Is" caption.
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(288, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control18(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the instance collation filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceCollation() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceCollation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceCollation";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance Collation";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption in the operator column of the collation row. Rows that pick a value from a
        /// list use "=", while text rows use "Like".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceCollationEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceCollationEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceCollationEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Collation choices for the instance filter. No items are added here, so while Items is
        /// empty the list renders no options and SelectedIndex is -1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInstanceCollation() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlInstanceCollation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInstanceCollation";
            // 450 pixels, the same width as the other dropdowns in the instance filter grid, so
            // the third column lines up.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the operating-system version filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceOSVersion() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceOSVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceOSVersion";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance OS Version";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the OS version row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceOSVersionEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceOSVersionEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceOSVersionEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// OS version choices. Like the collation list it is built empty and has no AutoPostBack,
        /// so a choice is read on the next submit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInstanceOSVersion() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlInstanceOSVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInstanceOSVersion";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the SQL version filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceSQLVersion() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceSQLVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceSQLVersion";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance SQL Version";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the SQL version row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceSQLVersionEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceSQLVersionEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceSQLVersionEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// SQL version choices, built empty and 450 pixels wide like the other instance dropdowns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInstanceSQLVersion() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlInstanceSQLVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInstanceSQLVersion";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the clustered filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceIsClustered() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceIsClustered = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceIsClustered";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance Is Clustered";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the clustered row. The field is named Equal, but the text it shows is
        /// "Is".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceIsClusteredEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceIsClusteredEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceIsClusteredEqual";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Clustered" maps to Value "1" and is preselected, so SelectedValue is "1" until the user
        /// picks the other option.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control22() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "Clustered";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Not Clustered" maps to Value "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control23() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "Not Clustered";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds Clustered before Not Clustered; index 0 is Value "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control21(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control22();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control23();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Radio pair for the clustered filter, with the same 288-pixel horizontal layout as the
        /// business-critical pair.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoInstanceIsClustered() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoInstanceIsClustered = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoInstanceIsClustered";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(288, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control21(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the virtual-or-physical filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceIsVirtual() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceIsVirtual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceIsVirtual";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance Is Virtual";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the virtual row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblInstanceIsVirtual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblInstanceIsVirtual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblInstanceIsVirtual";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Virtual" maps to Value "1" and is preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control25() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "Virtual";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Physical" maps to Value "0", so the radio list yields 1 for virtual and 0 for physical.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control26() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "Physical";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds Virtual before Physical; index 0 is Value "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control24(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control25();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control26();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Radio pair for the virtual filter. It has no AutoPostBack, like the other radio pairs in
        /// the filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoInstanceIsVirtual() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoInstanceIsVirtual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoInstanceIsVirtual";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(288, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control24(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the one cell that holds every instance filter, as a nested HTML table with seven
        /// rows: name, business critical, collation, OS version, SQL version, clustered and
        /// virtual. Each row has a 210-pixel checkbox cell, a centred 50-pixel operator cell and an
        /// input cell. Opening and closing tags sit in different literals, so an edit to one
        /// literal needs the matching edit in its neighbour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control17() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opens the nested table, its first row and that row's checkbox cell. The closing td
            // comes in the literal after the checkbox.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <table style=\"width: 100%\">\r\n            <tr>\r\n                                                <td style=\"width: 210px\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlWhereInstanceName1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Closes the checkbox cell and opens the centred operator cell. Every row repeats this
            // same sequence of literals.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControllblInstanceNameLike();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControltxtInstanceName1();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Ends the name row and starts the business-critical row. Each row boundary closes td
            // and tr, then opens the next tr and its first td.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlWhereInstanceIsBusinessCritical();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"Center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllblInstanceIsBusinessCritical();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl6;
            @__ctrl6 = this.@__BuildControlrdoInstanceIsBusinessCritical();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Ends the business-critical row and opens the collation row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlWhereInstanceCollation();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllblInstanceCollationEqual();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl9;
            @__ctrl9 = this.@__BuildControlddlInstanceCollation();
            @__parser.AddParsedSubObject(@__ctrl9);
            // Ends the collation row and opens the OS version row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlWhereInstanceOSVersion();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl11;
            @__ctrl11 = this.@__BuildControllblInstanceOSVersionEqual();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl12;
            @__ctrl12 = this.@__BuildControlddlInstanceOSVersion();
            @__parser.AddParsedSubObject(@__ctrl12);
            // Ends the OS version row and opens the SQL version row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl13;
            @__ctrl13 = this.@__BuildControlWhereInstanceSQLVersion();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControllblInstanceSQLVersionEqual();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl15;
            @__ctrl15 = this.@__BuildControlddlInstanceSQLVersion();
            @__parser.AddParsedSubObject(@__ctrl15);
            // The clustered and virtual rows add valign=top to their first two cells, so the
            // checkbox and caption align with the top of the radio pair beside them.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\" valign=top>\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControlWhereInstanceIsClustered();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\" valign=top>\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl17;
            @__ctrl17 = this.@__BuildControllblInstanceIsClusteredEqual();
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl18;
            @__ctrl18 = this.@__BuildControlrdoInstanceIsClustered();
            @__parser.AddParsedSubObject(@__ctrl18);
            // Ends the clustered row and opens the virtual row, again with top alignment on its
            // first two cells.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n            <tr>\r\n                                                <td style=\"width: 210px\" valign=top>\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl19;
            @__ctrl19 = this.@__BuildControlWhereInstanceIsVirtual();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\" valign=top>\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl20;
            @__ctrl20 = this.@__BuildControllblInstanceIsVirtual();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl21;
            @__ctrl21 = this.@__BuildControlrdoInstanceIsVirtual();
            @__parser.AddParsedSubObject(@__ctrl21);
            // Closes the last row and the nested table. The whitespace after it stays inside the
            // outer cell.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Gives the fourth instance row its single cell, which holds the whole filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Fourth and last instance-table row, holding the filters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control15() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control16(@__ctrl.Cells);
            return @__ctrl;
        }

        /// <summary>
        /// Adds the instance table's rows in display order: SELECT header, column picker, WHERE
        /// header, filters. Moving a call here moves the section on screen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Builds the instance search table. It has an ID and a base field, so it can be addressed
        /// as one unit. Setting Visible to false on it removes the whole instance section, filters
        /// included, from the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltblSearchInstance() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tblSearchInstance = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "tblSearchInstance";
            // CellPadding 1 and CellSpacing 0 pack the rows tightly. The database table sets only
            // CellPadding.
            @__ctrl.CellPadding = 1;
            @__ctrl.CellSpacing = 0;
            // HtmlTable takes Width as a string and writes it as is, so "100%" stretches the table
            // across its cell.
            @__ctrl.Width = "100%";
            this.@__BuildControl__control5(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// SELECT header cell of the database table, styled the same way as the instance version.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control30() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#EBE7E7";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("SELECT"));
            return @__ctrl;
        }

        /// <summary>
        /// Gives the database SELECT header row its single cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control29(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control30();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// First of the four database-table rows: the SELECT header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control28() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control29(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Column picker for database searches. Like the instance picker, it is built empty, laid
        /// out in three columns and stretched to full width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlSelectList() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            this.SelectList = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SelectList";
            @__ctrl.RepeatColumns = 3;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Cell for the database column picker. Unlike the plain instance cell, it is aligned to
        /// the top and carries a width of 30 percent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control33() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 30%");
            @__ctrl.VAlign = "top";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Whitespace added before the column picker. It affects only the markup, not the
            // layout.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.CheckBoxList @__ctrl1;
            @__ctrl1 = this.@__BuildControlSelectList();
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control33();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control31() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control32(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// WHERE header cell of the database table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control36() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#EBE7E7";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("WHERE"));
            return @__ctrl;
        }

        /// <summary>
        /// Gives the database WHERE header row its single cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control35(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control36();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Third database-table row: the WHERE header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control34() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control35(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the domain filter, the first row of the database filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceDomain() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceDomain = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceDomain";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance Domain Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the domain row. The field name lbInstanceDomainNameEqual uses a shorter
        /// prefix than the other labels, and the ID matches it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbInstanceDomainNameEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbInstanceDomainNameEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbInstanceDomainNameEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Domain choices. It is built empty, so it shows no options until Items is filled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInstanceDomainName() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlInstanceDomainName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInstanceDomainName";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second instance-name checkbox, used only in the database table. Its state is independent
        /// of WhereInstanceName1, so switching tables does not carry a checked name filter across.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereInstanceName2() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereInstanceName2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereInstanceName2";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Instance Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Like" caption of the instance-name row in the database table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseInstanceNameLike() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseInstanceNameLike = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseInstanceNameLike";
            @__ctrl.Text = "Like";
            return @__ctrl;
        }
        
        /// <summary>
        /// Instance-name input for database searches. It is separate from txtInstanceName1, so text
        /// typed in one table does not appear in the other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtInstanceName2() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtInstanceName2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtInstanceName2";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(420, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the database-name filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabaseName() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabaseName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabaseName";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Database Name";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Like" caption of the database-name row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseNameLike() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseNameLike = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseNameLike";
            @__ctrl.Text = "Like";
            return @__ctrl;
        }
        
        /// <summary>
        /// Free-text database-name input, 420 pixels wide like the other text filters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDatabaseName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtDatabaseName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtDatabaseName";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(420, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the database size filter. Its ID ends in MB, which matches the megabyte
        /// numbers in the size list's values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereSizeMB() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereSizeMB = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereSizeMB";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Database Size";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the size row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseSizeIs() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseSizeIs = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseSizeIs";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// Smallest size choice. Value "&lt; 1000" puts the comparison operator and a megabyte
        /// number together, while Text shows "&lt; 1GB"; 1000 MB counts as 1 GB, the same decimal
        /// scale as the later items. No size item is marked Selected, so the dropdown opens on this
        /// first item.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control41() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "< 1000";
            @__ctrl.Text = "< 1GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value "&gt; 1000" flips the operator, so the direction of the comparison comes from the
        /// chosen item rather than from a separate control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control42() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 1000";
            @__ctrl.Text = "> 1 GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Third size choice. Like the others, it keeps the operator in its Value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control43() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            // 5 GB is shown for 5000 MB.
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 5000";
            @__ctrl.Text = "> 5 GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fourth size choice; the operator and megabyte figure are again in the Value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control44() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            // 10 GB is shown for 10000 MB.
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 10000";
            @__ctrl.Text = "> 10 GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fifth size choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control45() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            // 50 GB is shown for 50000 MB.
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 50000";
            @__ctrl.Text = "> 50 GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Sixth size choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control46() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            // 100 GB is shown for 100000 MB.
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 100000";
            @__ctrl.Text = "> 100 GB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Largest size choice. TB uses the same factor of 1000, so 1 TB is 1000 GB, which is
        /// 1000000 MB.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control47() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            // 1 TB is shown for 1000000 MB.
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "> 1000000";
            @__ctrl.Text = "> 1 TB";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds seven size choices in ascending order, from under 1 GB to over 1 TB. Index 0 is
        /// "&lt; 1000", which is the default selection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control41();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control42();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control43();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control44();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control45();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control46();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control47();
            @__ctrl.Add(@__ctrl7);
        }
        
        /// <summary>
        /// Size dropdown, 125 pixels wide, narrower than the 450-pixel value lists because its
        /// texts are short.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDatabaseSizeMB() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDatabaseSizeMB = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDatabaseSizeMB";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(125, System.Web.UI.WebControls.UnitType.Pixel);
            // Items are added after the width and skin settings, as in the other lists.
            this.@__BuildControl__control40(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the free-space percentage filter. Its caption reads " Data FreeSpace Avail
        /// Pct".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereFreeSpace() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereFreeSpace = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereFreeSpace";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Data FreeSpace Avail Pct";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the free-space row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseSpaceAvailablePct() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseSpaceAvailablePct = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseSpaceAvailablePct";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value "5.00" holds only the number, with two decimals, while the "&lt;" appears only in
        /// Text. Unlike the size list, this value does not carry a comparison direction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control49() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5.00";
            @__ctrl.Text = "< 5%";
            return @__ctrl;
        }
        
        /// <summary>
        /// "&lt; 10%" has Value "10.00", in the same two-decimal form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control50() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "10.00";
            @__ctrl.Text = "< 10%";
            return @__ctrl;
        }
        
        /// <summary>
        /// "&lt; 20%" is preselected, so this list opens on its third item, index 2, not its first.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control51() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "20.00";
            @__ctrl.Text = "< 20%";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds thresholds 5, 10 and 20 percent in ascending order; the last one is the default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control48(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control49();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control50();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control51();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Free-space dropdown, 125 pixels wide to match the size dropdown in the row above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDatabaseSpaceAvailablePct() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDatabaseSpaceAvailablePct = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDatabaseSpaceAvailablePct";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(125, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control48(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the recovery model filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereRecoveryModel() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereRecoveryModel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereRecoveryModel";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Recovery Model";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the recovery model row. The field name is used as written, and the ID
        /// matches it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseRevoveryModelEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseRevoveryModelEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseRevoveryModelEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Only Text is set, so the Value falls back to "Simple". No item is marked Selected, so
        /// this first item is the default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control53() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Simple";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value falls back to "Full".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control54() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Full";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value falls back to "Bulk-Logged", hyphen included.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control55() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "Bulk-Logged";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds Simple, Full and Bulk-Logged in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control52(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control53();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control54();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control55();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Recovery model dropdown, 450 pixels wide. Unlike most value lists in this table, it is
        /// filled here with fixed choices.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlRecoveryModel() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlRecoveryModel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlRecoveryModel";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control52(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the Auto options filter. In its row it shares the first cell with ddlAuto,
        /// which picks which option is tested.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereAuto() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereAuto = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereAuto";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Auto";
            return @__ctrl;
        }
        
        /// <summary>
        /// The Value adds an "Auto" prefix, "AutoShrink", while Text shows only "Shrink". It is the
        /// first item and nothing is marked Selected, so it is the default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control57() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "AutoShrink";
            @__ctrl.Text = "Shrink";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value "AutoUpdateStatistics" behind the shorter text "UpdateStatistics".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control58() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "AutoUpdateStatistics";
            @__ctrl.Text = "UpdateStatistics";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value "AutoCreateStatistics" behind "CreateStatistics".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control59() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "AutoCreateStatistics";
            @__ctrl.Text = "CreateStatistics";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value "AutoClose" behind "Close".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control60() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "AutoClose";
            @__ctrl.Text = "Close";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the four Auto options in order; index 0, AutoShrink, is the default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control56(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control57();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control58();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control59();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control60();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Picks which Auto option the filter tests. It is 139 pixels wide so it fits beside the
        /// checkbox in the 210-pixel cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlAuto() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlAuto = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlAuto";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(139, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control56(@__ctrl.Items);
            return @__ctrl;
        }

        /// <summary>
        /// "Is" caption between the Auto option and its true or false choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblAutoEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAutoEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblAutoEqual";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// True maps to Value "1" and is preselected. Left untouched, the Auto row gives ddlAuto
        /// "AutoShrink" and rdoAuto "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control62() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "True";
            return @__ctrl;
        }
        
        /// <summary>
        /// False maps to Value "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control63() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "False";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds True before False.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control61(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control62();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control63();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// True/false pair for the chosen Auto option. It is 164 pixels wide, narrower than the
        /// 288-pixel pairs in the instance grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoAuto() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoAuto = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoAuto";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(164, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control61(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the Trustworthy filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereTrustworthy() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereTrustworthy = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereTrustworthy";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Trustworthy";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the Trustworthy row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseTrustworthyEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseTrustworthyEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseTrustworthyEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Trustworthy choices. Unlike the other yes/no filters, which use a radio pair, this is a
        /// dropdown built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlTrustworthy() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlTrustworthy = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlTrustworthy";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the database collation filter. It is separate from WhereInstanceCollation
        /// in the instance table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabaseCollation() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabaseCollation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabaseCollation";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Collation";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the database collation row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseCollationEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseCollationEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseCollationEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Database collation choices, built empty and 450 pixels wide.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDatabaseCollation() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDatabaseCollation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDatabaseCollation";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the compatibility level filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabaseCompatibilityLevel() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabaseCompatibilityLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabaseCompatibilityLevel";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Compatibility Level";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the compatibility row. The field name and ID are used as written.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabaseCompatibiliyLevelEqual() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabaseCompatibiliyLevelEqual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabaseCompatibiliyLevelEqual";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Compatibility level choices. They are built empty, so SelectedIndex is -1 until items
        /// are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDatabaseCompatibilityLevel() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDatabaseCompatibilityLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDatabaseCompatibilityLevel";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the page verify filter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabasePageVerify() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabasePageVerify = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabasePageVerify";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = " Page Verify";
            return @__ctrl;
        }
        
        /// <summary>
        /// "=" caption of the page verify row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDatabasePageVerify() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDatabasePageVerify = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblDatabasePageVerify";
            @__ctrl.Text = "=";
            return @__ctrl;
        }
        
        /// <summary>
        /// Page verify choices, built empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDatabasePageVerify() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDatabasePageVerify = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDatabasePageVerify";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(450, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Checkbox for the sensitivity filter. Its caption "Is Sensitive" has no leading space, so
        /// the text sits right against the box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabaseIsSensitive() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabaseIsSensitive = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabaseIsSensitive";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = "Is Sensitive";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the sensitivity row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblIsSensitive() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblIsSensitive = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblIsSensitive";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }
        
        /// <summary>
        /// True maps to Value "1" and is preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control65() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "True";
            return @__ctrl;
        }
        
        /// <summary>
        /// False maps to Value "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control66() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "False";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds True before False.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control64(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control65();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control66();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Sensitivity radio pair, 164 pixels wide like the Auto pair.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoIsSensitive() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoIsSensitive = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoIsSensitive";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(164, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control64(@__ctrl.Items);
            return @__ctrl;
        }

        /// <summary>
        /// Checkbox for the audited filter. Like the sensitivity caption, its caption has no
        /// leading space.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlWhereDatabaseIsAudited() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.WhereDatabaseIsAudited = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "WhereDatabaseIsAudited";
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = "Is Audited";
            return @__ctrl;
        }
        
        /// <summary>
        /// "Is" caption of the audited row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblIsAudited() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblIsAudited = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblIsAudited";
            @__ctrl.Text = "Is";
            return @__ctrl;
        }

        /// <summary>
        /// True maps to Value "1" and is preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control68() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "True";
            return @__ctrl;
        }
        
        /// <summary>
        /// False maps to Value "0".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control69() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "False";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds True before False.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control67(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control68();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control69();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Audited radio pair, the last input in the database filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdoIsAudited() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdoIsAudited = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdoIsAudited";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(164, System.Web.UI.WebControls.UnitType.Pixel);
            this.@__BuildControl__control67(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the cell holding every database filter, as a nested table with thirteen rows:
        /// domain, instance name, database name, size, free space, recovery model, Auto,
        /// trustworthy, collation, compatibility level, page verify, sensitive and audited. Each
        /// row has a 210-pixel checkbox cell, a centred 50-pixel operator cell and an input cell.
        /// Tags open and close in different literals, so an edit to one literal needs its neighbour
        /// changed to match.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control39() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            // Top alignment keeps the long filter grid starting at the top of its cell.
            @__ctrl.VAlign = "top";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 30%");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opens the nested table and the domain row. The first cell uses the width=210
            // attribute, while some later rows quote the value; both forms give 210 pixels.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        <table style=\"width: 100%\">\r\n                                            <tr>\r\n                                                <td width=210>"));
            System.Web.UI.WebControls.CheckBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlWhereInstanceDomain();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControllbInstanceDomainNameEqual();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl3;
            @__ctrl3 = this.@__BuildControlddlInstanceDomainName();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Ends the domain row and opens the instance-name row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=210>"));
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlWhereInstanceName2();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllblDatabaseInstanceNameLike();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>"));
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControltxtInstanceName2();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Ends the instance-name row and opens the database-name row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=210>"));
            System.Web.UI.WebControls.CheckBox @__ctrl7;
            @__ctrl7 = this.@__BuildControlWhereDatabaseName();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllblDatabaseNameLike();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>"));
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtDatabaseName();
            @__parser.AddParsedSubObject(@__ctrl9);
            // Ends the database-name row and opens the size row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=210>"));
            System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlWhereSizeMB();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl11;
            @__ctrl11 = this.@__BuildControllblDatabaseSizeIs();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl12;
            @__ctrl12 = this.@__BuildControlddlDatabaseSizeMB();
            @__parser.AddParsedSubObject(@__ctrl12);
            // Ends the size row and opens the free-space row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl13;
            @__ctrl13 = this.@__BuildControlWhereFreeSpace();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl14;
            @__ctrl14 = this.@__BuildControllblDatabaseSpaceAvailablePct();
            @__parser.AddParsedSubObject(@__ctrl14);
            // Puts a line break before closing the operator cell. The whitespace changes only the
            // markup.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                </td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl15;
            @__ctrl15 = this.@__BuildControlddlDatabaseSpaceAvailablePct();
            @__parser.AddParsedSubObject(@__ctrl15);
            // Ends the free-space row and opens the recovery model row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                </td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=210>"));
            System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControlWhereRecoveryModel();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl17;
            @__ctrl17 = this.@__BuildControllblDatabaseRevoveryModelEqual();
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl18;
            @__ctrl18 = this.@__BuildControlddlRecoveryModel();
            @__parser.AddParsedSubObject(@__ctrl18);
            // Ends the recovery model row and opens the Auto row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl19;
            @__ctrl19 = this.@__BuildControlWhereAuto();
            @__parser.AddParsedSubObject(@__ctrl19);
            // Only whitespace separates the Auto checkbox from ddlAuto, so both sit in the first
            // cell. This is the only row with four controls.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl20;
            @__ctrl20 = this.@__BuildControlddlAuto();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl21;
            @__ctrl21 = this.@__BuildControllblAutoEqual();
            @__parser.AddParsedSubObject(@__ctrl21);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl22;
            @__ctrl22 = this.@__BuildControlrdoAuto();
            @__parser.AddParsedSubObject(@__ctrl22);
            // Ends the Auto row and opens the Trustworthy row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl23;
            @__ctrl23 = this.@__BuildControlWhereTrustworthy();
            @__parser.AddParsedSubObject(@__ctrl23);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                </td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl24;
            @__ctrl24 = this.@__BuildControllblDatabaseTrustworthyEqual();
            @__parser.AddParsedSubObject(@__ctrl24);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl25;
            @__ctrl25 = this.@__BuildControlddlTrustworthy();
            @__parser.AddParsedSubObject(@__ctrl25);
            // Ends the Trustworthy row and opens the collation row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl26;
            @__ctrl26 = this.@__BuildControlWhereDatabaseCollation();
            @__parser.AddParsedSubObject(@__ctrl26);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl27;
            @__ctrl27 = this.@__BuildControllblDatabaseCollationEqual();
            @__parser.AddParsedSubObject(@__ctrl27);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl28;
            @__ctrl28 = this.@__BuildControlddlDatabaseCollation();
            @__parser.AddParsedSubObject(@__ctrl28);
            // Ends the collation row and opens the compatibility row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl29;
            @__ctrl29 = this.@__BuildControlWhereDatabaseCompatibilityLevel();
            @__parser.AddParsedSubObject(@__ctrl29);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl30;
            @__ctrl30 = this.@__BuildControllblDatabaseCompatibiliyLevelEqual();
            @__parser.AddParsedSubObject(@__ctrl30);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl31;
            @__ctrl31 = this.@__BuildControlddlDatabaseCompatibilityLevel();
            @__parser.AddParsedSubObject(@__ctrl31);
            // Ends the compatibility row and opens the page verify row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl32;
            @__ctrl32 = this.@__BuildControlWhereDatabasePageVerify();
            @__parser.AddParsedSubObject(@__ctrl32);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl33;
            @__ctrl33 = this.@__BuildControllblDatabasePageVerify();
            @__parser.AddParsedSubObject(@__ctrl33);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.DropDownList @__ctrl34;
            @__ctrl34 = this.@__BuildControlddlDatabasePageVerify();
            @__parser.AddParsedSubObject(@__ctrl34);
            // Ends the page verify row and opens the sensitivity row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl35;
            @__ctrl35 = this.@__BuildControlWhereDatabaseIsSensitive();
            @__parser.AddParsedSubObject(@__ctrl35);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl36;
            @__ctrl36 = this.@__BuildControllblIsSensitive();
            @__parser.AddParsedSubObject(@__ctrl36);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl37;
            @__ctrl37 = this.@__BuildControlrdoIsSensitive();
            @__parser.AddParsedSubObject(@__ctrl37);
            // Ends the sensitivity row and opens the audited row.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                            <tr>\r\n                                                <td width=\"210\">\r\n                                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl38;
            @__ctrl38 = this.@__BuildControlWhereDatabaseIsAudited();
            @__parser.AddParsedSubObject(@__ctrl38);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td align=\"center\" style=\"width: 50px\">\r\n                                                    "));
            System.Web.UI.WebControls.Label @__ctrl39;
            @__ctrl39 = this.@__BuildControllblIsAudited();
            @__parser.AddParsedSubObject(@__ctrl39);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                <td>\r\n                                                    "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl40;
            @__ctrl40 = this.@__BuildControlrdoIsAudited();
            @__parser.AddParsedSubObject(@__ctrl40);
            // Closes the audited row and the nested table.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                            </tr>\r\n                                        </table>\r\n                                        "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Gives the fourth database row its single cell, the filter grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control39();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Fourth and last database-table row, holding the filters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control37() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control38(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the database table's rows in display order: SELECT header, column picker, WHERE
        /// header, filters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control27(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control28();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control31();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control34();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control37();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Builds the database search table. It uses the same four-row layout as the instance table
        /// and can likewise be hidden as one unit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltblSearchDatabase() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tblSearchDatabase = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "tblSearchDatabase";
            // Only CellPadding is set; CellSpacing is left at its default, unlike the instance
            // table, which sets it to 0.
            @__ctrl.CellPadding = 1;
            @__ctrl.Width = "100%";
            this.@__BuildControl__control27(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label for result text. It starts with no text and sits in the grey cell between the
        /// filters and the grids.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblResults() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblResults";
            // Bold is set to false after the skin is applied, so a skin that makes labels bold
            // does not affect this one.
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Footer style of the instance grid: bold white text on the RGB background 93, 123, 157.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control70(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(93)), ((int)(123)), ((int)(157)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Left-aligns the instance link's data cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control73(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Left-aligns the instance link's header cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control74(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Link column for the instance grid. The value of instancename fills {0} in the format
        /// string: a row with instancename "SQL01" links to
        /// ~/InstanceDetail.aspx?InstanceName=SQL01 and shows "SQL01". Binding fails if the data
        /// has no instancename column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLinkField @__BuildControl__control72() {
            System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLinkField();
            System.String[] @__dataNavColl;
            @__dataNavColl = new System.String[1];
            // This single field name is the only value that fills the format string, so the string
            // may use only {0}.
            @__dataNavColl[0] = "instancename";
            @__ctrl.DataNavigateUrlFields = @__dataNavColl;
            @__ctrl.DataNavigateUrlFormatString = "~/InstanceDetail.aspx?InstanceName={0}";
            @__ctrl.DataTextField = "instancename";
            @__ctrl.HeaderText = "instance";
            // NavigateUrl is set as well as the bound URL fields. Each row's instance name comes
            // from the format string above.
            @__ctrl.NavigateUrl = "~/InstanceDetail.aspx";
            this.@__BuildControl__control73(@__ctrl.ItemStyle);
            this.@__BuildControl__control74(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds one explicit column. AutoGenerateColumns keeps its default of true, so one column
        /// per data field follows it, instancename included.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control71(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.HyperLinkField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control72();
            @__ctrl.Add(@__ctrl1);
        }

        /// <summary>
        /// Row style of the instance grid: dark grey text on a light background.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control75(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(246)), ((int)(243)));
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        /// <summary>
        /// Edit-row style. It is set even though the grid defines no edit column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control76(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(153)), ((int)(153)));
        }
        
        /// <summary>
        /// Selected-row style: bold text on a beige background.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control77(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(226)), ((int)(222)), ((int)(214)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        /// <summary>
        /// Pager style: centred white text on dark blue.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control78(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Header style: bold, extra-small white text on the RGB background 0, 51, 102,
        /// left-aligned.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control79(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(102)));
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control80(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
        }

        /// <summary>
        /// Builds the grid for instance results. It uses the same styles as gvResults but a single
        /// link column, and it adds CaptionAlign.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlgvResultsInstanceSearch() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.gvResultsInstanceSearch = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "gvResultsInstanceSearch";
            // CellPadding 3 with no grid lines separates cells by spacing and row colours alone.
            @__ctrl.CellPadding = 3;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // AllowSorting is off, so header texts render as plain text rather than sort links.
            @__ctrl.AllowSorting = false;
            // CaptionAlign only places a caption. No Caption is set here, so none shows unless
            // text is assigned later.
            @__ctrl.CaptionAlign = System.Web.UI.WebControls.TableCaptionAlign.Top;
            this.@__BuildControl__control70(@__ctrl.FooterStyle);
            // Columns are added after the footer style, but order does not matter among these
            // collections; each targets a different part of the grid.
            this.@__BuildControl__control71(@__ctrl.Columns);
            this.@__BuildControl__control75(@__ctrl.RowStyle);
            this.@__BuildControl__control76(@__ctrl.EditRowStyle);
            this.@__BuildControl__control77(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control78(@__ctrl.PagerStyle);
            this.@__BuildControl__control79(@__ctrl.HeaderStyle);
            this.@__BuildControl__control80(@__ctrl.AlternatingRowStyle);
            // gvResultsInstanceSearch_RowCreated runs for every row the grid creates, header,
            // footer and pager included. It also runs when rows are rebuilt from view state on a
            // postback, not only when data is bound.
            @__ctrl.RowCreated += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gvResultsInstanceSearch_RowCreated);
            return @__ctrl;
        }
        
        /// <summary>
        /// Footer style of gvResults, the same values as the instance grid's footer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control81(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(93)), ((int)(123)), ((int)(157)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Left-aligns the instance link's data cells in gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control84(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Left-aligns the instance link's header in gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control85(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// First link column of gvResults. It has the same instance link as the instance grid, so a
        /// change to one link format should be mirrored in the other.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLinkField @__BuildControl__control83() {
            System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLinkField();
            System.String[] @__dataNavColl;
            @__dataNavColl = new System.String[1];
            @__dataNavColl[0] = "instancename";
            @__ctrl.DataNavigateUrlFields = @__dataNavColl;
            @__ctrl.DataNavigateUrlFormatString = "~/InstanceDetail.aspx?InstanceName={0}";
            @__ctrl.DataTextField = "instancename";
            @__ctrl.HeaderText = "instance";
            @__ctrl.NavigateUrl = "~/InstanceDetail.aspx";
            this.@__BuildControl__control84(@__ctrl.ItemStyle);
            this.@__BuildControl__control85(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Left-aligns the database link's data cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control87(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Left-aligns the database link's header.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control88(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Database link column. The two fields fill {0} and {1} in array order: instancename
        /// "SQL01" and databasename "Sales" link to
        /// ~/DatabaseDetail.aspx?InstanceName=SQL01&amp;DatabaseName=Sales. Swapping the array
        /// entries swaps the parameters. Unlike the instance link, no NavigateUrl is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLinkField @__BuildControl__control86() {
            System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLinkField();
            System.String[] @__dataNavColl;
            @__dataNavColl = new System.String[2];
            @__dataNavColl[0] = "instancename";
            // The database name goes into {1}, so it must stay the second entry.
            @__dataNavColl[1] = "databasename";
            @__ctrl.DataNavigateUrlFields = @__dataNavColl;
            @__ctrl.DataNavigateUrlFormatString = "~/DatabaseDetail.aspx?InstanceName={0}&DatabaseName={1}";
            @__ctrl.DataTextField = "databasename";
            @__ctrl.HeaderText = "databasename";
            this.@__BuildControl__control87(@__ctrl.ItemStyle);
            this.@__BuildControl__control88(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the instance link before the database link, so they are the first two columns,
        /// ahead of any generated columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control82(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.HyperLinkField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control83();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.HyperLinkField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control86();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Row style of gvResults, the same as the instance grid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control89(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(246)), ((int)(243)));
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        /// <summary>
        /// Edit-row style of gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control90(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(153)), ((int)(153)));
        }
        
        /// <summary>
        /// Selected-row style of gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control91(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(226)), ((int)(222)), ((int)(214)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        /// <summary>
        /// Pager style of gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control92(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Header style of gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control93(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(102)));
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Alternating-row style of gvResults.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control94(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
        }
        
        /// <summary>
        /// Builds the results grid that carries both an instance link and a database link. It has
        /// the same appearance as gvResultsInstanceSearch, except that CaptionAlign is not set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlgvResults() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.gvResults = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "gvResults";
            @__ctrl.CellPadding = 3;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // Sorting is off here too, so headers are plain text.
            @__ctrl.AllowSorting = false;
            this.@__BuildControl__control81(@__ctrl.FooterStyle);
            this.@__BuildControl__control82(@__ctrl.Columns);
            this.@__BuildControl__control89(@__ctrl.RowStyle);
            this.@__BuildControl__control90(@__ctrl.EditRowStyle);
            this.@__BuildControl__control91(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control92(@__ctrl.PagerStyle);
            this.@__BuildControl__control93(@__ctrl.HeaderStyle);
            this.@__BuildControl__control94(@__ctrl.AlternatingRowStyle);
            // gvResults_RowCreated on the base handles each created row of this grid, with the
            // same per-row timing as the instance grid's handler.
            @__ctrl.RowCreated += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gvResults_RowCreated);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills ContentPlaceHolder1. In order it adds the heading table with the label, switch and
        /// button, then Table3 holding both filter tables, then Table2 with the results label, then
        /// Table4 with both grids.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Reads 266 characters starting at offset 17423 of the shared string resource; this is
            // the markup that comes before the heading label. It works only because
            // FrameworkInitialize set the resource pointer first, and the offset and length must
            // match that resource.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17423, 266, true));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControllbl1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Closes the heading cell and opens the right-aligned cell, 567 pixels wide, that
            // holds the search-type switch.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                    <td align=\"right\" valign=middle style=\"width: 567px\">\r\n                                        "));
            System.Web.UI.WebControls.RadioButtonList @__ctrl2;
            @__ctrl2 = this.@__BuildControloptSearchType();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closes the switch cell and opens the right-aligned cell for the search button.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </td>\r\n                                    <td align=\"right\" valign=\"middle\">"));
            System.Web.UI.WebControls.ImageButton @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Closes the heading tables and opens Table3, whose single cell receives both filter
            // tables.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                </tr>\r\n                            </table>\r\n                        </td>\r\n    </tr>\r\n</table>\r\n<table id=\"Table3\" cellpadding=\"5\" cellspacing=\"0\" width=\"100%\">\r\n    <tr>\r\n        <td>\r\n        "));
            // Both filter tables are always added. Which one is visible has to be decided at
            // runtime.
            System.Web.UI.HtmlControls.HtmlTable @__ctrl4;
            @__ctrl4 = this.@__BuildControltblSearchInstance();
            @__parser.AddParsedSubObject(@__ctrl4);
            // A line break is the only separator between the two filter tables.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            System.Web.UI.HtmlControls.HtmlTable @__ctrl5;
            @__ctrl5 = this.@__BuildControltblSearchDatabase();
            @__parser.AddParsedSubObject(@__ctrl5);
            // Closes Table3 and opens Table2, whose grey cell holds the results label.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </td>\r\n  </tr>\r\n </table>\r\n<table id=\"Table2\" cellpadding=\"1\" cellspacing=\"0\"  width=\"100%\">\r\n  <tr>\r\n   <td bgcolor=\"#EBE7E7\">"));
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblResults();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Closes Table2 and opens Table4, whose single cell holds the grids.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n  </tr>\r\n  </table>\r\n<table id=\"Table4\" cellpadding=\"0\" cellspacing=\"1\"  width=\"100%\">\r\n  <tr>\r\n                    <td>\r\n                        "));
            // Both grids are added one after the other, in the same cell.
            System.Web.UI.WebControls.GridView @__ctrl7;
            @__ctrl7 = this.@__BuildControlgvResultsInstanceSearch();
            @__parser.AddParsedSubObject(@__ctrl7);
            // Whitespace only; both grids sit in the same cell, one after the other.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.GridView @__ctrl8;
            @__ctrl8 = this.@__BuildControlgvResults();
            @__parser.AddParsedSubObject(@__ctrl8);
            // Closes Table4, the last markup of the content area.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </td>\r\n                </tr> \r\n </table>\r\n"));
        }
        
        /// <summary>
        /// Sets the page-level settings and registers the content template. The content controls
        /// themselves are not created here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(advancedsearch_aspx @__ctrl) {
            // A master page can only be assigned in or before PreInit. Assigning it here, inside
            // FrameworkInitialize, meets that rule.
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // Title starts empty. Code that runs later can still set it.
            @__ctrl.Title = "";
            // Runs before the content template is registered, so any culture that an override on
            // the base sets is in place before the content controls are created.
            this.InitializeCulture();
            // Registers the content builder for ContentPlaceHolder1 without running it. It runs
            // when the master page instantiates that placeholder. The key must equal a placeholder
            // ID in MasterPage.master.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Only whitespace is added directly to the page; all visible content goes through the
            // content template.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Prepares each new page object before its lifecycle runs: base set-up, resource pointer,
        /// control tree, then file dependencies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base set-up runs first so that the base is ready before any builder touches its
            // fields.
            base.FrameworkInitialize();
            // Must come before the content template runs, because
            // CreateResourceBasedLiteralControl reads through this pointer. Offset 0 starts at the
            // beginning of the shared resource.
            this.SetStringResourcePointer(ASP.advancedsearch_aspx.@__stringResource, 0);
            // Passes this page as the root, so master page, title and content template apply to
            // this instance.
            this.@__BuildControlTree(this);
            // Adds the dependency object that the constructor prepared once, so no paths are
            // processed per request.
            this.AddWrappedFileDependencies(ASP.advancedsearch_aspx.@__fileDependencies);
        }

        /// <summary>
        /// Returns a constant that identifies this page type to the framework. It is a literal, so
        /// it stays the same across requests and application restarts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -279149163;
        }
        
        /// <summary>
        /// Passes the request unchanged to the base handler, which runs the page lifecycle:
        /// FrameworkInitialize, the events and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
