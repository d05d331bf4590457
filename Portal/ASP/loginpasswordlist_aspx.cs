/*
 * Builds the LoginPasswordList page, which runs under MasterPage.master and supplies the content
 * for its ContentPlaceHolder1 region. FrameworkInitialize points the page at a shared string
 * resource and then calls __BuildControlTree, which registers __BuildControlContent1 as the
 * content template. That method places resource-based markup around a link to the add page and a
 * three-column GridView. The constructor loads the string resource and the file dependency list
 * into static fields once, and later instances reuse them. Any data source bound to gv must expose
 * Login, Description and UnEncryptedPassword, because the grid's columns name exactly those
 * fields.
 */
namespace ASP {
    /// <summary>
    /// loginpasswordlist_aspx 
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class loginpasswordlist_aspx : global::LoginPasswordList, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time work in the constructor; it is set only after both other static
        /// fields hold their values, so later instances skip the reads.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of ReadStringResource; FrameworkInitialize hands it to
        /// SetStringResourcePointer so that the offsets passed to CreateResourceBasedLiteralControl
        /// refer into this resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the four virtual paths listed in the constructor: the page, the master
        /// page and both code files. FrameworkInitialize registers it with
        /// AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        #region Web Form Designer generated code
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink __BuildControllnkLoginPasswordAdd() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.lnkLoginPasswordAdd = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The skin is applied before the ID, URL and text are set, so these explicit values
            // win over anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkLoginPasswordAdd";
            @__ctrl.NavigateUrl = "~/LoginPasswordAdd.aspx";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // A literal child added through the parser interface becomes the link's text.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Add New Login/Password"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Each style method of this kind receives a style object that the grid or column already
        /// owns and changes it in place, so it returns nothing. Its caller decides which part of
        /// the grid the style applies to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control2(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(123)))), ((int)(((byte)(157)))));
            __ctrl.Font.Bold = true;
            __ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control3(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(243)))));
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control4(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(222)))), ((int)(((byte)(214)))));
            __ctrl.Font.Bold = true;
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control6(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(117)))));
            __ctrl.ForeColor = System.Drawing.Color.White;
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control7(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            __ctrl.Font.Bold = true;
            __ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            __ctrl.ForeColor = System.Drawing.Color.White;
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control8(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.White;
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(117)))));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control12(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLinkField __BuildControl__control10() {
            global::System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLinkField();
            // Fills the URL placeholder with the row's Login value. For example, a row whose Login
            // is "admin" links to ~/LoginPasswordDetail.aspx?Login=admin, and the same field
            // supplies the link text.
            @__ctrl.DataNavigateUrlFields = new string[] {
                    "Login"};
            @__ctrl.DataNavigateUrlFormatString = "~/LoginPasswordDetail.aspx?Login={0}";
            @__ctrl.DataTextField = "Login";
            @__ctrl.HeaderText = "Login";
            // The column's cells and its header are both left-aligned through separate style
            // helpers, overriding the centred pager and left-aligned header styles of the grid.
            this.__BuildControl__control11(@__ctrl.ItemStyle);
            this.__BuildControl__control12(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control14(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control15(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control13() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Description";
            @__ctrl.HeaderText = "Description";
            this.__BuildControl__control14(@__ctrl.ItemStyle);
            this.__BuildControl__control15(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control17(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control18(global::System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField __BuildControl__control16() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "UnEncryptedPassword";
            @__ctrl.HeaderText = "UnEncryptedPassword";
            this.__BuildControl__control17(@__ctrl.ItemStyle);
            this.__BuildControl__control18(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(global::System.Web.UI.WebControls.DataControlFieldCollection __ctrl) {
            // The order of the Add calls fixes the column order, left to right: the Login link,
            // then Description, then UnEncryptedPassword.
            global::System.Web.UI.WebControls.HyperLinkField __ctrl1 = this.__BuildControl__control10();
            __ctrl.Add(__ctrl1);
            global::System.Web.UI.WebControls.BoundField __ctrl2 = this.__BuildControl__control13();
            __ctrl.Add(__ctrl2);
            global::System.Web.UI.WebControls.BoundField __ctrl3 = this.__BuildControl__control16();
            __ctrl.Add(__ctrl3);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView __BuildControlgv() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            // Assigning the inherited gv field here gives page code the grid it will bind data to.
            this.gv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "gv";
            @__ctrl.CellPadding = 4;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            // With auto-generation off, only the three columns added by __BuildControl__control9
            // render, and any other fields in the data source are ignored.
            @__ctrl.AutoGenerateColumns = false;
            // Each call passes one of the grid's style objects to its own helper: footer, normal
            // rows, edit row, selected row, pager, header and alternating rows.
            this.__BuildControl__control2(@__ctrl.FooterStyle);
            this.__BuildControl__control3(@__ctrl.RowStyle);
            this.__BuildControl__control4(@__ctrl.EditRowStyle);
            this.__BuildControl__control5(@__ctrl.SelectedRowStyle);
            this.__BuildControl__control6(@__ctrl.PagerStyle);
            this.__BuildControl__control7(@__ctrl.HeaderStyle);
            this.__BuildControl__control8(@__ctrl.AlternatingRowStyle);
            // The columns are added last, after every style is in place.
            this.__BuildControl__control9(@__ctrl.Columns);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // Each resource-based literal reads a slice of the string resource, given as an offset
            // and a length. The first slice covers 7845 to 8225 (7845 + 380), and the second
            // starts at 8225, so the add link sits exactly between the two slices.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7845, 380, true));
            global::System.Web.UI.WebControls.HyperLink __ctrl1 = this.__BuildControllnkLoginPasswordAdd();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(8225, 260, true));
            global::System.Web.UI.WebControls.GridView __ctrl2 = this.__BuildControlgv();
            __parser.AddParsedSubObject(__ctrl2);
            // Closing markup after the grid, written as an ordinary literal rather than read from
            // the resource.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.loginpasswordlist_aspx __ctrl) {
            // The master page file and culture are set before the content template is registered,
            // while the page is still building its tree.
            __ctrl.MasterPageFile = "~/MasterPage.master";
            this.InitializeCulture();
            // Only the delegate is stored here; __BuildControlContent1 runs later, when the master
            // page instantiates its ContentPlaceHolder1. The placeholder name must match a
            // placeholder in MasterPage.master.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The steps run in this order: the base setup first, then the string resource pointer,
            // because the content builder reads markup through it, and then the control tree and
            // the file dependencies.
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1739534844;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public loginpasswordlist_aspx() {
            // The virtual path is set on every instance, while the block below runs only while
            // __initialized is false.
            this.AppRelativeVirtualPath = "~/LoginPasswordList.aspx";
            if ((global::ASP.loginpasswordlist_aspx.@__initialized == false)) {
                global::ASP.loginpasswordlist_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string [4];
                dependencies[0] = "~/LoginPasswordList.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/LoginPasswordList.aspx.cs";
                global::ASP.loginpasswordlist_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.loginpasswordlist_aspx.@__initialized = true;
            }
            // This sits outside the once-only block, so every construction of the page sets the
            // script timeout again.
            this.Server.ScriptTimeout = 30000000;
        }
    }
}
