/*
 * Lays out a page showing a two-column grid of instances in the master page's content area, on top
 * of ServicePackDetailSQLServer. The constructor fills the static string-resource and dependency
 * fields once, and FrameworkInitialize attaches them and registers __BuildControlContent1 for
 * ContentPlaceHolder1. That builder calls __BuildControlgv, which creates the grid, stores it in
 * gv, and fills its columns and styles. It does this through small helpers, each of which edits a
 * style object or collection that the grid already owns. Rows appear only after gv is given data
 * and bound.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class servicepackdetailsql_aspx : ServicePackDetailSQLServer, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first instance. Until then the constructor builds the shared resource and
        /// dependency list; later instances skip that block.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public servicepackdetailsql_aspx() {
            this.AppRelativeVirtualPath = "~/ServicePackDetailSQL.aspx";
            if ((ASP.servicepackdetailsql_aspx.@__initialized == false)) {
                ASP.servicepackdetailsql_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/ServicePackDetailSQL.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/ServicePackDetailSQL.aspx.cs";
                ASP.servicepackdetailsql_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.servicepackdetailsql_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days; it is applied on every
            // construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(93)), ((int)(123)), ((int)(157)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLinkField @__BuildControl__control4() {
            System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLinkField();
            
            @__ctrl.DataNavigateUrlFields = new string[] {
                    "InstanceName"};
            
            @__ctrl.DataNavigateUrlFormatString = "~/InstanceDetail.aspx?InstanceName={0}";

            @__ctrl.DataTextField = "InstanceName";

            @__ctrl.HeaderText = "Instance";

            // While DataNavigateUrlFields is set, the data-bound URL takes the place of this plain
            // page link.
            @__ctrl.NavigateUrl = "~/InstanceDetail.aspx";

            this.@__BuildControl__control5(@__ctrl.ItemStyle);
            this.@__BuildControl__control6(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control7() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            
            @__ctrl.DataField = "InstanceVersion";

            @__ctrl.HeaderText = "SQL Server Version";

            this.@__BuildControl__control8(@__ctrl.ItemStyle);
            this.@__BuildControl__control9(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.HyperLinkField @__control4 = this.@__BuildControl__control4();
            @__ctrl.Add(@__control4);
            System.Web.UI.WebControls.BoundField @__control7 = this.@__BuildControl__control7();
            @__ctrl.Add(@__control7);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(246)), ((int)(243)));
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(153)), ((int)(153)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(226)), ((int)(222)), ((int)(214)));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(102)));
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(40)), ((int)(71)), ((int)(117)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlgv() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();

            this.gv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "gv";

            // With sorting off, the header texts render as plain text rather than as sort links.
            @__ctrl.AllowSorting = false;

            // Only the two columns added in __BuildControl__control3 appear; any other columns in
            // the data are ignored.
            @__ctrl.AutoGenerateColumns = false;

            @__ctrl.CellPadding = 4;

            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(51)), ((int)(51)), ((int)(51)));

            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;

            // The grid fills the full width of its containing cell.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);

            this.@__BuildControl__control2(@__ctrl.FooterStyle);
            this.@__BuildControl__control3(@__ctrl.Columns);
            this.@__BuildControl__control10(@__ctrl.RowStyle);
            this.@__BuildControl__control11(@__ctrl.EditRowStyle);
            this.@__BuildControl__control12(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control13(@__ctrl.PagerStyle);
            this.@__BuildControl__control14(@__ctrl.HeaderStyle);
            this.@__BuildControl__control15(@__ctrl.AlternatingRowStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17689, 460, true));

            System.Web.UI.WebControls.GridView @__control1 = this.@__BuildControlgv();
            @__parser.AddParsedSubObject(@__control1);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n    </table>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.servicepackdetailsql_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "";
            @__ctrl.InitializeCulture();
            
            // The builder is stored here and runs later inside ContentPlaceHolder1; that is when
            // gv gets assigned.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(@__BuildControlContent1));

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.servicepackdetailsql_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.servicepackdetailsql_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -861209568;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
