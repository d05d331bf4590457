/*
 * Builds the contact-entry page's controls and static markup on top of the DBAContactAdd base
 * class, and plugs them into the master page's content area. The constructor fills three static
 * fields once: the string resource and the file dependency list, which FrameworkInitialize then
 * hands to every later instance. FrameworkInitialize sets the master page and registers
 * __BuildControlContent1 as the template for ContentPlaceHolder1. That builder calls the
 * per-control builders in render order. Each of them stores its control in the matching protected
 * field of the base class, so btnAdd_Click can read the entered values.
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
    public class contactadd_aspx : DBAContactAdd, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance. While it is false, the constructor builds the
        /// string resource and dependency list; after that, every instance reuses the stored ones.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the page's static markup. CreateResourceBasedLiteralControl reads slices of it by
        /// offset and length once FrameworkInitialize has pointed the page at it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list built from the four paths in the constructor and attached to
        /// each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public contactadd_aspx() {
            this.AppRelativeVirtualPath = "~/ContactAdd.aspx";
            if ((ASP.contactadd_aspx.@__initialized == false)) {
                ASP.contactadd_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[4];
                dependencies[0] = "~/ContactAdd.aspx";
                dependencies[1] = "~/MasterPage.master";
                dependencies[2] = "~/MasterPage.master.cs";
                dependencies[3] = "~/ContactAdd.aspx.cs";
                ASP.contactadd_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.contactadd_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days (30000000 / 86400)
            // per request; it is set again on each construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAContactName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            // Assigning the base class field here is what lets btnAdd_Click read
            // txtDBAContactName.Text on postback; every builder below repeats this pattern for its
            // own control.
            this.txtDBAContactName = @__ctrl;
            @__ctrl.TemplateControl = this;
            // The skin is applied before ID and Width are set, so the explicit width set below
            // wins over any width that a theme skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAContactName";

            // All six text boxes on this page share this same 267-pixel width.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAOfficePhone() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            this.txtDBAOfficePhone = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAOfficePhone";

            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAMobilePhone() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            this.txtDBAMobilePhone = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAMobilePhone";

            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAHomePhone() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            this.txtDBAHomePhone = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAHomePhone";

            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAContactEmail() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            this.txtDBAContactEmail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAContactEmail";

            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator1() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();

            this.RegularExpressionValidator1 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "RegularExpressionValidator1";

            // Must equal the ID given to the contact e-mail TextBox. If the two IDs drift apart,
            // the validator cannot find its target and page rendering fails.
            @__ctrl.ControlToValidate = "txtDBAContactEmail";

            // Dynamic display reserves no space for the message while the input is valid, so the
            // layout shifts only when the message appears.
            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;

            @__ctrl.ErrorMessage = "RegularExpressionValidator";

            @__ctrl.Font.Bold = true;

            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;

            @__ctrl.SetFocusOnError = true;

            @__ctrl.ValidationExpression = "\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            // This literal child becomes the validator's visible text, so "Invalid" is shown
            // beside the box, while ErrorMessage is left for any validation summary.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Invalid"));

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkboxDBANotificationFlag() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            this.chkboxDBANotificationFlag = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "chkboxDBANotificationFlag";

            @__ctrl.Text = "Receive Notifications";

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDBAOnCallContactEmail() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            this.txtDBAOnCallContactEmail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtDBAOnCallContactEmail";

            @__ctrl.Width = new System.Web.UI.WebControls.Unit(267D, System.Web.UI.WebControls.UnitType.Pixel);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator2() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();

            this.RegularExpressionValidator2 = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "RegularExpressionValidator2";

            @__ctrl.ControlToValidate = "txtDBAOnCallContactEmail";

            @__ctrl.Display = System.Web.UI.WebControls.ValidatorDisplay.Dynamic;

            @__ctrl.ErrorMessage = "RegularExpressionValidator";

            @__ctrl.Font.Bold = true;

            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.XSmall;

            @__ctrl.SetFocusOnError = true;

            @__ctrl.ValidationExpression = "\\w+([-+.\']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Invalid"));

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkboxDBAOnCallFlag() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            this.chkboxDBAOnCallFlag = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "chkboxDBAOnCallFlag";

            @__ctrl.Text = "Receive Alerts (On-Call DBA)";

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();

            this.btnAdd = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "btnAdd";

            @__ctrl.Text = "Add Contact";

            // Wires the button to the base class handler that inserts the row and redirects.
            // Because CausesValidation keeps its default, both e-mail validators run before the
            // click is raised.
            @__ctrl.Click += new System.EventHandler(this.btnAdd_Click);

            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            // Each resource slice starts where the previous one ended: 0+971=971, 971+271=1242,
            // 1242+284=1526, 1526+282=1808, 1808+325=2133, 2133+318=2451, and 2451+1197=3648. The
            // seven slices therefore cover characters 0 to 3648 of the resource without gaps.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 971, true));

            System.Web.UI.WebControls.TextBox @__control1 = this.@__BuildControltxtDBAContactName();
            @__parser.AddParsedSubObject(@__control1);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(971, 271, true));

            System.Web.UI.WebControls.TextBox @__control2 = this.@__BuildControltxtDBAOfficePhone();
            @__parser.AddParsedSubObject(@__control2);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1242, 284, true));

            System.Web.UI.WebControls.TextBox @__control3 = this.@__BuildControltxtDBAMobilePhone();
            @__parser.AddParsedSubObject(@__control3);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1526, 282, true));

            System.Web.UI.WebControls.TextBox @__control4 = this.@__BuildControltxtDBAHomePhone();
            @__parser.AddParsedSubObject(@__control4);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1808, 325, true));

            System.Web.UI.WebControls.TextBox @__control5 = this.@__BuildControltxtDBAContactEmail();
            @__parser.AddParsedSubObject(@__control5);

            // Short whitespace runs between controls are written inline instead of being read from
            // the resource.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));

            System.Web.UI.WebControls.RegularExpressionValidator @__control6 = this.@__BuildControlRegularExpressionValidator1();
            @__parser.AddParsedSubObject(@__control6);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));

            System.Web.UI.WebControls.CheckBox @__control7 = this.@__BuildControlchkboxDBANotificationFlag();
            @__parser.AddParsedSubObject(@__control7);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2133, 318, true));

            System.Web.UI.WebControls.TextBox @__control8 = this.@__BuildControltxtDBAOnCallContactEmail();
            @__parser.AddParsedSubObject(@__control8);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));

            System.Web.UI.WebControls.RegularExpressionValidator @__control9 = this.@__BuildControlRegularExpressionValidator2();
            @__parser.AddParsedSubObject(@__control9);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));

            System.Web.UI.WebControls.CheckBox @__control10 = this.@__BuildControlchkboxDBAOnCallFlag();
            @__parser.AddParsedSubObject(@__control10);

            // Closes the row holding the e-mail and flag controls and opens a new row whose second
            // cell holds the Add Contact button.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                        </tr>\r\n                        <tr>\r\n        " +
                        "                    <td valign=\"top\">\r\n                            </td>\r\n          " +
                        "                  <td colspan=\"1\" style=\"height: 30px\">\r\n                               " +
                        " "));

            System.Web.UI.WebControls.Button @__control11 = this.@__BuildControlbtnAdd();
            @__parser.AddParsedSubObject(@__control11);

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2451, 1197, true));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.contactadd_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/MasterPage.master";
            @__ctrl.Title = "";
            @__ctrl.InitializeCulture();
            
            // The builder is stored here, not run. The master page instantiates it into its
            // placeholder later, and that is when the text box and other fields get assigned.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.contactadd_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.contactadd_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -348724063;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
