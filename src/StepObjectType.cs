/*
 * Drives the wizard step where the user picks what kind of data to import, the target site and the
 * concrete page type, custom table, form, UI culture or object type. Choosing an entry in drpType
 * runs drpType_SelectedIndexChanged, which sets panel visibility and calls LoadSites. LoadSites
 * rebuilds the site list and then calls drpSites_SelectedIndexChanged, which fills drpDetailedType
 * through the Load* method that matches the current type. Each loader reads the current detail
 * selection before clearing the list and reselects the matching value afterwards. LoadStep builds
 * the lists and can apply saved Import settings once, and SaveSettings writes the selections back
 * into Import. The object type lists come from application settings split on ';', with built-in
 * lists when a setting is missing or empty, and are cached in the m* fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;

using CMS.CustomTables;
using CMS.DataEngine;
using CMS.DocumentEngine;
using CMS.Helpers;
using CMS.Localization;
using CMS.OnlineForms;
using CMS.SiteProvider;

namespace ImportToolkit
{
    /// <summary>
    /// Select data type to import
    /// </summary>
    public partial class StepObjectType : AbstractStepControl
    {
        #region "Variables"

        /// <summary>
        /// Lazily filled caches behind the four list properties. Each stays null until its property
        /// is first read, and after that the configuration is not read again for the lifetime of
        /// this control.
        /// </summary>
        private string[] mObjectTypes;
        /// <summary>
        /// Filled by SimpleObjectTypes and used when the "Typical objects" radio button is checked.
        /// </summary>
        private string[] mSimpleObjectTypes;
        /// <summary>
        /// Filled by MetafileObjectTypes and used only when the detail list is built for a metafile
        /// import.
        /// </summary>
        private string[] mMetafileObjectTypes;
        /// <summary>
        /// Filled by MNRelationships and used when the "Many to many relationships" radio button is
        /// checked.
        /// </summary>
        private string[] mMNRelationships;

        #endregion


        #region "Properties"

        /// <summary>
        /// Simple object types
        /// </summary>
        private IEnumerable<string> SimpleObjectTypes
        {
            // Reads the TypicalObjectTypes app setting once and caches the result in
            // mSimpleObjectTypes.
            get
            {
                if (mSimpleObjectTypes == null)
                {
                    // The setting is a ';'-separated list of object type names, for example
                    // "cms.user;om.contact" gives two entries.
                    string objType = ConfigurationManager.AppSettings["TypicalObjectTypes"];
                    // A missing key and an empty value both fall back to the built-in list below.
                    if (String.IsNullOrEmpty(objType))
                    {
                        // The assignment inside the return stores the array in the cache field and
                        // returns it in one step.
                        return mSimpleObjectTypes = new[]{
                        "cms.role", "cms.user", "ecommerce.customer",
                        "ecommerce.sku", "ecommerce.manufacturer", "ecommerce.supplier",
                        "ecommerce.department", "cms.licensekey", "om.contact",
                        "om.account"
                    };
                    }
                    // RemoveEmptyEntries drops blanks from doubled or trailing separators, so
                    // "cms.user;;om.contact;" still gives two entries. A value made only of
                    // separators gives an empty array. That array is non-null, so it is cached and
                    // the default list is not used.
                    return mSimpleObjectTypes = objType.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);                    
                }

                // Reached on every read after the first one.
                return mSimpleObjectTypes;
            }
        }

        /// <summary>
        /// Metafile object types
        /// </summary>
        private IEnumerable<string> MetafileObjectTypes
        {
            // Follows the same lazy-load pattern as SimpleObjectTypes, using the
            // MetafileObjectTypes app setting.
            get
            {
                if (mMetafileObjectTypes == null)
                {
                    // The setting holds the candidate types offered for metafile import.
                    // LoadObjects then also drops any type whose type info reports no metafiles.
                    string objType = ConfigurationManager.AppSettings["MetafileObjectTypes"];
                    if (String.IsNullOrEmpty(objType))
                    {
                        // Built-in default when the setting is missing or empty.
                        return mMetafileObjectTypes = new[]{
                        "cms.emailtemplate", "newsletter.issue", "newsletter.emailtemplate",
                        "reporting.report", "cms.layout", "cms.widget",
                        "cms.webpart", "cms.pagetemplate", "ecommerce.sku",
                        "media.library"
                    };
                    }
                    // ';'-separated, with empty entries removed, and cached even when the result
                    // is empty.
                    return mMetafileObjectTypes = objType.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);                    
                }

                // Reached on every read after the first one.
                return mMetafileObjectTypes;
            }
        }


        /// <summary>
        /// Full object types
        /// </summary>
        private IEnumerable<string> ObjectTypes
        {
            // Follows the same lazy-load pattern, using the AllObjectTypes app setting.
            // LoadObjects uses this list for "All data objects" and whenever its caller forces all
            // objects.
            get
            {
                // Runs only on the first read, or while nothing has been cached yet.
                if (mObjectTypes == null)
                {
                    // ';'-separated list of object type names.
                    string objType = ConfigurationManager.AppSettings["AllObjectTypes"];
                    if (String.IsNullOrEmpty(objType))
                    {
                        // Built-in default when the setting is missing or empty. Unlike the two
                        // properties above, it is stored first and returned after the if/else.
                        mObjectTypes = new[]{
                "newsletter.newsletter", "newsletter.issue", "newsletter.subscriber", 
                "newsletter.emailtemplate", "cms.role", "cms.scheduledtask",
                "cms.emailtemplate", "ecommerce.shippingoption", "ecommerce.paymentoption",
                "reporting.reportcategory", "reporting.report", "cms.user",
                "cms.webfarmserver", "cms.country", "cms.culture", 
                "cms.formusercontrol", "cms.resource", "cms.layout",
                "cms.pagetemplate", "cms.relationshipname", "cms.webpartcontainer",
                "cms.webpart", "cms.licensekey", "ecommerce.customer", 
                "ecommerce.sku", "ecommerce.manufacturer", "ecommerce.supplier",
                "ecommerce.department", "ecommerce.currency", "ecommerce.orderstatus", 
                "ecommerce.publicstatus", "ecommerce.internalstatus", "ecommerce.brand",
                "ecommerce.collection", "ecommerce.giftcard", "ecommerce.multibuydiscount",
                "ecommerce.productcoupondiscount", "om.contact", "om.account",
                "om.activitytype", "om.contactgroup", "om.contactstatus"
            };
                    }
                    else
                    {
                        // Empty entries are removed, so "cms.role;;cms.user" gives two types.
                        mObjectTypes = objType.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    // Returns the array that was just cached.
                    return mObjectTypes;
                }

                // Reached on every read after the first one.
                return mObjectTypes;
            }
        }


        /// <summary>
        /// All MN relationships
        /// </summary>
        private IEnumerable<string> MNRelationships
        {
            // Follows the same lazy-load pattern, using the MNRelationshipTypes app setting. The
            // list feeds the "Many to many relationships" option.
            get
            {
                // Runs only on the first read, or while nothing has been cached yet.
                if (mMNRelationships == null)
                {
                    // ';'-separated list of binding object type names.
                    string mnRelTypes = ConfigurationManager.AppSettings["MNRelationshipTypes"];

                    // A missing key and an empty value both select the built-in list.
                    if (String.IsNullOrEmpty(mnRelTypes))
                    {
                        // Built-in default list of relationship object types.
                        mMNRelationships = new[]{ 
                    "cms.allowedchildclass", "cms.attachmentforemail", "cms.classsite", "cms.culturesite",
                    "cms.documentcategory", "cms.documenttag", "cms.emailuser", "cms.formrole", 
                    "cms.membershiprole", "cms.membershipuser", "cms.pagetemplatesite", "cms.relationship",
                    "cms.relationshipnamesite", "cms.resourcesite", "cms.rolepermission", "cms.roleuielement",
                    "cms.searchindexculture", "cms.searchindexsite", "cms.smtpserversite", "cms.userculture",
                    "cms.userrole", "cms.usersite", "cms.versionattachment", "cms.webpartcontainersite",
                    "cms.widgetrole", "cms.workflowsteprole", "cms.workflowstepuser", "cms.workflowuser",
                    "ecommerce.bundle", "ecommerce.taxclasscountry", "ecommerce.taxclassstate", "ecommerce.variantoption",
                    "ecommerce.wishlist", "ecommerce.multibuydiscountbrand", "ecommerce.multibuydiscountdepartment", 
                    "ecommerce.multibuydiscountsku", "media.libraryrolepermission", "newsletter.emailtemplatenewsletter", 
                    "newsletter.openedemail", "newsletter.subscribernewsletter", "om.mvtcombinationvariation"
                };
                    }
                    else
                    {
                        // Empty entries are removed, and the result is cached even when it is
                        // empty.
                        mMNRelationships = mnRelTypes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                // A single return serves both the first read and every later one.
                return mMNRelationships;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepObjectType()
        {
            // Builds the controls and wires their events. The lists stay empty until LoadStep
            // runs.
            InitializeComponent();
        }


        /// <summary>
        /// Target type changed
        /// </summary>
        private void drpType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset some stuff
            drpDetailedType.Enabled = true;
            // Clearing the detail selection means the loaders called below find no current
            // selection, so switching the import type never carries a class or form name over from
            // the previous type. Each loader starts again from its first item, or from en-us for
            // cultures.
            drpDetailedType.SelectedIndex = -1;
            // Resets the panel visibility and labels that the individual cases change, so the
            // cases only have to set what differs from this baseline.
            pnlImportAs.Visible = true;
            // Only the Documents case shows the auto-publish option again.
            pnlAutoPublish.Visible = false;
            // Only the Objects case shows the typical, all or M:N radio buttons.
            pnlObjectOptions.Visible = false;
            // Each case that needs a different heading overwrites this text.
            lblImportAs.Text = "Import as:";

            // The item's Value is the lowercase enum name that LoadStep put into the combo, and
            // GetTargetType maps it back to TargetTypeEnum.
            var selectedType = ImportToolkitHelper.GetTargetType(((ListItem)drpType.SelectedItem).Value);

            // Each case chooses whether the site list offers the "(global objects)" entry.
            // LoadSites then ends by calling drpSites_SelectedIndexChanged, which fills the detail
            // list for the chosen type.
            switch (selectedType)
            {
                // Pages go to a real site, so the global entry is left out.
                case TargetTypeEnum.Documents:
                    // Pages import
                    pnlAutoPublish.Visible = true;
                    // Through drpSites_SelectedIndexChanged this ends in LoadDocTypes for the
                    // selected site.
                    LoadSites(false);
                    break;

                // Custom tables can be global. An empty site name makes LoadCustomTables list
                // every custom table class.
                case TargetTypeEnum.CustomTableItems:
                    // Custom tables items import
                    lblImportAs.Text = "Import to custom table:";
                    // Ends in LoadCustomTables through the site handler.
                    LoadSites(true);
                    break;

                // Forms are per site, so the global entry is left out.
                case TargetTypeEnum.BizFormItems:
                    // Ends in LoadBizForms through the site handler.
                    lblImportAs.Text = "Import to form:";
                    LoadSites(false);
                    break;

                // Objects can be imported globally, and the radio button panel decides which type
                // list LoadObjects uses.
                case TargetTypeEnum.Objects:
                    // Objects import
                    pnlObjectOptions.Visible = true;
                    // Ends in LoadObjects(false, false) through the site handler.
                    LoadSites(true);
                    break;

                // The global entry is included, but the site handler hides the site panel for this
                // type and loads UI cultures into the detail list.
                case TargetTypeEnum.ResourceStrings:
                    // Resource import
                    LoadSites(true);
                    // The site choice is still stored by SaveSettings even though the panel is
                    // hidden.
                    break;

                // Metafiles reuse the object list builder with the metafile filter.
                case TargetTypeEnum.Metafiles:
                    // Metafiles import
                    LoadMetafiles();
                    // Handled in a helper because it also changes the heading and the site list.
                    break;

                // Attachments need only a site, with no detail choice.
                case TargetTypeEnum.Attachments:
                    // Attachments
                    LoadAttachments();
                    // The helper hides the whole "Import as" section.
                    break;
            }
        }


        /// <summary>
        /// Loads the sites without the global entry and then hides the detail section, because an
        /// attachment import needs no class, form or culture. The hiding runs after LoadSites
        /// because the site handler only toggles pnlSite and the products panel, so it leaves this
        /// panel hidden.
        /// </summary>
        private void LoadAttachments()
        {
            // Attachments
            pnlSite.Visible = true;
            // For Attachments the site handler sets pnlSite visible and resets the radio captions,
            // but it loads no detail list.
            LoadSites(false);
            // Runs last, so nothing in LoadSites can show the section again.
            pnlImportAs.Visible = false;
        }


        /// <summary>
        /// Load the regular objects list for metafiles import
        /// </summary>
        private void LoadMetafiles()
        {
            // Load object types for metafile import
            LoadObjects(false, true);

            // Overrides the "Import as:" text that drpType_SelectedIndexChanged set just before.
            lblImportAs.Text = "Attach to object type:";

            // The global entry is included. The site handler rebuilds the metafile object list a
            // second time, and the current selection is kept because LoadObjects restores it by
            // value.
            LoadSites(true);
            // The section is already visible from the reset in drpType_SelectedIndexChanged, and
            // this keeps it shown.
            pnlImportAs.Visible = true;
        }


        /// <summary>
        /// Loads site names into the drop-down list.
        /// </summary>
        private void LoadSites(bool includeGlobal)
        {
            // Prepare the parameters
            string currentSiteName = null;
            // The selected site name is read before Items.Clear() so the same site can be selected
            // again after the rebuild.
            if (drpSites.SelectedItem != null)
            {
                // The stored value is the site code name, not the display name.
                currentSiteName = ((ListItem)drpSites.SelectedItem).Value;
            }

            // Get the data            
            drpSites.Items.Clear();
            
            // The global entry has an empty value. Downstream loaders treat an empty site name as
            // "no site": custom tables list all classes, and page types show "(select site
            // first)".
            if (includeGlobal)
            {
                // Added first, so it becomes the default when no earlier site matches.
                drpSites.Items.Add(new ListItem("(global objects)", ""));
            }

            // The query fetches only the two needed columns, sorted by display name.
            // drpSites.Sorted is true, so the combo also sorts its items by their displayed text.
            DataSet ds = SiteInfo.Provider.Get().OrderBy("SiteDisplayName").Columns("SiteDisplayName, SiteName");
            // The else branch below runs only when there are no sites.
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Add the sites to the dropdown list
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A null value from the database becomes an empty string.
                    string siteName = ValidationHelper.GetString(dr["SiteName"], "");
                    // The display text is shown to the user and the code name is stored as the
                    // value.
                    ListItem item = new ListItem(ValidationHelper.GetString(dr["SiteDisplayName"], ""), siteName);
                    // Items are added one at a time so each one can be compared with the previous
                    // selection.
                    drpSites.Items.Add(item);

                    // Recover selected value from settings
                    if (siteName == currentSiteName)
                    {
                        // Restores the earlier site. Setting the selection can raise the wired
                        // SelectedIndexChanged handler while the loop is still running.
                        drpSites.SelectedItem = item;
                    }
                }
            }
            else if (!includeGlobal)
            {
                // With no sites and no global entry, a placeholder with an empty value keeps the
                // combo from being empty.
                drpSites.Items.Add(new ListItem("(no sites found)", ""));
                // Selecting the placeholder raises the site handler through the event, which then
                // loads details for an empty site name. For Documents that gives "(select site
                // first)".
                drpSites.SelectedIndex = 0;
                // Returns early, which skips the explicit handler call below.
                return;
            }

            // This is the case when the earlier site no longer exists or nothing was selected
            // before.
            if (drpSites.SelectedIndex < 0)
            {
                // Select first site
                drpSites.SelectedIndex = 0;
            }

            // The explicit call ensures the detail list is rebuilt even when the selected index
            // did not change, because then no SelectedIndexChanged event fires. For example,
            // re-selecting index 0 after a type switch raises no event.
            drpSites_SelectedIndexChanged(null, null);
        }


        /// <summary>
        /// SIte selection changed
        /// </summary>
        private void drpSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shown by default. Only the ResourceStrings case hides it again.
            pnlSite.Visible = true;

            // Nothing is rebuilt while no site item is selected.
            if (drpSites.SelectedItem != null)
            {
                // An empty value means the global entry or a placeholder was chosen.
                string siteName = ((ListItem)drpSites.SelectedItem).Value;

                // Hidden for every type, and shown again below only for pages.
                pnlImportAsProducts.Visible = false;

                // Resets the radio captions to the generic "objects" wording, which the Documents
                // case replaces with "pages".
                radUpdateIfExists.Text = "Import new and overwrite existing objects";
                radInsertAsNew.Text = "Always insert as new objects";
                radSkipIfExists.Text = "Skip existing objects";

                // Reads the current import type again, so this handler works the same whether it
                // is called from LoadSites, a radio button, the products check box or the event.
                switch (ImportToolkitHelper.GetTargetType(((ListItem)drpType.SelectedItem).Value))
                {
                    // Pages: shows the products option, switches the captions to pages and loads
                    // the page types of this site.
                    case TargetTypeEnum.Documents:
                        // The products check box filters the page type list, and toggling it calls
                        // this handler again.
                        pnlImportAsProducts.Visible = true;

                        // Only the caption text changes here, not the checked state.
                        radInsertAsNew.Text = "Always insert as new pages";
                        radUpdateIfExists.Text = "Import new and overwrite existing pages";
                        radSkipIfExists.Text = "Skip existing pages";

                        // An empty site name shows "(select site first)".
                        LoadDocTypes(siteName);
                        break;

                    // A site name narrows the list to that site's custom tables, and the global
                    // entry lists all custom tables.
                    case TargetTypeEnum.CustomTableItems:
                        pnlSite.Visible = true;
                        // LoadCustomTables keeps the previous table when it is still in the new
                        // list.
                        LoadCustomTables(siteName);
                        break;

                    // Forms are always bound to a site.
                    case TargetTypeEnum.BizFormItems:
                        pnlSite.Visible = true;
                        // With an empty site name this ends in "(no forms available)".
                        LoadBizForms(siteName);
                        break;

                    // Objects do not depend on the site. The list is rebuilt from the radio button
                    // selection each time this handler runs.
                    case TargetTypeEnum.Objects:
                        pnlSite.Visible = true;
                        // Passing false for both flags lets radAllObjects and radMNRelations
                        // choose the list.
                        LoadObjects(false, false);
                        break;

                    // UI cultures are not site-specific, so the site picker is hidden.
                    case TargetTypeEnum.ResourceStrings:
                        pnlSite.Visible = false;
                        // Defaults to en-us when nothing was selected before.
                        LoadCultures();
                        break;

                    // Keeps the metafile-filtered object list in sync after a site change.
                    case TargetTypeEnum.Metafiles:
                        pnlSite.Visible = true;
                        // This rebuild also restores "(select later)" as the first entry.
                        LoadObjects(false, true);
                        break;

                    // Attachments have no detail list. LoadAttachments keeps the section hidden.
                    case TargetTypeEnum.Attachments:
                        break;
                }
            }
        }


        /// <summary>
        /// Select page type according to given site
        /// </summary>
        public void LoadDocTypes(string siteName)
        {
            // Get current selection
            string currentSelection = null;
            // The current class name is read before the list is cleared so it can be reselected.
            if (drpDetailedType.SelectedItem != null)
            {
                // The detail item value is the page type class name.
                currentSelection = ((ListItem)drpDetailedType.SelectedItem).Value;
            }

            // Clearing is done before the site checks, so the list stays empty if the site lookup
            // fails below.
            drpDetailedType.Items.Clear();

            // An empty name comes from the global entry or a placeholder value.
            if (String.IsNullOrEmpty(siteName))
            {
                // Select first site name
                drpDetailedType.Items.Add(new ListItem("(select site first)", String.Empty));
                // The placeholder has an empty value, so SaveSettings rejects it with "You need to
                // select the object type to import."
                drpDetailedType.SelectedIndex = 0;
                // Returns without querying the database.
                return;
            }

            else
            {
                // Get site ID
                SiteInfo site = SiteInfo.Provider.Get(siteName);
                // Runs when a site name was chosen but no site with that name exists any more.
                if (site == null)
                {
                    // MainForm.Text is used as the message box caption.
                    MessageBox.Show("Site '" + siteName + "' not found.", MainForm.Text);
                    // The detail list stays empty after this return.
                    return;
                }

                // Page type classes assigned to this site, sorted by display name, with only the
                // two needed columns. drpDetailedType.Sorted is true, so the combo also sorts its
                // items by their displayed text.
                var query = DocumentTypeHelper.GetDocumentTypeClasses().OnSite(site.SiteID, false).OrderBy("ClassDisplayName").Columns("ClassName", "ClassDisplayName");

                // When importing as products, only page types marked as products are offered.
                if (chkImportAsProducts.Checked)
                {
                    // The filter is added to the query before the query is turned into a DataSet
                    // below.
                    query.WhereTrue("ClassIsProduct");
                }

                // The query is converted to a DataSet here, which is where the rows are read.
                DataSet ds = query;

                // The else branch adds a placeholder with an empty value, which blocks
                // SaveSettings.
                if (!DataHelper.DataSourceIsEmpty(ds))
                {
                    // Add the page types as items
                    foreach (DataRow drClassInfo in ds.Tables[0].Rows)
                    {
                        // The class name is the value that SaveSettings stores as the target
                        // class.
                        string className = ValidationHelper.GetString(drClassInfo["ClassName"], String.Empty);

                        // Create item
                        ListItem item = new ListItem(ValidationHelper.GetString(drClassInfo["ClassDisplayName"], String.Empty), className);
                        // Items are added one at a time so each can be compared with the previous
                        // selection.
                        drpDetailedType.Items.Add(item);

                        // Recover selected value from settings
                        if (className == currentSelection)
                        {
                            // Keeps the user's page type when the site or the products filter
                            // changes and the type is still offered.
                            drpDetailedType.SelectedItem = item;
                        }
                    }

                    // Happens when the earlier type is filtered out or nothing was selected
                    // before.
                    if (drpDetailedType.SelectedIndex < 0)
                    {
                        // Select first item
                        drpDetailedType.SelectedIndex = 0;
                    }
                }
                else
                {
                    // An empty value makes SaveSettings show "You need to select the object type
                    // to import."
                    drpDetailedType.Items.Add(new ListItem("(no page types available)", String.Empty));
                    // Selecting the placeholder keeps the combo from showing a blank entry.
                    drpDetailedType.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// Select custom tables based on given site name
        /// </summary>
        public void LoadCustomTables(string siteName)
        {
            // Recover current selection
            string currentSelection = null;
            // Read before the list is cleared so it can be restored after the rebuild.
            if (drpDetailedType.SelectedItem != null)
            {
                // The value is the custom table class name.
                currentSelection = ((ListItem)drpDetailedType.SelectedItem).Value;
            }

            // Cleared before the site lookup, so a failed lookup leaves the list empty.
            drpDetailedType.Items.Clear();

            // Prepare query to the custom tables
            int siteId = 0;
            // An empty site name leaves siteId at 0, which selects every custom table class.
            if (!String.IsNullOrEmpty(siteName))
            {
                // Get site ID
                SiteInfo site = SiteInfo.Provider.Get(siteName);
                // Runs when the named site does not exist any more.
                if (site == null)
                {
                    // Shows the missing site name with MainForm.Text as the caption.
                    MessageBox.Show("Site '" + siteName + "' not found.", MainForm.Text);
                    // Returns with an empty detail list.
                    return;
                }
                // A positive ID limits the query to this site's tables.
                siteId = site.SiteID;
            }

            // siteId 0 comes from the global entry and lists all custom tables. For example,
            // siteId 3 lists only the tables assigned to that site.
            DataSet ds = (siteId > 0) ? CustomTableHelper.GetCustomTableClasses(siteId) : CustomTableHelper.GetCustomTableClasses();

            // An empty result gives a placeholder that SaveSettings rejects with a custom-table
            // message.
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Add the custom tables as items
                foreach (DataRow drClassInfo in ds.Tables[0].Rows)
                {
                    // The class name is the value that SaveSettings stores as the target class.
                    string className = ValidationHelper.GetString(drClassInfo["ClassName"], String.Empty);

                    // Create item
                    ListItem item = new ListItem(ValidationHelper.GetString(drClassInfo["ClassDisplayName"], String.Empty), className);
                    // Added one at a time so each can be compared with the previous selection.
                    drpDetailedType.Items.Add(item);

                    // Recover selected value from settings
                    if (className == currentSelection)
                    {
                        // Keeps the same table across site changes when the table is still listed.
                        drpDetailedType.SelectedItem = item;
                    }
                }

                // Falls back to the first table when there is no earlier match.
                if (drpDetailedType.SelectedIndex < 0)
                {
                    // Select first item
                    drpDetailedType.SelectedIndex = 0;
                }
            }
            else
            {
                // The empty value makes SaveSettings show "There is no custom table, you cannot
                // proceed."
                drpDetailedType.Items.Add(new ListItem("(no custom tables available)", String.Empty));
                // Selecting the placeholder keeps the combo from showing a blank entry.
                drpDetailedType.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Select forms based on given site name
        /// </summary>
        public void LoadBizForms(string siteName)
        {
            // Recover current selection
            string currentSelection = null;
            // Read before the list is cleared so it can be restored after the rebuild.
            if (drpDetailedType.SelectedItem != null)
            {
                // The value is the composite "class ID;form name" string built below.
                currentSelection = ((ListItem)drpDetailedType.SelectedItem).Value;
            }

            // Cleared before the site lookup, so a failed lookup leaves the list empty.
            drpDetailedType.Items.Clear();

            // Prepare query to the forms
            int siteId = 0;
            // Forms are loaded only for a real site, and siteId stays 0 otherwise.
            if (!String.IsNullOrEmpty(siteName))
            {
                // Get site ID
                SiteInfo site = SiteInfo.Provider.Get(siteName);
                // Runs when the named site does not exist any more.
                if (site == null)
                {
                    // Shows the missing site name with MainForm.Text as the caption.
                    MessageBox.Show("Site '" + siteName + "' not found.", MainForm.Text);
                    // Returns with an empty detail list.
                    return;
                }
                // A positive ID is needed before any forms are queried.
                siteId = site.SiteID;
            }

            // Stays null when no site is chosen, and the emptiness check below then takes the
            // placeholder branch.
            DataSet ds = null;
            if (siteId > 0)
            {
                // Loads the forms that belong to this site.
                ds = BizFormInfoProvider.GetBizForms(siteId);
            }

            // With no site, or a site without forms, the placeholder branch runs.
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Add the forms as items
                foreach (DataRow drClassInfo in ds.Tables[0].Rows)
                {
                    // The value packs the form's class ID and code name, for example
                    // "42;ContactUs". SaveSettings splits it on ';', turns 42 into a class name
                    // and stores "ContactUs" as Import.BizFormName.
                    string value = ValidationHelper.GetString(drClassInfo["FormClassID"], String.Empty) + ";" +
                        ValidationHelper.GetString(drClassInfo["FormName"], String.Empty);

                    // Create item
                    ListItem item = new ListItem(ValidationHelper.GetString(drClassInfo["FormDisplayName"], String.Empty), value);
                    // The form display name is what the user sees.
                    drpDetailedType.Items.Add(item);

                    // Recover selected value from settings
                    if (value == currentSelection)
                    {
                        // Compares the whole composite string, so a match needs both the class ID
                        // and the form name to be the same.
                        drpDetailedType.SelectedItem = item;
                    }
                }

                // Falls back to the first form when there is no earlier match.
                if (drpDetailedType.SelectedIndex < 0)
                {
                    // Select first item
                    drpDetailedType.SelectedIndex = 0;
                }
            }
            else
            {
                // The empty value splits into one element in SaveSettings, which triggers "There
                // is no form, you cannot proceed."
                drpDetailedType.Items.Add(new ListItem("(no forms available)", String.Empty));
                // Selecting the placeholder keeps the combo from showing a blank entry.
                drpDetailedType.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Load UI cultures
        /// </summary>
        public void LoadCultures()
        {
            // Recover current selection
            string currentSelection = null;
            // Read before the list is cleared so the culture can be restored after the rebuild.
            if (drpDetailedType.SelectedItem != null)
            {
                // The value is the culture code.
                currentSelection = ((ListItem)drpDetailedType.SelectedItem).Value;
            }

            // Cultures do not depend on the site, so the list is rebuilt the same way for every
            // site.
            drpDetailedType.Items.Clear();

            // Prepare query to the UI cultures
            DataSet ds = CultureInfoProvider.GetUICultures();

            // An empty result gives a placeholder with an empty value.
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Add the cultures as items
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // For example "en-US" or "de-DE". Null becomes an empty string.
                    string code = ValidationHelper.GetString(dr["CultureCode"], String.Empty);

                    // Create item
                    ListItem item = new ListItem(ValidationHelper.GetString(dr["CultureName"], String.Empty), code);
                    // The culture name is shown and the code is stored as the value.
                    drpDetailedType.Items.Add(item);

                    // Recover selected value from settings
                    if (currentSelection == null)
                    {
                        // With no earlier choice, which is the case after a type switch, the first
                        // match of en-us, compared without regard to case, is preselected.
                        if (code.Equals("en-us", StringComparison.OrdinalIgnoreCase))
                        {
                            // Setting the selection here does not stop the loop, so every culture
                            // is still added.
                            drpDetailedType.SelectedItem = item;
                        }
                    }
                    else if (code == currentSelection)
                    {
                        // With an earlier choice only an exact, case-sensitive match restores it,
                        // and en-us is not preferred.
                        drpDetailedType.SelectedItem = item;
                    }

                }

                // Falls back to the first culture when neither en-us nor the earlier code was
                // found.
                if (drpDetailedType.SelectedIndex < 0)
                {
                    // Select first item
                    drpDetailedType.SelectedIndex = 0;
                }
            }
            else
            {
                // The empty value makes SaveSettings show "You need to select the object type to
                // import."
                drpDetailedType.Items.Add(new ListItem("(no UI cultures available)", String.Empty));
                // Selecting the placeholder keeps the combo from showing a blank entry.
                drpDetailedType.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Load the objects
        /// </summary>
        public void LoadObjects(bool forceAllObjects, bool isMetafilesLoad)
        {
            // Recover current selection
            string currentSelection = null;
            // Read before the list is cleared so the object type can be restored after the
            // rebuild.
            if (drpDetailedType.SelectedItem != null)
            {
                // The value is the object type name, or empty for "(select later)".
                currentSelection = ((ListItem)drpDetailedType.SelectedItem).Value;
            }

            // Items are collected in the sorted dictionary below before they are added to the
            // combo.
            drpDetailedType.Items.Clear();

            // Sort the filtered items list
            SortedDictionary<string, string> items = new SortedDictionary<string, string>();

            // The list is picked by priority: the metafile list first, then all types (checked
            // radio button or forced), then M:N relationships, and otherwise the typical types.
            List<string> allowedTypes = new List<string>();
            // isMetafilesLoad overrides the radio buttons, so their state does not matter for
            // metafiles.
            if (isMetafilesLoad)
            {
                // Load metafile object types
                allowedTypes.AddRange(MetafileObjectTypes);
            }
            else if (radAllObjects.Checked || forceAllObjects)
            {
                // Load all object types
                allowedTypes.AddRange(ObjectTypes);
            }
            else if (radMNRelations.Checked)
            {
                // Load just MN relations
                allowedTypes.AddRange(MNRelationships);
            }
            else
            {
                // Load typical types
                allowedTypes.AddRange(SimpleObjectTypes);
            }

            // The UI culture name of the current thread selects the localization files, for
            // example "en-US".
            string culture = Thread.CurrentThread.CurrentUICulture.ToString();
            // The resource files are looked up under the web project path of the current import.
            FileResourceManager resMan = new FileResourceManager(LocalizationHelper.GetResourceFilePaths(culture, Import.WebProjectInfo.WebProjectPath), culture);

            // Type prefix
            foreach (string type in allowedTypes)
            {
                // Builds the localization key, for example "cms.user" becomes
                // "objecttype.cms_user". Both '.' and '#' are replaced with '_'.
                string str = "objecttype." + type.Replace(".", "_").Replace("#", "_");
                // Looks up the display name for this type in the loaded resource files.
                string translation = resMan.GetString(str);
                // A missing translation falls back to showing the key itself, such as
                // "objecttype.cms_user".
                if (String.IsNullOrEmpty(translation))
                {
                    // The dictionary is keyed by type name, so a type listed twice in a setting
                    // appears once.
                    items[type] = str;
                }
                else
                {
                    // The translated text becomes the item's display text.
                    items[type] = translation;
                }
            }

            // The special entry is added before the sorted items so it always comes first, ahead
            // of the sorting done by the dictionary.
            if (isMetafilesLoad)
            {
                // Add special select later item
                ListItem item = new ListItem("(select later)", String.Empty);
                // Its empty value is saved as Import.MetaFileObjectType, and no class name check
                // blocks it.
                drpDetailedType.Items.Add(item);
            }

            // Add the objects as items
            foreach (KeyValuePair<string, string> pair in items)
            {
                // Items come out in the order of the type names, not of the translated display
                // text.
                string className = pair.Key;
                // Every type is kept unless the metafile check below removes it.
                bool canAdd = true;

                // Non-metafile loads add every collected type.
                if (isMetafilesLoad)
                {
                    // Load only metafile available object types
                    ObjectTypeInfo typeInfo = ObjectTypeManager.GetTypeInfo(className, false);
                    // A type with no known type info (null) is kept, and only a type known to have
                    // no metafiles is removed.
                    if ((typeInfo != null) && (!typeInfo.HasMetaFiles))
                    {
                        // The item is skipped, and it cannot become the selection.
                        canAdd = false;
                    }
                }

                // Only kept types are added to the combo.
                if (canAdd)
                {
                    // The display text is the translation or the key, and the value is the type
                    // name.
                    ListItem item = new ListItem(pair.Value, className);
                    // Added one at a time so each can be compared with the previous selection.
                    drpDetailedType.Items.Add(item);

                    // Recover selected value from settings
                    if (className == currentSelection)
                    {
                        // Restores the previous type when it is still in the list after a radio
                        // button switch or a site change.
                        drpDetailedType.SelectedItem = item;
                    }
                }
            }

            // Selects the first item, which is "(select later)" for metafiles, when there is no
            // earlier match.
            if (drpDetailedType.SelectedIndex < 0)
            {
                // Select first item
                drpDetailedType.SelectedIndex = 0;
            }
        }

        #endregion


        #region "AbstractStepControl Members"

        /// <summary>
        /// Step title.
        /// </summary>
        public override string StepTitle
        {
            // The fixed caption for this wizard step.
            get
            {
                // The same text is returned on every read.
                return "Step 2 - Select object type to import";
            }
        }


        /// <summary>
        /// Loads step data.
        /// </summary>
        public override bool LoadStep()
        {
            // Load the dropdown
            if (drpType.Items.Count == 0)
            {
                // The combo is filled only on the first load, so returning to this step keeps the
                // type the user chose. Each value is the lowercase enum name that GetTargetType
                // maps back.
                ToolkitFormHelper.FillCombo(drpType, new[,] {
                    {"Custom table items", TargetTypeEnum.CustomTableItems.ToString().ToLowerInvariant()},
                    {"Form items", TargetTypeEnum.BizFormItems.ToString().ToLowerInvariant()},
                    {"Objects", TargetTypeEnum.Objects.ToString().ToLowerInvariant()},
                    {"Object attachments (metafiles)", TargetTypeEnum.Metafiles.ToString().ToLowerInvariant()},
                    {"Pages", TargetTypeEnum.Documents.ToString().ToLowerInvariant()},
                    {"Attachments", TargetTypeEnum.Attachments.ToString().ToLowerInvariant()},
                    {"Resource strings", TargetTypeEnum.ResourceStrings.ToString().ToLowerInvariant()},
                }, true);
            }

            // Called directly so the sites and the detail list are built for the current type even
            // when no index change event fires.
            drpType_SelectedIndexChanged(null, null);

            // Saved settings are applied only once. Clearing the flag stops later visits from
            // overwriting what the user changed.
            if (LoadFromProfile)
            {
                // Cleared before the values are applied.
                LoadFromProfile = false;

                // If this changes the type selection, the wired handler rebuilds the site and
                // detail lists for the saved type.
                ToolkitFormHelper.SelectValue(drpType, Import.TargetObjectType.ToString().ToLowerInvariant());

                // Select source site
                if (!string.IsNullOrEmpty(Import.TargetSiteName))
                {
                    // If the site selection changes, the site handler reloads the detail list for
                    // that site.
                    ToolkitFormHelper.SelectValue(drpSites, Import.TargetSiteName);
                }

                // Select class name
                if (Import.TargetObjectType != TargetTypeEnum.Metafiles)
                {
                    // No class is restored when the profile has none.
                    if (!String.IsNullOrEmpty(Import.TargetClassName))
                    {
                        // Form items store a composite value and are handled in the else branch.
                        if (Import.TargetObjectType != TargetTypeEnum.BizFormItems)
                        {
                            // The detail list first holds the typical types. If the saved class is
                            // not there, the code widens the list and tries again.
                            if (!ToolkitFormHelper.SelectValue(drpDetailedType, Import.TargetClassName))
                            {
                                // Checking this radio button raises CheckedChanged, which rebuilds
                                // the list with all object types before the next attempt.
                                radAllObjects.Checked = true;
                                // The second attempt runs against the widened list.
                                if (!ToolkitFormHelper.SelectValue(drpDetailedType, Import.TargetClassName))
                                {
                                    // As a last resort the list switches to M:N relationships and
                                    // tries once more. The result of this attempt is not checked.
                                    radMNRelations.Checked = true;
                                    // Final attempt to select the saved class.
                                    ToolkitFormHelper.SelectValue(drpDetailedType, Import.TargetClassName);
                                }
                            }
                        }
                        else
                        {
                            // Form items
                            string value = Import.TargetClassName + ";" + Import.BizFormName;
                            // Tries to select the form item with this composite value.
                            ToolkitFormHelper.SelectValue(drpDetailedType, value);
                        }
                    }
                }
                else
                {
                    // Restores the chosen metafile target type, where an empty value selects
                    // "(select later)".
                    ToolkitFormHelper.SelectValue(drpDetailedType, Import.MetaFileObjectType);
                }

                // Restores options that apply only to some import types.
                switch (Import.TargetObjectType)
                {
                    // Pages: restores the auto-publish and products options.
                    case TargetTypeEnum.Documents:
                        // Restores the auto-publish option from the saved settings.
                        chkAutoPublish.Checked = Import.AutoPublish;
                        // If the checked state changes, its handler reloads the page types with or
                        // without the products filter.
                        chkImportAsProducts.Checked = Import.ImportAsProducts;
                        // Other import types leave these two options unchanged.
                        break;

                    // The site handler does not hide this section, so it is hidden here again for
                    // attachments.
                    case TargetTypeEnum.Attachments:
                        // Attachments need no detail choice.
                        pnlImportAs.Visible = false;
                        // Other import types keep the section visible.
                        break;
                }

                // The three radio buttons share one panel, so checking one unchecks the others,
                // and the order of these lines matters. For example, UpdateIfExists false and
                // SkipIfExists true first checks "insert as new" and then lets the last line move
                // the check to "skip".
                radInsertAsNew.Checked = !Import.UpdateIfExists;
                // Setting Checked to false does not check any other button.
                radUpdateIfExists.Checked = Import.UpdateIfExists;
                // Runs last, so a true value here wins over the insert-as-new default.
                radSkipIfExists.Checked = Import.SkipIfExists;
            }

            // The step always reports success, even when a saved value could not be selected.
            return true;
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public override bool SaveSettings()
        {
            // The lowercase enum name from the type combo is mapped back to TargetTypeEnum.
            TargetTypeEnum targetType = ImportToolkitHelper.GetTargetType(((ListItem)drpType.SelectedItem).Value);
            // Stays empty for form items when no detail item is selected.
            string className = string.Empty;

            // Metafile objects
            if (targetType == TargetTypeEnum.Metafiles)
            {
                // Metafiles always import into the metafile class. The chosen type only names the
                // object they are attached to.
                className = "cms.metafile";
                // An empty value means "(select later)" and is accepted.
                Import.MetaFileObjectType = ((ListItem)drpDetailedType.SelectedItem).Value;
            }
            else if (targetType == TargetTypeEnum.Attachments)
            {
                // Attachments import into the attachment class, and the hidden detail list is
                // ignored.
                className = "cms.attachment";
            }

            else if (targetType == TargetTypeEnum.BizFormItems)
            {
                // With no selected item this branch does nothing, and saving goes on with an empty
                // class name.
                if (drpDetailedType.SelectedItem != null)
                {
                    // Splits the "class ID;form name" value that LoadBizForms built.
                    var values = ((ListItem)drpDetailedType.SelectedItem).Value.Split(';');

                    // A placeholder value "" splits into a single element and skips this block.
                    if (values.Length == 2)
                    {
                        // Set class name and form ID
                        className = DataClassInfoProvider.GetClassName(ValidationHelper.GetInteger(values[0], 0));
                        // Stored right away. The check below reads it back.
                        Import.BizFormName = values[1];
                    }

                    // Rejects the placeholder, because it does not give two parts, and also a
                    // composite value with an empty form name.
                    if ((values.Length != 2) || string.IsNullOrEmpty(Import.BizFormName))
                    {
                        // The step stays on screen, because false is returned before any setting
                        // is saved.
                        MessageBox.Show("There is no form, you cannot proceed.", MainForm.Text);
                        // Nothing from this step is written to Import.
                        return false;
                    }
                }
            }
            else
            {
                // Regular objects
                className = ((ListItem)drpDetailedType.SelectedItem).Value;
                // Placeholder items such as "(no page types available)" carry empty values and are
                // rejected here.
                if (String.IsNullOrEmpty(className))
                {
                    // Custom table imports get their own message, and every other type gets the
                    // generic one.
                    MessageBox.Show(
                        targetType == TargetTypeEnum.CustomTableItems ? "There is no custom table, you cannot proceed." : "You need to select the object type to import.",
                        MainForm.Text);
                    // Nothing from this step is written to Import.
                    return false;
                }
            }

            // Save the settings
            Import.AutoPublish = chkAutoPublish.Checked;
            // The remaining settings are written only after all validation has passed.
            Import.TargetObjectType = targetType;
            // An empty string means the global entry or a placeholder was selected.
            Import.TargetSiteName = ((ListItem)drpSites.SelectedItem).Value;
            // The class name worked out above for the chosen import type.
            Import.TargetClassName = className;
            // Only the update and skip options are stored. "Insert as new" is the case where both
            // are false.
            Import.UpdateIfExists = radUpdateIfExists.Checked;
            // Only one of the three radio buttons can be checked, so both stored flags are never
            // true at once from this step.
            Import.SkipIfExists = radSkipIfExists.Checked;

            // Stores options that apply only to some import types.
            switch (Import.TargetObjectType)
            {
                // Pages
                case TargetTypeEnum.Documents:
                    // Saved only for pages, so the stored value from the previous run stays
                    // unchanged for other types.
                    Import.ImportAsProducts = chkImportAsProducts.Checked;
                    // Other types leave ImportAsProducts as it was.
                    break;
            }

            // The settings are stored and the wizard may move on.
            return true;
        }
        
        #endregion        


        #region Events

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the button losing the check and
        /// the one gaining it. Each raise rebuilds the detail list through the site handler, which
        /// picks the list from the radio state.
        /// </summary>
        private void radSimpleObjects_CheckedChanged(object sender, EventArgs e)
        {
            // Reuses the site handler, which calls LoadObjects for the Objects import type.
            drpSites_SelectedIndexChanged(sender, e);
        }


        /// <summary>
        /// Also used by LoadStep, where checking this button widens the list before the saved class
        /// is looked up again.
        /// </summary>
        private void radAllObjects_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the detail list with all object types.
            drpSites_SelectedIndexChanged(sender, e);
        }


        /// <summary>
        /// The last fallback that LoadStep uses when restoring a saved class.
        /// </summary>
        private void radMNRelations_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the detail list with the M:N relationship types.
            drpSites_SelectedIndexChanged(sender, e);
        }


        #endregion

        /// <summary>
        /// Toggling the products option reloads the page types, so the ClassIsProduct filter in
        /// LoadDocTypes applies at once.
        /// </summary>
        private void chkImportAsProducts_CheckedChanged(object sender, EventArgs e)
        {
            // Runs the site handler, which reloads the page types with or without the filter.
            drpSites_SelectedIndexChanged(sender, e);
        }
    }
}
