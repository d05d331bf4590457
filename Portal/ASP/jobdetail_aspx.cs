/*
 * Builds the job detail page's control tree and wires its buttons and grid to handlers inherited
 * from JobDetail. The constructor fills the three static fields once, on the first instance, with
 * the page's string resource, which holds the longer static HTML chunks, and with the list of
 * files the page depends on. On each request FrameworkInitialize points the page at that resource
 * and calls __BuildControlTree. That method sets the master page and registers
 * __BuildControlContent1 as the template for ContentPlaceHolder1. The template calls each
 * __BuildControl* factory in page order and places the returned controls between HTML literals, so
 * the order of calls is the order of the rendered output.
 */
#pragma warning disable 1591

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class jobdetail_aspx : global::JobDetail, System.Web.IHttpHandler
    {
        /// <summary>
        /// Guards the one-time setup in the constructor. It is set last, after the resource and
        /// dependency fields are filled, so a later instance that skips the block finds both fields
        /// ready.
        /// </summary>
        static bool @__initialized;

        /// <summary>
        /// Page string resource, read once and shared by all instances. FrameworkInitialize passes
        /// it to SetStringResourcePointer with offset 0, and CreateResourceBasedLiteralControl then
        /// cuts literal chunks out of it by offset and length.
        /// </summary>
        static object @__stringResource;

        /// <summary>
        /// Wrapped form of the four dependency paths built in the constructor. Each instance hands
        /// it to AddWrappedFileDependencies in FrameworkInitialize, which ties the page to the page
        /// file, the master page and the code files of both.
        /// </summary>
        static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public jobdetail_aspx()
        {
            string[] dependencies;
            // Set on every instance, outside the one-time block, because the virtual path is held
            // by each page object and not by the shared static fields.
            this.AppRelativeVirtualPath = "~/JobDetail.aspx";
            if ((global::ASP.jobdetail_aspx.@__initialized == false))
            {
                // ReadStringResource is an instance method, so the shared setup runs here on the
                // first instance, and every later instance reuses the result.
                global::ASP.jobdetail_aspx.@__stringResource = this.ReadStringResource();
                // Paths are app-relative. The list covers this page, the master page named in
                // __BuildControlTree, and the code files of both.
                dependencies = new string[4];
                dependencies[0] = "~/JobDetail.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/JobDetail.aspx.cs";
                global::ASP.jobdetail_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.jobdetail_aspx.@__initialized = true;
            }
            // Runs on every construction, outside the one-time block, so the timeout is raised for
            // each request. The value is in seconds.
            Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the step drop-down and stores it in the inherited ddlStep field, so code in
        /// JobDetail can fill it and read the posted choice. The theme skin is applied before the
        /// width is assigned, so the explicit 200-pixel width wins over any skin width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlStep()
        {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlStep = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlStep";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the Re-Start button and wires Click to btnStartJob_Click. On a postback the event
        /// is raised after posted data is loaded into the rebuilt tree, so ddlStep already holds
        /// the submitted selection when the handler runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnStartJob()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnStartJob = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnStartJob";
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.Green;
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(23, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "Re-Start";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(75, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnStartJob_Click);
            return @__ctrl;
        }

        /// <summary>
        /// The bracketed literal is only the link's starting child content. A Text value set later
        /// from code takes its place in the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkInstanceDetail()
        {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkInstanceDetail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkInstanceDetail";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("[lnkInstanceDetail]"));
            return @__ctrl;
        }

        /// <summary>
        /// The label factories from here through lblJobDescription differ only in ID and style.
        /// Each one assigns its matching inherited field, so code in JobDetail can set the label's
        /// text after the tree is built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobName()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobName = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobName";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobID()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobID = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobID";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblLastRunStatus()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblLastRunStatus = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblLastRunStatus";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobEnabled()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobEnabled = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobEnabled";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobCreated()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobCreated = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobCreated";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobModified()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobModified = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobModified";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblJobDescription()
        {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblJobDescription = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblJobDescription";
            return @__ctrl;
        }

        /// <summary>
        /// The child literal becomes the link's rendered text, and a click posts back to
        /// btnClearHistory_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlbtnClearHistory()
        {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.btnClearHistory = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnClearHistory";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Clear History</span>"));
            @__ctrl.Click += new System.EventHandler(this.btnClearHistory_Click);
            return @__ctrl;
        }

        /// <summary>
        /// Same pattern as btnClearHistory, with its own text and wired to BtnMSDB_OK_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlBtnMSDB_OK()
        {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.BtnMSDB_OK = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "BtnMSDB_OK";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("MSDB_OK</span>"));
            @__ctrl.Click += new System.EventHandler(this.BtnMSDB_OK_Click);
            return @__ctrl;
        }

        /// <summary>
        /// Has no text and no child literal, so the link renders empty unless code in JobDetail
        /// gives it text. Click goes to btnFilter_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlbtnFilter()
        {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.btnFilter = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFilter";
            @__ctrl.Click += new System.EventHandler(this.btnFilter_Click);
            return @__ctrl;
        }

        /// <summary>
        /// Applied to the grid's FooterStyle in __BuildControlgv. Each of these style helpers
        /// receives a style object the grid already owns and changes it in place; none of them
        /// creates a new style.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(123)))), ((int)(((byte)(157)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Applied to RowStyle. AlternatingRowStyle (control8) overrides it on every second data
        /// row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(246)))), ((int)(((byte)(243)))));
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
        }

        /// <summary>
        /// Applied to EditRowStyle. It only shows on a row while the grid is in edit mode for that
        /// row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
        }

        /// <summary>
        /// Applied to SelectedRowStyle. It only shows when a row index is selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(222)))), ((int)(((byte)(214)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
        }

        /// <summary>
        /// Applied to PagerStyle. It only shows if paging is turned on, and nothing in this builder
        /// turns it on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(117)))));
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }

        /// <summary>
        /// Applied to HeaderStyle. The extra-small bold font and left alignment affect header cells
        /// only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }

        /// <summary>
        /// Applied to AlternatingRowStyle. It sets a white background and its own foreground color.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl)
        {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(71)))), ((int)(((byte)(117)))));
        }

        /// <summary>
        /// Builds the history grid. AutoGenerateColumns is true, so the columns follow whatever
        /// data source JobDetail binds, and the grid fills the full width of its container.
        /// RowDataBound goes to gv_RowDataBound, which runs once per row during DataBind, including
        /// the header and footer rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlgv()
        {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.gv = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "gv";
            @__ctrl.AutoGenerateColumns = true;
            @__ctrl.CellPadding = 4;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // The style helpers run after the grid-level ForeColor is set. Each row style's own
            // ForeColor takes precedence over it for the rows it covers.
            this.@__BuildControl__control2(@__ctrl.FooterStyle);
            this.@__BuildControl__control3(@__ctrl.RowStyle);
            this.@__BuildControl__control4(@__ctrl.EditRowStyle);
            this.@__BuildControl__control5(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control6(@__ctrl.PagerStyle);
            this.@__BuildControl__control7(@__ctrl.HeaderStyle);
            this.@__BuildControl__control8(@__ctrl.AlternatingRowStyle);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gv_RowDataBound);
            return @__ctrl;
        }

        /// <summary>
        /// Fills ContentPlaceHolder1 when the master page instantiates the template. The resource
        /// chunks are given as offset and length, and they sit back to back: 5489+466 = 5955, where
        /// the next chunk starts, then 5955+439 = 6394, 6394+282 = 6676, and 6676+517 = 7193.
        /// Moving any static markup therefore shifts every later offset.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl)
        {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The final true argument marks the resource chunk as ASCII-only text.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5489, 466, true));
            // Each control is built and then added at once. Its position among the literals is
            // therefore its position in the rendered table.
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.@__BuildControlddlStep();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnStartJob();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5955, 439, true));
            System.Web.UI.WebControls.HyperLink @__ctrl3 = this.@__BuildControllnkInstanceDetail();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n           </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 150px; \">\r\n                Job Name:</td>\r\n            <td>\r\n     " +
                        "           "));
            System.Web.UI.WebControls.Label @__ctrl4 = this.@__BuildControllblJobName();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 150px; \">\r\n                Job ID:</td>\r\n            <td>\r\n     " +
                        "           "));
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllblJobID();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6394, 282, true));
            System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControllblLastRunStatus();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 150px\">\r\n                Job Enabled:</td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllblJobEnabled();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr width=\"100\">\r\n            <td bgcolor=\"#EBE7E7\" style=\"width" +
                        ": 150px\">\r\n                Date Created:</td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControllblJobCreated();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width" +
                        ": 150px\">\r\n                Date Modified:\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControllblJobModified();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width" +
                        ": 150px\">\r\n                Job Description:</td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl10 = this.@__BuildControllblJobDescription();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6676, 517, true));
            System.Web.UI.WebControls.LinkButton @__ctrl11 = this.@__BuildControlbtnClearHistory();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            &nbsp;"));
            System.Web.UI.WebControls.LinkButton @__ctrl12 = this.@__BuildControlBtnMSDB_OK();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            &nbsp;"));
            System.Web.UI.WebControls.LinkButton @__ctrl13 = this.@__BuildControlbtnFilter();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7193, 295, true));
            // The grid is the last control added. Only the closing table markup follows it.
            System.Web.UI.WebControls.GridView @__ctrl14 = this.@__BuildControlgv();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </td>\r\n        </tr>\r\n    </table>\r\n"));
        }

        /// <summary>
        /// MasterPageFile must be set at this point, during FrameworkInitialize, because the master
        /// page can only be assigned up to PreInit. The content template is registered under the
        /// placeholder ID and runs only when the master page builds that placeholder. The trailing
        /// literal is whitespace that sits outside any content block.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.jobdetail_aspx @__ctrl)
        {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // Called before any content is built, so any culture setting made there already
            // applies when the controls are created and formatted.
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }

        /// <summary>
        /// Order matters here. The base setup runs first, then the string resource pointer is set,
        /// and only then is the tree built, because the content template reads chunks from that
        /// resource. File dependencies are added last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.jobdetail_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.jobdetail_aspx.@__fileDependencies);
        }

        /// <summary>
        /// Returns a fixed value that identifies this page type. It is not computed from any field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -1493738779;
        }

        /// <summary>
        /// Passes straight to Page.ProcessRequest, which runs the full page lifecycle,
        /// FrameworkInitialize included, for this request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP
{
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
}
#pragma warning restore 1591
