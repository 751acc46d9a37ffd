namespace Obbetro.Forms
{
    partial class frmAllUploads
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnNfoBrowse = new System.Windows.Forms.Button();
            this.btnNfoUploadFile = new System.Windows.Forms.Button();
            this.nfoPositions = new System.Windows.Forms.Label();
            this.lblCdsPositions = new System.Windows.Forms.Label();
            this.btnCdsUpldFile = new System.Windows.Forms.Button();
            this.btnCdsBrowse = new System.Windows.Forms.Button();
            this.lblFundsDeposit = new System.Windows.Forms.Label();
            this.btnFundsDepositsUpldFile = new System.Windows.Forms.Button();
            this.btnFundDepositBrowse = new System.Windows.Forms.Button();
            this.lblHolding = new System.Windows.Forms.Label();
            this.btnHoldgUpldFile = new System.Windows.Forms.Button();
            this.btnHoldingsBrowse = new System.Windows.Forms.Button();
            this.txtFilePathNfo = new System.Windows.Forms.TextBox();
            this.txtFilePathCds = new System.Windows.Forms.TextBox();
            this.txtFilePathCash = new System.Windows.Forms.TextBox();
            this.txtFilePathHolding = new System.Windows.Forms.TextBox();
            this.TimerUploads = new System.Windows.Forms.Timer(this.components);
            this.txtFilePathMCX = new System.Windows.Forms.TextBox();
            this.lblMCXPositions = new System.Windows.Forms.Label();
            this.btnMCXFileUpload = new System.Windows.Forms.Button();
            this.btnMCXBrowse = new System.Windows.Forms.Button();
            this.lblBankDeatails = new System.Windows.Forms.Label();
            this.btnBankDetailsbrowse = new System.Windows.Forms.Button();
            this.txtFilePathBnkDtls = new System.Windows.Forms.TextBox();
            this.btnBankDtlsUpld = new System.Windows.Forms.Button();
            this.lblPositionlimit = new System.Windows.Forms.Label();
            this.btnPositionlimit = new System.Windows.Forms.Button();
            this.txtPositionlimit = new System.Windows.Forms.TextBox();
            this.btnPositionupload = new System.Windows.Forms.Button();
            this.btnUploadUser = new System.Windows.Forms.Button();
            this.txtCreateUser = new System.Windows.Forms.TextBox();
            this.btnCreateUser = new System.Windows.Forms.Button();
            this.lblCreateUser = new System.Windows.Forms.Label();
            this.btnHairCut = new System.Windows.Forms.Button();
            this.txtHairCut = new System.Windows.Forms.TextBox();
            this.btnHairCutBrowse = new System.Windows.Forms.Button();
            this.lblHairCut = new System.Windows.Forms.Label();
            this.btnContractUpload = new System.Windows.Forms.Button();
            this.btnContractExchange = new System.Windows.Forms.Button();
            this.txtContractExchange = new System.Windows.Forms.TextBox();
            this.lblContractExchange = new System.Windows.Forms.Label();
            this.txtDefaulters = new System.Windows.Forms.TextBox();
            this.btnDefaulters = new System.Windows.Forms.Button();
            this.btnUpDefaulters = new System.Windows.Forms.Button();
            this.lblDefaulters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNfoBrowse
            // 
            this.btnNfoBrowse.Location = new System.Drawing.Point(141, 50);
            this.btnNfoBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNfoBrowse.Name = "btnNfoBrowse";
            this.btnNfoBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnNfoBrowse.TabIndex = 2;
            this.btnNfoBrowse.Text = "Browse....";
            this.btnNfoBrowse.UseVisualStyleBackColor = true;
            this.btnNfoBrowse.Click += new System.EventHandler(this.btnNfoPositionsBrowse_Click);
            // 
            // btnNfoUploadFile
            // 
            this.btnNfoUploadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNfoUploadFile.Location = new System.Drawing.Point(261, 50);
            this.btnNfoUploadFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnNfoUploadFile.Name = "btnNfoUploadFile";
            this.btnNfoUploadFile.Size = new System.Drawing.Size(114, 38);
            this.btnNfoUploadFile.TabIndex = 3;
            this.btnNfoUploadFile.Text = "Upload File";
            this.btnNfoUploadFile.UseVisualStyleBackColor = true;
            this.btnNfoUploadFile.Click += new System.EventHandler(this.btnNfoPositionsUploadFile_Click);
            // 
            // nfoPositions
            // 
            this.nfoPositions.AutoSize = true;
            this.nfoPositions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nfoPositions.Location = new System.Drawing.Point(52, 58);
            this.nfoPositions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.nfoPositions.Name = "nfoPositions";
            this.nfoPositions.Size = new System.Drawing.Size(111, 17);
            this.nfoPositions.TabIndex = 6;
            this.nfoPositions.Text = "NFO Positions";
            // 
            // lblCdsPositions
            // 
            this.lblCdsPositions.AutoSize = true;
            this.lblCdsPositions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCdsPositions.Location = new System.Drawing.Point(52, 156);
            this.lblCdsPositions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCdsPositions.Name = "lblCdsPositions";
            this.lblCdsPositions.Size = new System.Drawing.Size(110, 17);
            this.lblCdsPositions.TabIndex = 11;
            this.lblCdsPositions.Text = "CDS Positions";
            // 
            // btnCdsUpldFile
            // 
            this.btnCdsUpldFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCdsUpldFile.Location = new System.Drawing.Point(261, 144);
            this.btnCdsUpldFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCdsUpldFile.Name = "btnCdsUpldFile";
            this.btnCdsUpldFile.Size = new System.Drawing.Size(114, 38);
            this.btnCdsUpldFile.TabIndex = 8;
            this.btnCdsUpldFile.Text = "Upload File";
            this.btnCdsUpldFile.UseVisualStyleBackColor = true;
            this.btnCdsUpldFile.Click += new System.EventHandler(this.btnCdsUpldFile_Click);
            // 
            // btnCdsBrowse
            // 
            this.btnCdsBrowse.Location = new System.Drawing.Point(141, 144);
            this.btnCdsBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCdsBrowse.Name = "btnCdsBrowse";
            this.btnCdsBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnCdsBrowse.TabIndex = 7;
            this.btnCdsBrowse.Text = "Browse....";
            this.btnCdsBrowse.UseVisualStyleBackColor = true;
            this.btnCdsBrowse.Click += new System.EventHandler(this.btnCdsBrowse_Click);
            // 
            // lblFundsDeposit
            // 
            this.lblFundsDeposit.AutoSize = true;
            this.lblFundsDeposit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFundsDeposit.Location = new System.Drawing.Point(434, 58);
            this.lblFundsDeposit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFundsDeposit.Name = "lblFundsDeposit";
            this.lblFundsDeposit.Size = new System.Drawing.Size(52, 17);
            this.lblFundsDeposit.TabIndex = 16;
            this.lblFundsDeposit.Text = "Funds";
            // 
            // btnFundsDepositsUpldFile
            // 
            this.btnFundsDepositsUpldFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFundsDepositsUpldFile.Location = new System.Drawing.Point(669, 50);
            this.btnFundsDepositsUpldFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnFundsDepositsUpldFile.Name = "btnFundsDepositsUpldFile";
            this.btnFundsDepositsUpldFile.Size = new System.Drawing.Size(114, 38);
            this.btnFundsDepositsUpldFile.TabIndex = 13;
            this.btnFundsDepositsUpldFile.Text = "Upload File";
            this.btnFundsDepositsUpldFile.UseVisualStyleBackColor = true;
            this.btnFundsDepositsUpldFile.Click += new System.EventHandler(this.btnFundsDepositsUpldFile_Click);
            // 
            // btnFundDepositBrowse
            // 
            this.btnFundDepositBrowse.Location = new System.Drawing.Point(553, 50);
            this.btnFundDepositBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnFundDepositBrowse.Name = "btnFundDepositBrowse";
            this.btnFundDepositBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnFundDepositBrowse.TabIndex = 12;
            this.btnFundDepositBrowse.Text = "Browse....";
            this.btnFundDepositBrowse.UseVisualStyleBackColor = true;
            this.btnFundDepositBrowse.Click += new System.EventHandler(this.btnFundDepositBrowse_Click);
            // 
            // lblHolding
            // 
            this.lblHolding.AutoSize = true;
            this.lblHolding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHolding.Location = new System.Drawing.Point(434, 156);
            this.lblHolding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHolding.Name = "lblHolding";
            this.lblHolding.Size = new System.Drawing.Size(94, 17);
            this.lblHolding.TabIndex = 21;
            this.lblHolding.Text = "Holding File";
            // 
            // btnHoldgUpldFile
            // 
            this.btnHoldgUpldFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHoldgUpldFile.Location = new System.Drawing.Point(671, 144);
            this.btnHoldgUpldFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnHoldgUpldFile.Name = "btnHoldgUpldFile";
            this.btnHoldgUpldFile.Size = new System.Drawing.Size(114, 38);
            this.btnHoldgUpldFile.TabIndex = 18;
            this.btnHoldgUpldFile.Text = "Upload File";
            this.btnHoldgUpldFile.UseVisualStyleBackColor = true;
            this.btnHoldgUpldFile.Click += new System.EventHandler(this.btnHoldgUpldFile_Click);
            // 
            // btnHoldingsBrowse
            // 
            this.btnHoldingsBrowse.Location = new System.Drawing.Point(553, 144);
            this.btnHoldingsBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnHoldingsBrowse.Name = "btnHoldingsBrowse";
            this.btnHoldingsBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnHoldingsBrowse.TabIndex = 17;
            this.btnHoldingsBrowse.Text = "Browse....";
            this.btnHoldingsBrowse.UseVisualStyleBackColor = true;
            this.btnHoldingsBrowse.Click += new System.EventHandler(this.btnHoldingsBrowse_Click);
            // 
            // txtFilePathNfo
            // 
            this.txtFilePathNfo.Location = new System.Drawing.Point(143, 87);
            this.txtFilePathNfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathNfo.Name = "txtFilePathNfo";
            this.txtFilePathNfo.ReadOnly = true;
            this.txtFilePathNfo.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathNfo.TabIndex = 27;
            this.txtFilePathNfo.Text = "no choosen file";
            // 
            // txtFilePathCds
            // 
            this.txtFilePathCds.Location = new System.Drawing.Point(143, 182);
            this.txtFilePathCds.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathCds.Name = "txtFilePathCds";
            this.txtFilePathCds.ReadOnly = true;
            this.txtFilePathCds.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathCds.TabIndex = 28;
            this.txtFilePathCds.Text = "no choosen file";
            // 
            // txtFilePathCash
            // 
            this.txtFilePathCash.Location = new System.Drawing.Point(553, 87);
            this.txtFilePathCash.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathCash.Name = "txtFilePathCash";
            this.txtFilePathCash.ReadOnly = true;
            this.txtFilePathCash.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathCash.TabIndex = 29;
            this.txtFilePathCash.Text = "no choosen file";
            // 
            // txtFilePathHolding
            // 
            this.txtFilePathHolding.Location = new System.Drawing.Point(553, 182);
            this.txtFilePathHolding.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathHolding.Name = "txtFilePathHolding";
            this.txtFilePathHolding.ReadOnly = true;
            this.txtFilePathHolding.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathHolding.TabIndex = 30;
            this.txtFilePathHolding.Text = "no choosen file";
            // 
            // TimerUploads
            // 
            this.TimerUploads.Interval = 1000;
            this.TimerUploads.Tick += new System.EventHandler(this.TimerUploads_Tick);
            // 
            // txtFilePathMCX
            // 
            this.txtFilePathMCX.Location = new System.Drawing.Point(143, 281);
            this.txtFilePathMCX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathMCX.Name = "txtFilePathMCX";
            this.txtFilePathMCX.ReadOnly = true;
            this.txtFilePathMCX.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathMCX.TabIndex = 35;
            this.txtFilePathMCX.Text = "no choosen file";
            // 
            // lblMCXPositions
            // 
            this.lblMCXPositions.AutoSize = true;
            this.lblMCXPositions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMCXPositions.Location = new System.Drawing.Point(52, 254);
            this.lblMCXPositions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMCXPositions.Name = "lblMCXPositions";
            this.lblMCXPositions.Size = new System.Drawing.Size(111, 17);
            this.lblMCXPositions.TabIndex = 34;
            this.lblMCXPositions.Text = "MCX Positions";
            // 
            // btnMCXFileUpload
            // 
            this.btnMCXFileUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMCXFileUpload.Location = new System.Drawing.Point(261, 243);
            this.btnMCXFileUpload.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMCXFileUpload.Name = "btnMCXFileUpload";
            this.btnMCXFileUpload.Size = new System.Drawing.Size(114, 38);
            this.btnMCXFileUpload.TabIndex = 33;
            this.btnMCXFileUpload.Text = "Upload File";
            this.btnMCXFileUpload.UseVisualStyleBackColor = true;
            this.btnMCXFileUpload.Click += new System.EventHandler(this.btnMCXFileUpload_Click);
            // 
            // btnMCXBrowse
            // 
            this.btnMCXBrowse.Location = new System.Drawing.Point(141, 243);
            this.btnMCXBrowse.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMCXBrowse.Name = "btnMCXBrowse";
            this.btnMCXBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnMCXBrowse.TabIndex = 32;
            this.btnMCXBrowse.Text = "Browse....";
            this.btnMCXBrowse.UseVisualStyleBackColor = true;
            this.btnMCXBrowse.Click += new System.EventHandler(this.btnMCXBrowse_Click);
            // 
            // lblBankDeatails
            // 
            this.lblBankDeatails.AutoSize = true;
            this.lblBankDeatails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblBankDeatails.Location = new System.Drawing.Point(52, 352);
            this.lblBankDeatails.MaximumSize = new System.Drawing.Size(104, 17);
            this.lblBankDeatails.MinimumSize = new System.Drawing.Size(104, 17);
            this.lblBankDeatails.Name = "lblBankDeatails";
            this.lblBankDeatails.Size = new System.Drawing.Size(104, 17);
            this.lblBankDeatails.TabIndex = 36;
            this.lblBankDeatails.Text = "Bank Details";
            // 
            // btnBankDetailsbrowse
            // 
            this.btnBankDetailsbrowse.Location = new System.Drawing.Point(141, 346);
            this.btnBankDetailsbrowse.Name = "btnBankDetailsbrowse";
            this.btnBankDetailsbrowse.Size = new System.Drawing.Size(70, 35);
            this.btnBankDetailsbrowse.TabIndex = 38;
            this.btnBankDetailsbrowse.Text = "Browse....";
            this.btnBankDetailsbrowse.UseVisualStyleBackColor = true;
            this.btnBankDetailsbrowse.Click += new System.EventHandler(this.btnBankDetailsbrowse_Click);
            // 
            // txtFilePathBnkDtls
            // 
            this.txtFilePathBnkDtls.Location = new System.Drawing.Point(143, 385);
            this.txtFilePathBnkDtls.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFilePathBnkDtls.Name = "txtFilePathBnkDtls";
            this.txtFilePathBnkDtls.ReadOnly = true;
            this.txtFilePathBnkDtls.Size = new System.Drawing.Size(115, 28);
            this.txtFilePathBnkDtls.TabIndex = 39;
            this.txtFilePathBnkDtls.Text = "no choosen file";
            // 
            // btnBankDtlsUpld
            // 
            this.btnBankDtlsUpld.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBankDtlsUpld.Location = new System.Drawing.Point(261, 346);
            this.btnBankDtlsUpld.Name = "btnBankDtlsUpld";
            this.btnBankDtlsUpld.Size = new System.Drawing.Size(114, 38);
            this.btnBankDtlsUpld.TabIndex = 40;
            this.btnBankDtlsUpld.Text = "Upload File";
            this.btnBankDtlsUpld.UseVisualStyleBackColor = true;
            this.btnBankDtlsUpld.Click += new System.EventHandler(this.btnBankDtlsUpld_Click);
            // 
            // lblPositionlimit
            // 
            this.lblPositionlimit.AutoSize = true;
            this.lblPositionlimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblPositionlimit.Location = new System.Drawing.Point(434, 352);
            this.lblPositionlimit.MaximumSize = new System.Drawing.Size(111, 17);
            this.lblPositionlimit.MinimumSize = new System.Drawing.Size(111, 17);
            this.lblPositionlimit.Name = "lblPositionlimit";
            this.lblPositionlimit.Size = new System.Drawing.Size(111, 17);
            this.lblPositionlimit.TabIndex = 41;
            this.lblPositionlimit.Text = "NFO Position Limit";
            // 
            // btnPositionlimit
            // 
            this.btnPositionlimit.Location = new System.Drawing.Point(553, 346);
            this.btnPositionlimit.Name = "btnPositionlimit";
            this.btnPositionlimit.Size = new System.Drawing.Size(70, 35);
            this.btnPositionlimit.TabIndex = 42;
            this.btnPositionlimit.Text = "Browse....";
            this.btnPositionlimit.UseVisualStyleBackColor = true;
            this.btnPositionlimit.Click += new System.EventHandler(this.btnPositionlimit_Click);
            // 
            // txtPositionlimit
            // 
            this.txtPositionlimit.Location = new System.Drawing.Point(553, 385);
            this.txtPositionlimit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPositionlimit.Name = "txtPositionlimit";
            this.txtPositionlimit.ReadOnly = true;
            this.txtPositionlimit.Size = new System.Drawing.Size(115, 28);
            this.txtPositionlimit.TabIndex = 43;
            this.txtPositionlimit.Text = "no choosen file";
            // 
            // btnPositionupload
            // 
            this.btnPositionupload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPositionupload.Location = new System.Drawing.Point(671, 346);
            this.btnPositionupload.Name = "btnPositionupload";
            this.btnPositionupload.Size = new System.Drawing.Size(114, 38);
            this.btnPositionupload.TabIndex = 44;
            this.btnPositionupload.Text = "Upload File";
            this.btnPositionupload.UseVisualStyleBackColor = true;
            this.btnPositionupload.Click += new System.EventHandler(this.btnPositionupload_Click);
            // 
            // btnUploadUser
            // 
            this.btnUploadUser.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUploadUser.Location = new System.Drawing.Point(259, 442);
            this.btnUploadUser.Name = "btnUploadUser";
            this.btnUploadUser.Size = new System.Drawing.Size(114, 38);
            this.btnUploadUser.TabIndex = 48;
            this.btnUploadUser.Text = "Upload File";
            this.btnUploadUser.UseVisualStyleBackColor = true;
            this.btnUploadUser.Click += new System.EventHandler(this.btnUploadUser_Click);
            // 
            // txtCreateUser
            // 
            this.txtCreateUser.Location = new System.Drawing.Point(141, 482);
            this.txtCreateUser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCreateUser.Name = "txtCreateUser";
            this.txtCreateUser.ReadOnly = true;
            this.txtCreateUser.Size = new System.Drawing.Size(115, 28);
            this.txtCreateUser.TabIndex = 47;
            this.txtCreateUser.Text = "no choosen file";
            // 
            // btnCreateUser
            // 
            this.btnCreateUser.Location = new System.Drawing.Point(141, 443);
            this.btnCreateUser.Name = "btnCreateUser";
            this.btnCreateUser.Size = new System.Drawing.Size(70, 35);
            this.btnCreateUser.TabIndex = 46;
            this.btnCreateUser.Text = "Browse....";
            this.btnCreateUser.UseVisualStyleBackColor = true;
            this.btnCreateUser.Click += new System.EventHandler(this.btnCreateUser_Click);
            // 
            // lblCreateUser
            // 
            this.lblCreateUser.AutoSize = true;
            this.lblCreateUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblCreateUser.Location = new System.Drawing.Point(52, 454);
            this.lblCreateUser.MaximumSize = new System.Drawing.Size(104, 17);
            this.lblCreateUser.MinimumSize = new System.Drawing.Size(104, 17);
            this.lblCreateUser.Name = "lblCreateUser";
            this.lblCreateUser.Size = new System.Drawing.Size(104, 17);
            this.lblCreateUser.TabIndex = 45;
            this.lblCreateUser.Text = "Upload Users";
            // 
            // btnHairCut
            // 
            this.btnHairCut.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHairCut.Location = new System.Drawing.Point(676, 252);
            this.btnHairCut.Name = "btnHairCut";
            this.btnHairCut.Size = new System.Drawing.Size(114, 38);
            this.btnHairCut.TabIndex = 52;
            this.btnHairCut.Text = "Upload File";
            this.btnHairCut.UseVisualStyleBackColor = true;
            this.btnHairCut.Click += new System.EventHandler(this.btnHairCut_Click);
            // 
            // txtHairCut
            // 
            this.txtHairCut.Location = new System.Drawing.Point(558, 292);
            this.txtHairCut.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHairCut.Name = "txtHairCut";
            this.txtHairCut.ReadOnly = true;
            this.txtHairCut.Size = new System.Drawing.Size(115, 28);
            this.txtHairCut.TabIndex = 51;
            this.txtHairCut.Text = "no choosen file";
            // 
            // btnHairCutBrowse
            // 
            this.btnHairCutBrowse.Location = new System.Drawing.Point(558, 253);
            this.btnHairCutBrowse.Name = "btnHairCutBrowse";
            this.btnHairCutBrowse.Size = new System.Drawing.Size(70, 35);
            this.btnHairCutBrowse.TabIndex = 50;
            this.btnHairCutBrowse.Text = "Browse....";
            this.btnHairCutBrowse.UseVisualStyleBackColor = true;
            this.btnHairCutBrowse.Click += new System.EventHandler(this.btnHairCutBrowse_Click);
            // 
            // lblHairCut
            // 
            this.lblHairCut.AutoSize = true;
            this.lblHairCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblHairCut.Location = new System.Drawing.Point(434, 261);
            this.lblHairCut.MaximumSize = new System.Drawing.Size(104, 17);
            this.lblHairCut.MinimumSize = new System.Drawing.Size(104, 17);
            this.lblHairCut.Name = "lblHairCut";
            this.lblHairCut.Size = new System.Drawing.Size(104, 17);
            this.lblHairCut.TabIndex = 49;
            this.lblHairCut.Text = "Script Margin";
            // 
            // btnContractUpload
            // 
            this.btnContractUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnContractUpload.Location = new System.Drawing.Point(264, 535);
            this.btnContractUpload.Name = "btnContractUpload";
            this.btnContractUpload.Size = new System.Drawing.Size(114, 38);
            this.btnContractUpload.TabIndex = 53;
            this.btnContractUpload.Text = "Upload File";
            this.btnContractUpload.UseVisualStyleBackColor = true;
            this.btnContractUpload.Click += new System.EventHandler(this.btnContractUpload_Click);
            // 
            // btnContractExchange
            // 
            this.btnContractExchange.Location = new System.Drawing.Point(141, 526);
            this.btnContractExchange.Name = "btnContractExchange";
            this.btnContractExchange.Size = new System.Drawing.Size(70, 35);
            this.btnContractExchange.TabIndex = 54;
            this.btnContractExchange.Text = "Browse....";
            this.btnContractExchange.UseVisualStyleBackColor = true;
            this.btnContractExchange.Click += new System.EventHandler(this.btnContractExchange_Click);
            // 
            // txtContractExchange
            // 
            this.txtContractExchange.Location = new System.Drawing.Point(141, 569);
            this.txtContractExchange.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtContractExchange.Name = "txtContractExchange";
            this.txtContractExchange.ReadOnly = true;
            this.txtContractExchange.Size = new System.Drawing.Size(115, 28);
            this.txtContractExchange.TabIndex = 55;
            this.txtContractExchange.Text = "no choosen file";
            // 
            // lblContractExchange
            // 
            this.lblContractExchange.AutoSize = true;
            this.lblContractExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblContractExchange.Location = new System.Drawing.Point(52, 545);
            this.lblContractExchange.Name = "lblContractExchange";
            this.lblContractExchange.Size = new System.Drawing.Size(125, 17);
            this.lblContractExchange.TabIndex = 56;
            this.lblContractExchange.Text = "Contract Upload";
            // 
            // txtDefaulters
            // 
            this.txtDefaulters.Location = new System.Drawing.Point(558, 482);
            this.txtDefaulters.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtDefaulters.Name = "txtDefaulters";
            this.txtDefaulters.ReadOnly = true;
            this.txtDefaulters.Size = new System.Drawing.Size(115, 28);
            this.txtDefaulters.TabIndex = 59;
            this.txtDefaulters.Text = "no choosen file";
            // 
            // btnDefaulters
            // 
            this.btnDefaulters.Location = new System.Drawing.Point(558, 443);
            this.btnDefaulters.Name = "btnDefaulters";
            this.btnDefaulters.Size = new System.Drawing.Size(70, 35);
            this.btnDefaulters.TabIndex = 58;
            this.btnDefaulters.Text = "Browse....";
            this.btnDefaulters.UseVisualStyleBackColor = true;
            this.btnDefaulters.Click += new System.EventHandler(this.btnDefaulters_Click);
            // 
            // btnUpDefaulters
            // 
            this.btnUpDefaulters.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpDefaulters.Location = new System.Drawing.Point(681, 442);
            this.btnUpDefaulters.Name = "btnUpDefaulters";
            this.btnUpDefaulters.Size = new System.Drawing.Size(114, 38);
            this.btnUpDefaulters.TabIndex = 57;
            this.btnUpDefaulters.Text = "Upload File";
            this.btnUpDefaulters.UseVisualStyleBackColor = true;
            this.btnUpDefaulters.Click += new System.EventHandler(this.btnUpDefaulters_Click);
            // 
            // lblDefaulters
            // 
            this.lblDefaulters.AutoSize = true;
            this.lblDefaulters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblDefaulters.Location = new System.Drawing.Point(453, 454);
            this.lblDefaulters.Name = "lblDefaulters";
            this.lblDefaulters.Size = new System.Drawing.Size(92, 17);
            this.lblDefaulters.TabIndex = 60;
            this.lblDefaulters.Text = "T+5 Upload";
            // 
            // frmAllUploads
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 633);
            this.Controls.Add(this.lblDefaulters);
            this.Controls.Add(this.txtDefaulters);
            this.Controls.Add(this.btnDefaulters);
            this.Controls.Add(this.btnUpDefaulters);
            this.Controls.Add(this.lblContractExchange);
            this.Controls.Add(this.txtContractExchange);
            this.Controls.Add(this.btnContractExchange);
            this.Controls.Add(this.btnContractUpload);
            this.Controls.Add(this.btnHairCut);
            this.Controls.Add(this.txtHairCut);
            this.Controls.Add(this.btnHairCutBrowse);
            this.Controls.Add(this.lblHairCut);
            this.Controls.Add(this.btnUploadUser);
            this.Controls.Add(this.txtCreateUser);
            this.Controls.Add(this.btnCreateUser);
            this.Controls.Add(this.lblCreateUser);
            this.Controls.Add(this.btnPositionupload);
            this.Controls.Add(this.txtPositionlimit);
            this.Controls.Add(this.btnPositionlimit);
            this.Controls.Add(this.lblPositionlimit);
            this.Controls.Add(this.btnBankDtlsUpld);
            this.Controls.Add(this.txtFilePathBnkDtls);
            this.Controls.Add(this.btnBankDetailsbrowse);
            this.Controls.Add(this.lblBankDeatails);
            this.Controls.Add(this.txtFilePathMCX);
            this.Controls.Add(this.lblMCXPositions);
            this.Controls.Add(this.btnMCXFileUpload);
            this.Controls.Add(this.btnMCXBrowse);
            this.Controls.Add(this.txtFilePathHolding);
            this.Controls.Add(this.txtFilePathCash);
            this.Controls.Add(this.txtFilePathCds);
            this.Controls.Add(this.txtFilePathNfo);
            this.Controls.Add(this.lblHolding);
            this.Controls.Add(this.btnHoldgUpldFile);
            this.Controls.Add(this.btnHoldingsBrowse);
            this.Controls.Add(this.lblFundsDeposit);
            this.Controls.Add(this.btnFundsDepositsUpldFile);
            this.Controls.Add(this.btnFundDepositBrowse);
            this.Controls.Add(this.lblCdsPositions);
            this.Controls.Add(this.btnCdsUpldFile);
            this.Controls.Add(this.btnCdsBrowse);
            this.Controls.Add(this.nfoPositions);
            this.Controls.Add(this.btnNfoUploadFile);
            this.Controls.Add(this.btnNfoBrowse);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmAllUploads";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Uploads";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAllUploads_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnNfoBrowse;
        private System.Windows.Forms.Button btnNfoUploadFile;
        private System.Windows.Forms.Label nfoPositions;
        private System.Windows.Forms.Label lblCdsPositions;
        private System.Windows.Forms.Button btnCdsUpldFile;
        private System.Windows.Forms.Button btnCdsBrowse;
        private System.Windows.Forms.Label lblFundsDeposit;
        private System.Windows.Forms.Button btnFundsDepositsUpldFile;
        private System.Windows.Forms.Button btnFundDepositBrowse;
        private System.Windows.Forms.Label lblHolding;
        private System.Windows.Forms.Button btnHoldgUpldFile;
        private System.Windows.Forms.Button btnHoldingsBrowse;
        private System.Windows.Forms.TextBox txtFilePathNfo;
        private System.Windows.Forms.TextBox txtFilePathCds;
        private System.Windows.Forms.TextBox txtFilePathCash;
        private System.Windows.Forms.TextBox txtFilePathHolding;
        private System.Windows.Forms.Timer TimerUploads;
        private System.Windows.Forms.TextBox txtFilePathMCX;
        private System.Windows.Forms.Label lblMCXPositions;
        private System.Windows.Forms.Button btnMCXFileUpload;
        private System.Windows.Forms.Button btnMCXBrowse;
        private System.Windows.Forms.Label lblBankDeatails;
        private System.Windows.Forms.Button btnBankDetailsbrowse;
        private System.Windows.Forms.TextBox txtFilePathBnkDtls;
        private System.Windows.Forms.Button btnBankDtlsUpld;
        private System.Windows.Forms.Label lblPositionlimit;
        private System.Windows.Forms.Button btnPositionlimit;
        private System.Windows.Forms.TextBox txtPositionlimit;
        private System.Windows.Forms.Button btnPositionupload;
        private System.Windows.Forms.Button btnUploadUser;
        private System.Windows.Forms.TextBox txtCreateUser;
        private System.Windows.Forms.Button btnCreateUser;
        private System.Windows.Forms.Label lblCreateUser;
        private System.Windows.Forms.Button btnHairCut;
        private System.Windows.Forms.TextBox txtHairCut;
        private System.Windows.Forms.Button btnHairCutBrowse;
        private System.Windows.Forms.Label lblHairCut;
        private System.Windows.Forms.Button btnContractUpload;
        private System.Windows.Forms.Button btnContractExchange;
        private System.Windows.Forms.TextBox txtContractExchange;
        private System.Windows.Forms.Label lblContractExchange;
        private System.Windows.Forms.TextBox txtDefaulters;
        private System.Windows.Forms.Button btnDefaulters;
        private System.Windows.Forms.Button btnUpDefaulters;
        private System.Windows.Forms.Label lblDefaulters;
    }
}
