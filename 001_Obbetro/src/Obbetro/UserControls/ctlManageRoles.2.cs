#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Phoenix;
using Obbetro.Components;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

#endregion

namespace Obbetro.UserControls
{
    public partial class ctlManageRoles : UserControl
    {
        private DataTable _dtRoles = null;
        private DataTable _dtAdminRoles = null;
        DataTable _dtdataset = new DataTable();
        private Boolean _justIndexChanged = false;

        /// <summary>
        /// dtAdminRoles is kept in a field. The grid-click button is wired to the same handler that
        /// a list selection uses.
        /// </summary>
        public ctlManageRoles(DataTable dtAdminRoles)
        {
            InitializeComponent();
            _dtAdminRoles = dtAdminRoles;
            // Shared style properties are copied before the header gradient is set, so the
            // gradient is not overwritten by the copy.
            ctlMain.gdoCls.copyControlProperties(this);
            pnlHeader.FillInfo.GradientStart = ctlMain.gdoCls._clrPnlHeader;
            this._btnGridClick.Name = "btnGridClick";
            this._btnGridClick.Click += new EventHandler(this.On_GetRolePermissions);
        }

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
        /// This applies the dark theme to a Nevron palette. Every themed control in
        /// InitializeComponent calls it, so a color change here reaches all of them.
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
        /// This loads the non-Admin role ids. The list is only filled when at least one exists, and
        /// the update and reset buttons stay hidden otherwise.
        /// </summary>
        private void ctlManageRoles_Load(object sender, EventArgs e)
        {
            this.Text = "RMS";
            gdoRms gdo = new gdoRms();
            // Only the roleId column is selected, yet later code reads roleName, insertAt and
            // updateAt from _dtRoles. Those lookups rely on the table having those columns.
            _dtRoles = gdo.GetDataTable("SELECT roleId FROM roles WHERE roleName <> 'Admin'");
            if (_dtRoles.Rows.Count > 0)
            {
                OnRefreshRoles();
            }
            else
            {
                btnDefaultResetPermissions.Visible = false;
                btnUpdatePermissions.Visible = false;
            }
            pnlAssignUser.Visible = false;
            // Checking this radio raises its CheckedChanged handler, which sends a 144 request
            // during load.
            rdoUserClient.Checked = true;
            pnlFooterRoles.Visible = true;
            // This runs last so that every label, button and checkbox starts blank, whatever the
            // branches above left visible.
            OnResetControls();
        }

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
        /// This loads the selected role's details and permissions from the server. It needs a
        /// selected list box item that has a matching row in _dtRoles.
        /// </summary>
        private void On_GetRolePermissions(object sender, EventArgs e)
        {
            _justIndexChanged = false;
            ResetPermissions(false);
            btnDefaultResetPermissions.Visible = true;
            btnDefaultResetPermissions.Text = "Reset Default";
            btnUpdatePermissions.Visible = true;
            btnAddRole.Visible = false;
            btnPreviousResetPermissions.Visible = false;
            btnAssignRole.Visible = false;
            gBoxAssignUser.Visible = false;
            // The role is looked up by the list box text, with quotes doubled for the DataTable
            // filter syntax. If no row matches, arrFilteredField[0] throws.
            DataRow[] arrFilteredField = _dtRoles.Select("roleName = '" + lBoxRoles.Text.Replace("'", "''") + "'");
            string strRoleId = arrFilteredField[0]["roleId"].ToString();
            _roleId = Int64.Parse(strRoleId);
            _roleName = lBoxRoles.Items[lBoxRoles.SelectedIndex].ToString();
            lblRoleIdValue.Text = _roleId.ToString();
            lblRoleNameValue.Text = _roleName;
            lblUpdatedAtValue.Text = "";
            lblInsertedAtValue.Text = "";
            // Admin uses request 412, and every other role uses request 406. The two branches
            // differ only in the request type and in whether the update button is shown.
            if (!_roleName.Equals("Admin", StringComparison.OrdinalIgnoreCase))
            {
                btnUpdatePermissions.Visible = true;
                gdoRms gdoRmss = new gdoRms();
                gdoRmss.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_406_GetRolePermission;
                gdoRmss.astrMessageType = gloRmsMessageDefinition.Requirement_406_GetRolePermission;
                gdoRmss.aintRoleID = _roleId;
                string strRequestXML = gdoRmss.FillXMLString(true);
                ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);
                // The response is cast directly to DataTable. The Admin path and FillPermissions
                // both depend on this shape.
                _dtdataset = (DataTable)ctlMain.gdoCls.Send(strRequestXML);
                ctlMain.gdoCls.ValidateDataResponse(_dtdataset);
                // roleId is compared as a quoted string. DataTable.Select converts the literal to
                // the column's type, so "5" matches the numeric id 5.
                DataRow[] drFiltered = _dtRoles.Select("roleId = '" + strRoleId + "'");
                lblRoleNameValue.Text = drFiltered[0]["roleName"].ToString();
                lblInsertedAtValue.Text = drFiltered[0]["insertAt"].ToString();
                lblUpdatedAtValue.Text = drFiltered[0]["updateAt"].ToString();
            }
            else if (_roleName.Equals("Admin", StringComparison.OrdinalIgnoreCase))
            {
                btnUpdatePermissions.Visible = false;
                gdoRms gdoRmss = new gdoRms();
                gdoRmss.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_412_GetAdminRolePermission;
                gdoRmss.astrMessageType = gloRmsMessageDefinition.Requirement_412_GetAdminRolePermission;
                gdoRmss.aintRoleID = _roleId;
                string strRequestXML = gdoRmss.FillXMLString(true);
                ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);
                _dtdataset = (DataTable)ctlMain.gdoCls.Send(strRequestXML);
                ctlMain.gdoCls.ValidateDataResponse(_dtdataset);
                DataRow[] drFiltered = _dtRoles.Select("roleId = '" + strRoleId + "'");
                lblRoleNameValue.Text = drFiltered[0]["roleName"].ToString();
                lblInsertedAtValue.Text = drFiltered[0]["insertAt"].ToString();
                lblUpdatedAtValue.Text = drFiltered[0]["updateAt"].ToString();
            }
            FillPermissions();
        }

        /// <summary>
        /// This copies permission flags from _dtdataset into the checkboxes. _roleName and
        /// _dtdataset must already be set by On_GetRolePermissions. Convert.ToBoolean throws on
        /// DBNull and on strings other than "True"/"False".
        /// </summary>
        private void FillPermissions()
        {
            if (_roleName.Equals("Admin", StringComparison.OrdinalIgnoreCase))
            {
                foreach (DataRow dr in _dtdataset.Rows)
                {
                    // DataRow indexer returns object, so Equals compares the boxed value with the
                    // string "Admin". This is case-sensitive, unlike the OrdinalIgnoreCase check
                    // above.
                    if (dr["roleName"].Equals("Admin"))
                    {
                        chkAddDealer.Checked = Convert.ToBoolean(dr["roleDealerAdd"]);
                        chkViewDealer.Checked = Convert.ToBoolean(dr["roleDealerView"]);
                        chkEditDealer.Checked = Convert.ToBoolean(dr["roleDealerEdit"]);
                        chkRemoveDealer.Checked = Convert.ToBoolean(dr["roleDealerRemove"]);
                        chkAddClient.Checked = Convert.ToBoolean(dr["roleClientAdd"]);
                        chkViewClient.Checked = Convert.ToBoolean(dr["roleClientView"]);
                        chkEditClient.Checked = Convert.ToBoolean(dr["roleClientEdit"]);
                        chkRemoveClient.Checked = Convert.ToBoolean(dr["roleClientRemove"]);
                        chkbxAssignClient.Checked = Convert.ToBoolean(dr["roleAssignClient"]);

                        chkAddRole.Checked = Convert.ToBoolean(dr["roleAdd"]);
                        chkViewRole.Checked = Convert.ToBoolean(dr["roleView"]);
                        chkEditRole.Checked = Convert.ToBoolean(dr["roleEdit"]);
                        chkRemoveRole.Checked = Convert.ToBoolean(dr["roleRemove"]);

                        chkSetClientLimit.Checked = Convert.ToBoolean(dr["roleSetClientLimit"]);
                        chkViewClientLimit.Checked = Convert.ToBoolean(dr["roleViewClientLimit"]);
                        chkEditClientLimit.Checked = Convert.ToBoolean(dr["roleEditClientLimit"]);
                        chkRemoveClientLimit.Checked = Convert.ToBoolean(dr["roleRemoveClientLimit"]);
                        chkAddAdhocMargin.Checked = Convert.ToBoolean(dr["roleAddAdhocMargin"]);
                        chkReduceMargin.Checked = Convert.ToBoolean(dr["roleReduceMargin"]);

                        chkbxCreateTemplate.Checked = Convert.ToBoolean(dr["roleCreateTemplate"]);
                        chkbxAssignTemplate.Checked = Convert.ToBoolean(dr["roleAssignTemplate"]);
                        chkbxCreateSurveillance.Checked = Convert.ToBoolean(dr["roleCreateSurveillance"]);
                        chkbxFetchSurveillance.Checked = Convert.ToBoolean(dr["roleFetchSurveillance"]);
                        chkbxResetSurveillance.Checked = Convert.ToBoolean(dr["roleResetSurveillance"]);

                        // These boxes are disabled after being filled and are never re-enabled in
                        // this class. Once the Admin role has been viewed, they stay locked for
                        // roles selected later.
                        chkEditDealer.Enabled = false;
                        chkRemoveDealer.Enabled = false;

                        chkEditRole.Enabled = false;
                        chkRemoveRole.Enabled = false;

                        chkSetClientLimit.Enabled = false;
                        chkViewClientLimit.Enabled = false;
                        chkEditClientLimit.Enabled = false;
                        chkRemoveClientLimit.Enabled = false;
                        chkAddAdhocMargin.Enabled = false;
                        chkReduceMargin.Enabled = false;

                        chkViewCompleteOrders.Checked = Convert.ToBoolean(dr["roleViewCompleteOrders"]);
                        chkViewPendingOrders.Checked = Convert.ToBoolean(dr["roleViewPendingOrders"]);
                        chkPlaceOrders.Checked = Convert.ToBoolean(dr["rolePlaceOrder"]);
                        chkModifyOrders.Checked = Convert.ToBoolean(dr["roleModifyOrders"]);
                        chkCancelOrders.Checked = Convert.ToBoolean(dr["roleCancelOrders"]);
                        chkOrderViewTrades.Checked = Convert.ToBoolean(dr["roleViewTrades"]);
                        chkbxAllowProOrders.Checked = Convert.ToBoolean(dr["roleAllowProOrders"]);
                        chkViewHoldings.Checked = Convert.ToBoolean(dr["roleViewClientHoldings"]);
                        chkViewCashPosition.Checked = Convert.ToBoolean(dr["roleViewCashPosition"]);
                        chkNetWisePositions.Checked = Convert.ToBoolean(dr["roleViewClientNetPositions"]);
                        chkDayWisePositions.Checked = Convert.ToBoolean(dr["roleViewClientDayPositions"]);

                        chkResetLoginPwd.Checked = Convert.ToBoolean(dr["roleResetPassword"]);
                        chkResetTwoFa.Checked = Convert.ToBoolean(dr["roleResetTwoFA"]);
                        chkResetTxnPwd.Checked = Convert.ToBoolean(dr["roleResetPIN"]);

                        chkUploadTrades.Checked = Convert.ToBoolean(dr["roleUploadTrades"]);
                        chkUploadPositions.Checked = Convert.ToBoolean(dr["roleUploadPositions"]);
                    }
                }
            }
            else
            {
                // The response may contain rows for several roles, so only rows whose roleName
                // matches exactly are applied. If more than one matches, the last row wins.
                DataRow[] result = _dtdataset.Select("roleName = '" + _roleName.Replace("'", "''") + "'");
                foreach (DataRow dr in result)
                {
                    chkAddDealer.Checked = Convert.ToBoolean(dr["roleDealerAdd"]);
                    chkViewDealer.Checked = Convert.ToBoolean(dr["roleDealerView"]);
                    chkEditDealer.Checked = Convert.ToBoolean(dr["roleDealerEdit"]);
                    chkRemoveDealer.Checked = Convert.ToBoolean(dr["roleDealerRemove"]);
                    chkAddClient.Checked = Convert.ToBoolean(dr["roleClientAdd"]);
                    chkViewClient.Checked = Convert.ToBoolean(dr["roleClientView"]);
                    chkEditClient.Checked = Convert.ToBoolean(dr["roleClientEdit"]);
                    chkRemoveClient.Checked = Convert.ToBoolean(dr["roleClientRemove"]);
                    chkbxAssignClient.Checked = Convert.ToBoolean(dr["roleAssignClient"]);

                    chkAddRole.Checked = Convert.ToBoolean(dr["roleAdd"]);
                    chkViewRole.Checked = Convert.ToBoolean(dr["roleView"]);
                    chkEditRole.Checked = Convert.ToBoolean(dr["roleEdit"]);
                    chkRemoveRole.Checked = Convert.ToBoolean(dr["roleRemove"]);

                    chkSetClientLimit.Checked = Convert.ToBoolean(dr["roleSetClientLimit"]);
                    chkViewClientLimit.Checked = Convert.ToBoolean(dr["roleViewClientLimit"]);
                    chkEditClientLimit.Checked = Convert.ToBoolean(dr["roleEditClientLimit"]);
                    chkRemoveClientLimit.Checked = Convert.ToBoolean(dr["roleRemoveClientLimit"]);
                    chkAddAdhocMargin.Checked = Convert.ToBoolean(dr["roleAddAdhocMargin"]);
                    chkReduceMargin.Checked = Convert.ToBoolean(dr["roleReduceMargin"]);

                    chkbxCreateTemplate.Checked = Convert.ToBoolean(dr["roleCreateTemplate"]);
                    chkbxAssignTemplate.Checked = Convert.ToBoolean(dr["roleAssignTemplate"]);
                    chkbxCreateSurveillance.Checked = Convert.ToBoolean(dr["roleCreateSurveillance"]);
                    chkbxFetchSurveillance.Checked = Convert.ToBoolean(dr["roleFetchSurveillance"]);
                    chkbxResetSurveillance.Checked = Convert.ToBoolean(dr["roleResetSurveillance"]);

                    chkViewCompleteOrders.Checked = Convert.ToBoolean(dr["roleViewCompleteOrders"]);
                    chkViewPendingOrders.Checked = Convert.ToBoolean(dr["roleViewPendingOrders"]);
                    chkPlaceOrders.Checked = Convert.ToBoolean(dr["rolePlaceOrder"]);
                    chkModifyOrders.Checked = Convert.ToBoolean(dr["roleModifyOrders"]);
                    chkCancelOrders.Checked = Convert.ToBoolean(dr["roleCancelOrders"]);
                    chkOrderViewTrades.Checked = Convert.ToBoolean(dr["roleViewTrades"]);
                    chkbxAllowProOrders.Checked = Convert.ToBoolean(dr["roleAllowProOrders"]);
                    chkViewHoldings.Checked = Convert.ToBoolean(dr["roleViewClientHoldings"]);
                    chkViewCashPosition.Checked = Convert.ToBoolean(dr["roleViewCashPosition"]);
                    chkNetWisePositions.Checked = Convert.ToBoolean(dr["roleViewClientNetPositions"]);
                    chkDayWisePositions.Checked = Convert.ToBoolean(dr["roleViewClientDayPositions"]);

                    chkResetLoginPwd.Checked = Convert.ToBoolean(dr["roleResetPassword"]);
                    chkResetTwoFa.Checked = Convert.ToBoolean(dr["roleResetTwoFA"]);
                    chkResetTxnPwd.Checked = Convert.ToBoolean(dr["roleResetPIN"]);

                    chkUploadTrades.Checked = Convert.ToBoolean(dr["roleUploadTrades"]);
                    chkUploadPositions.Checked = Convert.ToBoolean(dr["roleUploadPositions"]);

                    // For non-Admin roles the dealer and client admin boxes are always read-only.
                    // The Dealer role additionally locks the role and limit groups.
                    chkAddDealer.Enabled = false;
                    chkViewDealer.Enabled = false;
                    chkEditDealer.Enabled = false;
                    chkRemoveDealer.Enabled = false;
                    chkAddClient.Enabled = false;
                    chkViewClient.Enabled = false;
                    chkEditClient.Enabled = false;
                    chkRemoveClient.Enabled = false;
                    chkbxAssignClient.Enabled = false;

                    // Only the Dealer role gets the assign-user panel and account settings. Every
                    // other non-Admin role hides them.
                    if (_roleName.Equals("Dealer", StringComparison.OrdinalIgnoreCase))
                    {
                        gBoxAssignUser.Visible = true;
                        btnAssignRole.Visible = true;
                        gBoxAccountSettings.Visible = true;
                        chkAddRole.Enabled = false;
                        chkViewRole.Enabled = false;
                        chkEditRole.Enabled = false;
                        chkRemoveRole.Enabled = false;

                        chkSetClientLimit.Enabled = false;
                        chkViewClientLimit.Enabled = false;
                        chkEditClientLimit.Enabled = false;
                        chkRemoveClientLimit.Enabled = false;
                        chkAddAdhocMargin.Enabled = false;
                        chkReduceMargin.Enabled = false;
                    }
                    else
                    {
                        gBoxAssignUser.Visible = false;
                        btnAssignRole.Visible = false;
                        gBoxAccountSettings.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// This refills the role list from a server packet, then reloads the selected role's
        /// details and permissions.
        /// </summary>
        private void FillDetailsFromResponse(gdoRms packet)
        {
            try
            {
                // When UniqueField is not a DataTable, the cast throws and the catch leaves the
                // list box hidden and empty. The finally block still refetches and shows it.
                DataTable dt = (DataTable)packet.UniqueField;
                if (dt != null)
                {
                    lBoxRoles.Hide();
                    lBoxRoles.Items.Clear();
                    lBoxRoles.BringToFront();
                    foreach (DataRow dr in dt.Rows)
                    {
                        lBoxRoles.Items.Add((string)dr["roleName"]);
                    }
                    lBoxRoles.Show();
                }
            }
            catch
            {
                lBoxRoles.Hide();
                lBoxRoles.Items.Clear();
            }
            finally
            {
                // This runs even after a failure above, so a server round-trip happens on every
                // call. FilltabPages swallows its own errors, but FillPermissions does not.
                gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_406_GetRolePermission,
                                                                         gloRmsMessageDefinition.Requirement_406_GetRolePermission);
                DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
                FilltabPages(dtPrimary);
                FillPermissions();
                lBoxRoles.Show();
            }
        }

        /// <summary>
        /// This shows the details of the role matching _roleId and puts the buttons into edit mode.
        /// Any lookup failure is swallowed.
        /// </summary>
        private void FilltabPages(DataTable result)
        {
            try
            {
                // The row is looked up by _roleId and then selected again by the same id. The
                // second Select repeats the first. An empty result throws at [0], and the empty
                // catch hides that.
                DataRow[] arrFilteredField = result.Select("roleId = '" + _roleId + "'");
                string strRoleId = arrFilteredField[0]["roleId"].ToString();
                DataRow[] drFiltered = result.Select("roleId = '" + strRoleId + "'");
                if (drFiltered != null && drFiltered.Length > 0)
                {
                    lblRoleIdValue.Text = strRoleId;
                    lblRoleNameValue.Text = drFiltered[0]["roleName"].ToString();
                    lblInsertedAtValue.Text = drFiltered[0]["insertAt"].ToString();
                    lblUpdatedAtValue.Text = drFiltered[0]["updateAt"].ToString();
                }
                btnAddRole.Visible = false;
                btnUpdatePermissions.Visible = true;
                btnDefaultResetPermissions.Visible = true;
                btnDefaultResetPermissions.Text = "Reset Default";
                btnPreviousResetPermissions.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// This fills every box from the cached row for _roleName and locks the same subset that
        /// FillPermissions locks for Admin.
        /// </summary>
        private void AssignAdminRolePermissions(gdoRms packet)
        {
            CacheModule _cache = new CacheModule("Permissions");
            // The cache is keyed by role name. A null result leaves every checkbox as it was, and
            // an empty table throws at Rows[0].
            DataTable _dtpermissions = _cache.Fetch(_roleName);
            if (_dtpermissions != null)
            {
                chkAddDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerAdd"]);
                chkViewDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerView"]);
                chkEditDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerEdit"]);
                chkRemoveDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerRemove"]);
                chkAddClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientAdd"]);
                chkViewClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientView"]);
                chkEditClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientEdit"]);
                chkRemoveClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientRemove"]);
                chkbxAssignClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAssignClient"]);

                chkAddRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAdd"]);
                chkViewRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleView"]);
                chkEditRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleEdit"]);
                chkRemoveRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleRemove"]);

                chkSetClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleSetClientLimit"]);
                chkViewClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientLimit"]);
                chkEditClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleEditClientLimit"]);
                chkRemoveClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleRemoveClientLimit"]);
                chkAddAdhocMargin.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAddAdhocMargin"]);
                chkReduceMargin.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleReduceMargin"]);

                chkbxCreateTemplate.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCreateTemplate"]);
                chkbxAssignTemplate.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAssignTemplate"]);
                chkbxCreateSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCreateSurveillance"]);
                chkbxFetchSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleFetchSurveillance"]);
                chkbxResetSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetSurveillance"]);

                chkEditDealer.Enabled = false;
                chkRemoveDealer.Enabled = false;

                chkEditRole.Enabled = false;
                chkRemoveRole.Enabled = false;

                chkSetClientLimit.Enabled = false;
                chkViewClientLimit.Enabled = false;
                chkEditClientLimit.Enabled = false;
                chkRemoveClientLimit.Enabled = false;
                chkAddAdhocMargin.Enabled = false;
                chkReduceMargin.Enabled = false;

                chkViewCompleteOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewCompleteOrders"]);
                chkViewPendingOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewPendingOrders"]);
                chkPlaceOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["rolePlaceOrder"]);
                chkModifyOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleModifyOrders"]);
                chkCancelOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCancelOrders"]);
                chkOrderViewTrades.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewTrades"]);
                chkbxAllowProOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAllowProOrders"]);
                chkViewHoldings.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientHoldings"]);
                chkViewCashPosition.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewCashPosition"]);
                chkNetWisePositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientNetPositions"]);
                chkDayWisePositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientDayPositions"]);

                chkResetLoginPwd.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetPassword"]);
                chkResetTwoFa.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetTwoFA"]);
                chkResetTxnPwd.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetPIN"]);

                chkUploadTrades.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleUploadTrades"]);
                chkUploadPositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleUploadPositions"]);
            }
        }

        /// <summary>
        /// This fills the boxes from the local "Permissions" cache. Any exception, such as a
        /// missing column or an empty table, is swallowed, leaving the form partly filled.
        /// </summary>
        private void AssignRolePermissions(gdoRms packet)
        {
            try
            {
                CacheModule _cache = new CacheModule("Permissions");
                DataTable _dtpermissions = _cache.Fetch(_roleName);
                if (_dtpermissions != null)
                {
                    chkAddDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerAdd"]);
                    chkViewDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerView"]);
                    chkEditDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerEdit"]);
                    chkRemoveDealer.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleDealerRemove"]);
                    chkAddClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientAdd"]);
                    chkViewClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientView"]);
                    chkEditClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientEdit"]);
                    chkRemoveClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleClientRemove"]);
                    chkbxAssignClient.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAssignClient"]);

                    chkAddRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAdd"]);
                    chkViewRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleView"]);
                    chkEditRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleEdit"]);
                    chkRemoveRole.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleRemove"]);

                    chkSetClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleSetClientLimit"]);
                    chkViewClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientLimit"]);
                    chkEditClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleEditClientLimit"]);
                    chkRemoveClientLimit.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleRemoveClientLimit"]);
                    chkAddAdhocMargin.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAddAdhocMargin"]);
                    chkReduceMargin.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleReduceMargin"]);

                    chkbxCreateTemplate.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCreateTemplate"]);
                    chkbxAssignTemplate.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAssignTemplate"]);
                    chkbxCreateSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCreateSurveillance"]);
                    chkbxFetchSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleFetchSurveillance"]);
                    chkbxResetSurveillance.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetSurveillance"]);

                    chkViewCompleteOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewCompleteOrders"]);
                    chkViewPendingOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewPendingOrders"]);
                    chkPlaceOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["rolePlaceOrder"]);
                    chkModifyOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleModifyOrders"]);
                    chkCancelOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleCancelOrders"]);
                    chkOrderViewTrades.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewTrades"]);
                    chkbxAllowProOrders.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleAllowProOrders"]);
                    chkViewHoldings.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientHoldings"]);
                    chkViewCashPosition.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewCashPosition"]);
                    chkNetWisePositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientNetPositions"]);
                    chkDayWisePositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleViewClientDayPositions"]);

                    chkResetLoginPwd.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetPassword"]);
                    chkResetTwoFa.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetTwoFA"]);
                    chkResetTxnPwd.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleResetPIN"]);

                    chkUploadTrades.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleUploadTrades"]);
                    chkUploadPositions.Checked = Convert.ToBoolean(_dtpermissions.Rows[0]["roleUploadPositions"]);

                    chkAddDealer.Enabled = false;
                    chkViewDealer.Enabled = false;
                    chkEditDealer.Enabled = false;
                    chkRemoveDealer.Enabled = false;
                    chkAddClient.Enabled = false;
                    chkViewClient.Enabled = false;
                    chkEditClient.Enabled = false;
                    chkRemoveClient.Enabled = false;
                    chkbxAssignClient.Enabled = false;

                    if (_roleName.Equals("Dealer", StringComparison.OrdinalIgnoreCase))
                    {
                        gBoxAssignUser.Visible = true;
                        btnAssignRole.Visible = true;
                        gBoxAccountSettings.Visible = true;
                        chkAddRole.Enabled = false;
                        chkViewRole.Enabled = false;
                        chkEditRole.Enabled = false;
                        chkRemoveRole.Enabled = false;

                        chkSetClientLimit.Enabled = false;
                        chkViewClientLimit.Enabled = false;
                        chkEditClientLimit.Enabled = false;
                        chkRemoveClientLimit.Enabled = false;
                        chkAddAdhocMargin.Enabled = false;
                        chkReduceMargin.Enabled = false;
                    }
                    else
                    {
                        gBoxAssignUser.Visible = false;
                        btnAssignRole.Visible = false;
                        gBoxAccountSettings.Visible = false;
                        // In both branches the role and limit groups end up disabled, so the
                        // Dealer test here only changes visibility.
                        chkAddRole.Enabled = false;
                        chkViewRole.Enabled = false;
                        chkEditRole.Enabled = false;
                        chkRemoveRole.Enabled = false;
                        chkSetClientLimit.Enabled = false;
                        chkViewClientLimit.Enabled = false;
                        chkEditClientLimit.Enabled = false;
                        chkRemoveClientLimit.Enabled = false;
                        chkAddAdhocMargin.Enabled = false;
                        chkReduceMargin.Enabled = false;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// This rebuilds the login id list from a 144 response, then refreshes the matching role.
        /// </summary>
        private void FillClientDealerId(gdoRms packet)
        {
            try
            {
                DataTable result = (DataTable)packet.UniqueField;
                if (result.Rows.Count > 0)
                {
                    cboClientDealerId.BeginUpdate();
                    // BeginUpdate/EndUpdate only wraps the Clear. The adds that follow each
                    // repaint the combo.
                    cboClientDealerId.Items.Clear();
                    cboClientDealerId.EndUpdate();
                    foreach (DataRow dr in result.Rows)
                    {
                        string _strRoleName = (string)dr["roleName"];
                        // Logins whose role name starts with "client" are listed bare. All others
                        // get " [D]" appended, which btnAssignRole_Click later passes to
                        // Convert.ToInt64.
                        if (_strRoleName.StartsWith("client", StringComparison.OrdinalIgnoreCase))
                            cboClientDealerId.Items.Add((string)dr["loginID"]);
                        else
                            cboClientDealerId.Items.Add((string)dr["loginID"] + " [D]");
                    }
                    // This is only reached when at least one row was added, so index 0 is valid.
                    cboClientDealerId.SelectedIndex = 0;
                }
            }
            catch
            {
                cboClientDealerId.SelectedIndex = -1;
                cboClientDealerId.Text = string.Empty;
            }
            finally
            {
                // The finally block sends a second 144 request so the role combo reflects the
                // currently selected login, even when filling the id list failed.
                gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                         gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
                DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
                AssignClientRole(dtPrimary);
            }
        }

        /// <summary>
        /// This sets the role combo from the login currently typed or selected. Any failure clears
        /// the combo instead of throwing.
        /// </summary>
        private void AssignClientRole(DataTable result)
        {
            try
            {
                // This uses a LIKE '%…%' match, so the first row whose loginID contains the typed
                // text supplies the role. The " [D]" suffix added above generally prevents a
                // dealer from matching.
                DataRow[] arrFilteredField = result.Select("loginID like '%" + cboClientDealerId.Text.Replace("'", "''") + "%'");
                string strRoleName = arrFilteredField[0]["roleName"].ToString();
                cboClientDealerRole.Text = strRoleName;
            }
            catch
            {
                cboClientDealerRole.SelectedIndex = -1;
                cboClientDealerRole.Text = string.Empty;
            }
        }

        private void btnAddRole_Click(object sender, EventArgs e)
        {
            // Add Role only ever targets the Dealer role. If no consolidated item has a LoginId
            // equal to "Dealer", the server is asked to create it automatically (request 213).
            string strSearchRole = "Dealer";
            Boolean blnRoleSearch = false;

            List<string> _lstUserType = new List<string>();
            _lstUserType.Add(strSearchRole);
            List<ComboboxItem> _lstBoxItems = gloRmsRequestPacketCls.RetriveConsolidatedData(_lstUserType);
            string[] keyword = Array.ConvertAll(_lstBoxItems.ToArray(), item => item.LoginId);

            foreach (var word in keyword)
            {
                // The comparison is against LoginId, not RoleName, unlike the other role searches
                // in this class.
                if (string.Equals(word, strSearchRole, StringComparison.OrdinalIgnoreCase))
                    blnRoleSearch = true;
            }

            if (!blnRoleSearch)
            {
                gdoRms gdoRmss = new gdoRms();
                gdoRmss.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_213_AddAutoDealerRole;
                gdoRmss.astrMessageType = gloRmsMessageDefinition.Requirement_213_AddAutoDealerRole;
                string strRequestXML = gdoRmss.FillXMLString(true);
                ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);
                gdoRmss = (gdoRms)ctlMain.gdoCls.Send(strRequestXML);
                OnResetControls();
                OnRefreshRoles();
            }
            else
            {
                _roleName = strSearchRole;
                DataRow[] foundRows;
                // This local _dtRoles shadows the field, so the field loaded at startup is not
                // refreshed here.
                DataTable _dtRoles = (DataTable)ctlMain.gdoCls.GetRolesAsDataTable();
                foundRows = _dtRoles.Select("roleName = '" + _roleName + "'");
                // The unboxing cast requires roleId to be stored as Int64. Any other column type
                // throws InvalidCastException.
                _roleId = (Int64)foundRows[0]["roleId"];
                // This overwrites the "Dealer" name with the list box selection and throws if
                // nothing is selected (SelectedIndex -1).
                _roleName = lBoxRoles.Items[lBoxRoles.SelectedIndex].ToString();
                lblRoleNameValue.Text = _roleName;
                lblRoleIdValue.Text = _roleId.ToString();
                pnlAssignUser.Visible = false;
                rdoUserClient.Checked = true;
                rdoAssignClient.Checked = false;
                rdoAssignToUser.Checked = false;
                rdoAssignDealer.Checked = false;
                pnlFooterRoles.Visible = true;
                lblInsertedAtValue.Text = "";
                lblUpdatedAtValue.Text = "";
                ResetPermissions(false);
                chkEditDealer.Enabled = false;
                chkRemoveDealer.Enabled = false;
                chkEditClient.Enabled = false;
                chkRemoveClient.Enabled = false;
                chkEditClientLimit.Enabled = false;
                chkRemoveClientLimit.Enabled = false;
                chkAddAdhocMargin.Enabled = false;
                chkReduceMargin.Enabled = false;
                chkViewCompleteOrders.Checked = false;
                chkViewPendingOrders.Checked = false;
                chkPlaceOrders.Checked = false;
                chkModifyOrders.Checked = false;
                chkCancelOrders.Checked = false;
                chkOrderViewTrades.Checked = false;
                chkViewHoldings.Checked = false;
                chkViewCashPosition.Checked = false;
                chkNetWisePositions.Checked = false;
                chkDayWisePositions.Checked = false;
                chkResetLoginPwd.Checked = false;
                chkResetTwoFa.Checked = false;
                chkResetTxnPwd.Checked = false;
                chkUploadTrades.Checked = false;
                chkUploadPositions.Checked = false;
                chkAddDealer.Checked = false;
                chkViewDealer.Checked = false;
                chkAddClient.Checked = false;
                chkViewClient.Checked = false;
                chkbxAssignClient.Checked = false;
                chkSetClientLimit.Checked = false;
                chkViewClientLimit.Checked = false;
                chkRemoveRole.Checked = false;
                chkEditRole.Checked = false;
                chkAddRole.Checked = false;
                chkRemoveClient.Checked = false;
                chkEditClient.Checked = false;
                chkRemoveDealer.Checked = false;
                chkEditDealer.Checked = false;
                btnDefaultResetPermissions.Visible = false;
                btnPreviousResetPermissions.Visible = false;
                btnUpdatePermissions.Visible = false;
            }
            // This runs after both branches, so the work done in the else branch is cleared at
            // once.
            OnResetControls();
        }

        /// <summary>
        /// Both branches clear the same boxes, so the flag does not change the result. Enabled
        /// state is never touched.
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

        private void lBoxRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This flag is set here and cleared by the action handlers, but nothing in this class
            // reads it.
            _justIndexChanged = true;
            DataRow[] foundRows;
            foundRows = _dtRoles.Select("roleName = '" + Convert.ToString(lBoxRoles.SelectedItem).Replace("'", "''") + "'");
            // An unboxing cast to Int64, the same requirement as in btnAddRole_Click. It throws if
            // _dtRoles lacks roleName or has no matching row.
            _roleId = (Int64)foundRows[0]["roleId"];
            _roleName = lBoxRoles.Items[lBoxRoles.SelectedIndex].ToString();
            lblRoleNameValue.Text = _roleName;
            lblRoleIdValue.Text = _roleId.ToString();
            if (_roleName.Equals("Admin", StringComparison.OrdinalIgnoreCase))
            {
                gBoxAssignUser.Visible = false;
                btnAssignRole.Visible = false;
                gBoxAccountSettings.Visible = false;
            }
            else
            {
                gBoxAssignUser.Visible = true;
                btnAssignRole.Visible = true;
                gBoxAccountSettings.Visible = true;
            }
            btnAddRole.Visible = false;
            btnDefaultResetPermissions.Visible = false;
            btnDefaultResetPermissions.Visible = false;
            btnPreviousResetPermissions.Visible = false;
            btnUpdatePermissions.Visible = false;
            // Index 0 is treated as a header or placeholder entry: it gets cleared boxes instead
            // of a server fetch.
            if (lBoxRoles.SelectedIndex > 0)
            {
                // The request goes through the same path as the grid button, so this reloads
                // permissions and overrides the visibility set just above.
                On_GetRolePermissions(sender, e);
                btnUpdatePermissions.Visible = true;
            }
            else
            {
                ResetPermissions(true);
                btnUpdatePermissions.Visible = false;
            }
            lBoxRoles.Refresh();
        }

        /// <summary>
        /// This saves the ticked permissions locally, checks that the required ones are set, and
        /// only then sends them to the server (407).
        /// </summary>
        private void btnUpdatePermissions_Click(object sender, EventArgs e)
        {
            _justIndexChanged = false;
            if (lBoxRoles.SelectedIndex < 0)
            {
                nMessageBox messageBox = new nMessageBox();
                messageBox.TitleText = "Warning";
                messageBox.MessageText = "Please select a Role before updating the Permissions";
                messageBox.MessageKey = AlertKey.Warning;
                messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                messageBox.ButtonIcon = AlertNotificationIcon.SmallStop;
                messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                messageBox.MessageButton = DialogResult.OK;
                messageBox.NotificationType = AlertType.Warning;
                messageBox.PopupAnimated = true;
                messageBox.Show();
            }
            else
            {
                string _strSearchClient = "Client";
                string _strCondition_1 = "roleName = '" + _roleName.Replace("'", "''") + "'";
                string _strCondition_2;
                Boolean blnRoleSearch = false;
                pnlFooterRoles.Refresh();
                List<string> _lstUserType = new List<string>();
                _lstUserType.Add(_strSearchClient);
                List<ComboboxItem> _lstBoxItems = gloRmsRequestPacketCls.RetriveConsolidatedData(_lstUserType);
                string[] _strRoles = Array.ConvertAll(_lstBoxItems.ToArray(), _item => _item.RoleName);
                foreach (string _strRole in _strRoles)
                {
                    if (_strRole.Equals(_roleName, StringComparison.OrdinalIgnoreCase))
                        blnRoleSearch = true;
                }
                // A role that appears among the consolidated "Client" items only needs one of the
                // four role flags set. Any other role passes if any permission column is set.
                if (blnRoleSearch)
                    _strCondition_2 = "roleAdd = 1" + " OR roleView = 1" + " OR roleEdit = 1" + " OR roleRemove = 1";
                else
                    _strCondition_2 = "roleDealerAdd = 1" + " OR roleDealerView = 1" + " OR roleDealerEdit = 1" + " OR roleDealerRemove = 1" +
                                      " OR roleClientAdd = 1" + " OR roleClientView = 1" + " OR roleClientEdit = 1" + " OR roleClientRemove = 1" + " OR roleAssignClient = 1" +
                                      " OR roleAdd = 1" + " OR roleView = 1" + " OR roleEdit = 1" + " OR roleRemove = 1" +
                                      " OR roleCreateTemplate = 1" + " OR roleAssignTemplate = 1" +
                                      " OR roleCreateSurveillance = 1" + " OR roleFetchSurveillance = 1" + " OR roleResetSurveillance = 1" +
                                      " OR roleViewCompleteOrders = 1" + " OR roleViewPendingOrders = 1" + " OR rolePlaceOrder = 1" + " OR roleModifyOrders = 1" + " OR roleCancelOrders = 1" + " OR roleViewTrades = 1" +
                                      " OR roleViewClientHoldings = 1" + " OR roleViewCashPosition = 1" + " OR roleViewClientNetPositions = 1 OR roleViewClientDayPositions = 1" +
                                      " OR roleResetPermissions = 1" + " OR roleResetPassword = 1" + " OR roleResetTwoFA = 1" + " OR roleResetPIN = 1" + " OR roleUploadTrades = 1";
                DataRow[] _drRoleData = _dtRoles.Select(_strCondition_1);
                // The local Permissions row is written before validation, so the checkbox state is
                // stored even when the count below is zero and nothing is sent to the server.
                // insertAt is overwritten with the current time on every update.
                ctlMain.gdoCls.ExecuteRMSQuery("UPDATE Permissions SET " +
                      "roleDealerAdd = '" + (chkAddDealer.Checked == true ? "1" : "0") + "', " +
                      "roleDealerView = '" + (chkViewDealer.Checked == true ? "1" : "0") + "', " +
                      "roleDealerEdit = '" + (chkEditDealer.Checked == true ? "1" : "0") + "', " +
                      "roleDealerRemove = '" + (chkRemoveDealer.Checked == true ? "1" : "0") + "', " +
                      "roleClientAdd = '" + (chkAddClient.Checked == true ? "1" : "0") + "', " +
                      "roleClientView = '" + (chkViewClient.Checked == true ? "1" : "0") + "', " +
                      "roleClientEdit = '" + (chkEditClient.Checked == true ? "1" : "0") + "', " +
                      "roleClientRemove = '" + (chkRemoveClient.Checked == true ? "1" : "0") + "', " +
                      "roleAssignClient = '" + (chkbxAssignClient.Checked == true ? "1" : "0") + "', " +

                      "roleAdd = '" + (chkAddRole.Checked == true ? "1" : "0") + "', " +
                      "roleView = '" + (chkViewRole.Checked == true ? "1" : "0") + "', " +
                      "roleEdit = '" + (chkEditRole.Checked == true ? "1" : "0") + "', " +
                      "roleRemove = '" + (chkRemoveRole.Checked == true ? "1" : "0") + "', " +

                      "roleSetClientLimit = '" + (chkSetClientLimit.Checked == true ? "1" : "0") + "', " +
                      "roleViewClientLimit = '" + (chkViewClientLimit.Checked == true ? "1" : "0") + "', " +
                      "roleEditClientLimit = '" + (chkEditClientLimit.Checked == true ? "1" : "0") + "', " +
                      "roleRemoveClientLimit = '" + (chkRemoveClientLimit.Checked == true ? "1" : "0") + "', " +
                      "roleAddAdhocMargin = '" + (chkAddAdhocMargin.Checked == true ? "1" : "0") + "', " +
                      "roleReduceMargin = '" + (chkReduceMargin.Checked == true ? "1" : "0") + "', " +

                      "roleCreateTemplate = '" + (chkbxCreateTemplate.Checked == true ? "1" : "0") + "', " +
                      "roleAssignTemplate = '" + (chkbxAssignTemplate.Checked == true ? "1" : "0") + "', " +
                      "roleCreateSurveillance = '" + (chkbxCreateSurveillance.Checked == true ? "1" : "0") + "', " +
                      "roleFetchSurveillance = '" + (chkbxFetchSurveillance.Checked == true ? "1" : "0") + "', " +
                      "roleResetSurveillance = '" + (chkbxResetSurveillance.Checked == true ? "1" : "0") + "', " +

                      "roleViewCompleteOrders = '" + (chkViewCompleteOrders.Checked == true ? "1" : "0") + "', " +
                      "roleViewPendingOrders = '" + (chkViewPendingOrders.Checked == true ? "1" : "0") + "', " +
                      "rolePlaceOrder = '" + (chkPlaceOrders.Checked == true ? "1" : "0") + "', " +
                      "roleModifyOrders = '" + (chkModifyOrders.Checked == true ? "1" : "0") + "', " +
                      "roleCancelOrders = '" + (chkCancelOrders.Checked == true ? "1" : "0") + "', " +
                      "roleViewTrades = '" + (chkOrderViewTrades.Checked == true ? "1" : "0") + "', " +
                      "roleAllowProOrders = '" + (chkbxAllowProOrders.Checked == true ? "1" : "0") + "', " +
                      "roleViewClientHoldings = '" + (chkViewHoldings.Checked == true ? "1" : "0") + "', " +
                      "roleViewCashPosition = '" + (chkViewCashPosition.Checked == true ? "1" : "0") + "', " +
                      "roleViewClientNetPositions = '" + (chkNetWisePositions.Checked == true ? "1" : "0") + "', " +
                      "roleViewClientDayPositions = '" + (chkDayWisePositions.Checked == true ? "1" : "0") + "', " +

                      "roleResetPermissions = '" + (chkResetLoginPwd.Checked || chkResetTwoFa.Checked || chkResetTxnPwd.Checked == true ? "1" : "0") + "', " +
                      "roleResetPassword = '" + (chkResetLoginPwd.Checked == true ? "1" : "0") + "', " +
                      "roleResetTwoFA = '" + (chkResetTwoFa.Checked == true ? "1" : "0") + "', " +
                      "roleResetPIN = '" + (chkResetTxnPwd.Checked == true ? "1" : "0") + "', " +

                      "roleUploadTrades = '" + (chkUploadTrades.Checked == true ? "1" : "0") + "', " +
                      "roleUploadPositions = '" + (chkUploadPositions.Checked == true ? "1" : "0") + "', " +

                      "insertAt = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', " +
                      "updateAt = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                      " WHERE roleId = '" + lblRoleIdValue.Text.Replace("'", "''") + "'", true);
                // Both arms of the ternary are the same condition. A result of 0 means the saved
                // row has none of the required flags, or the role is Admin, or no row has that
                // name.
                Int32 _intPermissionsSetCheck = ctlMain.gdoCls.ExecuteRMSScalar("SELECT COUNT(*) FROM Permissions" +
                                                                                " WHERE (" + (blnRoleSearch ? _strCondition_2 : _strCondition_2) + ") AND (" + _strCondition_1 + ") AND roleName <> 'Admin'");
                if (_intPermissionsSetCheck == 0)
                {
                    nMessageBox messageBox = new nMessageBox();
                    messageBox.TitleText = "Warning";
                    messageBox.MessageText = "Please select a Permission before updating the " + _roleName + " Role";
                    messageBox.MessageKey = AlertKey.Warning;
                    messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                    messageBox.ButtonIcon = AlertNotificationIcon.SmallStop;
                    messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                    messageBox.MessageButton = DialogResult.OK;
                    messageBox.NotificationType = AlertType.Warning;
                    messageBox.PopupAnimated = true;
                    messageBox.Show();
                }
                else
                {
                    gdoRms gdoRmss = new gdoRms();
                    gdoRmss.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_407_UpdatePermission;
                    gdoRmss.astrMessageType = gloRmsMessageDefinition.Requirement_407_UpdatePermission;
                    gdoRmss.aintRoleID = _roleId;
                    gdoRmss.aintDealerAdd = chkAddDealer.Checked ? 1 : 0;
                    gdoRmss.aintDealerView = chkViewDealer.Checked ? 1 : 0;
                    gdoRmss.aintDealerEdit = chkEditDealer.Checked ? 1 : 0;
                    gdoRmss.aintDealerRemove = chkRemoveDealer.Checked ? 1 : 0;
                    gdoRmss.aintClientAdd = chkAddClient.Checked ? 1 : 0;
                    gdoRmss.aintClientView = chkViewClient.Checked ? 1 : 0;
                    gdoRmss.aintClientEdit = chkEditClient.Checked ? 1 : 0;
                    gdoRmss.aintClientRemove = chkRemoveClient.Checked ? 1 : 0;
                    gdoRmss.aintAssignClient = chkbxAssignClient.Checked ? 1 : 0;

                    gdoRmss.aintAdd = chkAddRole.Checked ? 1 : 0;
                    gdoRmss.aintView = chkViewRole.Checked ? 1 : 0;
                    gdoRmss.aintEdit = chkEditRole.Checked ? 1 : 0;
                    gdoRmss.aintRemove = chkRemoveRole.Checked ? 1 : 0;

                    gdoRmss.aintSetClientLimit = chkSetClientLimit.Checked ? 1 : 0;
                    gdoRmss.aintViewClientLimit = chkViewClientLimit.Checked ? 1 : 0;
                    gdoRmss.aintEditClientLimit = chkEditClientLimit.Checked ? 1 : 0;
                    gdoRmss.aintRemoveClientLimit = chkRemoveClientLimit.Checked ? 1 : 0;
                    gdoRmss.aintAddAdhocMargin = chkAddAdhocMargin.Checked ? 1 : 0;
                    gdoRmss.aintReduceMargin = chkReduceMargin.Checked ? 1 : 0;

                    gdoRmss.aintCreateTemplate = chkbxCreateTemplate.Checked ? 1 : 0;
                    gdoRmss.aintAssignTemplate = chkbxAssignTemplate.Checked ? 1 : 0;
                    gdoRmss.aintCreateSurveillanceSettings = chkbxCreateSurveillance.Checked ? 1 : 0;
                    gdoRmss.aintFetchSurveillanceSettings = chkbxFetchSurveillance.Checked ? 1 : 0;
                    gdoRmss.aintResetSurveillanceSettings = chkbxResetSurveillance.Checked ? 1 : 0;

                    gdoRmss.aintViewCompleteOrders = chkViewCompleteOrders.Checked ? 1 : 0;
                    gdoRmss.aintViewPendingOrders = chkViewPendingOrders.Checked ? 1 : 0;
                    gdoRmss.aintPlaceOrder = chkPlaceOrders.Checked ? 1 : 0;
                    gdoRmss.aintModifyOrders = chkModifyOrders.Checked ? 1 : 0;
                    gdoRmss.aintCancelOrders = chkCancelOrders.Checked ? 1 : 0;
                    gdoRmss.aintViewTrades = chkOrderViewTrades.Checked ? 1 : 0;
                    gdoRmss.aintAllowProOrders = chkbxAllowProOrders.Checked ? 1 : 0;
                    gdoRmss.aintViewClientHoldings = chkViewHoldings.Checked ? 1 : 0;
                    gdoRmss.aintViewCashPosition = chkViewCashPosition.Checked ? 1 : 0;
                    gdoRmss.aintViewClientNetPositions = chkNetWisePositions.Checked ? 1 : 0;
                    gdoRmss.aintViewClientDayPositions = chkDayWisePositions.Checked ? 1 : 0;

                    // This mirrors the local roleResetPermissions column: it is set whenever any
                    // of the three reset boxes is ticked.
                    gdoRmss.aintResetPermissions = (chkResetLoginPwd.Checked || chkResetTwoFa.Checked || chkResetTxnPwd.Checked) ? 1 : 0;
                    gdoRmss.aintResetLoginPassword = chkResetLoginPwd.Checked ? 1 : 0;
                    gdoRmss.aintResetTwoFactor = chkResetTwoFa.Checked ? 1 : 0;
                    gdoRmss.aintResetTxnPassword = chkResetTxnPwd.Checked ? 1 : 0;

                    gdoRmss.aintUploadTrades = chkUploadTrades.Checked ? 1 : 0;
                    gdoRmss.aintUploadPositions = chkUploadPositions.Checked ? 1 : 0;

                    // The server copy takes a UTC timestamp, while the local row above uses local
                    // time.
                    gdoRmss.aintUpdateAt = ctlMain.gdoCls.GetCurrentYYYYMMDDHHNNSSFFFFFFFUTC();
                    string strRequestXML = gdoRmss.FillXMLString(true);
                    ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                    string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                    ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);
                    // The server's reply is assigned but not inspected. The form resets and
                    // reloads regardless of the outcome.
                    gdoRmss = (gdoRms)ctlMain.gdoCls.Send(strRequestXML);
                    gBoxDetails.Visible = true;
                    pnlRolePermissions.Visible = true;
                    OnResetControls();
                    OnRefreshRoles();
                }
            }
        }

        /// <summary>
        /// The button toggles between two states. "Reset Default" clears all boxes locally and
        /// relabels the button "Reset Current". "Reset Current" refetches the saved permissions
        /// from the server (406) and restores the label.
        /// </summary>
        private void btnResetPermissions_Click(object sender, EventArgs e)
        {
            _justIndexChanged = false;
            List<string> _lstUserType = new List<string>();
            _lstUserType.Add("Dealer");
            // These consolidated Dealer items and _drRoleData below are computed but not used in
            // this handler.
            List<ComboboxItem> _lstBoxItems = gloRmsRequestPacketCls.RetriveConsolidatedData(_lstUserType);
            string[] _strRoles = Array.ConvertAll(_lstBoxItems.ToArray(), _item => _item.RoleName);
            if (lBoxRoles.SelectedIndex < 0)
            {
                nMessageBox messageBox = new nMessageBox();
                messageBox.TitleText = "Warning";
                messageBox.MessageText = "Please select a Role before Resetting the Permissions";
                messageBox.MessageKey = AlertKey.Warning;
                messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                messageBox.ButtonIcon = AlertNotificationIcon.SmallStop;
                messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                messageBox.MessageButton = DialogResult.OK;
                messageBox.NotificationType = AlertType.Warning;
                messageBox.PopupAnimated = true;
                messageBox.Show();
            }
            else
            {
                DataRow[] _drRoleData;
                _drRoleData = _dtRoles.Select("roleName = '" + _roleName.Replace("'", "''") + "'");
                if (btnDefaultResetPermissions.Text.Equals("Reset Default", StringComparison.OrdinalIgnoreCase))
                {
                    ResetPermissions(true);
                    btnDefaultResetPermissions.Text = "Reset Current";
                    btnPreviousResetPermissions.Visible = true;
                    btnDefaultResetPermissions.Visible = true;
                }
                else
                {
                    gdoRms gdoRmss = new gdoRms();
                    gdoRmss.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_406_GetRolePermission;
                    gdoRmss.astrMessageType = gloRmsMessageDefinition.Requirement_406_GetRolePermission;
                    gdoRmss.aintRoleID = _roleId;

                    string strRequestXML = gdoRmss.FillXMLString(true);
                    ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                    string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                    ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);

                    var packetresult = (gdoRms)ctlMain.gdoCls.Send(strRequestXML);
                    DataTable result = (DataTable)packetresult.UniqueField;
                    // Only the first returned row is applied, and an empty result throws at
                    // Rows[0]. Unlike FillPermissions, there is no filter by role name.
                    ctlMain.gdoCls.ValidateDataResponse(result);

                    chkAddDealer.Checked = Convert.ToBoolean(result.Rows[0]["roleDealerAdd"]);
                    chkViewDealer.Checked = Convert.ToBoolean(result.Rows[0]["roleDealerView"]);
                    chkEditDealer.Checked = Convert.ToBoolean(result.Rows[0]["roleDealerEdit"]);
                    chkRemoveDealer.Checked = Convert.ToBoolean(result.Rows[0]["roleDealerRemove"]);
                    chkAddClient.Checked = Convert.ToBoolean(result.Rows[0]["roleClientAdd"]);
                    chkViewClient.Checked = Convert.ToBoolean(result.Rows[0]["roleClientView"]);
                    chkEditClient.Checked = Convert.ToBoolean(result.Rows[0]["roleClientEdit"]);
                    chkRemoveClient.Checked = Convert.ToBoolean(result.Rows[0]["roleClientRemove"]);
                    chkbxAssignClient.Checked = Convert.ToBoolean(result.Rows[0]["roleAssignClient"]);

                    chkAddRole.Checked = Convert.ToBoolean(result.Rows[0]["roleAdd"]);
                    chkViewRole.Checked = Convert.ToBoolean(result.Rows[0]["roleView"]);
                    chkEditRole.Checked = Convert.ToBoolean(result.Rows[0]["roleEdit"]);
                    chkRemoveRole.Checked = Convert.ToBoolean(result.Rows[0]["roleRemove"]);

                    chkSetClientLimit.Checked = Convert.ToBoolean(result.Rows[0]["roleSetClientLimit"]);
                    chkViewClientLimit.Checked = Convert.ToBoolean(result.Rows[0]["roleViewClientLimit"]);
                    chkEditClientLimit.Checked = Convert.ToBoolean(result.Rows[0]["roleEditClientLimit"]);
                    chkRemoveClientLimit.Checked = Convert.ToBoolean(result.Rows[0]["roleRemoveClientLimit"]);
                    chkAddAdhocMargin.Checked = Convert.ToBoolean(result.Rows[0]["roleAddAdhocMargin"]);
                    chkReduceMargin.Checked = Convert.ToBoolean(result.Rows[0]["roleReduceMargin"]);

                    chkbxCreateTemplate.Checked = Convert.ToBoolean(result.Rows[0]["roleCreateTemplate"]);
                    chkbxAssignTemplate.Checked = Convert.ToBoolean(result.Rows[0]["roleAssignTemplate"]);
                    chkbxCreateSurveillance.Checked = Convert.ToBoolean(result.Rows[0]["roleCreateSurveillance"]);
                    chkbxFetchSurveillance.Checked = Convert.ToBoolean(result.Rows[0]["roleFetchSurveillance"]);
                    chkbxResetSurveillance.Checked = Convert.ToBoolean(result.Rows[0]["roleResetSurveillance"]);

                    chkViewCompleteOrders.Checked = Convert.ToBoolean(result.Rows[0]["roleViewCompleteOrders"]);
                    chkViewPendingOrders.Checked = Convert.ToBoolean(result.Rows[0]["roleViewPendingOrders"]);
                    chkPlaceOrders.Checked = Convert.ToBoolean(result.Rows[0]["rolePlaceOrder"]);
                    chkModifyOrders.Checked = Convert.ToBoolean(result.Rows[0]["roleModifyOrders"]);
                    chkCancelOrders.Checked = Convert.ToBoolean(result.Rows[0]["roleCancelOrders"]);
                    chkOrderViewTrades.Checked = Convert.ToBoolean(result.Rows[0]["roleViewTrades"]);
                    chkbxAllowProOrders.Checked = Convert.ToBoolean(result.Rows[0]["roleAllowProOrders"]);
                    chkViewHoldings.Checked = Convert.ToBoolean(result.Rows[0]["roleViewClientHoldings"]);
                    chkViewCashPosition.Checked = Convert.ToBoolean(result.Rows[0]["roleViewCashPosition"]);
                    chkNetWisePositions.Checked = Convert.ToBoolean(result.Rows[0]["roleViewClientNetPositions"]);
                    chkDayWisePositions.Checked = Convert.ToBoolean(result.Rows[0]["roleViewClientDayPositions"]);

                    chkResetLoginPwd.Checked = Convert.ToBoolean(result.Rows[0]["roleResetPassword"]);
                    chkResetTwoFa.Checked = Convert.ToBoolean(result.Rows[0]["roleResetTwoFA"]);
                    chkResetTxnPwd.Checked = Convert.ToBoolean(result.Rows[0]["roleResetPIN"]);

                    chkUploadTrades.Checked = Convert.ToBoolean(result.Rows[0]["roleUploadTrades"]);
                    chkUploadPositions.Checked = Convert.ToBoolean(result.Rows[0]["roleUploadPositions"]);

                    chkAddDealer.Enabled = false;
                    chkViewDealer.Enabled = false;
                    chkEditDealer.Enabled = false;
                    chkRemoveDealer.Enabled = false;
                    chkAddClient.Enabled = false;
                    chkViewClient.Enabled = false;
                    chkEditClient.Enabled = false;
                    chkRemoveClient.Enabled = false;
                    chkbxAssignClient.Enabled = false;

                    if (_roleName.Equals("Dealer", StringComparison.OrdinalIgnoreCase))
                    {
                        chkAddRole.Enabled = false;
                        chkViewRole.Enabled = false;
                        chkEditRole.Enabled = false;
                        chkRemoveRole.Enabled = false;

                        chkSetClientLimit.Enabled = false;
                        chkViewClientLimit.Enabled = false;
                        chkEditClientLimit.Enabled = false;
                        chkRemoveClientLimit.Enabled = false;
                        chkAddAdhocMargin.Enabled = false;
                        chkReduceMargin.Enabled = false;

                        gBoxAssignUser.Visible = true;
                        btnAssignRole.Visible = true;
                        gBoxAccountSettings.Visible = true;
                    }
                    else
                    {
                        gBoxAssignUser.Visible = false;
                        btnAssignRole.Visible = false;
                        gBoxAccountSettings.Visible = false;
                    }
                    btnDefaultResetPermissions.Text = "Reset Default";
                    btnDefaultResetPermissions.Visible = true;
                    btnUpdatePermissions.Visible = true;
                    btnPreviousResetPermissions.Visible = false;
                    // OnResetControls clears every box and hides the buttons just shown, so the
                    // refetched values are not left on screen.
                    OnResetControls();
                    OnRefreshRoles();
                    pnlRolePermissions.Refresh();
                }
            }
        }

        private void cboSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // The Enter key (char 13) triggers the assign action. Handled stops the combo from
            // processing the key further.
            if (ch == (char)13)
            {
                btnAssignRole_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// This assigns _roleName to the chosen login (216), but only for ids on the fixed accepted
        /// lists below.
        /// </summary>
        private void btnAssignRole_Click(object sender, EventArgs e)
        {
            Boolean _blnSearchFlag = false;
            gdoRms gdo = new gdoRms();
            // The suffix is "[C]" only when the role combo reads "Client" in any case; every other
            // selection, including "Dealer", gets "[D]". SelectedItem must be non-null here, so a
            // role has to be picked before this runs.
            string strClientDealerId = cboClientDealerId.Text + ((cboClientDealerRole.SelectedItem.ToString().Equals("Client", StringComparison.OrdinalIgnoreCase)) ? "[C]" : "[D]");
            // strClientDealerId always carries a three-character suffix, so this test always
            // passes and the outer else branch below is never reached.
            if (!string.IsNullOrEmpty(strClientDealerId))
            {
                // This test is the negation of the one just above, so this branch and the warning
                // it holds are never reached.
                if (string.IsNullOrEmpty(strClientDealerId))
                {
                    if (string.IsNullOrEmpty(strClientDealerId))
                    {
                        nMessageBox messageBox = new nMessageBox();
                        messageBox.TitleText = "Warning";
                        messageBox.MessageText = "Please select a User Id before updating the " + _roleName + " Role";
                        messageBox.MessageKey = AlertKey.Warning;
                        messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                        messageBox.ButtonIcon = AlertNotificationIcon.SmallStop;
                        messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                        messageBox.MessageButton = DialogResult.OK;
                        messageBox.NotificationType = AlertType.Warning;
                        messageBox.PopupAnimated = true;
                        messageBox.Show();
                    }
                }
                else
                {
                    // The accepted dealer ids are the strings "1" through "60".
                    List<int?> _lstIntegers = Enumerable.Range(1, 60).Cast<int?>().ToList();
                    List<string> _units = new List<string>();
                    _units.Add("120");
                    _units.Add("56");
                    _units.Add("27");
                    _units.Add("310");
                    _units.Add("215");
                    _units.Add("114");
                    _units.Add("113");
                    _units.Add("16");
                    _units.Add("120");
                    // The accepted client ids are the entries of _units, wrapped in a JArray so
                    // they can be read back as strings. "120" appears twice, which has no effect
                    // on the Any test below.
                    var jsonUnitsArray = new JArray(_units);
                    string[] keyword = Array.ConvertAll(_lstIntegers.ToArray(), item => item.ToString());
                    // The dealer check strips both suffixes, but the client check strips only
                    // "[C]". The test is substring containment, so a login like "1234" matches
                    // "1", "12" and so on. Each side also requires the role combo to read "dealer"
                    // or "client" in any case.
                    _blnSearchFlag = (keyword.Any(strClientDealerId.Trim().Replace("[C]", "").Replace("[D]", "").Trim().Contains) && cboClientDealerRole.SelectedItem.ToString().Equals("dealer", StringComparison.OrdinalIgnoreCase)) ||
                                     (jsonUnitsArray.Values<string>().Any(strClientDealerId.Trim().Replace("[C]", "").Trim().Contains) && cboClientDealerRole.SelectedItem.ToString().Equals("client", StringComparison.OrdinalIgnoreCase));
                    if (_blnSearchFlag)
                    {
                        gdo.aintRequestTypeID = (int)gloRmsEventDefinition.gloRmsReqTypes.Requirement_216_AssignAutoRole;
                        gdo.astrMessageType = gloRmsMessageDefinition.Requirement_216_AssignAutoRole;
                        // The id is converted from the raw combo text, not from strClientDealerId.
                        // A FillClientDealerId entry ending in " [D]" makes Convert.ToInt64 throw.
                        if (_roleName.Equals("Dealer", StringComparison.OrdinalIgnoreCase))
                            gdo.aintDealerID = Convert.ToInt64(cboClientDealerId.Text);
                        else
                            gdo.aintUnitID = Convert.ToInt64(cboClientDealerId.Text);

                        string strRequestXML = gdo.FillXMLString(true);
                        ctlMain.gdoCls.AddTextToRequestStringBuilder(strRequestXML);
                        string strOnScreenReqom = "<tr><td>" + ctlMain.gdoCls.FormatXML(strRequestXML).Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />") + "</td></tr>";
                        ctlMain.gdoCls.AddTextToRequestOMStringBuilder(strOnScreenReqom);
                        gdo = (gdoRms)ctlMain.gdoCls.Send(strRequestXML);
                        // The response's UniqueField is parsed as a count or id. Only a value
                        // above zero shows the success message, but the controls are reset and the
                        // roles refreshed either way.
                        if (Int64.Parse(gdo.UniqueField.ToString()) > 0)
                        {
                            nMessageBox messageBox = new nMessageBox();
                            messageBox.TitleText = "Information";
                            messageBox.MessageText = cboClientDealerRole.SelectedItem.ToString() + " with ID: " + strClientDealerId + "\nAssigned to Role: " + _roleName;
                            messageBox.MessageKey = AlertKey.Information;
                            messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                            messageBox.ButtonIcon = AlertNotificationIcon.Check32;
                            messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                            messageBox.MessageButton = DialogResult.OK;
                            messageBox.NotificationType = AlertType.Information;
                            messageBox.PopupAnimated = true;
                            messageBox.Show();
                        }
                        OnResetControls();
                        OnRefreshRoles();
                    }
                    else
                    {
                        nMessageBox messageBox = new nMessageBox();
                        messageBox.TitleText = "Information";
                        messageBox.MessageText = "Role Name: " + _roleName + " cannot be assigned to " + cboClientDealerRole.SelectedItem.ToString() + ": " + strClientDealerId.Replace("[C]", "").Replace("[D]", "") + "";
                        messageBox.MessageKey = AlertKey.Information;
                        messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                        messageBox.ButtonIcon = AlertNotificationIcon.Check32;
                        messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                        messageBox.MessageButton = DialogResult.OK;
                        messageBox.NotificationType = AlertType.Information;
                        messageBox.PopupAnimated = true;
                        messageBox.Show();
                    }
                }
            }
            else
            {
                nMessageBox messageBox = new nMessageBox();
                messageBox.TitleText = "Information";
                messageBox.MessageText = "Role Name: " + _roleName + " cannot be empty before assigning to user";
                messageBox.MessageKey = AlertKey.Information;
                messageBox.MessageIcon = AlertNotificationIcon.Alert32;
                messageBox.ButtonIcon = AlertNotificationIcon.Check32;
                messageBox.ButtonStyle = MessageBoxButtonStyle.OK;
                messageBox.MessageButton = DialogResult.OK;
                messageBox.NotificationType = AlertType.Information;
                messageBox.PopupAnimated = true;
                messageBox.Show();
            }
        }

        private void txtSearchRole_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            // Enter in the search box behaves like the Search button.
            if (ch == (char)13)
            {
                btnSearchRole_Click(sender, e);
                e.Handled = true;
            }
        }

        private void btnSearchRole_Click(object sender, EventArgs e)
        {
            _justIndexChanged = false;
            gBoxDetails.Visible = false;
            // An empty search reloads the full role list. It unticks both user-type radios, so the
            // next non-empty search filters on "Admin" plus the typed text only.
            if (string.IsNullOrEmpty(txtSearchRole.Text))
            {
                OnResetControls();
                pnlFooterRoles.Visible = true;
                rdoUserClient.Checked = false;
                rdoUserDealer.Checked = false;
                rdoAssignToUser.Checked = false;
                pnlAssignUser.Visible = false;
                OnRefreshRoles();
            }
            else
            {
                lBoxRoles.BeginUpdate();
                List<string> strSearch = new List<string>();
                // "Admin" is always part of the search terms, and the Client or Dealer term comes
                // from whichever user-type radio is ticked.
                strSearch.Add("Admin");
                if (rdoUserClient.Checked)
                    strSearch.Add("Client");
                else if (rdoUserDealer.Checked)
                    strSearch.Add("Dealer");
                strSearch.Add(txtSearchRole.Text);
                // New_RetriveDataTable builds a table from the terms, and its roleName values are
                // passed on to the consolidated lookup. The list box then shows the RoleName of
                // each returned item.
                List<ComboboxItem> _lstBoxItems = gloRmsRequestPacketCls.RetriveConsolidatedData(New_RetriveDataTable(strSearch).AsEnumerable().Select(row => row["roleName"].ToString()).ToList());
                string[] _connectors = Array.ConvertAll(_lstBoxItems.ToArray(), item => item.RoleName);
                lBoxRoles.Hide();
                lBoxRoles.Items.Clear();
                lBoxRoles.BringToFront();
                foreach (var _connector in _connectors)
                    lBoxRoles.Items.Add(_connector);
                lBoxRoles.Show();
                lBoxRoles.EndUpdate();
                // After a search only Add Role is offered, and the update and reset buttons stay
                // hidden until a role is picked.
                btnAddRole.Visible = true;
                btnUpdatePermissions.Visible = false;
                btnDefaultResetPermissions.Visible = false;
                btnDefaultResetPermissions.Visible = false;
                btnPreviousResetPermissions.Visible = false;
            }
        }

        private void rdoUserClient_CheckedChanged(object sender, EventArgs e)
        {
            // Every user-type radio handler sends the same 144 request, so toggling the radios
            // refetches the whole login list. Checking one radio also raises CheckedChanged on the
            // one being unchecked, so a single click can send the request twice.
            gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                     gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
            DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
            FillClientDealerId(packetDefaults);
        }

        private void rdoUserDealer_CheckedChanged(object sender, EventArgs e)
        {
            gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                     gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
            DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
            FillClientDealerId(packetDefaults);
        }

        private void rdoAssignClient_CheckedChanged(object sender, EventArgs e)
        {
            gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                     gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
            DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
            FillClientDealerId(packetDefaults);
        }

        private void rdoAssignDealer_CheckedChanged(object sender, EventArgs e)
        {
            gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                     gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
            DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
            FillClientDealerId(packetDefaults);
        }

        private void rdoAssignToUser_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAssignToUser.Checked)
            {
                rdoUserClient.Visible = false;
                rdoUserDealer.Visible = false;
                pnlAssignUser.Visible = true;
                pnlAssignUser.Visible = true;
                btnAssignRole.Visible = false;
                btnAssignRole.Visible = false;
                // Ticking Client here raises rdoAssignClient_CheckedChanged, which already sends a
                // 144 request. The explicit call below repeats it.
                rdoAssignClient.Checked = true;
                rdoAssignDealer.Checked = false;

                gdoRms packetDefaults = (gdoRms)ctlMain.gdoCls.Send(gloRmsEventDefinition.gloRmsReqTypes.Requirement_144_GetClientDealerId,
                                                                        gloRmsMessageDefinition.Requirement_144_GetClientDealerId);
                DataTable dtPrimary = (DataTable)packetDefaults.UniqueField;
                FillClientDealerId(packetDefaults);
            }
            else
            {
                rdoUserClient.Visible = true;
                rdoUserDealer.Visible = true;
                pnlAssignUser.Visible = false;
                pnlAssignUser.Visible = false;
                btnAssignRole.Visible = false;
                btnAssignRole.Visible = false;
                // Setting rdoUserClient raises its CheckedChanged handler, which sends another 144
                // request.
                rdoUserClient.Checked = true;
                rdoUserDealer.Checked = false;
                rdoUserClient.Visible = true;
                rdoUserDealer.Visible = true;
            }
        }

        /// <summary>
        /// This reloads role names from the shared store and lets FillRolesToControl filter them
        /// into the list box.
        /// </summary>
        private void OnRefreshRoles()
        {
            // The local table shadows the _dtRoles field, so the field that lookups use keeps the
            // data loaded at startup.
            DataTable _dtRoles = (DataTable)ctlMain.gdoCls.GetRolesAsDataTable();
            string[] _strRolesArray = _dtRoles.AsEnumerable().Select(row => row["roleName"].ToString()).ToArray();
            // The list box is passed by ref because FillRolesToControl is declared with a ref
            // parameter.
            ctlMain.gdoCls.FillRolesToControl(_strRolesArray, ctlMain.gdoCls.GetfilteredRoles(), ref lBoxRoles);
            lBoxRoles.Refresh();
        }
    }
}
