/*
 * Builds the role-management control's layout and responds to its role list, search box and radio
 * buttons. InitializeComponent creates a header bar with the user-type and assign radios. Below
 * it, a fixed-width left pane lists role names above a search box, and a right pane holds
 * permission group boxes over a button footer. Picking Client or Dealer clears the form, fetches
 * that type's role-to-permission map through _main._httpCalls, caches it and lists its keys.
 * Selecting an entry then looks the name up in the cached map for the checked type and ticks the
 * matching boxes.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Obbetro.UserControls
{
    public partial class ctlManageRoles : UserControl
    {
        #region Controls

        private Nevron.UI.WinForm.Controls.NUIPanel pnlHeader;
        /// <summary>
        /// Holds the assign-mode Dealer and Client radios in a container separate from the header's
        /// three radios, so the two sets are checked independently. It is hidden until Assign Role
        /// is ticked.
        /// </summary>
        private Panel pnlAssignUser;
        private Nevron.UI.WinForm.Controls.NRadioButton rdoAssignDealer;
        private Nevron.UI.WinForm.Controls.NRadioButton rdoAssignClient;
        /// <summary>
        /// Whichever of these two is checked decides which cached map
        /// lBoxRoles_SelectedIndexChanged reads.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NRadioButton rdoUserClient;
        private Nevron.UI.WinForm.Controls.NRadioButton rdoUserDealer;
        private Nevron.UI.WinForm.Controls.NRadioButton rdoAssignToUser;
        private Label lblSelectUserType;
        private Label lblDpHoldings;
        /// <summary>
        /// Panel1 holds the role list and is fixed at 292 pixels wide with an immovable splitter;
        /// Panel2 holds the permission pane.
        /// </summary>
        private SplitContainer splitContainer1;
        private Panel pnlFooterRoles;
        private Nevron.UI.WinForm.Controls.NTextBox txtSearchRole;
        private Nevron.UI.WinForm.Controls.NButton btnSearchRole;
        /// <summary>
        /// Each entry's ToString is used as the key into the cached permission map of the checked
        /// user type.
        /// </summary>
        private ListBox lBoxRoles;
        private Panel pnlHeaderRoles;
        private Label lblRoles;
        private Panel pnlRolePermissions;
        /// <summary>
        /// Contains the login and role combos used for assigning a role; hidden until assign mode.
        /// </summary>
        private GroupBox gBoxAssignUser;
        private ComboBox cboClientDealerRole;
        private ComboBox cboClientDealerId;
        private Label lblClientDealerId;
        private Label lblClientDealerRole;
        private Panel pnlPermissionSelectedRoles;
        private Label lblHeaderRolePermissions;
        private GroupBox gBoxBackoffice;
        private Nevron.UI.WinForm.Controls.NCheckBox chkUploadPositions;
        private Nevron.UI.WinForm.Controls.NCheckBox chkUploadTrades;
        private GroupBox gBoxRoles;
        private Nevron.UI.WinForm.Controls.NCheckBox chkRemoveRole;
        private Nevron.UI.WinForm.Controls.NCheckBox chkEditRole;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewRole;
        private Nevron.UI.WinForm.Controls.NCheckBox chkAddRole;
        private GroupBox gBoxAdminRights;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxAssignClient;
        private Nevron.UI.WinForm.Controls.NCheckBox chkRemoveClient;
        private Nevron.UI.WinForm.Controls.NCheckBox chkAddClient;
        private Nevron.UI.WinForm.Controls.NCheckBox chkEditClient;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewClient;
        private Nevron.UI.WinForm.Controls.NCheckBox chkRemoveDealer;
        private Nevron.UI.WinForm.Controls.NCheckBox chkEditDealer;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewDealer;
        private Nevron.UI.WinForm.Controls.NCheckBox chkAddDealer;
        private GroupBox gBoxRms;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxResetSurveillance;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxFetchSurveillance;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxCreateSurveillance;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxAssignTemplate;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxCreateTemplate;
        private Nevron.UI.WinForm.Controls.NCheckBox chkRemoveClientLimit;
        private Nevron.UI.WinForm.Controls.NCheckBox chkEditClientLimit;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewClientLimit;
        private Nevron.UI.WinForm.Controls.NCheckBox chkSetClientLimit;
        private Nevron.UI.WinForm.Controls.NCheckBox chkReduceMargin;
        private Nevron.UI.WinForm.Controls.NCheckBox chkAddAdhocMargin;
        private GroupBox gBoxPositionAndHoldings;
        private Nevron.UI.WinForm.Controls.NCheckBox chkDayWisePositions;
        private Nevron.UI.WinForm.Controls.NCheckBox chkNetWisePositions;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewHoldings;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewCashPosition;
        private GroupBox gBoxOrderAndTrades;
        private Nevron.UI.WinForm.Controls.NCheckBox chkbxAllowProOrders;
        private Nevron.UI.WinForm.Controls.NCheckBox chkOrderViewTrades;
        private Nevron.UI.WinForm.Controls.NCheckBox chkCancelOrders;
        private Nevron.UI.WinForm.Controls.NCheckBox chkModifyOrders;
        private Nevron.UI.WinForm.Controls.NCheckBox chkPlaceOrders;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewCompleteOrders;
        private Nevron.UI.WinForm.Controls.NCheckBox chkViewPendingOrders;
        private GroupBox gBoxAccountSettings;
        private Nevron.UI.WinForm.Controls.NCheckBox chkResetTxnPwd;
        private Nevron.UI.WinForm.Controls.NCheckBox chkResetTwoFa;
        private Nevron.UI.WinForm.Controls.NCheckBox chkResetLoginPwd;
        private GroupBox gBoxDetails;
        /// <summary>
        /// The four value labels in Details start empty and are blanked again by OnResetControls.
        /// </summary>
        private Label lblRoleNameValue;
        private Label lblInsertedAtValue;
        private Label lblUpdatedAtValue;
        private Label lblRoleIdValue;
        private Label lblRoleId;
        private Label lblRoleName;
        private Label lblUpdatedAt;
        private Label lblInsertedAt;
        private Nevron.UI.WinForm.Controls.NUIPanel pnlFooter;
        /// <summary>
        /// Shares x 1140 in the footer with btnAddRole. Assign mode shows this one and hides
        /// btnAddRole, so only one occupies the spot.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NButton btnAssignRole;
        private Nevron.UI.WinForm.Controls.NButton btnPreviousResetPermissions;
        private Nevron.UI.WinForm.Controls.NButton btnDefaultResetPermissions;
        private Nevron.UI.WinForm.Controls.NButton btnAddRole;
        private Nevron.UI.WinForm.Controls.NButton btnUpdatePermissions;
        private Nevron.UI.WinForm.Controls.NButton btnKskAdd;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Creates every control and suspends layout on each container while children, docking and
        /// handlers are set, then resumes it. The control adds splitContainer1 before pnlHeader,
        /// and WinForms docks the later-added control first. So the header takes the top 56 pixels
        /// and the split container fills the remaining 968. The wired handlers cover role
        /// selection, the search Enter key and button, all five radios, both combos' KeyPress and
        /// four footer buttons.
        /// </summary>
        private void InitializeComponent()
        {
            pnlHeader = new Nevron.UI.WinForm.Controls.NUIPanel();
            pnlAssignUser = new Panel();
            rdoAssignDealer = new Nevron.UI.WinForm.Controls.NRadioButton();
            rdoAssignClient = new Nevron.UI.WinForm.Controls.NRadioButton();
            rdoUserClient = new Nevron.UI.WinForm.Controls.NRadioButton();
            rdoUserDealer = new Nevron.UI.WinForm.Controls.NRadioButton();
            rdoAssignToUser = new Nevron.UI.WinForm.Controls.NRadioButton();
            lblSelectUserType = new Label();
            lblDpHoldings = new Label();
            splitContainer1 = new SplitContainer();
            pnlFooterRoles = new Panel();
            txtSearchRole = new Nevron.UI.WinForm.Controls.NTextBox();
            btnSearchRole = new Nevron.UI.WinForm.Controls.NButton();
            lBoxRoles = new ListBox();
            pnlHeaderRoles = new Panel();
            lblRoles = new Label();
            pnlRolePermissions = new Panel();
            gBoxAssignUser = new GroupBox();
            cboClientDealerRole = new ComboBox();
            cboClientDealerId = new ComboBox();
            lblClientDealerId = new Label();
            lblClientDealerRole = new Label();
            pnlPermissionSelectedRoles = new Panel();
            lblHeaderRolePermissions = new Label();
            gBoxBackoffice = new GroupBox();
            chkUploadPositions = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkUploadTrades = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxRoles = new GroupBox();
            chkRemoveRole = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkEditRole = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewRole = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkAddRole = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxAdminRights = new GroupBox();
            chkbxAssignClient = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkRemoveClient = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkAddClient = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkEditClient = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewClient = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkRemoveDealer = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkEditDealer = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewDealer = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkAddDealer = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxRms = new GroupBox();
            chkbxResetSurveillance = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkbxFetchSurveillance = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkbxCreateSurveillance = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkbxAssignTemplate = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkbxCreateTemplate = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkRemoveClientLimit = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkEditClientLimit = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewClientLimit = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkSetClientLimit = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkReduceMargin = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkAddAdhocMargin = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxPositionAndHoldings = new GroupBox();
            chkDayWisePositions = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkNetWisePositions = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewHoldings = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewCashPosition = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxOrderAndTrades = new GroupBox();
            chkbxAllowProOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkOrderViewTrades = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkCancelOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkModifyOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkPlaceOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewCompleteOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkViewPendingOrders = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxAccountSettings = new GroupBox();
            chkResetTxnPwd = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkResetTwoFa = new Nevron.UI.WinForm.Controls.NCheckBox();
            chkResetLoginPwd = new Nevron.UI.WinForm.Controls.NCheckBox();
            gBoxDetails = new GroupBox();
            lblRoleNameValue = new Label();
            lblInsertedAtValue = new Label();
            lblUpdatedAtValue = new Label();
            lblRoleIdValue = new Label();
            lblRoleId = new Label();
            lblRoleName = new Label();
            lblUpdatedAt = new Label();
            lblInsertedAt = new Label();
            pnlFooter = new Nevron.UI.WinForm.Controls.NUIPanel();
            btnAssignRole = new Nevron.UI.WinForm.Controls.NButton();
            btnPreviousResetPermissions = new Nevron.UI.WinForm.Controls.NButton();
            btnDefaultResetPermissions = new Nevron.UI.WinForm.Controls.NButton();
            btnAddRole = new Nevron.UI.WinForm.Controls.NButton();
            btnUpdatePermissions = new Nevron.UI.WinForm.Controls.NButton();
            btnKskAdd = new Nevron.UI.WinForm.Controls.NButton();
            pnlHeader.SuspendLayout();
            pnlAssignUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            pnlFooterRoles.SuspendLayout();
            pnlHeaderRoles.SuspendLayout();
            pnlRolePermissions.SuspendLayout();
            gBoxAssignUser.SuspendLayout();
            pnlPermissionSelectedRoles.SuspendLayout();
            gBoxBackoffice.SuspendLayout();
            gBoxRoles.SuspendLayout();
            gBoxAdminRights.SuspendLayout();
            gBoxRms.SuspendLayout();
            gBoxPositionAndHoldings.SuspendLayout();
            gBoxOrderAndTrades.SuspendLayout();
            gBoxAccountSettings.SuspendLayout();
            gBoxDetails.SuspendLayout();
            pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // pnlHeader
            pnlHeader.Controls.Add(pnlAssignUser);
            pnlHeader.Controls.Add(rdoUserClient);
            pnlHeader.Controls.Add(rdoUserDealer);
            pnlHeader.Controls.Add(rdoAssignToUser);
            pnlHeader.Controls.Add(lblSelectUserType);
            pnlHeader.Controls.Add(lblDpHoldings);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            pnlHeader.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            pnlHeader.ForeColor = SystemColors.Control;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            ApplyDarkPalette(pnlHeader.Palette);
            pnlHeader.Size = new Size(1554, 56);
            pnlHeader.TabIndex = 15;
            // pnlAssignUser
            pnlAssignUser.BackColor = Color.FromArgb(68, 68, 68);
            pnlAssignUser.Controls.Add(rdoAssignDealer);
            pnlAssignUser.Controls.Add(rdoAssignClient);
            pnlAssignUser.Location = new Point(441, 16);
            pnlAssignUser.Name = "pnlAssignUser";
            pnlAssignUser.Size = new Size(130, 24);
            pnlAssignUser.TabIndex = 77;
            pnlAssignUser.Visible = false;
            // rdoAssignDealer
            rdoAssignDealer.AutoSize = true;
            rdoAssignDealer.ButtonProperties.BorderOffset = 2;
            rdoAssignDealer.Location = new Point(1, 1);
            rdoAssignDealer.Name = "rdoAssignDealer";
            ApplyDarkPalette(rdoAssignDealer.Palette);
            rdoAssignDealer.Size = new Size(64, 21);
            rdoAssignDealer.TabIndex = 79;
            rdoAssignDealer.Text = "Dealer";
            rdoAssignDealer.TransparentBackground = true;
            rdoAssignDealer.UseVisualStyleBackColor = false;
            rdoAssignDealer.CheckedChanged += new EventHandler(rdoAssignDealer_CheckedChanged);
            // rdoAssignClient
            rdoAssignClient.AutoSize = true;
            rdoAssignClient.ButtonProperties.BorderOffset = 2;
            rdoAssignClient.Location = new Point(70, 1);
            rdoAssignClient.Name = "rdoAssignClient";
            ApplyDarkPalette(rdoAssignClient.Palette);
            rdoAssignClient.Size = new Size(58, 21);
            rdoAssignClient.TabIndex = 78;
            rdoAssignClient.Text = "Client";
            rdoAssignClient.TransparentBackground = true;
            rdoAssignClient.UseVisualStyleBackColor = false;
            rdoAssignClient.CheckedChanged += new EventHandler(rdoAssignClient_CheckedChanged);
            // rdoUserClient
            rdoUserClient.AutoSize = true;
            rdoUserClient.ButtonProperties.BorderOffset = 2;
            rdoUserClient.Location = new Point(119, 17);
            rdoUserClient.Name = "rdoUserClient";
            ApplyDarkPalette(rdoUserClient.Palette);
            rdoUserClient.Size = new Size(58, 21);
            rdoUserClient.TabIndex = 76;
            rdoUserClient.Text = "Client";
            rdoUserClient.TransparentBackground = true;
            rdoUserClient.UseVisualStyleBackColor = false;
            rdoUserClient.CheckedChanged += new EventHandler(rdoUserClient_CheckedChanged);
            // rdoUserDealer
            rdoUserDealer.AutoSize = true;
            rdoUserDealer.ButtonProperties.BorderOffset = 2;
            rdoUserDealer.Location = new Point(184, 17);
            rdoUserDealer.Name = "rdoUserDealer";
            ApplyDarkPalette(rdoUserDealer.Palette);
            rdoUserDealer.Size = new Size(64, 21);
            rdoUserDealer.TabIndex = 75;
            rdoUserDealer.Text = "Dealer";
            rdoUserDealer.TransparentBackground = true;
            rdoUserDealer.UseVisualStyleBackColor = false;
            rdoUserDealer.CheckedChanged += new EventHandler(rdoUserDealer_CheckedChanged);
            // rdoAssignToUser
            rdoAssignToUser.AutoSize = true;
            rdoAssignToUser.ButtonProperties.BorderOffset = 2;
            rdoAssignToUser.Location = new Point(337, 17);
            rdoAssignToUser.Name = "rdoAssignToUser";
            ApplyDarkPalette(rdoAssignToUser.Palette);
            rdoAssignToUser.Size = new Size(90, 21);
            rdoAssignToUser.TabIndex = 74;
            rdoAssignToUser.Text = "Assign Role";
            rdoAssignToUser.TransparentBackground = true;
            rdoAssignToUser.UseVisualStyleBackColor = false;
            rdoAssignToUser.CheckedChanged += new EventHandler(rdoAssignToUser_CheckedChanged);
            // lblSelectUserType
            lblSelectUserType.AutoSize = true;
            lblSelectUserType.BackColor = Color.FromArgb(68, 68, 68);
            lblSelectUserType.FlatStyle = FlatStyle.Flat;
            lblSelectUserType.Location = new Point(10, 18);
            lblSelectUserType.Name = "lblSelectUserType";
            lblSelectUserType.Size = new Size(102, 17);
            lblSelectUserType.TabIndex = 73;
            lblSelectUserType.Text = "Select User Type";
            // lblDpHoldings
            lblDpHoldings.AutoSize = true;
            lblDpHoldings.BackColor = Color.FromArgb(68, 68, 68);
            lblDpHoldings.Location = new Point(391, 15);
            lblDpHoldings.Name = "lblDpHoldings";
            lblDpHoldings.Size = new Size(0, 17);
            lblDpHoldings.TabIndex = 71;
            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(0, 56);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(pnlFooterRoles);
            splitContainer1.Panel1.Controls.Add(lBoxRoles);
            splitContainer1.Panel1.Controls.Add(pnlHeaderRoles);
            splitContainer1.Panel2.Controls.Add(pnlRolePermissions);
            splitContainer1.Size = new Size(1554, 968);
            splitContainer1.SplitterDistance = 292;
            splitContainer1.TabIndex = 16;
            // pnlFooterRoles
            pnlFooterRoles.BackColor = Color.FromArgb(68, 68, 68);
            pnlFooterRoles.Controls.Add(txtSearchRole);
            pnlFooterRoles.Controls.Add(btnSearchRole);
            pnlFooterRoles.Dock = DockStyle.Bottom;
            pnlFooterRoles.Location = new Point(0, 944);
            pnlFooterRoles.Name = "pnlFooterRoles";
            pnlFooterRoles.Size = new Size(292, 24);
            pnlFooterRoles.TabIndex = 25;
            // txtSearchRole
            txtSearchRole.Border.Style = Nevron.UI.BorderStyle3D.SunkenOuter;
            txtSearchRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            txtSearchRole.Location = new Point(1, 0);
            txtSearchRole.Name = "txtSearchRole";
            ApplyDarkPalette(txtSearchRole.Palette);
            txtSearchRole.Size = new Size(203, 24);
            txtSearchRole.TabIndex = 75;
            txtSearchRole.KeyPress += new KeyPressEventHandler(txtSearchRole_KeyPress);
            // btnSearchRole
            btnSearchRole.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSearchRole.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnSearchRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnSearchRole.Location = new Point(205, 0);
            btnSearchRole.Name = "btnSearchRole";
            ApplyDarkPalette(btnSearchRole.Palette);
            btnSearchRole.Size = new Size(86, 25);
            btnSearchRole.TabIndex = 74;
            btnSearchRole.Text = "Search Role";
            btnSearchRole.UseVisualStyleBackColor = false;
            btnSearchRole.Click += new EventHandler(btnSearchRole_Click);
            // lBoxRoles
            lBoxRoles.BackColor = Color.FromArgb(68, 68, 68);
            lBoxRoles.BorderStyle = BorderStyle.None;
            lBoxRoles.Dock = DockStyle.Fill;
            lBoxRoles.ForeColor = SystemColors.Window;
            lBoxRoles.FormattingEnabled = true;
            lBoxRoles.ItemHeight = 17;
            lBoxRoles.Location = new Point(0, 24);
            lBoxRoles.Name = "lBoxRoles";
            lBoxRoles.ScrollAlwaysVisible = true;
            lBoxRoles.Size = new Size(292, 944);
            lBoxRoles.TabIndex = 24;
            lBoxRoles.SelectedIndexChanged += new EventHandler(lBoxRoles_SelectedIndexChanged);
            // pnlHeaderRoles
            pnlHeaderRoles.BackColor = Color.FromArgb(68, 68, 68);
            pnlHeaderRoles.Controls.Add(lblRoles);
            pnlHeaderRoles.Dock = DockStyle.Top;
            pnlHeaderRoles.Location = new Point(0, 0);
            pnlHeaderRoles.Name = "pnlHeaderRoles";
            pnlHeaderRoles.Size = new Size(292, 24);
            pnlHeaderRoles.TabIndex = 2;
            // lblRoles
            lblRoles.AutoSize = true;
            lblRoles.Font = new Font("Open Sans", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblRoles.ForeColor = SystemColors.Window;
            lblRoles.Location = new Point(112, 3);
            lblRoles.Name = "lblRoles";
            lblRoles.Size = new Size(40, 17);
            lblRoles.TabIndex = 0;
            lblRoles.Text = "Roles";
            // pnlRolePermissions
            pnlRolePermissions.AutoScroll = true;
            pnlRolePermissions.AutoSize = true;
            pnlRolePermissions.BackColor = Color.FromArgb(68, 68, 68);
            pnlRolePermissions.Controls.Add(gBoxAssignUser);
            pnlRolePermissions.Controls.Add(pnlPermissionSelectedRoles);
            pnlRolePermissions.Controls.Add(gBoxBackoffice);
            pnlRolePermissions.Controls.Add(gBoxRoles);
            pnlRolePermissions.Controls.Add(gBoxAdminRights);
            pnlRolePermissions.Controls.Add(gBoxRms);
            pnlRolePermissions.Controls.Add(gBoxPositionAndHoldings);
            pnlRolePermissions.Controls.Add(gBoxOrderAndTrades);
            pnlRolePermissions.Controls.Add(gBoxAccountSettings);
            pnlRolePermissions.Controls.Add(gBoxDetails);
            pnlRolePermissions.Controls.Add(pnlFooter);
            pnlRolePermissions.Dock = DockStyle.Fill;
            pnlRolePermissions.Location = new Point(0, 0);
            pnlRolePermissions.Name = "pnlRolePermissions";
            pnlRolePermissions.Size = new Size(1258, 968);
            pnlRolePermissions.TabIndex = 0;
            // gBoxAssignUser
            gBoxAssignUser.Controls.Add(cboClientDealerRole);
            gBoxAssignUser.Controls.Add(cboClientDealerId);
            gBoxAssignUser.Controls.Add(lblClientDealerId);
            gBoxAssignUser.Controls.Add(lblClientDealerRole);
            gBoxAssignUser.FlatStyle = FlatStyle.Flat;
            gBoxAssignUser.ForeColor = SystemColors.WindowText;
            gBoxAssignUser.Location = new Point(29, 797);
            gBoxAssignUser.Name = "gBoxAssignUser";
            gBoxAssignUser.Size = new Size(572, 129);
            gBoxAssignUser.TabIndex = 37;
            gBoxAssignUser.TabStop = false;
            gBoxAssignUser.Visible = false;
            // cboClientDealerRole
            cboClientDealerRole.BackColor = SystemColors.Window;
            cboClientDealerRole.FlatStyle = FlatStyle.Flat;
            cboClientDealerRole.FormattingEnabled = true;
            cboClientDealerRole.Location = new Point(317, 15);
            cboClientDealerRole.Name = "cboClientDealerRole";
            cboClientDealerRole.Size = new Size(200, 25);
            cboClientDealerRole.TabIndex = 80;
            cboClientDealerRole.KeyPress += new KeyPressEventHandler(cboSearch_KeyPress);
            // cboClientDealerId
            cboClientDealerId.FlatStyle = FlatStyle.Flat;
            cboClientDealerId.FormattingEnabled = true;
            cboClientDealerId.Location = new Point(61, 15);
            cboClientDealerId.Name = "cboClientDealerId";
            cboClientDealerId.Size = new Size(200, 25);
            cboClientDealerId.TabIndex = 79;
            cboClientDealerId.KeyPress += new KeyPressEventHandler(cboSearch_KeyPress);
            // lblClientDealerId
            lblClientDealerId.AutoSize = true;
            lblClientDealerId.BackColor = Color.FromArgb(68, 68, 68);
            lblClientDealerId.FlatStyle = FlatStyle.Flat;
            lblClientDealerId.ForeColor = SystemColors.Window;
            lblClientDealerId.Location = new Point(6, 19);
            lblClientDealerId.Name = "lblClientDealerId";
            lblClientDealerId.Size = new Size(48, 17);
            lblClientDealerId.TabIndex = 76;
            lblClientDealerId.Text = "LoginId";
            // lblClientDealerRole
            lblClientDealerRole.AutoSize = true;
            lblClientDealerRole.BackColor = Color.FromArgb(68, 68, 68);
            lblClientDealerRole.FlatStyle = FlatStyle.Flat;
            lblClientDealerRole.ForeColor = SystemColors.Window;
            lblClientDealerRole.Location = new Point(279, 19);
            lblClientDealerRole.Name = "lblClientDealerRole";
            lblClientDealerRole.Size = new Size(32, 17);
            lblClientDealerRole.TabIndex = 75;
            lblClientDealerRole.Text = "Role";
            // pnlPermissionSelectedRoles
            pnlPermissionSelectedRoles.BackColor = Color.FromArgb(68, 68, 68);
            pnlPermissionSelectedRoles.Controls.Add(lblHeaderRolePermissions);
            pnlPermissionSelectedRoles.Dock = DockStyle.Top;
            pnlPermissionSelectedRoles.Location = new Point(0, 0);
            pnlPermissionSelectedRoles.Name = "pnlPermissionSelectedRoles";
            pnlPermissionSelectedRoles.Size = new Size(1258, 24);
            pnlPermissionSelectedRoles.TabIndex = 37;
            // lblHeaderRolePermissions
            lblHeaderRolePermissions.AutoSize = true;
            lblHeaderRolePermissions.Font = new Font("Open Sans", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblHeaderRolePermissions.ForeColor = SystemColors.Window;
            lblHeaderRolePermissions.Location = new Point(1, 3);
            lblHeaderRolePermissions.Name = "lblHeaderRolePermissions";
            lblHeaderRolePermissions.Size = new Size(207, 17);
            lblHeaderRolePermissions.TabIndex = 0;
            lblHeaderRolePermissions.Text = "Permissions for the Selected Role";
            // gBoxBackoffice
            gBoxBackoffice.Controls.Add(chkUploadPositions);
            gBoxBackoffice.Controls.Add(chkUploadTrades);
            gBoxBackoffice.FlatStyle = FlatStyle.Flat;
            gBoxBackoffice.ForeColor = SystemColors.Window;
            gBoxBackoffice.Location = new Point(318, 580);
            gBoxBackoffice.Name = "gBoxBackoffice";
            gBoxBackoffice.Size = new Size(283, 162);
            gBoxBackoffice.TabIndex = 30;
            gBoxBackoffice.TabStop = false;
            gBoxBackoffice.Text = "BackOffice";
            // chkUploadPositions
            chkUploadPositions.AutoSize = true;
            chkUploadPositions.ButtonProperties.BorderOffset = 2;
            chkUploadPositions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkUploadPositions.Location = new Point(11, 42);
            chkUploadPositions.Name = "chkUploadPositions";
            ApplyDarkPalette(chkUploadPositions.Palette);
            chkUploadPositions.Size = new Size(120, 21);
            chkUploadPositions.TabIndex = 10;
            chkUploadPositions.Text = "Upload Positions";
            chkUploadPositions.TransparentBackground = true;
            chkUploadPositions.UseVisualStyleBackColor = false;
            // chkUploadTrades
            chkUploadTrades.AutoSize = true;
            chkUploadTrades.ButtonProperties.BorderOffset = 2;
            chkUploadTrades.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkUploadTrades.Location = new Point(11, 20);
            chkUploadTrades.Name = "chkUploadTrades";
            ApplyDarkPalette(chkUploadTrades.Palette);
            chkUploadTrades.Size = new Size(109, 21);
            chkUploadTrades.TabIndex = 9;
            chkUploadTrades.Text = "Upload Trades";
            chkUploadTrades.TransparentBackground = true;
            chkUploadTrades.UseVisualStyleBackColor = false;
            // gBoxRoles
            gBoxRoles.Controls.Add(chkRemoveRole);
            gBoxRoles.Controls.Add(chkEditRole);
            gBoxRoles.Controls.Add(chkViewRole);
            gBoxRoles.Controls.Add(chkAddRole);
            gBoxRoles.FlatStyle = FlatStyle.Flat;
            gBoxRoles.ForeColor = SystemColors.Window;
            gBoxRoles.Location = new Point(318, 412);
            gBoxRoles.Name = "gBoxRoles";
            gBoxRoles.Size = new Size(283, 162);
            gBoxRoles.TabIndex = 31;
            gBoxRoles.TabStop = false;
            gBoxRoles.Text = "Roles";
            // chkRemoveRole
            chkRemoveRole.AutoSize = true;
            chkRemoveRole.ButtonProperties.BorderOffset = 2;
            chkRemoveRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkRemoveRole.Location = new Point(11, 96);
            chkRemoveRole.Name = "chkRemoveRole";
            ApplyDarkPalette(chkRemoveRole.Palette);
            chkRemoveRole.Size = new Size(99, 21);
            chkRemoveRole.TabIndex = 15;
            chkRemoveRole.Text = "Remove Role";
            chkRemoveRole.TransparentBackground = true;
            chkRemoveRole.UseVisualStyleBackColor = false;
            // chkEditRole
            chkEditRole.AutoSize = true;
            chkEditRole.ButtonProperties.BorderOffset = 2;
            chkEditRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkEditRole.Location = new Point(11, 73);
            chkEditRole.Name = "chkEditRole";
            ApplyDarkPalette(chkEditRole.Palette);
            chkEditRole.Size = new Size(75, 21);
            chkEditRole.TabIndex = 14;
            chkEditRole.Text = "Edit Role";
            chkEditRole.TransparentBackground = true;
            chkEditRole.UseVisualStyleBackColor = false;
            // chkViewRole
            chkViewRole.AutoSize = true;
            chkViewRole.ButtonProperties.BorderOffset = 2;
            chkViewRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewRole.Location = new Point(11, 52);
            chkViewRole.Name = "chkViewRole";
            ApplyDarkPalette(chkViewRole.Palette);
            chkViewRole.Size = new Size(80, 21);
            chkViewRole.TabIndex = 13;
            chkViewRole.Text = "View Role";
            chkViewRole.TransparentBackground = true;
            chkViewRole.UseVisualStyleBackColor = false;
            // chkAddRole
            chkAddRole.AutoSize = true;
            chkAddRole.ButtonProperties.BorderOffset = 2;
            chkAddRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkAddRole.Location = new Point(11, 31);
            chkAddRole.Name = "chkAddRole";
            ApplyDarkPalette(chkAddRole.Palette);
            chkAddRole.Size = new Size(76, 21);
            chkAddRole.TabIndex = 12;
            chkAddRole.Text = "Add Role";
            chkAddRole.TransparentBackground = true;
            chkAddRole.UseVisualStyleBackColor = false;
            // gBoxAdminRights
            gBoxAdminRights.Controls.Add(chkbxAssignClient);
            gBoxAdminRights.Controls.Add(chkRemoveClient);
            gBoxAdminRights.Controls.Add(chkAddClient);
            gBoxAdminRights.Controls.Add(chkEditClient);
            gBoxAdminRights.Controls.Add(chkViewClient);
            gBoxAdminRights.Controls.Add(chkRemoveDealer);
            gBoxAdminRights.Controls.Add(chkEditDealer);
            gBoxAdminRights.Controls.Add(chkViewDealer);
            gBoxAdminRights.Controls.Add(chkAddDealer);
            gBoxAdminRights.FlatStyle = FlatStyle.Flat;
            gBoxAdminRights.ForeColor = SystemColors.Window;
            gBoxAdminRights.Location = new Point(29, 412);
            gBoxAdminRights.Name = "gBoxAdminRights";
            gBoxAdminRights.Size = new Size(283, 162);
            gBoxAdminRights.TabIndex = 32;
            gBoxAdminRights.TabStop = false;
            gBoxAdminRights.Text = "Admin Rights";
            // chkbxAssignClient
            chkbxAssignClient.AutoSize = true;
            chkbxAssignClient.ButtonProperties.BorderOffset = 2;
            chkbxAssignClient.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxAssignClient.Location = new Point(9, 118);
            chkbxAssignClient.Name = "chkbxAssignClient";
            ApplyDarkPalette(chkbxAssignClient.Palette);
            chkbxAssignClient.Size = new Size(99, 21);
            chkbxAssignClient.TabIndex = 26;
            chkbxAssignClient.Text = "Assign Client";
            chkbxAssignClient.TransparentBackground = true;
            chkbxAssignClient.UseVisualStyleBackColor = false;
            // chkRemoveClient
            chkRemoveClient.AutoSize = true;
            chkRemoveClient.ButtonProperties.BorderOffset = 2;
            chkRemoveClient.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkRemoveClient.Location = new Point(9, 96);
            chkRemoveClient.Name = "chkRemoveClient";
            ApplyDarkPalette(chkRemoveClient.Palette);
            chkRemoveClient.Size = new Size(107, 21);
            chkRemoveClient.TabIndex = 25;
            chkRemoveClient.Text = "Remove Client";
            chkRemoveClient.TransparentBackground = true;
            chkRemoveClient.UseVisualStyleBackColor = false;
            // chkAddClient
            chkAddClient.AutoSize = true;
            chkAddClient.ButtonProperties.BorderOffset = 2;
            chkAddClient.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkAddClient.Location = new Point(9, 30);
            chkAddClient.Name = "chkAddClient";
            ApplyDarkPalette(chkAddClient.Palette);
            chkAddClient.Size = new Size(84, 21);
            chkAddClient.TabIndex = 24;
            chkAddClient.Text = "Add Client";
            chkAddClient.TransparentBackground = true;
            chkAddClient.UseVisualStyleBackColor = false;
            // chkEditClient
            chkEditClient.AutoSize = true;
            chkEditClient.ButtonProperties.BorderOffset = 2;
            chkEditClient.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkEditClient.Location = new Point(9, 73);
            chkEditClient.Name = "chkEditClient";
            ApplyDarkPalette(chkEditClient.Palette);
            chkEditClient.Size = new Size(83, 21);
            chkEditClient.TabIndex = 23;
            chkEditClient.Text = "Edit Client";
            chkEditClient.TransparentBackground = true;
            chkEditClient.UseVisualStyleBackColor = false;
            // chkViewClient
            chkViewClient.AutoSize = true;
            chkViewClient.ButtonProperties.BorderOffset = 2;
            chkViewClient.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewClient.Location = new Point(9, 52);
            chkViewClient.Name = "chkViewClient";
            ApplyDarkPalette(chkViewClient.Palette);
            chkViewClient.Size = new Size(88, 21);
            chkViewClient.TabIndex = 22;
            chkViewClient.Text = "View Client";
            chkViewClient.TransparentBackground = true;
            chkViewClient.UseVisualStyleBackColor = false;
            // chkRemoveDealer
            chkRemoveDealer.AutoSize = true;
            chkRemoveDealer.ButtonProperties.BorderOffset = 2;
            chkRemoveDealer.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkRemoveDealer.Location = new Point(142, 96);
            chkRemoveDealer.Name = "chkRemoveDealer";
            ApplyDarkPalette(chkRemoveDealer.Palette);
            chkRemoveDealer.Size = new Size(113, 21);
            chkRemoveDealer.TabIndex = 21;
            chkRemoveDealer.Text = "Remove Dealer";
            chkRemoveDealer.TransparentBackground = true;
            chkRemoveDealer.UseVisualStyleBackColor = false;
            // chkEditDealer
            chkEditDealer.AutoSize = true;
            chkEditDealer.ButtonProperties.BorderOffset = 2;
            chkEditDealer.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkEditDealer.Location = new Point(142, 73);
            chkEditDealer.Name = "chkEditDealer";
            ApplyDarkPalette(chkEditDealer.Palette);
            chkEditDealer.Size = new Size(89, 21);
            chkEditDealer.TabIndex = 20;
            chkEditDealer.Text = "Edit Dealer";
            chkEditDealer.TransparentBackground = true;
            chkEditDealer.UseVisualStyleBackColor = false;
            // chkViewDealer
            chkViewDealer.AutoSize = true;
            chkViewDealer.ButtonProperties.BorderOffset = 2;
            chkViewDealer.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewDealer.Location = new Point(142, 52);
            chkViewDealer.Name = "chkViewDealer";
            ApplyDarkPalette(chkViewDealer.Palette);
            chkViewDealer.Size = new Size(94, 21);
            chkViewDealer.TabIndex = 19;
            chkViewDealer.Text = "View Dealer";
            chkViewDealer.TransparentBackground = true;
            chkViewDealer.UseVisualStyleBackColor = false;
            // chkAddDealer
            chkAddDealer.AutoSize = true;
            chkAddDealer.ButtonProperties.BorderOffset = 2;
            chkAddDealer.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkAddDealer.Location = new Point(142, 30);
            chkAddDealer.Name = "chkAddDealer";
            ApplyDarkPalette(chkAddDealer.Palette);
            chkAddDealer.Size = new Size(90, 21);
            chkAddDealer.TabIndex = 18;
            chkAddDealer.Text = "Add Dealer";
            chkAddDealer.TransparentBackground = true;
            chkAddDealer.UseVisualStyleBackColor = false;
            // gBoxRms
            gBoxRms.Controls.Add(chkbxResetSurveillance);
            gBoxRms.Controls.Add(chkbxFetchSurveillance);
            gBoxRms.Controls.Add(chkbxCreateSurveillance);
            gBoxRms.Controls.Add(chkbxAssignTemplate);
            gBoxRms.Controls.Add(chkbxCreateTemplate);
            gBoxRms.Controls.Add(chkRemoveClientLimit);
            gBoxRms.Controls.Add(chkEditClientLimit);
            gBoxRms.Controls.Add(chkViewClientLimit);
            gBoxRms.Controls.Add(chkSetClientLimit);
            gBoxRms.Controls.Add(chkReduceMargin);
            gBoxRms.Controls.Add(chkAddAdhocMargin);
            gBoxRms.FlatStyle = FlatStyle.Flat;
            gBoxRms.ForeColor = SystemColors.Window;
            gBoxRms.Location = new Point(29, 580);
            gBoxRms.Name = "gBoxRms";
            gBoxRms.Size = new Size(283, 162);
            gBoxRms.TabIndex = 33;
            gBoxRms.TabStop = false;
            gBoxRms.Text = "RMS";
            // chkbxResetSurveillance
            chkbxResetSurveillance.AutoSize = true;
            chkbxResetSurveillance.ButtonProperties.BorderOffset = 2;
            chkbxResetSurveillance.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxResetSurveillance.Location = new Point(9, 130);
            chkbxResetSurveillance.Name = "chkbxResetSurveillance";
            ApplyDarkPalette(chkbxResetSurveillance.Palette);
            chkbxResetSurveillance.Size = new Size(129, 21);
            chkbxResetSurveillance.TabIndex = 28;
            chkbxResetSurveillance.Text = "Reset Surveillance";
            chkbxResetSurveillance.TransparentBackground = true;
            chkbxResetSurveillance.UseVisualStyleBackColor = false;
            // chkbxFetchSurveillance
            chkbxFetchSurveillance.AutoSize = true;
            chkbxFetchSurveillance.ButtonProperties.BorderOffset = 2;
            chkbxFetchSurveillance.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxFetchSurveillance.Location = new Point(142, 108);
            chkbxFetchSurveillance.Name = "chkbxFetchSurveillance";
            ApplyDarkPalette(chkbxFetchSurveillance.Palette);
            chkbxFetchSurveillance.Size = new Size(128, 21);
            chkbxFetchSurveillance.TabIndex = 27;
            chkbxFetchSurveillance.Text = "Fetch Surveillance";
            chkbxFetchSurveillance.TransparentBackground = true;
            chkbxFetchSurveillance.UseVisualStyleBackColor = false;
            // chkbxCreateSurveillance
            chkbxCreateSurveillance.AutoSize = true;
            chkbxCreateSurveillance.ButtonProperties.BorderOffset = 2;
            chkbxCreateSurveillance.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxCreateSurveillance.Location = new Point(9, 108);
            chkbxCreateSurveillance.Name = "chkbxCreateSurveillance";
            ApplyDarkPalette(chkbxCreateSurveillance.Palette);
            chkbxCreateSurveillance.Size = new Size(136, 21);
            chkbxCreateSurveillance.TabIndex = 26;
            chkbxCreateSurveillance.Text = "Create Surveillance";
            chkbxCreateSurveillance.TransparentBackground = true;
            chkbxCreateSurveillance.UseVisualStyleBackColor = false;
            // chkbxAssignTemplate
            chkbxAssignTemplate.AutoSize = true;
            chkbxAssignTemplate.ButtonProperties.BorderOffset = 2;
            chkbxAssignTemplate.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxAssignTemplate.Location = new Point(142, 20);
            chkbxAssignTemplate.Name = "chkbxAssignTemplate";
            ApplyDarkPalette(chkbxAssignTemplate.Palette);
            chkbxAssignTemplate.Size = new Size(120, 21);
            chkbxAssignTemplate.TabIndex = 25;
            chkbxAssignTemplate.Text = "Assign Template";
            chkbxAssignTemplate.TransparentBackground = true;
            chkbxAssignTemplate.UseVisualStyleBackColor = false;
            // chkbxCreateTemplate
            chkbxCreateTemplate.AutoSize = true;
            chkbxCreateTemplate.ButtonProperties.BorderOffset = 2;
            chkbxCreateTemplate.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxCreateTemplate.Location = new Point(9, 20);
            chkbxCreateTemplate.Name = "chkbxCreateTemplate";
            ApplyDarkPalette(chkbxCreateTemplate.Palette);
            chkbxCreateTemplate.Size = new Size(121, 21);
            chkbxCreateTemplate.TabIndex = 24;
            chkbxCreateTemplate.Text = "Create Template";
            chkbxCreateTemplate.TransparentBackground = true;
            chkbxCreateTemplate.UseVisualStyleBackColor = false;
            // chkRemoveClientLimit
            chkRemoveClientLimit.AutoSize = true;
            chkRemoveClientLimit.ButtonProperties.BorderOffset = 2;
            chkRemoveClientLimit.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkRemoveClientLimit.Location = new Point(142, 64);
            chkRemoveClientLimit.Name = "chkRemoveClientLimit";
            ApplyDarkPalette(chkRemoveClientLimit.Palette);
            chkRemoveClientLimit.Size = new Size(137, 21);
            chkRemoveClientLimit.TabIndex = 23;
            chkRemoveClientLimit.Text = "Remove Client Limit";
            chkRemoveClientLimit.TransparentBackground = true;
            chkRemoveClientLimit.UseVisualStyleBackColor = false;
            // chkEditClientLimit
            chkEditClientLimit.AutoSize = true;
            chkEditClientLimit.ButtonProperties.BorderOffset = 2;
            chkEditClientLimit.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkEditClientLimit.Location = new Point(9, 64);
            chkEditClientLimit.Name = "chkEditClientLimit";
            ApplyDarkPalette(chkEditClientLimit.Palette);
            chkEditClientLimit.Size = new Size(113, 21);
            chkEditClientLimit.TabIndex = 22;
            chkEditClientLimit.Text = "Edit Client Limit";
            chkEditClientLimit.TransparentBackground = true;
            chkEditClientLimit.UseVisualStyleBackColor = false;
            // chkViewClientLimit
            chkViewClientLimit.AutoSize = true;
            chkViewClientLimit.ButtonProperties.BorderOffset = 2;
            chkViewClientLimit.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewClientLimit.Location = new Point(9, 42);
            chkViewClientLimit.Name = "chkViewClientLimit";
            ApplyDarkPalette(chkViewClientLimit.Palette);
            chkViewClientLimit.Size = new Size(118, 21);
            chkViewClientLimit.TabIndex = 21;
            chkViewClientLimit.Text = "View Client Limit";
            chkViewClientLimit.TransparentBackground = true;
            chkViewClientLimit.UseVisualStyleBackColor = false;
            // chkSetClientLimit
            chkSetClientLimit.AutoSize = true;
            chkSetClientLimit.ButtonProperties.BorderOffset = 2;
            chkSetClientLimit.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkSetClientLimit.Location = new Point(142, 42);
            chkSetClientLimit.Name = "chkSetClientLimit";
            ApplyDarkPalette(chkSetClientLimit.Palette);
            chkSetClientLimit.Size = new Size(110, 21);
            chkSetClientLimit.TabIndex = 20;
            chkSetClientLimit.Text = "Set Client Limit";
            chkSetClientLimit.TransparentBackground = true;
            chkSetClientLimit.UseVisualStyleBackColor = false;
            // chkReduceMargin
            chkReduceMargin.AutoSize = true;
            chkReduceMargin.ButtonProperties.BorderOffset = 2;
            chkReduceMargin.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkReduceMargin.Location = new Point(142, 86);
            chkReduceMargin.Name = "chkReduceMargin";
            ApplyDarkPalette(chkReduceMargin.Palette);
            chkReduceMargin.Size = new Size(111, 21);
            chkReduceMargin.TabIndex = 19;
            chkReduceMargin.Text = "Reduce Margin";
            chkReduceMargin.TransparentBackground = true;
            chkReduceMargin.UseVisualStyleBackColor = false;
            // chkAddAdhocMargin
            chkAddAdhocMargin.AutoSize = true;
            chkAddAdhocMargin.ButtonProperties.BorderOffset = 2;
            chkAddAdhocMargin.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkAddAdhocMargin.Location = new Point(9, 86);
            chkAddAdhocMargin.Name = "chkAddAdhocMargin";
            ApplyDarkPalette(chkAddAdhocMargin.Palette);
            chkAddAdhocMargin.Size = new Size(130, 21);
            chkAddAdhocMargin.TabIndex = 18;
            chkAddAdhocMargin.Text = "Add Adhoc Margin";
            chkAddAdhocMargin.TransparentBackground = true;
            chkAddAdhocMargin.UseVisualStyleBackColor = false;
            // gBoxPositionAndHoldings
            gBoxPositionAndHoldings.Controls.Add(chkDayWisePositions);
            gBoxPositionAndHoldings.Controls.Add(chkNetWisePositions);
            gBoxPositionAndHoldings.Controls.Add(chkViewHoldings);
            gBoxPositionAndHoldings.Controls.Add(chkViewCashPosition);
            gBoxPositionAndHoldings.FlatStyle = FlatStyle.Flat;
            gBoxPositionAndHoldings.ForeColor = SystemColors.Window;
            gBoxPositionAndHoldings.Location = new Point(318, 39);
            gBoxPositionAndHoldings.Name = "gBoxPositionAndHoldings";
            gBoxPositionAndHoldings.Size = new Size(283, 162);
            gBoxPositionAndHoldings.TabIndex = 34;
            gBoxPositionAndHoldings.TabStop = false;
            gBoxPositionAndHoldings.Text = "Positions/Holdings";
            // chkDayWisePositions
            chkDayWisePositions.AutoSize = true;
            chkDayWisePositions.ButtonProperties.BorderOffset = 2;
            chkDayWisePositions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkDayWisePositions.Location = new Point(10, 31);
            chkDayWisePositions.Name = "chkDayWisePositions";
            ApplyDarkPalette(chkDayWisePositions.Palette);
            chkDayWisePositions.Size = new Size(103, 21);
            chkDayWisePositions.TabIndex = 11;
            chkDayWisePositions.Text = "View Daywise";
            chkDayWisePositions.TransparentBackground = true;
            chkDayWisePositions.UseVisualStyleBackColor = false;
            // chkNetWisePositions
            chkNetWisePositions.AutoSize = true;
            chkNetWisePositions.ButtonProperties.BorderOffset = 2;
            chkNetWisePositions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkNetWisePositions.Location = new Point(10, 52);
            chkNetWisePositions.Name = "chkNetWisePositions";
            ApplyDarkPalette(chkNetWisePositions.Palette);
            chkNetWisePositions.Size = new Size(101, 21);
            chkNetWisePositions.TabIndex = 10;
            chkNetWisePositions.Text = "View Netwise";
            chkNetWisePositions.TransparentBackground = true;
            chkNetWisePositions.UseVisualStyleBackColor = false;
            // chkViewHoldings
            chkViewHoldings.AutoSize = true;
            chkViewHoldings.ButtonProperties.BorderOffset = 2;
            chkViewHoldings.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewHoldings.Location = new Point(10, 73);
            chkViewHoldings.Name = "chkViewHoldings";
            ApplyDarkPalette(chkViewHoldings.Palette);
            chkViewHoldings.Size = new Size(105, 21);
            chkViewHoldings.TabIndex = 9;
            chkViewHoldings.Text = "View Holdings";
            chkViewHoldings.TransparentBackground = true;
            chkViewHoldings.UseVisualStyleBackColor = false;
            // chkViewCashPosition
            chkViewCashPosition.AutoSize = true;
            chkViewCashPosition.ButtonProperties.BorderOffset = 2;
            chkViewCashPosition.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewCashPosition.Location = new Point(10, 96);
            chkViewCashPosition.Name = "chkViewCashPosition";
            ApplyDarkPalette(chkViewCashPosition.Palette);
            chkViewCashPosition.Size = new Size(131, 21);
            chkViewCashPosition.TabIndex = 8;
            chkViewCashPosition.Text = "View Cash Position";
            chkViewCashPosition.TransparentBackground = true;
            chkViewCashPosition.UseVisualStyleBackColor = false;
            // gBoxOrderAndTrades
            gBoxOrderAndTrades.Controls.Add(chkbxAllowProOrders);
            gBoxOrderAndTrades.Controls.Add(chkOrderViewTrades);
            gBoxOrderAndTrades.Controls.Add(chkCancelOrders);
            gBoxOrderAndTrades.Controls.Add(chkModifyOrders);
            gBoxOrderAndTrades.Controls.Add(chkPlaceOrders);
            gBoxOrderAndTrades.Controls.Add(chkViewCompleteOrders);
            gBoxOrderAndTrades.Controls.Add(chkViewPendingOrders);
            gBoxOrderAndTrades.FlatStyle = FlatStyle.Flat;
            gBoxOrderAndTrades.ForeColor = SystemColors.Window;
            gBoxOrderAndTrades.Location = new Point(318, 207);
            gBoxOrderAndTrades.Name = "gBoxOrderAndTrades";
            gBoxOrderAndTrades.Size = new Size(283, 162);
            gBoxOrderAndTrades.TabIndex = 35;
            gBoxOrderAndTrades.TabStop = false;
            gBoxOrderAndTrades.Text = "Orders/Trades";
            // chkbxAllowProOrders
            chkbxAllowProOrders.AutoSize = true;
            chkbxAllowProOrders.ButtonProperties.BorderOffset = 2;
            chkbxAllowProOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkbxAllowProOrders.Location = new Point(10, 108);
            chkbxAllowProOrders.Name = "chkbxAllowProOrders";
            ApplyDarkPalette(chkbxAllowProOrders.Palette);
            chkbxAllowProOrders.Size = new Size(121, 21);
            chkbxAllowProOrders.TabIndex = 18;
            chkbxAllowProOrders.Text = "Allow Pro Orders";
            chkbxAllowProOrders.TransparentBackground = true;
            chkbxAllowProOrders.UseVisualStyleBackColor = false;
            // chkOrderViewTrades
            chkOrderViewTrades.AutoSize = true;
            chkOrderViewTrades.ButtonProperties.BorderOffset = 2;
            chkOrderViewTrades.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkOrderViewTrades.Location = new Point(10, 64);
            chkOrderViewTrades.Name = "chkOrderViewTrades";
            ApplyDarkPalette(chkOrderViewTrades.Palette);
            chkOrderViewTrades.Size = new Size(95, 21);
            chkOrderViewTrades.TabIndex = 17;
            chkOrderViewTrades.Text = "View Trades";
            chkOrderViewTrades.TransparentBackground = true;
            chkOrderViewTrades.UseVisualStyleBackColor = false;
            // chkCancelOrders
            chkCancelOrders.AutoSize = true;
            chkCancelOrders.ButtonProperties.BorderOffset = 2;
            chkCancelOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkCancelOrders.Location = new Point(10, 42);
            chkCancelOrders.Name = "chkCancelOrders";
            ApplyDarkPalette(chkCancelOrders.Palette);
            chkCancelOrders.Size = new Size(107, 21);
            chkCancelOrders.TabIndex = 16;
            chkCancelOrders.Text = "Cancel Orders";
            chkCancelOrders.TransparentBackground = true;
            chkCancelOrders.UseVisualStyleBackColor = false;
            // chkModifyOrders
            chkModifyOrders.AutoSize = true;
            chkModifyOrders.ButtonProperties.BorderOffset = 2;
            chkModifyOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkModifyOrders.Location = new Point(115, 20);
            chkModifyOrders.Name = "chkModifyOrders";
            ApplyDarkPalette(chkModifyOrders.Palette);
            chkModifyOrders.Size = new Size(107, 21);
            chkModifyOrders.TabIndex = 15;
            chkModifyOrders.Text = "Modify Orders";
            chkModifyOrders.TransparentBackground = true;
            chkModifyOrders.UseVisualStyleBackColor = false;
            // chkPlaceOrders
            chkPlaceOrders.AutoSize = true;
            chkPlaceOrders.ButtonProperties.BorderOffset = 2;
            chkPlaceOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkPlaceOrders.Location = new Point(10, 20);
            chkPlaceOrders.Name = "chkPlaceOrders";
            ApplyDarkPalette(chkPlaceOrders.Palette);
            chkPlaceOrders.Size = new Size(99, 21);
            chkPlaceOrders.TabIndex = 14;
            chkPlaceOrders.Text = "Place Orders";
            chkPlaceOrders.TransparentBackground = true;
            chkPlaceOrders.UseVisualStyleBackColor = false;
            // chkViewCompleteOrders
            chkViewCompleteOrders.AutoSize = true;
            chkViewCompleteOrders.ButtonProperties.BorderOffset = 2;
            chkViewCompleteOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewCompleteOrders.Location = new Point(10, 86);
            chkViewCompleteOrders.Name = "chkViewCompleteOrders";
            ApplyDarkPalette(chkViewCompleteOrders.Palette);
            chkViewCompleteOrders.Size = new Size(159, 21);
            chkViewCompleteOrders.TabIndex = 13;
            chkViewCompleteOrders.Text = "View Completed Orders";
            chkViewCompleteOrders.TransparentBackground = true;
            chkViewCompleteOrders.UseVisualStyleBackColor = false;
            // chkViewPendingOrders
            chkViewPendingOrders.AutoSize = true;
            chkViewPendingOrders.ButtonProperties.BorderOffset = 2;
            chkViewPendingOrders.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkViewPendingOrders.Location = new Point(115, 42);
            chkViewPendingOrders.Name = "chkViewPendingOrders";
            ApplyDarkPalette(chkViewPendingOrders.Palette);
            chkViewPendingOrders.Size = new Size(143, 21);
            chkViewPendingOrders.TabIndex = 12;
            chkViewPendingOrders.Text = "View Pending Orders";
            chkViewPendingOrders.TransparentBackground = true;
            chkViewPendingOrders.UseVisualStyleBackColor = false;
            // gBoxAccountSettings
            gBoxAccountSettings.Controls.Add(chkResetTxnPwd);
            gBoxAccountSettings.Controls.Add(chkResetTwoFa);
            gBoxAccountSettings.Controls.Add(chkResetLoginPwd);
            gBoxAccountSettings.FlatStyle = FlatStyle.Flat;
            gBoxAccountSettings.ForeColor = SystemColors.Window;
            gBoxAccountSettings.Location = new Point(29, 207);
            gBoxAccountSettings.Name = "gBoxAccountSettings";
            gBoxAccountSettings.Size = new Size(283, 162);
            gBoxAccountSettings.TabIndex = 36;
            gBoxAccountSettings.TabStop = false;
            gBoxAccountSettings.Text = "Account Settings";
            // chkResetTxnPwd
            chkResetTxnPwd.AutoSize = true;
            chkResetTxnPwd.ButtonProperties.BorderOffset = 2;
            chkResetTxnPwd.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkResetTxnPwd.Location = new Point(10, 64);
            chkResetTxnPwd.Name = "chkResetTxnPwd";
            ApplyDarkPalette(chkResetTxnPwd.Palette);
            chkResetTxnPwd.Size = new Size(184, 21);
            chkResetTxnPwd.TabIndex = 9;
            chkResetTxnPwd.Text = "Reset Transaction Password";
            chkResetTxnPwd.TransparentBackground = true;
            chkResetTxnPwd.UseVisualStyleBackColor = false;
            // chkResetTwoFa
            chkResetTwoFa.AutoSize = true;
            chkResetTwoFa.ButtonProperties.BorderOffset = 2;
            chkResetTwoFa.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkResetTwoFa.Location = new Point(10, 42);
            chkResetTwoFa.Name = "chkResetTwoFa";
            ApplyDarkPalette(chkResetTwoFa.Palette);
            chkResetTwoFa.Size = new Size(101, 21);
            chkResetTwoFa.TabIndex = 8;
            chkResetTwoFa.Text = "Reset Two FA";
            chkResetTwoFa.TransparentBackground = true;
            chkResetTwoFa.UseVisualStyleBackColor = false;
            // chkResetLoginPwd
            chkResetLoginPwd.AutoSize = true;
            chkResetLoginPwd.ButtonProperties.BorderOffset = 2;
            chkResetLoginPwd.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            chkResetLoginPwd.Location = new Point(10, 20);
            chkResetLoginPwd.Name = "chkResetLoginPwd";
            ApplyDarkPalette(chkResetLoginPwd.Palette);
            chkResetLoginPwd.Size = new Size(148, 21);
            chkResetLoginPwd.TabIndex = 7;
            chkResetLoginPwd.Text = "Reset Login Password";
            chkResetLoginPwd.TransparentBackground = true;
            chkResetLoginPwd.UseVisualStyleBackColor = false;
            // gBoxDetails
            gBoxDetails.Controls.Add(lblRoleNameValue);
            gBoxDetails.Controls.Add(lblInsertedAtValue);
            gBoxDetails.Controls.Add(lblUpdatedAtValue);
            gBoxDetails.Controls.Add(lblRoleIdValue);
            gBoxDetails.Controls.Add(lblRoleId);
            gBoxDetails.Controls.Add(lblRoleName);
            gBoxDetails.Controls.Add(lblUpdatedAt);
            gBoxDetails.Controls.Add(lblInsertedAt);
            gBoxDetails.FlatStyle = FlatStyle.Flat;
            gBoxDetails.ForeColor = SystemColors.Window;
            gBoxDetails.Location = new Point(29, 39);
            gBoxDetails.Name = "gBoxDetails";
            gBoxDetails.Size = new Size(283, 162);
            gBoxDetails.TabIndex = 29;
            gBoxDetails.TabStop = false;
            gBoxDetails.Text = "Details";
            // lblRoleNameValue
            lblRoleNameValue.AutoSize = true;
            lblRoleNameValue.BackColor = Color.FromArgb(68, 68, 68);
            lblRoleNameValue.FlatStyle = FlatStyle.Flat;
            lblRoleNameValue.Location = new Point(96, 60);
            lblRoleNameValue.Name = "lblRoleNameValue";
            lblRoleNameValue.Size = new Size(0, 17);
            lblRoleNameValue.TabIndex = 81;
            // lblInsertedAtValue
            lblInsertedAtValue.AutoSize = true;
            lblInsertedAtValue.BackColor = Color.FromArgb(68, 68, 68);
            lblInsertedAtValue.FlatStyle = FlatStyle.Flat;
            lblInsertedAtValue.Location = new Point(96, 123);
            lblInsertedAtValue.Name = "lblInsertedAtValue";
            lblInsertedAtValue.Size = new Size(0, 17);
            lblInsertedAtValue.TabIndex = 80;
            // lblUpdatedAtValue
            lblUpdatedAtValue.AutoSize = true;
            lblUpdatedAtValue.BackColor = Color.FromArgb(68, 68, 68);
            lblUpdatedAtValue.FlatStyle = FlatStyle.Flat;
            lblUpdatedAtValue.Location = new Point(96, 91);
            lblUpdatedAtValue.Name = "lblUpdatedAtValue";
            lblUpdatedAtValue.Size = new Size(0, 17);
            lblUpdatedAtValue.TabIndex = 79;
            // lblRoleIdValue
            lblRoleIdValue.AutoSize = true;
            lblRoleIdValue.BackColor = Color.FromArgb(68, 68, 68);
            lblRoleIdValue.FlatStyle = FlatStyle.Flat;
            lblRoleIdValue.Location = new Point(96, 31);
            lblRoleIdValue.Name = "lblRoleIdValue";
            lblRoleIdValue.Size = new Size(0, 17);
            lblRoleIdValue.TabIndex = 78;
            // lblRoleId
            lblRoleId.AutoSize = true;
            lblRoleId.BackColor = Color.FromArgb(68, 68, 68);
            lblRoleId.FlatStyle = FlatStyle.Flat;
            lblRoleId.Location = new Point(10, 28);
            lblRoleId.Name = "lblRoleId";
            lblRoleId.Size = new Size(45, 17);
            lblRoleId.TabIndex = 77;
            lblRoleId.Text = "Role Id";
            // lblRoleName
            lblRoleName.AutoSize = true;
            lblRoleName.BackColor = Color.FromArgb(68, 68, 68);
            lblRoleName.FlatStyle = FlatStyle.Flat;
            lblRoleName.Location = new Point(10, 60);
            lblRoleName.Name = "lblRoleName";
            lblRoleName.Size = new Size(69, 17);
            lblRoleName.TabIndex = 76;
            lblRoleName.Text = "Role Name";
            // lblUpdatedAt
            lblUpdatedAt.AutoSize = true;
            lblUpdatedAt.BackColor = Color.FromArgb(68, 68, 68);
            lblUpdatedAt.FlatStyle = FlatStyle.Flat;
            lblUpdatedAt.Location = new Point(10, 91);
            lblUpdatedAt.Name = "lblUpdatedAt";
            lblUpdatedAt.Size = new Size(71, 17);
            lblUpdatedAt.TabIndex = 75;
            lblUpdatedAt.Text = "Updated At";
            // lblInsertedAt
            lblInsertedAt.AutoSize = true;
            lblInsertedAt.BackColor = Color.FromArgb(68, 68, 68);
            lblInsertedAt.FlatStyle = FlatStyle.Flat;
            lblInsertedAt.Location = new Point(10, 122);
            lblInsertedAt.Name = "lblInsertedAt";
            lblInsertedAt.Size = new Size(69, 17);
            lblInsertedAt.TabIndex = 74;
            lblInsertedAt.Text = "Inserted At";
            // pnlFooter
            pnlFooter.Controls.Add(btnAssignRole);
            pnlFooter.Controls.Add(btnPreviousResetPermissions);
            pnlFooter.Controls.Add(btnDefaultResetPermissions);
            pnlFooter.Controls.Add(btnAddRole);
            pnlFooter.Controls.Add(btnUpdatePermissions);
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.FillInfo.FillStyle = Nevron.UI.WinForm.Controls.FillStyle.Gradient;
            pnlFooter.ForeColor = SystemColors.Control;
            pnlFooter.Location = new Point(0, 938);
            pnlFooter.Margin = new Padding(0);
            pnlFooter.Name = "pnlFooter";
            ApplyDarkPalette(pnlFooter.Palette);
            pnlFooter.Size = new Size(1258, 30);
            pnlFooter.TabIndex = 28;
            pnlFooter.Text = "nuiPanel1";
            pnlFooter.VScroll.Visible = false;
            // btnAssignRole
            btnAssignRole.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAssignRole.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnAssignRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnAssignRole.Location = new Point(1140, 2);
            btnAssignRole.Name = "btnAssignRole";
            ApplyDarkPalette(btnAssignRole.Palette);
            btnAssignRole.Size = new Size(111, 25);
            btnAssignRole.TabIndex = 14;
            btnAssignRole.Text = "Assign Role";
            btnAssignRole.UseVisualStyleBackColor = false;
            btnAssignRole.Visible = false;
            btnAssignRole.Click += new EventHandler(btnAssignRole_Click);
            // btnPreviousResetPermissions
            btnPreviousResetPermissions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPreviousResetPermissions.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnPreviousResetPermissions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnPreviousResetPermissions.Location = new Point(728, 2);
            btnPreviousResetPermissions.Name = "btnPreviousResetPermissions";
            ApplyDarkPalette(btnPreviousResetPermissions.Palette);
            btnPreviousResetPermissions.Size = new Size(111, 25);
            btnPreviousResetPermissions.TabIndex = 13;
            btnPreviousResetPermissions.Text = "Reset Previous";
            btnPreviousResetPermissions.UseVisualStyleBackColor = false;
            btnPreviousResetPermissions.Visible = false;
            // btnDefaultResetPermissions
            btnDefaultResetPermissions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDefaultResetPermissions.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnDefaultResetPermissions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnDefaultResetPermissions.Location = new Point(865, 2);
            btnDefaultResetPermissions.Name = "btnDefaultResetPermissions";
            ApplyDarkPalette(btnDefaultResetPermissions.Palette);
            btnDefaultResetPermissions.Size = new Size(111, 25);
            btnDefaultResetPermissions.TabIndex = 12;
            btnDefaultResetPermissions.Text = "Reset Default";
            btnDefaultResetPermissions.UseVisualStyleBackColor = false;
            btnDefaultResetPermissions.Visible = false;
            btnDefaultResetPermissions.Click += new EventHandler(btnResetPermissions_Click);
            // btnAddRole
            btnAddRole.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddRole.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnAddRole.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnAddRole.Location = new Point(1140, 2);
            btnAddRole.Name = "btnAddRole";
            ApplyDarkPalette(btnAddRole.Palette);
            btnAddRole.Size = new Size(111, 25);
            btnAddRole.TabIndex = 11;
            btnAddRole.Text = "Add Role";
            btnAddRole.UseVisualStyleBackColor = false;
            btnAddRole.Click += new EventHandler(btnAddRole_Click);
            // btnUpdatePermissions
            btnUpdatePermissions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUpdatePermissions.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            btnUpdatePermissions.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnUpdatePermissions.Location = new Point(1003, 2);
            btnUpdatePermissions.Name = "btnUpdatePermissions";
            ApplyDarkPalette(btnUpdatePermissions.Palette);
            btnUpdatePermissions.Size = new Size(111, 25);
            btnUpdatePermissions.TabIndex = 9;
            btnUpdatePermissions.Text = "Update Role";
            btnUpdatePermissions.UseVisualStyleBackColor = false;
            btnUpdatePermissions.Click += new EventHandler(btnUpdatePermissions_Click);
            // btnKskAdd
            btnKskAdd.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            btnKskAdd.Location = new Point(54, 71);
            btnKskAdd.Name = "btnKskAdd";
            btnKskAdd.Palette.Border = Color.FromArgb(51, 51, 51);
            btnKskAdd.Size = new Size(56, 23);
            btnKskAdd.TabIndex = 6;
            btnKskAdd.Text = "Add";
            btnKskAdd.UseVisualStyleBackColor = false;
            // ctlManageRoles
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Controls.Add(pnlHeader);
            this.Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "ctlManageRoles";
            this.Size = new Size(1554, 1024);
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlAssignUser.ResumeLayout(false);
            pnlAssignUser.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            pnlFooterRoles.ResumeLayout(false);
            pnlHeaderRoles.ResumeLayout(false);
            pnlHeaderRoles.PerformLayout();
            pnlRolePermissions.ResumeLayout(false);
            gBoxAssignUser.ResumeLayout(false);
            gBoxAssignUser.PerformLayout();
            pnlPermissionSelectedRoles.ResumeLayout(false);
            pnlPermissionSelectedRoles.PerformLayout();
            gBoxBackoffice.ResumeLayout(false);
            gBoxBackoffice.PerformLayout();
            gBoxRoles.ResumeLayout(false);
            gBoxRoles.PerformLayout();
            gBoxAdminRights.ResumeLayout(false);
            gBoxAdminRights.PerformLayout();
            gBoxRms.ResumeLayout(false);
            gBoxRms.PerformLayout();
            gBoxPositionAndHoldings.ResumeLayout(false);
            gBoxPositionAndHoldings.PerformLayout();
            gBoxOrderAndTrades.ResumeLayout(false);
            gBoxOrderAndTrades.PerformLayout();
            gBoxAccountSettings.ResumeLayout(false);
            gBoxAccountSettings.PerformLayout();
            gBoxDetails.ResumeLayout(false);
            gBoxDetails.PerformLayout();
            pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the shared dark grey scheme to a Nevron palette: 204 grey text on 68 grey
        /// controls, with 51 grey borders and windows. These greys match the 68,68,68 BackColor
        /// given to the plain WinForms panels and labels. InitializeComponent calls it for the two
        /// Nevron panels, the search box and button, every radio and checkbox, and the footer
        /// buttons.
        /// </summary>
        private static void ApplyDarkPalette(Nevron.UI.WinForm.Controls.NPalette palette)
        {
            palette.Border = Color.FromArgb(51, 51, 51);
            palette.Caption = Color.FromArgb(11, 11, 11);
            palette.CaptionText = Color.FromArgb(204, 204, 204);
            palette.CheckedDark = Color.FromArgb(80, 80, 80);
            palette.CheckedLight = Color.FromArgb(58, 58, 58);
            palette.Control = Color.FromArgb(68, 68, 68);
            palette.ControlBorder = Color.FromArgb(51, 51, 51);
            palette.ControlDark = Color.FromArgb(34, 34, 34);
            palette.ControlLight = Color.FromArgb(68, 68, 68);
            palette.ControlText = Color.FromArgb(204, 204, 204);
            palette.Highlight = Color.FromArgb(80, 80, 80);
            palette.HighlightDark = Color.FromArgb(68, 68, 68);
            palette.HighlightLight = Color.FromArgb(80, 80, 80);
            palette.HighlightText = Color.FromArgb(255, 255, 255);
            palette.Menu = Color.FromArgb(51, 51, 51);
            palette.MenuText = Color.FromArgb(204, 204, 204);
            palette.PressedDark = Color.FromArgb(123, 123, 123);
            palette.PressedLight = Color.FromArgb(34, 34, 34);
            palette.SelectedBorder = Color.FromArgb(102, 102, 102);
            palette.Window = Color.FromArgb(51, 51, 51);
            palette.WindowText = Color.FromArgb(204, 204, 204);
        }

        /// <summary>
        /// Returns the permission side to a blank state. It clears the search text and Details
        /// values, hides all five footer buttons and the assign group, and unticks every permission
        /// box. Both user-type handlers call it before fetching, so stale role details are gone
        /// even when the fetch returns null.
        /// </summary>
        private void OnResetControls()
        {
            txtSearchRole.Text = string.Empty;
            lblRoleIdValue.Text = string.Empty;
            lblRoleNameValue.Text = string.Empty;
            lblInsertedAtValue.Text = string.Empty;
            lblUpdatedAtValue.Text = string.Empty;
            btnAddRole.Visible = false;
            btnUpdatePermissions.Visible = false;
            btnDefaultResetPermissions.Visible = false;
            btnPreviousResetPermissions.Visible = false;
            ResetPermissions(false);
            gBoxAssignUser.Visible = false;
            btnAssignRole.Visible = false;
        }


        /// <summary>
        /// Unticks all 40 permission checkboxes across the seven permission group boxes; either
        /// value of blnEntireReset leaves every one of them unchecked.
        /// </summary>
        private void ResetPermissions(Boolean blnEntireReset)
        {
            if (blnEntireReset)
            {
                chkAddDealer.Checked = false;
                chkViewDealer.Checked = false;
                chkEditDealer.Checked = false;
                chkRemoveDealer.Checked = false;
                chkAddClient.Checked = false;
                chkViewClient.Checked = false;
                chkEditClient.Checked = false;
                chkRemoveClient.Checked = false;
                chkbxAssignClient.Checked = false;

                chkAddRole.Checked = false;
                chkViewRole.Checked = false;
                chkEditRole.Checked = false;
                chkRemoveRole.Checked = false;

                chkSetClientLimit.Checked = false;
                chkViewClientLimit.Checked = false;
                chkEditClientLimit.Checked = false;
                chkRemoveClientLimit.Checked = false;
                chkAddAdhocMargin.Checked = false;
                chkReduceMargin.Checked = false;

                chkbxCreateTemplate.Checked = false;
                chkbxAssignTemplate.Checked = false;
                chkbxCreateSurveillance.Checked = false;
                chkbxFetchSurveillance.Checked = false;
                chkbxResetSurveillance.Checked = false;

                chkViewCompleteOrders.Checked = false;
                chkViewPendingOrders.Checked = false;
                chkPlaceOrders.Checked = false;
                chkModifyOrders.Checked = false;
                chkCancelOrders.Checked = false;
                chkOrderViewTrades.Checked = false;
                chkbxAllowProOrders.Checked = false;
                chkViewHoldings.Checked = false;
                chkViewCashPosition.Checked = false;
                chkNetWisePositions.Checked = false;
                chkDayWisePositions.Checked = false;

                chkResetLoginPwd.Checked = false;
                chkResetTwoFa.Checked = false;
                chkResetTxnPwd.Checked = false;
                chkUploadTrades.Checked = false;
                chkUploadPositions.Checked = false;
            }
            else
            {
                chkAddDealer.Checked = false;
                chkViewDealer.Checked = false;
                chkEditDealer.Checked = false;
                chkRemoveDealer.Checked = false;
                chkAddClient.Checked = false;
                chkViewClient.Checked = false;
                chkEditClient.Checked = false;
                chkRemoveClient.Checked = false;
                chkbxAssignClient.Checked = false;

                chkAddRole.Checked = false;
                chkViewRole.Checked = false;
                chkEditRole.Checked = false;
                chkRemoveRole.Checked = false;

                chkSetClientLimit.Checked = false;
                chkViewClientLimit.Checked = false;
                chkEditClientLimit.Checked = false;
                chkRemoveClientLimit.Checked = false;
                chkAddAdhocMargin.Checked = false;
                chkReduceMargin.Checked = false;

                chkbxCreateTemplate.Checked = false;
                chkbxAssignTemplate.Checked = false;
                chkbxCreateSurveillance.Checked = false;
                chkbxFetchSurveillance.Checked = false;
                chkbxResetSurveillance.Checked = false;

                chkViewCompleteOrders.Checked = false;
                chkViewPendingOrders.Checked = false;
                chkPlaceOrders.Checked = false;
                chkModifyOrders.Checked = false;
                chkCancelOrders.Checked = false;
                chkOrderViewTrades.Checked = false;
                chkbxAllowProOrders.Checked = false;
                chkViewHoldings.Checked = false;
                chkViewCashPosition.Checked = false;
                chkNetWisePositions.Checked = false;
                chkDayWisePositions.Checked = false;

                chkResetLoginPwd.Checked = false;
                chkResetTwoFa.Checked = false;
                chkResetTxnPwd.Checked = false;
                chkUploadTrades.Checked = false;
                chkUploadPositions.Checked = false;
            }
        }

        /// <summary>
        /// Shows the selected role's details and fills the checkboxes from the cached permission
        /// map of the checked user type.
        /// </summary>
        private void lBoxRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is selected when the list is empty or its selection is cleared; returning
            // here avoids calling ToString on null.
            if (lBoxRoles.SelectedItem == null)
                return;

            string roleName = lBoxRoles.SelectedItem.ToString();
            // The cast reads Checked through the WinForms RadioButton type. If the name is missing
            // from the checked type's map, or neither type is checked, the final return leaves the
            // footer as OnResetControls set it. For example, with Client checked and the name in
            // _clientPermissionsMap, the permissions are kept in _roleClientPermissions and drawn
            // into the boxes.
            if (((RadioButton)rdoUserClient).Checked && _clientPermissionsMap.ContainsKey(roleName))
            {
                _roleClientPermissions = _clientPermissionsMap[roleName];
                FillClientPermissionControls(_roleClientPermissions);
            }
            else if (((RadioButton)rdoUserDealer).Checked && _dealerPermissionsMap.ContainsKey(roleName))
            {
                _roleDealerPermissions = _dealerPermissionsMap[roleName];
                FillDealerPermissionControls(_roleDealerPermissions);
            }
            else
                return;

            // Reached only after a successful lookup. Update Role and Reset Default become
            // visible, Reset Default's caption is rewritten, and Reset Previous is hidden again.
            btnUpdatePermissions.Visible = true;
            btnDefaultResetPermissions.Text = "Reset Default";
            btnDefaultResetPermissions.Visible = true;
            btnPreviousResetPermissions.Visible = false;
        }

        private void txtSearchRole_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Enter arrives as character 13. The search button's handler runs, and marking the
            // event handled keeps the character out of the text box.
            if (ch == (char)13)
            {
                btnSearchRole_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lists the client roles (fetched from the server) and leaves only the client permission
        /// groups editable.
        /// </summary>
        private void rdoUserClient_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when this radio loses its check; the guard lets only the
            // newly checked type reload.
            if (!((RadioButton)rdoUserClient).Checked)
                return;

            OnResetControls();
            // The fetch runs synchronously inside the event handler. On null the handler stops
            // after the reset, keeping whatever map was cached before and not refilling the list.
            var clientRoles = _main._httpCalls.GetClientRolesWithPermissions();
            if (clientRoles == null)
                return;
            _clientPermissionsMap = clientRoles;
            // Client roles get the dealer-only groups disabled before the names are listed; the
            // dealer handler passes true instead.
            SetDealerOnlyPermissionsEnabled(false);
            FillRolesList(_clientPermissionsMap.Keys);
        }

        /// <summary>
        /// Lists the dealer roles (fetched from the server) with every permission group editable.
        /// </summary>
        private void rdoUserDealer_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)rdoUserDealer).Checked)
                return;

            OnResetControls();
            var dealerRoles = _main._httpCalls.GetDealerRolesWithPermissions();
            if (dealerRoles == null)
                return;
            _dealerPermissionsMap = dealerRoles;
            // Dealer roles re-enable the groups that the client handler disabled, so switching
            // type in either direction leaves the correct groups editable.
            SetDealerOnlyPermissionsEnabled(true);
            FillRolesList(_dealerPermissionsMap.Keys);
        }

        private void rdoAssignToUser_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAssignToUser.Checked)
            {
                // Assign mode shows the assign radios, the login/role combos and Assign Role, and
                // hides all four role-editing footer buttons.
                pnlAssignUser.Visible = true;
                gBoxAssignUser.Visible = true;
                btnAssignRole.Visible = true;
                btnAddRole.Visible = false;
                btnUpdatePermissions.Visible = false;
                btnDefaultResetPermissions.Visible = false;
                btnPreviousResetPermissions.Visible = false;
                // Ticking Client raises rdoAssignClient_CheckedChanged, which fills both combos.
                rdoAssignDealer.Checked = false;
                rdoAssignClient.Checked = true;
            }
            else
            {
                // Leaving assign mode hides only the assign controls. The role-editing buttons
                // hidden above come back only when a role is selected again.
                pnlAssignUser.Visible = false;
                gBoxAssignUser.Visible = false;
                btnAssignRole.Visible = false;
            }
        }
    }
}
