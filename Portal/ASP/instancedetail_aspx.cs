/*
 * Builds and runs the instance detail page on top of the InstanceDetail base class. The
 * constructor fills the static state once per application domain: the page's string resource and
 * its list of file dependencies. On each request, FrameworkInitialize points the page at that
 * resource, calls __BuildControlTree and registers the dependencies. __BuildControlTree attaches
 * the master page and registers __BuildControlContent1 as the template for ContentPlaceHolder1.
 * That method appends literals and controls in render order, each made by its own __BuildControl
 * method. Each builder stores its control in the matching page field, sets its properties and
 * wires click, check and row events to InstanceDetail handlers, so handler code reaches the
 * controls through those fields.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Derives from InstanceDetail and implements IHttpHandler, so the runtime can pass requests
    /// straight to ProcessRequest. This class declares none of the control fields its builders
    /// assign, such as btnLoadRepository or gvJobs. By the language rules they are inherited from
    /// InstanceDetail or its bases, and the event handlers wired below come from there too.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class instancedetail_aspx : InstanceDetail, System.Web.IHttpHandler {
        
        /// <summary>
        /// Starts false; the first constructor sets it to true after it has filled both statics
        /// below, and later constructors then skip that work. Being static, it is shared by all
        /// instances of the page class in the application domain, not reset per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource, read once through ReadStringResource.
        /// FrameworkInitialize hands it to SetStringResourcePointer, and every
        /// CreateResourceBasedLiteralControl call in the content builders copies its markup out of
        /// this same object.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the four virtual paths listed in the constructor. It is built
        /// once and passed to AddWrappedFileDependencies at the end of every FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public instancedetail_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/InstanceDetail.aspx";
            if ((global::ASP.instancedetail_aspx.@__initialized == false)) {
                // The resource must be loaded before any instance reaches FrameworkInitialize.
                // That method passes this object to SetStringResourcePointer, and the content
                // builders read their resource-based literals through that pointer.
                global::ASP.instancedetail_aspx.@__stringResource = this.ReadStringResource();
                // Lists the page markup, the master page and the two code files behind them. The
                // array is sized for exactly four entries, so adding a path means changing both
                // the size and the assignments that follow.
                dependencies = new string[4];
                dependencies[0] = "~/InstanceDetail.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/InstanceDetail.aspx.cs";
                // GetWrappedFileDependencies turns the plain virtual paths into the form that
                // AddWrappedFileDependencies expects later. Doing it here means the conversion
                // happens once and is not repeated per request.
                global::ASP.instancedetail_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both statics have been assigned. As a result, a
                // constructor that finds it true never goes on to fill the resource or the
                // dependency list again.
                global::ASP.instancedetail_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30000000 / 86400 is about 347, so requests to
            // this page may run for roughly 347 days before the execution time limit applies,
            // which in effect removes that limit for its postbacks.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnLoadRepository() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnLoadRepository = @__ctrl;
            // Makes this page the control's template owner. Relative paths used by the control are
            // resolved against the owner's location, which here is the page's own folder.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnLoadRepository";
            @__ctrl.ForeColor = System.Drawing.Color.Blue;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // A LinkButton that is given a literal child uses that child as its inner content. So
            // Collect Data Now becomes the clickable caption rather than a separate piece of text
            // next to the link.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Collect Data Now"));
            // A click posts the form back and raises Click, which runs btnLoadRepository_Click.
            // The handler is attached here, while the control is built, so it is already in place
            // when postback events are raised later in the page life cycle.
            @__ctrl.Click += new System.EventHandler(this.btnLoadRepository_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControllnkUpdate() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.lnkUpdate = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkUpdate";
            @__ctrl.ForeColor = System.Drawing.Color.Green;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Update Instance"));
            @__ctrl.Click += new System.EventHandler(this.lnkUpdate_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnDelete() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnDelete = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDelete";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Delete Instance"));
            @__ctrl.Click += new System.EventHandler(this.btnDelete_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControltxtInstanceName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.txtInstanceName = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtInstanceName";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkViewSystemProcesses() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.lnkViewSystemProcesses = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkViewSystemProcesses";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("View Process Info"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtShortDescription() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtShortDescription = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtShortDescription";
            // FontInfo.Names takes an array of family names. A one-element array makes Arial the
            // only family written into the rendered style.
            System.Web.UI.WebControls.FontInfo @__fontInfo = @__ctrl.Font;
            string[] fontNames = new string[1];
            fontNames[0] = "Arial";
            @__fontInfo.Names = fontNames;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(600, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtPrimaryContactEMail() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtPrimaryContactEMail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPrimaryContactEMail";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(475, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkSendEMail() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.lnkSendEMail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkSendEMail";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Send EMail"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkboxBusinessCritical() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chkboxBusinessCritical = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkboxBusinessCritical";
            // With AutoPostBack on, the browser submits as soon as the box changes. The server
            // then compares the posted state with the saved one to decide whether to raise
            // CheckedChanged, and raises it only when they differ.
            @__ctrl.AutoPostBack = true;
            @__ctrl.Text = "Business Critical";
            @__ctrl.CheckedChanged += new System.EventHandler(this.chkboxBusinessCritical_CheckedChanged);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkboxDashBoardMonitored() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chkboxDashBoardMonitored = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkboxDashBoardMonitored";
            // The interval appears only in the caption text. The checkbox itself carries just a
            // checked state, and nothing in this builder schedules anything.
            @__ctrl.Text = "Enable Monitoring (Every 3 Minutes)";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkboxLoadIntoRepository() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chkboxLoadIntoRepository = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkboxLoadIntoRepository";
            @__ctrl.Text = "Enable Detail Load (Every 3 Hours)";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblBusinsessCriticalLevel() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblBusinsessCriticalLevel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblBusinsessCriticalLevel";
            @__ctrl.Text = "Business Critical Level:";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlBusinessCriticalLevel() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.ddlBusinessCriticalLevel = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlBusinessCriticalLevel";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(500, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("z-axis", "900");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblBusinessCriticalReason() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblBusinessCriticalReason = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblBusinessCriticalReason";
            @__ctrl.Text = "Business Critical Reason";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtBusinessCriticalReason() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtBusinessCriticalReason = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtBusinessCriticalReason";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(600, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnViewConfiguration() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnViewConfiguration = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnViewConfiguration";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("View"));
            @__ctrl.Click += new System.EventHandler(this.btnViewConfiguration_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblInstanceDomainName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblInstanceDomainName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblInstanceDomainName";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblPortNumber() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblPortNumber = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPortNumber";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblIsVirtual() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblIsVirtual = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblIsVirtual";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblIsClustered() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblIsClustered = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblIsClustered";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblOSVersion() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblOSVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblOSVersion";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblArchitecture() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblArchitecture = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblArchitecture";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblEdition() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblEdition = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblEdition";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblVersion() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblVersion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblVersion";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblProductLevel() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblProductLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblProductLevel";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblCollation() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblCollation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCollation";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblSQLLoginMode() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblSQLLoginMode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSQLLoginMode";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblMemory() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMemory = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMemory";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblMinMemory() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMinMemory = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMinMemory";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblMaxMemory() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMaxMemory = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMaxMemory";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblTraceFlags() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblTraceFlags = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblTraceFlags";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlHyperLink2() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.HyperLink2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "HyperLink2";
            @__ctrl.NavigateUrl = "http://msdn.microsoft.com/en-us/library/ms188396.aspx";
            @__ctrl.Target = "_blank";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("more info"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblSQLServerServiceAccount() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblSQLServerServiceAccount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSQLServerServiceAccount";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblSQLAgentServiceAccount() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblSQLAgentServiceAccount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSQLAgentServiceAccount";
            @__ctrl.Font.Bold = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlDivConfiguration() {
            HtmlGenericControl @__ctrl;
            LiteralControl @__ctrl1;
            global::System.Web.UI.WebControls.Label @__ctrl2;
            LiteralControl @__ctrl3;
            global::System.Web.UI.WebControls.Label @__ctrl4;
            LiteralControl @__ctrl5;
            global::System.Web.UI.WebControls.Label @__ctrl6;
            LiteralControl @__ctrl7;
            global::System.Web.UI.WebControls.Label @__ctrl8;
            LiteralControl @__ctrl9;
            global::System.Web.UI.WebControls.Label @__ctrl10;
            LiteralControl @__ctrl11;
            global::System.Web.UI.WebControls.Label @__ctrl12;
            LiteralControl @__ctrl13;
            global::System.Web.UI.WebControls.Label @__ctrl14;
            LiteralControl @__ctrl15;
            global::System.Web.UI.WebControls.Label @__ctrl16;
            LiteralControl @__ctrl17;
            global::System.Web.UI.WebControls.Label @__ctrl18;
            LiteralControl @__ctrl19;
            global::System.Web.UI.WebControls.Label @__ctrl20;
            LiteralControl @__ctrl21;
            global::System.Web.UI.WebControls.Label @__ctrl22;
            LiteralControl @__ctrl23;
            global::System.Web.UI.WebControls.Label @__ctrl24;
            LiteralControl @__ctrl25;
            global::System.Web.UI.WebControls.Label @__ctrl26;
            LiteralControl @__ctrl27;
            global::System.Web.UI.WebControls.Label @__ctrl28;
            LiteralControl @__ctrl29;
            global::System.Web.UI.WebControls.Label @__ctrl30;
            LiteralControl @__ctrl31;
            global::System.Web.UI.WebControls.HyperLink @__ctrl32;
            LiteralControl @__ctrl33;
            global::System.Web.UI.WebControls.Label @__ctrl34;
            LiteralControl @__ctrl35;
            global::System.Web.UI.WebControls.Label @__ctrl36;
            LiteralControl @__ctrl37;
            // An HtmlGenericControl renders whatever tag name it is given. Passing div makes the
            // panel a block element that wraps the whole table.
            @__ctrl = new HtmlGenericControl("div");
            this.DivConfiguration = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "DivConfiguration";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Each literal is added to the tree first and its Text is filled in afterwards. That
            // works because the tree holds the same object that is then modified.
            @__ctrl1 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Opens a table that fills the panel's width, then writes the first row: a grey
            // caption cell 160 pixels wide followed by an open value cell that the next label
            // fills.
            @__ctrl1.Text = "\r\n    <table cellpadding=\"5\" cellspacing=\"1\" width=\"100%\">\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Domain Name:</td>\r\n            <td>\r\n                ";
            // The builder both stores the label in lblInstanceDomainName and returns it. The page
            // writes values through the field, and the tree renders the same object.
            @__ctrl2 = this.@__BuildControllblInstanceDomainName();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl3.Text = "\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Port Number:</td>\r\n            <td>\r\n                ";
            @__ctrl4 = this.@__BuildControllblPortNumber();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl5.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Is Virtual:</td>\r\n            <td>\r\n                ";
            @__ctrl6 = this.@__BuildControllblIsVirtual();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl7 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__ctrl7.Text = "\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Is Clustered:</td>\r\n            <td>\r\n                ";
            @__ctrl8 = this.@__BuildControllblIsClustered();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl9 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__ctrl9.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                OS Version</td>\r\n            <td>\r\n                ";
            @__ctrl10 = this.@__BuildControllblOSVersion();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__ctrl11 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__ctrl11.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Architecture:</td>\r\n            <td>\r\n                ";
            @__ctrl12 = this.@__BuildControllblArchitecture();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__ctrl13 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl13.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px; \">\r\n                SQL Server Edition:</td>\r\n            <td>\r\n                ";
            @__ctrl14 = this.@__BuildControllblEdition();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__ctrl15 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__ctrl15.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px; height: 1px;\">\r\n                SQL Server Version:</td>\r\n            <td style=\"height: 1px\">\r\n                ";
            @__ctrl16 = this.@__BuildControllblVersion();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__ctrl17 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl17);
            // The service pack row puts the label straight after the opening td, without the line
            // breaks the other rows use. The rendered HTML differs only in whitespace.
            @__ctrl17.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">Service Pack:</td>\r\n            <td>";
            @__ctrl18 = this.@__BuildControllblProductLevel();
            @__parser.AddParsedSubObject(@__ctrl18);
            @__ctrl19 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__ctrl19.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                SQL Server Collation:</td>\r\n            <td>\r\n                ";
            @__ctrl20 = this.@__BuildControllblCollation();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__ctrl21 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl21);
            @__ctrl21.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Login Mode:</td>\r\n            <td>\r\n                ";
            @__ctrl22 = this.@__BuildControllblSQLLoginMode();
            @__parser.AddParsedSubObject(@__ctrl22);
            @__ctrl23 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl23);
            @__ctrl23.Text = "</td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Available Memory:</td>\r\n            <td>\r\n                ";
            @__ctrl24 = this.@__BuildControllblMemory();
            @__parser.AddParsedSubObject(@__ctrl24);
            @__ctrl25 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl25);
            @__ctrl25.Text = "\r\n                </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Min/Max Memory:</td>\r\n            <td>\r\n                ";
            @__ctrl26 = this.@__BuildControllblMinMemory();
            @__parser.AddParsedSubObject(@__ctrl26);
            @__ctrl27 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl27);
            // A bare slash sits between the two memory labels with no spacing. With values 512 and
            // 2048 the cell reads 512/2048, and if either label is empty only the slash and the
            // other value show.
            @__ctrl27.Text = "/";
            @__ctrl28 = this.@__BuildControllblMaxMemory();
            @__parser.AddParsedSubObject(@__ctrl28);
            @__ctrl29 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl29);
            @__ctrl29.Text = "\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                Trace Flags:</td>\r\n            <td>\r\n                ";
            @__ctrl30 = this.@__BuildControllblTraceFlags();
            @__parser.AddParsedSubObject(@__ctrl30);
            @__ctrl31 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl31);
            // Two non-breaking spaces keep the trace flag value and the help link apart, even when
            // the label text is empty.
            @__ctrl31.Text = "\r\n                &nbsp;&nbsp;\r\n                ";
            @__ctrl32 = this.@__BuildControlHyperLink2();
            @__parser.AddParsedSubObject(@__ctrl32);
            @__ctrl33 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl33);
            @__ctrl33.Text = "\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                SQLServer Account:</td>\r\n            <td>\r\n                ";
            @__ctrl34 = this.@__BuildControllblSQLServerServiceAccount();
            @__parser.AddParsedSubObject(@__ctrl34);
            @__ctrl35 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl35);
            @__ctrl35.Text = "\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td bgcolor=\"#EBE7E7\" style=\"width: 160px\">\r\n                SQLAgent Account:</td>\r\n            <td>\r\n                ";
            @__ctrl36 = this.@__BuildControllblSQLAgentServiceAccount();
            @__parser.AddParsedSubObject(@__ctrl36);
            @__ctrl37 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl37);
            // Closes the table that the first literal opened, so the div holds a complete table.
            // The trailing whitespace keeps the markup layout.
            @__ctrl37.Text = "\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnDriveUsage() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnDriveUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDriveUsage";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("View"));
            @__ctrl.Click += new System.EventHandler(this.btnDriveUsage_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control4() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DriveName";
            @__ctrl.HeaderText = "DriveName";
            this.@__BuildControl__control5(@__ctrl.ItemStyle);
            this.@__BuildControl__control6(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control7() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DriveSizeGB";
            @__ctrl.HeaderText = "DriveSizeGB";
            this.@__BuildControl__control8(@__ctrl.ItemStyle);
            this.@__BuildControl__control9(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control10() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DriveFreeSpaceGB";
            @__ctrl.HeaderText = "DriveFreeSpaceGB";
            this.@__BuildControl__control11(@__ctrl.ItemStyle);
            this.@__BuildControl__control12(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control13() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DriveFreeSpacePct";
            @__ctrl.HeaderText = "DriveFreeSpacePct";
            this.@__BuildControl__control14(@__ctrl.ItemStyle);
            this.@__BuildControl__control15(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1;
            System.Web.UI.WebControls.BoundField @__ctrl2;
            System.Web.UI.WebControls.BoundField @__ctrl3;
            System.Web.UI.WebControls.BoundField @__ctrl4;
            @__ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl4);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control19(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(0, 51, 102);
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control21(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlgvDriveSpaceUsage() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.gvDriveSpaceUsage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "gvDriveSpaceUsage";
            @__ctrl.AllowSorting = false;
            @__ctrl.CellPadding = 4;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // Turns off automatic columns so that only the four BoundFields built above are shown.
            // Extra fields in the bound data are ignored.
            @__ctrl.AutoGenerateColumns = false;
            // The style helpers change the grid's existing style objects in place. Each helper
            // touches only the properties it names, and the rest keep their defaults or skin
            // values.
            this.@__BuildControl__control2(@__ctrl.FooterStyle);
            this.@__BuildControl__control3(@__ctrl.Columns);
            this.@__BuildControl__control16(@__ctrl.RowStyle);
            this.@__BuildControl__control17(@__ctrl.EditRowStyle);
            this.@__BuildControl__control18(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control19(@__ctrl.PagerStyle);
            this.@__BuildControl__control20(@__ctrl.HeaderStyle);
            this.@__BuildControl__control21(@__ctrl.AlternatingRowStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlDivDriveUsage() {
            HtmlGenericControl @__ctrl;
            LiteralControl @__ctrl1;
            global::System.Web.UI.WebControls.GridView @__ctrl2;
            LiteralControl @__ctrl3;
            @__ctrl = new HtmlGenericControl("div");
            this.DivDriveUsage = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "DivDriveUsage";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl1.Text = "   \r\n                                ";
            @__ctrl2 = this.@__BuildControlgvDriveSpaceUsage();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl3.Text = "\r\n                            ";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnViewDatabases() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnViewDatabases = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnViewDatabases";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("View"));
            @__ctrl.Click += new System.EventHandler(this.btnViewDatabases_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control25(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control26(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLinkField @__BuildControl__control24() {
            global::System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLinkField();
            string[] dataNavigateUrlFields = new string[2];
            dataNavigateUrlFields[0] = "InstanceName";
            dataNavigateUrlFields[1] = "DatabaseName";
            @__ctrl.DataNavigateUrlFields = dataNavigateUrlFields;
            // The fields listed in DataNavigateUrlFields fill {0} and {1} in that order.
            // InstanceName SRV1 and DatabaseName Sales give
            // ~/DatabaseDetail.aspx?InstanceName=SRV1&DatabaseName=Sales, and the tilde is
            // resolved against the application root when the link renders.
            @__ctrl.DataNavigateUrlFormatString = "~/DatabaseDetail.aspx?InstanceName={0}&DatabaseName={1}";
            @__ctrl.DataTextField = "DatabaseName";
            @__ctrl.HeaderText = "Database Name";
            this.@__BuildControl__control25(@__ctrl.ItemStyle);
            this.@__BuildControl__control26(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control29(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control27() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "TotalSizeMB";
            @__ctrl.HeaderText = "TotalSize(MB)";
            this.@__BuildControl__control28(@__ctrl.ItemStyle);
            this.@__BuildControl__control29(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control31(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control30() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DataSizeMB";
            @__ctrl.HeaderText = "DataSize(MB)";
            this.@__BuildControl__control31(@__ctrl.ItemStyle);
            this.@__BuildControl__control32(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control34(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control35(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control33() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "LogSizeMB";
            @__ctrl.HeaderText = "LogSize(MB)";
            this.@__BuildControl__control34(@__ctrl.ItemStyle);
            this.@__BuildControl__control35(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control37(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control36() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DataSpaceAvailableMB";
            @__ctrl.HeaderText = "DataSpaceAvailable(MB)";
            this.@__BuildControl__control37(@__ctrl.ItemStyle);
            this.@__BuildControl__control38(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control41(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control39() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "DataSpaceAvailablePct";
            @__ctrl.HeaderText = "DataSpaceAvailable(Pct)";
            this.@__BuildControl__control40(@__ctrl.ItemStyle);
            this.@__BuildControl__control41(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control23(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.HyperLinkField @__ctrl1;
            System.Web.UI.WebControls.BoundField @__ctrl2;
            System.Web.UI.WebControls.BoundField @__ctrl3;
            System.Web.UI.WebControls.BoundField @__ctrl4;
            System.Web.UI.WebControls.BoundField @__ctrl5;
            System.Web.UI.WebControls.BoundField @__ctrl6;
            @__ctrl1 = this.@__BuildControl__control24();
            @__ctrl.Add(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control27();
            @__ctrl.Add(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control30();
            @__ctrl.Add(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control33();
            @__ctrl.Add(@__ctrl4);
            @__ctrl5 = this.@__BuildControl__control36();
            @__ctrl.Add(@__ctrl5);
            @__ctrl6 = this.@__BuildControl__control39();
            @__ctrl.Add(@__ctrl6);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control42(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control44(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control45(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control46(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(0, 51, 102);
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control47(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlgv() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.gv = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "gv";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CellPadding = 4;
            // The two key fields make a composite key per row. For row i, gv.DataKeys[i].Values[0]
            // is InstanceName and Values[1] is DatabaseName, in the order assigned here.
            string[] dataKeyNames = new string[2];
            dataKeyNames[0] = "InstanceName";
            dataKeyNames[1] = "DatabaseName";
            @__ctrl.DataKeyNames = dataKeyNames;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control22(@__ctrl.FooterStyle);
            this.@__BuildControl__control23(@__ctrl.Columns);
            this.@__BuildControl__control42(@__ctrl.RowStyle);
            this.@__BuildControl__control43(@__ctrl.EditRowStyle);
            this.@__BuildControl__control44(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control45(@__ctrl.PagerStyle);
            this.@__BuildControl__control46(@__ctrl.HeaderStyle);
            this.@__BuildControl__control47(@__ctrl.AlternatingRowStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlDivDatabases() {
            HtmlGenericControl @__ctrl;
            LiteralControl @__ctrl1;
            global::System.Web.UI.WebControls.GridView @__ctrl2;
            @__ctrl = new HtmlGenericControl("div");
            this.DivDatabases = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "DivDatabases";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl1.Text = "\r\n                ";
            @__ctrl2 = this.@__BuildControlgv();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControlbtnViewJobs() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.btnViewJobs = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnViewJobs";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The caption is raw HTML. A LinkButton renders literal children as they are, so the
            // span recolours the word View inside the link.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span style=\"color: #003366\">View</span>"));
            @__ctrl.Click += new System.EventHandler(this.btnViewJobs_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control48(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control49(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control50(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control51(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control52(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control53(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(0, 51, 102);
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control54(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control57(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control58(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLinkField @__BuildControl__control56() {
            global::System.Web.UI.WebControls.HyperLinkField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLinkField();
            string[] dataNavigateUrlFields = new string[2];
            dataNavigateUrlFields[0] = "InstanceName";
            dataNavigateUrlFields[1] = "job_id";
            @__ctrl.DataNavigateUrlFields = dataNavigateUrlFields;
            @__ctrl.DataNavigateUrlFormatString = "~/JobDetail.aspx?InstanceName={0}&Jobid={1}";
            @__ctrl.DataTextField = "jobname";
            @__ctrl.HeaderText = "jobname";
            this.@__BuildControl__control57(@__ctrl.ItemStyle);
            this.@__BuildControl__control58(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control60(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control61(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control59() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "enabled";
            @__ctrl.HeaderText = "enabled";
            this.@__BuildControl__control60(@__ctrl.ItemStyle);
            this.@__BuildControl__control61(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control63(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control64(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control62() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "lastrun";
            @__ctrl.HeaderText = "lastrun";
            this.@__BuildControl__control63(@__ctrl.ItemStyle);
            this.@__BuildControl__control64(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control66(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control67(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control65() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "status";
            @__ctrl.HeaderText = "status";
            this.@__BuildControl__control66(@__ctrl.ItemStyle);
            this.@__BuildControl__control67(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control69(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control70(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control68() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "duration";
            @__ctrl.HeaderText = "duration";
            this.@__BuildControl__control69(@__ctrl.ItemStyle);
            this.@__BuildControl__control70(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control55(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.HyperLinkField @__ctrl1;
            System.Web.UI.WebControls.BoundField @__ctrl2;
            System.Web.UI.WebControls.BoundField @__ctrl3;
            System.Web.UI.WebControls.BoundField @__ctrl4;
            System.Web.UI.WebControls.BoundField @__ctrl5;
            @__ctrl1 = this.@__BuildControl__control56();
            @__ctrl.Add(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control59();
            @__ctrl.Add(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control62();
            @__ctrl.Add(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control65();
            @__ctrl.Add(@__ctrl4);
            @__ctrl5 = this.@__BuildControl__control68();
            @__ctrl.Add(@__ctrl5);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlgvJobs() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.gvJobs = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "gvJobs";
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CellPadding = 4;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control48(@__ctrl.FooterStyle);
            this.@__BuildControl__control49(@__ctrl.RowStyle);
            this.@__BuildControl__control50(@__ctrl.EditRowStyle);
            this.@__BuildControl__control51(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control52(@__ctrl.PagerStyle);
            this.@__BuildControl__control53(@__ctrl.HeaderStyle);
            this.@__BuildControl__control54(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control55(@__ctrl.Columns);
            // gvJobs_RowDataBound runs once for each row as that row is bound, including the
            // header row. That lets the handler adjust a row's cells after its data has been
            // filled in.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gvJobs_RowDataBound);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControldivJobs() {
            HtmlGenericControl @__ctrl;
            LiteralControl @__ctrl1;
            global::System.Web.UI.WebControls.GridView @__ctrl2;
            LiteralControl @__ctrl3;
            @__ctrl = new HtmlGenericControl("div");
            this.divJobs = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "divJobs";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl1.Text = "  \r\n    <table width=\"100%\"> \r\n    <tr>\r\n     <td>      \r\n      ";
            @__ctrl2 = this.@__BuildControlgvJobs();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl3.Text = "\r\n     </td>\r\n    </tr>\r\n    </table> \r\n    ";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkAddNote() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.lnkAddNote = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkAddNote";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Add Note"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control74() {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            System.Web.UI.LiteralControl @__ctrl1;
            global::System.Web.UI.WebControls.HyperLink @__ctrl2;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.BgColor = "#EBE7E7";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Copies a slice of the string resource, chosen by offset and length, into a literal;
            // the final true marks the slice as ASCII-only. This works only because
            // FrameworkInitialize has already set the resource pointer.
            @__ctrl1 = this.CreateResourceBasedLiteralControl(21571, 291, true);
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControllnkAddNote();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                                                </tr>\r\n                                        </table>\r\n                                    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control73(global::System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control74();
            @__ctrl.Add(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control72() {
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control73(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.QueryStringParameter @__BuildControl__control79() {
            global::System.Web.UI.WebControls.QueryStringParameter @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.QueryStringParameter();
            @__ctrl.Name = "InstanceName";
            @__ctrl.QueryStringField = "InstanceName";
            // TypeCode.Object passes the query string text through unchanged, without converting
            // it to a number or a date.
            @__ctrl.Type = System.TypeCode.Object;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control78(global::System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.QueryStringParameter @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control79();
            @__ctrl.Add(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Parameter @__BuildControl__control81() {
            global::System.Web.UI.WebControls.Parameter @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Parameter();
            @__ctrl.Name = "InstanceNoteID";
            @__ctrl.Type = System.TypeCode.Int32;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control80(global::System.Web.UI.WebControls.ParameterCollection @__ctrl) {
            System.Web.UI.WebControls.Parameter @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control81();
            @__ctrl.Add(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.SqlDataSource @__BuildControlDS() {
            global::System.Web.UI.WebControls.SqlDataSource @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.SqlDataSource();
            this.DS = @__ctrl;
            @__ctrl.ID = "DS";
            // convert(char(10), CreateDate, 101) turns the date into ten characters of
            // month/day/year text. The grid therefore shows the date without a time part, and the
            // column reaches the page as a string.
            @__ctrl.SelectCommand = "SELECT InstanceNoteID,CreatedBy,convert(char(10),CreateDate,101) as CreateDate,Note FROM InstanceNote Where InstanceName = @InstanceName";
            // Deletes exactly one note: the one whose ID matches the key of the row whose Delete
            // link was clicked.
            @__ctrl.DeleteCommand = "DELETE FROM InstanceNote Where InstanceNoteID = @InstanceNoteID";
            this.@__BuildControl__control78(@__ctrl.SelectParameters);
            this.@__BuildControl__control80(@__ctrl.DeleteParameters);
            // Reads the connection string named Application_Data from the application's
            // connectionStrings configuration when this control is built, then converts it to a
            // string using the current culture.
            @__ctrl.ConnectionString = global::System.Convert.ToString(global::System.Web.Compilation.ConnectionStringsExpressionBuilder.GetConnectionString("Application_Data"), System.Globalization.CultureInfo.CurrentCulture);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control82(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(93, 123, 157);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control83(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(247, 246, 243);
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control84(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control85(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(226, 222, 214);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control86(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(40, 71, 117);
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control87(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(0, 51, 102);
            @__ctrl.Font.Bold = true;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control88(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(40, 71, 117);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control91(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control92(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control90() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Note";
            @__ctrl.HeaderText = "Note";
            this.@__BuildControl__control91(@__ctrl.ItemStyle);
            this.@__BuildControl__control92(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control94(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control95(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control93() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "CreatedBy";
            @__ctrl.HeaderText = "CreatedBy";
            this.@__BuildControl__control94(@__ctrl.ItemStyle);
            this.@__BuildControl__control95(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control97(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control98(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control96() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "CreateDate";
            @__ctrl.HeaderText = "Date";
            this.@__BuildControl__control97(@__ctrl.ItemStyle);
            this.@__BuildControl__control98(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control100(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CommandField @__BuildControl__control99() {
            global::System.Web.UI.WebControls.CommandField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CommandField();
            @__ctrl.DeleteText = "Delete";
            @__ctrl.ShowDeleteButton = true;
            this.@__BuildControl__control100(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control89(global::System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1;
            System.Web.UI.WebControls.BoundField @__ctrl2;
            System.Web.UI.WebControls.BoundField @__ctrl3;
            System.Web.UI.WebControls.CommandField @__ctrl4;
            @__ctrl1 = this.@__BuildControl__control90();
            @__ctrl.Add(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control93();
            @__ctrl.Add(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control96();
            @__ctrl.Add(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control99();
            @__ctrl.Add(@__ctrl4);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlGridView1() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.GridView1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "GridView1";
            string[] dataKeyNames = new string[1];
            dataKeyNames[0] = "InstanceNoteID";
            @__ctrl.DataKeyNames = dataKeyNames;
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CellPadding = 4;
            // The grid finds DS by its ID in the same naming container and binds itself from it
            // without an explicit DataBind call. Renaming DS or moving it into another container
            // would break that lookup.
            @__ctrl.DataSourceID = "DS";
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            @__ctrl.GridLines = System.Web.UI.WebControls.GridLines.None;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            // Height is set to 100 percent of the containing cell, alongside the full width.
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control82(@__ctrl.FooterStyle);
            this.@__BuildControl__control83(@__ctrl.RowStyle);
            this.@__BuildControl__control84(@__ctrl.EditRowStyle);
            this.@__BuildControl__control85(@__ctrl.SelectedRowStyle);
            this.@__BuildControl__control86(@__ctrl.PagerStyle);
            this.@__BuildControl__control87(@__ctrl.HeaderStyle);
            this.@__BuildControl__control88(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control89(@__ctrl.Columns);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control77() {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            global::System.Web.UI.WebControls.SqlDataSource @__ctrl2;
            global::System.Web.UI.WebControls.GridView @__ctrl4;
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            // DS is added before GridView1 and renders no markup of its own, so only the
            // whitespace literals around it reach the output.
            @__ctrl2 = this.@__BuildControlDS();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                    \r\n                            "));
            @__ctrl4 = this.@__BuildControlGridView1();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = new LiteralControl();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl5.Text = "\r\n                                    ";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control76(global::System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control77();
            @__ctrl.Add(@__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control75() {
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "color: #000000");
            this.@__BuildControl__control76(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control71(global::System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            @__ctrl1 = this.@__BuildControl__control72();
            @__ctrl.Add(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control75();
            @__ctrl.Add(@__ctrl2);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTable @__BuildControltblNotes() {
            global::System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTable();
            this.tblNotes = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "tblNotes";
            @__ctrl.CellPadding = 0;
            @__ctrl.CellSpacing = 1;
            // HtmlTable takes its width as attribute text, so 100% is passed as a string rather
            // than as a Unit.
            @__ctrl.Width = "100%";
            this.@__BuildControl__control71(@__ctrl.Rows);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.CreateResourceBasedLiteralControl(21862, 371, true);
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.LinkButton @__ctrl2;
            // The three instance action buttons come first: collect, update and delete. They are
            // separated by non-breaking spaces.
            @__ctrl2 = this.@__BuildControlbtnLoadRepository();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp;"));
            global::System.Web.UI.WebControls.LinkButton @__ctrl3;
            @__ctrl3 = this.@__BuildControllnkUpdate();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp;"));
            global::System.Web.UI.WebControls.LinkButton @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnDelete();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.CreateResourceBasedLiteralControl(22233, 736, true);
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Label @__ctrl6;
            // The instance name label goes into a cell that shares its row with the View Process
            // Info link on the right.
            @__ctrl6 = this.@__BuildControltxtInstanceName();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                        <td style=\"width: 50%; height: 18px; text-align: right;\">\r\n                            "));
            global::System.Web.UI.WebControls.HyperLink @__ctrl7;
            @__ctrl7 = this.@__BuildControllnkViewSystemProcesses();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.LiteralControl @__ctrl8;
            @__ctrl8 = this.CreateResourceBasedLiteralControl(22969, 264, true);
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.TextBox @__ctrl9;
            // Next come the description box and the contact box with its Send EMail link,
            // separated by resource literals that hold the surrounding layout.
            @__ctrl9 = this.@__BuildControltxtShortDescription();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl10 = this.CreateResourceBasedLiteralControl(23233, 304, true);
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = this.@__BuildControltxtPrimaryContactEMail();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        &nbsp;\r\n                                        "));
            global::System.Web.UI.WebControls.HyperLink @__ctrl12;
            @__ctrl12 = this.@__BuildControllnkSendEMail();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.CreateResourceBasedLiteralControl(23537, 374, true);
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.CheckBox @__ctrl14;
            // The three checkboxes are stacked with line breaks. Only the first one posts back as
            // soon as it changes.
            @__ctrl14 = this.@__BuildControlchkboxBusinessCritical();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        <br />\r\n                                        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl15;
            @__ctrl15 = this.@__BuildControlchkboxDashBoardMonitored();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        <br />\r\n                                        "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl16;
            @__ctrl16 = this.@__BuildControlchkboxLoadIntoRepository();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.CreateResourceBasedLiteralControl(23911, 296, true);
            @__parser.AddParsedSubObject(@__ctrl17);
            global::System.Web.UI.WebControls.Label @__ctrl18;
            @__ctrl18 = this.@__BuildControllblBusinsessCriticalLevel();
            @__parser.AddParsedSubObject(@__ctrl18);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                    <td colspan=\"1\">\r\n                                        "));
            global::System.Web.UI.WebControls.DropDownList @__ctrl19;
            // The criticality caption and drop-down sit in neighbouring cells, followed by the
            // reason caption and the multi-line reason box.
            @__ctrl19 = this.@__BuildControlddlBusinessCriticalLevel();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.LiteralControl @__ctrl20;
            @__ctrl20 = this.CreateResourceBasedLiteralControl(24207, 256, true);
            @__parser.AddParsedSubObject(@__ctrl20);
            global::System.Web.UI.WebControls.Label @__ctrl21;
            @__ctrl21 = this.@__BuildControllblBusinessCriticalReason();
            @__parser.AddParsedSubObject(@__ctrl21);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    </td>\r\n                                    <td colspan=\"1\">\r\n                                        "));
            global::System.Web.UI.WebControls.TextBox @__ctrl22;
            @__ctrl22 = this.@__BuildControltxtBusinessCriticalReason();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.LiteralControl @__ctrl23;
            @__ctrl23 = this.CreateResourceBasedLiteralControl(24463, 606, true);
            @__parser.AddParsedSubObject(@__ctrl23);
            global::System.Web.UI.WebControls.LinkButton @__ctrl24;
            // Each View button is followed by the panel it sits above: configuration, then drive
            // usage, then databases. The jobs button is followed by the jobs panel once the outer
            // tables close.
            @__ctrl24 = this.@__BuildControlbtnViewConfiguration();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.LiteralControl @__ctrl25;
            @__ctrl25 = this.CreateResourceBasedLiteralControl(25069, 308, true);
            @__parser.AddParsedSubObject(@__ctrl25);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl26;
            @__ctrl26 = this.@__BuildControlDivConfiguration();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.LiteralControl @__ctrl27;
            @__ctrl27 = this.CreateResourceBasedLiteralControl(25377, 548, true);
            @__parser.AddParsedSubObject(@__ctrl27);
            global::System.Web.UI.WebControls.LinkButton @__ctrl28;
            @__ctrl28 = this.@__BuildControlbtnDriveUsage();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.LiteralControl @__ctrl29;
            @__ctrl29 = this.CreateResourceBasedLiteralControl(25925, 419, true);
            @__parser.AddParsedSubObject(@__ctrl29);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl30;
            @__ctrl30 = this.@__BuildControlDivDriveUsage();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.LiteralControl @__ctrl31;
            @__ctrl31 = this.CreateResourceBasedLiteralControl(26344, 538, true);
            @__parser.AddParsedSubObject(@__ctrl31);
            global::System.Web.UI.WebControls.LinkButton @__ctrl32;
            @__ctrl32 = this.@__BuildControlbtnViewDatabases();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.LiteralControl @__ctrl33;
            @__ctrl33 = this.CreateResourceBasedLiteralControl(26882, 323, true);
            @__parser.AddParsedSubObject(@__ctrl33);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl34;
            @__ctrl34 = this.@__BuildControlDivDatabases();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.LiteralControl @__ctrl35;
            @__ctrl35 = this.CreateResourceBasedLiteralControl(27205, 358, true);
            @__parser.AddParsedSubObject(@__ctrl35);
            global::System.Web.UI.WebControls.LinkButton @__ctrl36;
            @__ctrl36 = this.@__BuildControlbtnViewJobs();
            @__parser.AddParsedSubObject(@__ctrl36);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n          </tr>\r\n         </table>\r\n        </td>\r\n    </tr>\r\n    </table>\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl37;
            @__ctrl37 = this.@__BuildControldivJobs();
            @__parser.AddParsedSubObject(@__ctrl37);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("   \r\n    "));
            global::System.Web.UI.HtmlControls.HtmlTable @__ctrl38;
            // The notes table is the last control added. Only a line break follows it.
            @__ctrl38 = this.@__BuildControltblNotes();
            @__parser.AddParsedSubObject(@__ctrl38);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.instancedetail_aspx @__ctrl) {
            // The master page must be chosen before the page's PreInit stage ends. Setting it
            // here, during FrameworkInitialize, happens well before that point.
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            // Runs InitializeCulture early, before controls are built, so any culture it sets
            // already applies while the tree is constructed.
            this.InitializeCulture();
            // Registers __BuildControlContent1 under the placeholder name ContentPlaceHolder1. The
            // name must match a ContentPlaceHolder in the master page for the content to appear.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds the whitespace found outside the content region directly to the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means the pointer starts at the beginning of the shared resource. Every
            // later resource-based literal is addressed from that start.
            base.SetStringResourcePointer(global::ASP.instancedetail_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Adds the shared dependency list, built once in the constructor, to this request's
            // page.
            this.AddWrappedFileDependencies(global::ASP.instancedetail_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -823111151;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
