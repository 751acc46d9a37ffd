/*
 * Event handlers and helpers for the main window: idle-timeout relogin, the clock in the title
 * bar, theme switching, the market indices window, a UDP price feed, and menu items that open
 * docked documents, dialogs or web pages. UpdateStyle reads the saved theme name and applies a
 * Nevron palette to the frame, dock manager, menu and status strip. It then passes the theme name
 * to each open document, chosen by its client's Name. Index contracts are loaded from indices.csv
 * or from app settings into userAddedIndicesListInSettings, and MarketIndicesEnable reads that
 * dictionary to fill the indices window. SendDataToExcel sends nothing until InitMulticastSocket
 * has set RemoteEp. Pay-in and pay-out links go to the shell first and fall back to OpenURL, which
 * sets a registry emulation level before it hosts an embedded browser document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using Nevron.UI.WinForm.Controls;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    public partial class Main : NForm
    {
        /// <summary>
        /// Opens the relogin dialog once the idle time reported by GetIdleTime passes
        /// Global.Timeout and the reLogin field is null. The timer is stopped before the modal
        /// ShowDialog so that no further ticks fire while the user is locked out. It restarts only
        /// after the using block has closed and disposed the dialog.
        /// </summary>
        private void frmMainUpdateTimetimer_Tick(object sender, EventArgs e)
        {
            uint duration = GetIdleTime();
            if (GetIdleTime() > Global.Timeout && reLogin == null)
            {
                var idletime = GetIdleTime();
                using (reLogin = new UserInactiveReLogin(this, idletime))
                {
                    frmMainUpdateTimetimer.Stop();

                    // A non-empty saved location places the lock dialog where it was last shown.
                    // Otherwise the dialog keeps its default start position.
                    if (!Obbetro.Properties.Settings.Default.LastPositionLockApp.IsEmpty)
                    {
                        reLogin.StartPosition = FormStartPosition.Manual;
                        reLogin.Location = Obbetro.Properties.Settings.Default.LastPositionLockApp;
                    }

                    reLogin.ShowDialog();
                }
                frmMainUpdateTimetimer.Start();
            }
        }

        /// <summary>
        /// Rebuilds the title bar text on every tick. The BeginInvoke branch re-enters this same
        /// handler on the UI thread, because Text may only be set there.
        /// </summary>
        private void frmHeaderUpdateTimer_Tick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => frmHeaderUpdateTimer_Tick(sender, e)));
                return;
            }
            else
            {
                Text = clientInfo + "_" + Global.AppName + " [ Version " + Application.ProductVersion + "] ";
                // PadRight(230) pushes the clock and broker name far to the right of the
                // application name and version. The date is formatted as day, abbreviated month
                // and year, then upper-cased so the month abbreviation is all capitals.
                Text = Text.PadRight(230) + " [ " + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss").ToUpper() + " ]  " + Global.BrokerName;
            }
        }

        /// <summary>
        /// Both theme menu items only store the theme name in settings and call UpdateStyle, which
        /// does all of the visual work.
        /// </summary>
        private void ThemeWhiteMenuItem_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Theme = "LightTheme";
            UpdateStyle();
        }

        private void ThemeDarkMenuItem_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Theme = "DarkTheme";
            UpdateStyle();
        }

        /// <summary>
        /// Applies the theme named in Settings.Default.Theme. An empty value falls back to
        /// DarkTheme. Any other value that is neither DarkTheme nor LightTheme matches no case, so
        /// neither menu item ends up checked and only the scheme already in curColorScheme is
        /// reapplied.
        /// </summary>
        public void UpdateStyle()
        {
            m_Style = Properties.Settings.Default.Theme;
            NPalette pal = null;
            // The fallback is held only in m_Style; the stored setting itself stays empty.
            if (String.IsNullOrEmpty(m_Style))
            {
                m_Style = "DarkTheme";
            }
            // Both checks are cleared first so that the matching switch case leaves exactly one of
            // them ticked.
            ThemeWhiteMenuItem.Checked = false;
            ThemeDarkMenuItem.Checked = false;
            try
            {
                switch (m_Style)
                {
                    case "DarkTheme":
                        // The dark palette is loaded from Res\longhorn.xml under the startup
                        // folder. If that file is missing, pal stays null and curColorScheme keeps
                        // whatever value it had before, but the dark menu item is still checked.
                        if (File.Exists(Application.StartupPath + "\\Res\\longhorn.xml"))
                        {
                            String path = Application.StartupPath + "\\Res\\longhorn.xml";
                            pal = NPalette.FromFile(path, Palette.GetType());
                            curColorScheme = pal.Scheme;
                            NUIManager.ApplyPalette(this, pal);
                        }
                        ThemeDarkMenuItem.Checked = true;
                        break;
                    case "LightTheme":
                        // The light theme uses a predefined scheme and frame instead of a palette
                        // file, so pal stays null on this path.
                        curColorScheme = ColorScheme.Blue;
                        NUIManager.SetPredefinedFrame(PredefinedFrame.FlatWindows7);
                        ThemeWhiteMenuItem.Checked = true;
                        break;
                }
            }
            catch
            {

            }
            finally
            {
                // The same scheme is copied into the dock manager, the form, the menu strip and
                // the global NUIManager palette so that all of them agree.
                m_DockManager.Palette.Scheme = curColorScheme;
                Palette.Scheme = curColorScheme;
                menuStrip1.Palette.Scheme = curColorScheme;
                NUIManager.Palette.Scheme = curColorScheme;

                switch (m_Style)
                {
                    case "DarkTheme":
                        // The status strip stops inheriting the palette and gets its own scheme
                        // for each theme, which base.ApplyPalette then applies.
                        statusStrip1.PaletteInheritance = PaletteInheritance.Custom;
                        statusStrip1.Palette.Scheme = ColorScheme.GraphitePink;
                        base.ApplyPalette(statusStrip1.Palette);
                        break;
                    case "LightTheme":
                        statusStrip1.PaletteInheritance = PaletteInheritance.Custom;
                        statusStrip1.Palette.Scheme = ColorScheme.GrayOrange2;
                        base.ApplyPalette(statusStrip1.Palette);
                        break;
                }
                Palette.Scheme = curColorScheme;
                NUIManager.Palette.Scheme = curColorScheme;
                // A palette loaded from file (the dark theme only) replaces the global palette and
                // is pushed into the dock manager and the form. Without one, the parameterless
                // ApplyPalette refreshes the whole UI from the schemes set above.
                if (pal != null)
                {
                    NUIManager.Palette = pal;
                    m_DockManager.ApplyPalette(pal);
                    NUIManager.ApplyPalette(this, pal);

                }
                else
                {
                    NUIManager.ApplyPalette();
                }

                // Applying style to all opened forms
                foreach (NUIDocument doc in m_DockManager.DocumentManager.Documents)
                {
                    // Documents without a client control are skipped. Clients whose Name matches
                    // none of the cases below keep their previous colours.
                    if (doc.Client == null)
                        continue;

                    switch (doc.Client.Name)
                    {
                        // Each case casts the client to the control type tied to that Name. If a
                        // client of some other type carried one of these names, the cast would
                        // throw.
                        case "Default MW":
                            ((MarketWatch)doc.Client).UpdateGridColorMarketWatch(m_Style);
                            break;
                        case "CtlAdminPosition":
                            ((CtlAdminPosition)doc.Client).dgvAdminPosition.UpdateGridColors(m_Style);
                            // Some cases also re-theme a control held in a field of this form, in
                            // addition to the document's own grid.
                            _adminPosition.UpdateThemeColors(m_Style);
                            break;
                        case "ctlDematHoldings":
                            ((ctlDematHoldings)doc.Client).DematHoldingDataGridView.UpdateGridColors(m_Style);
                            _stockHoldings.UpdateThemeColors(m_Style);
                            break;
                        case "ctlAccounts":
                            ((ctlAccounts)doc.Client).cashPosDGV.UpdateGridColors(m_Style);
                            _cashPosition.UpdateThemeColors(m_Style);
                            break;
                        case "TradeBook":
                            ((TradeBook)doc.Client).dgvTradeBook.UpdateGridColors(m_Style);
                            break;
                        case "OrderBook":
                            ((OrderBook)doc.Client).CompletedDataGridView.UpdateGridColors(m_Style);
                            ((OrderBook)doc.Client).PendingDataGridView.UpdateGridColors(m_Style);
                            ((OrderBook)doc.Client).UpdateThemeSectionHeader(m_Style);
                            break;
                        case "ctlManageRoles":
                            ((ctlManageRoles)doc.Client).UpdateThemeColor(m_Style);
                            break;
                        case "ctlSurveillanceWatch":
                            ((ctlSurveillanceWatch)doc.Client).dgvSurveillanceWatch.UpdateGridColors(m_Style);
                            break;
                        case "CtlRiskTemplateDealer":
                            ((CtlRiskTemplateDealer)doc.Client).previewDataDGV.UpdateGridColors(m_Style);
                            // The risk template controls take a plain text colour name: white for
                            // the dark theme and black for the light theme.
                            switch (m_Style)
                            {
                                case "DarkTheme":
                                    ((CtlRiskTemplateDealer)doc.Client).AssignUserTextColor("white");
                                    break;
                                case "LightTheme":
                                    ((CtlRiskTemplateDealer)doc.Client).AssignUserTextColor("black");
                                    break;
                            }
                            break;
                        case "CtlRiskTemplateClient":
                            ((CtlRiskTemplateClient)doc.Client).previewDataDGV.UpdateGridColors(m_Style);
                            switch (m_Style)
                            {
                                case "DarkTheme":
                                    ((CtlRiskTemplateClient)doc.Client).AssignUserTextColor("white");
                                    break;
                                case "LightTheme":
                                    ((CtlRiskTemplateClient)doc.Client).AssignUserTextColor("black");
                                    break;
                            }
                            break;
                        case "CtlRiskTemplateCustom":
                            ((CtlRiskTemplateCustom)doc.Client).previewDataDGV.UpdateGridColors(m_Style);
                            switch (m_Style)
                            {
                                case "DarkTheme":
                                    ((CtlRiskTemplateCustom)doc.Client).AssignUserTextColor("white");
                                    break;
                                case "LightTheme":
                                    ((CtlRiskTemplateCustom)doc.Client).AssignUserTextColor("black");
                                    break;
                            }
                            break;
                        case "ctlEntityManager":
                            ((ctlEntityManager)doc.Client).dgvUserDetail.UpdateGridColors(m_Style);
                            break;
                        case "ctlRms":
                            ((ctlRms)doc.Client).RiskValueDGV.UpdateGridColors(m_Style);
                            break;
                        case "CtlWallet":
                            ((CtlWallet)doc.Client).dgvWallet.UpdateGridColors(m_Style);
                            break;

                    }
                }

                // The deposit or margin form is a separate window rather than a docked document,
                // so it is re-themed through the field that the deposit and margin menu handlers
                // set.
                if (FrmSurveillanceMaster != null)
                    FrmSurveillanceMaster.UpdateThemeColors(m_Style);

                // Keeps the resulting global palette in NevronPalette after all the changes above.
                NevronPalette = NUIManager.Palette;
            }
        }

        /// <summary>
        /// Sets the colour and text of the information status bar. The method does not marshal to
        /// the UI thread, so callers must already be on it.
        /// </summary>
        public void ShowStatus(string status, Color color)
        {
            nInformationStatusBar.ForeColor = color;
            nInformationStatusBar.Text = status;
        }

        private void indexToolStripMenuItem_Click(object sender, CommandEventArgs e)
        {

        }

        /// <summary>
        /// Opens the index settings dialog modally and disposes it when the dialog closes.
        /// </summary>
        private void IndexSettings_Click(object sender, CommandEventArgs e)
        {
            using (IndexSettings sett = IndexSettings.GetInstance())
            {
                sett.ShowDialog();
            }
        }

        /// <summary>
        /// Toggles the market indices window. _marketIndexChecked records whether the window is
        /// currently shown, and the menu check mark is synced to that flag after either branch.
        /// </summary>
        private void MarketIndexMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmMarketIndices mktIndices = frmMarketIndices.Instance(this);

            if (!_marketIndexChecked)
                MarketIndicesEnable(mktIndices);
            else
            {
                mktIndices.Hide();
                _marketIndexChecked = false;
            }
            MarketIndexMenuItem.Checked = _marketIndexChecked;
            Focus();
        }

        /// <summary>
        /// Shows the indices window and fills its grid.
        /// </summary>
        private void MarketIndicesEnable(frmMarketIndices _frmMktIndices)
        {

            _frmMktIndices.WindowState = FormWindowState.Normal;
            _frmMktIndices.Show();
            _marketIndexChecked = true;

            // If index contracts were already loaded (for example by LoadIndices), it takes the
            // window's own LoadIndexList. Otherwise it falls back to the default map in
            // AppSettings and records each contract it resolves.
            if (userAddedIndicesListInSettings.Count > 0)
            {
                foreach (KeyValuePair<String, String> kvp in _frmMktIndices.LoadIndexList)
                {
                    // Only the part of the key before the first underscore is passed on; a key of
                    // "A_B" gives "A". The map value is the second argument.
                    string[] contractSplit = kvp.Key.Split('_');

                    NewContract contract = ReturnContractWithTradingSymbol(contractSplit[0], kvp.Value);
                    // An entry that does not resolve ends the whole method with return. Entries
                    // after it are never added to the grid.
                    if (contract == null)
                        return;

                    _frmMktIndices.AddContractToDatagrid(contract);
                }
            }
            else
            {
                foreach (KeyValuePair<String, String> kvp in this.AppSettings.MarketIndicesSettings.MarketIndicesMap)
                {
                    string[] contractSplit = kvp.Key.Split('_');

                    NewContract contract = ReturnContractWithTradingSymbol(contractSplit[0], kvp.Value);
                    if (contract == null)
                        return;

                    // The dictionary is keyed by the map value, so a repeated value is added to
                    // the grid only once.
                    if (!userAddedIndicesListInSettings.ContainsKey(kvp.Value))
                    {
                        userAddedIndicesListInSettings.Add(kvp.Value, contract);
                        _frmMktIndices.AddContractToDatagrid(contract);
                    }
                    // The window grows 10 pixels taller for every entry processed, including
                    // duplicates that were not added to the grid.
                    _frmMktIndices.Size = new System.Drawing.Size(_frmMktIndices.Size.Width, _frmMktIndices.Size.Height + 10);
                }
            }
        }

        /// <summary>
        /// Reads indices.csv from the startup folder into userAddedIndicesListInSettings. A missing
        /// file leaves the dictionary unchanged.
        /// </summary>
        internal void LoadIndices()
        {
            string filepath = Application.StartupPath + "\\" + "indices.csv";

            if (string.IsNullOrEmpty(filepath))
                return;

            FileInfo file = new FileInfo(filepath);

            if (file.Exists)
            {
                StreamReader sr = new StreamReader(File.OpenRead(filepath));

                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    String[] values = line.Split(',');

                    // A line needs at least two comma-separated fields. Shorter lines, including
                    // blank ones, are skipped, and fields after the second are ignored.
                    if (values.Length < 2)
                        continue;

                    NewContract contract = null;

                    contract = ReturnContractWithTradingSymbol(values[0], values[1]);

                    if (contract != null)
                    {
                        // The first line that resolves for a given second field wins. Later lines
                        // with the same key do not overwrite it.
                        if (!userAddedIndicesListInSettings.ContainsKey(values[1]))
                            userAddedIndicesListInSettings[values[1]] = contract;
                    }
                }
            }
        }
        /// <summary>
        /// The assign and unassign menu entries just forward to the submenu handlers, so both menu
        /// paths behave the same.
        /// </summary>
        private void assignUser_Click(object sender, CommandEventArgs e)
        {
            assignSubMenuItem_Click(sender, e);
        }

        private void unAssignUser_Click(object sender, CommandEventArgs e)
        {
            unAssignSubMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Creates the UDP client, joins it to a fixed multicast group and sets a fixed remote
        /// endpoint and port. SendDataToExcel depends on RemoteEp being set here.
        /// </summary>
        public void InitMulticastSocket()
        {
            WinSocket = new UdpClient();
            IPAddress multiCastIp = IPAddress.Parse("239.0.0.222");
            WinSocket.JoinMulticastGroup(multiCastIp);
            RemoteEp = new IPEndPoint(IPAddress.Parse("127.255.255.255"), 1809);
        }

        /// <summary>
        /// Sends one price update as a raw struct image over UDP. It returns silently while
        /// RemoteEp is null, which is the case before InitMulticastSocket has run.
        /// </summary>
        public void SendDataToExcel(Hydra.MarketData priceUpdate, string tradingSymbol)
        {
            if (RemoteEp == null)
                return;

            MarketDataToExcel data = new MarketDataToExcel(priceUpdate, tradingSymbol);

            // Array.Resize truncates longer arrays and pads shorter ones with default elements.
            // This gives the symbol exactly 30 elements and the exchange exactly 3 before the
            // struct is marshalled.
            Array.Resize(ref data.TradingSymbol, 30);
            Array.Resize(ref data.Exchange, 3);

            byte[] bytes = GetBytes(data);

            WinSocket.Send(bytes, bytes.Length, RemoteEp);
        }

        /// <summary>
        /// Marshals the struct into unmanaged memory sized by Marshal.SizeOf, copies those bytes
        /// into a managed array, then frees the unmanaged block. The array length therefore equals
        /// the struct's marshalled size.
        /// </summary>
        private byte[] GetBytes(MarketDataToExcel str)
        {
            int size = Marshal.SizeOf(str);
            byte[] arr = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(str, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// Shows the user settings form from its GetInstance factory, centred on the screen and
        /// modeless.
        /// </summary>
        private void UserSettingsMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmUserSettings settings = frmUserSettings.GetInstance(this, _marketWatch);
            settings.StartPosition = FormStartPosition.CenterScreen;
            settings.Show();
        }

        /// <summary>
        /// When the handler runs off the UI thread, BeginInvoke re-enters it on the UI thread. The
        /// handler then activates an existing "Option Chain" document or adds one.
        /// </summary>
        private void OptionChainMenuItem_Click(object sender, CommandEventArgs e)
        {

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => OptionChainMenuItem_Click(sender, e)));
                return;
            }
            else
            {
                _CtlOptionChain = CtlOptionChain.GetInstance(this, _phoenixInstance);
                _CtlOptionChain.Dock = DockStyle.Fill;
                bool _found = false;
                NUIDocument tempDoc = null;
                // Documents are matched by their Text. The title used here must equal the one
                // passed to NUIDocument below, or every click adds another tab.
                foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "Option Chain"))
                {
                    tempDoc = temp;
                    _found = true;
                    break;
                }
                // When a document already exists, the instance just obtained from GetInstance is
                // given Dock fill but is not added again.
                if (_found)
                    MDocMan.ActiveDocument = tempDoc;
                else
                {
                    NUIDocument document = new NUIDocument("Option Chain", -1, _CtlOptionChain);
                    MDocMan.AddDocument(document);
                }
            }
        }

        /// <summary>
        /// Same find-or-add flow as the option chain, keyed on the "Future Chain" title.
        /// </summary>
        private void FutureChainMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => FutureChainMenuItem_Click(sender, e)));
                return;
            }
            else
            {
                _CtlFutureChain = CtlFutureChain.GetInstance(this);
                _CtlFutureChain.Dock = DockStyle.Fill;
                bool _found = false;
                NUIDocument tempDoc = null;
                foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "Future Chain"))
                {
                    tempDoc = temp;
                    _found = true;
                    break;
                }
                if (_found)
                    MDocMan.ActiveDocument = tempDoc;
                else
                {
                    NUIDocument document = new NUIDocument("Future Chain", -1, _CtlFutureChain);
                    MDocMan.AddDocument(document);
                }
            }
        }
        /// <summary>
        /// Finds the "Manage User" document by title and activates it, or adds a new one through
        /// the dock manager's document manager.
        /// </summary>
        private void userSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            _entityManager = ctlEntityManager.GetInstance(this);
            _entityManager.Dock = DockStyle.Fill;
            bool _found = false;
            NUIDocument tempDoc = null;
            foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "Manage User"))
            {
                tempDoc = temp;
                _found = true;
                break;
            }
            if (_found)
                MDocMan.ActiveDocument = tempDoc;
            else
            {
                NUIDocument document = new NUIDocument("Manage User", -1, _entityManager);
                m_DockManager.DocumentManager.AddDocument(document);
            }
        }

        /// <summary>
        /// Assign and unassign reuse the one form returned by GetInstance. Only the caption and
        /// control labels set here tell the two modes apart, so each handler has to set all of
        /// them.
        /// </summary>
        private void assignSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmAssignClientDealer assgnClientDealer = frmAssignClientDealer.GetInstance(this);
            assgnClientDealer.Text = "Assign User";
            assgnClientDealer.btnAssign.Text = "Assign";
            // The doubled ampersand is the WinForms escape for a single literal ampersand in
            // control text.
            assgnClientDealer.btnUpload.Text = "Assign && Upload";
            assgnClientDealer.rdoSingleAssign.Text = "Single Assign";
            assgnClientDealer.rdoMultiAssign.Text = "Multiple Assign";
            if (assgnClientDealer != null)
            {
                assgnClientDealer.Show();
            }
        }

        /// <summary>
        /// The mirror of the assign handler. It relabels the same shared form for unassigning.
        /// </summary>
        private void unAssignSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmAssignClientDealer assgnClientDealer = frmAssignClientDealer.GetInstance(this);
            assgnClientDealer.Text = "Unassign User";
            assgnClientDealer.btnAssign.Text = "Unassign";
            assgnClientDealer.btnUpload.Text = "Unassign && Upload";
            assgnClientDealer.rdoSingleAssign.Text = "Single Unassign";
            assgnClientDealer.rdoMultiAssign.Text = "Multiple Unassign";
            if (assgnClientDealer != null)
            {
                assgnClientDealer.Show();
            }
        }

        /// <summary>
        /// Builds the user hierarchy control with the HTTP client and hands it to ShowDocument
        /// under its title.
        /// </summary>
        private void userHierarchySubMenuItem_Click(object sender, CommandEventArgs e)
        {
            _entityHierarchy = userHierarchy.GetInstance(this, _httpCalls);
            ShowDocument("User Hierarchy", _entityHierarchy);
        }

        /// <summary>
        /// Deposit and margin limit share one frmDeposit factory; the final boolean chooses the
        /// mode. The result goes into FrmSurveillanceMaster so that UpdateStyle can re-theme it
        /// later.
        /// </summary>
        private void depositSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            FrmSurveillanceMaster = frmDeposit.GetInstance(this, _allUsers, null, true);
            if (FrmSurveillanceMaster != null) FrmSurveillanceMaster.Show();
        }

        private void marginLimitSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            FrmSurveillanceMaster = frmDeposit.GetInstance(this, _allUsers, null, false);

            // A non-empty saved location reopens the margin form where it was last placed.
            if (!Obbetro.Properties.Settings.Default.LastPositionSurvMaster.IsEmpty)
            {
                FrmSurveillanceMaster.StartPosition = FormStartPosition.Manual;
                FrmSurveillanceMaster.Location = Obbetro.Properties.Settings.Default.LastPositionSurvMaster;
            }

            FrmSurveillanceMaster.Show();
        }

        /// <summary>
        /// Marshals to the UI thread if needed, then activates the "Surveillance Watch" document or
        /// adds it.
        /// </summary>
        private void watchSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => watchSubMenuItem_Click(sender, e)));
                return;
            }
            else
            {
                ctlSurveillanceWatch ctl_Surv = ctlSurveillanceWatch.GetInstance(this);
                ctl_Surv.Dock = DockStyle.Fill;
                bool _found = false;
                NUIDocument tempDoc = null;
                foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "Surveillance Watch"))
                {
                    tempDoc = temp;
                    _found = true;
                    break;
                }
                if (_found)
                    MDocMan.ActiveDocument = tempDoc;
                else
                {
                    NUIDocument document = new NUIDocument("Surveillance Watch", -1, ctl_Surv);
                    MDocMan.AddDocument(document);
                }
            }
        }

        /// <summary>
        /// Same find-or-add flow for the "RMS Rejected" document. Its control is built with the
        /// market watch and the _phoenixInstance field.
        /// </summary>
        private void rmsRejectedSubMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => rmsRejectedSubMenuItem_Click(sender, e)));
                return;
            }
            else
            {
                ctlRmsRejected ctl_Rms = ctlRmsRejected.GetInstance(this, _marketWatch, _phoenixInstance);
                ctl_Rms.Dock = DockStyle.Fill;
                bool _found = false;
                NUIDocument tempDoc = null;
                foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "RMS Rejected"))
                {
                    tempDoc = temp;
                    _found = true;
                    break;
                }
                if (_found)
                    MDocMan.ActiveDocument = tempDoc;
                else
                {
                    NUIDocument document = new NUIDocument("RMS Rejected", -1, ctl_Rms);
                    MDocMan.AddDocument(document);
                }
            }
        }

        /// <summary>
        /// Builds the pay-in page address from the ApiString setting, the login id and the auth
        /// token.
        /// </summary>
        private void payInMenuItem_Click(object sender, CommandEventArgs e)
        {
            string link = "";
            string baseLink = "";

            if (_httpCalls._settingsDictionary.ContainsKey("ApiString"))
            {
                baseLink = _httpCalls._settingsDictionary["ApiString"];
                // Replace removes every occurrence of "api" anywhere in the setting's value. If
                // the key is absent, baseLink stays empty and the link is only a relative path.
                baseLink = baseLink.Replace("api", "");
            }

            link = baseLink + "payment/payin/?clientId=" + _httpCalls.loginId + "&platform=web&token=" + _httpCalls.authToken;

            // The login id and token travel in the query string to the default browser. Mono 6
            // starts no shell handler for a URL (mono/mono#19836): the link then opens in a tab.
            try { System.Diagnostics.Process.Start(link); }
            catch (System.ComponentModel.Win32Exception) { OpenURL(link, "PayIn"); }
        }

        /// <summary>
        /// The pay-out counterpart of pay-in. It differs only in the path and in the "PayOut" title
        /// used for the fallback document.
        /// </summary>
        private void payOutMenuItem_Click(object sender, CommandEventArgs e)
        {
            string link = "";
            string baseLink = "";

            if (_httpCalls._settingsDictionary.ContainsKey("ApiString"))
            {
                baseLink = _httpCalls._settingsDictionary["ApiString"];
                baseLink = baseLink.Replace("api", "");
            }
            link = baseLink + "payment/payout/?clientId=" + _httpCalls.loginId + "&platform=web&token=" + _httpCalls.authToken;

            try { System.Diagnostics.Process.Start(link); }
            catch (System.ComponentModel.Win32Exception) { OpenURL(link, "PayOut"); }
        }

        /// <summary>
        /// Activates the "MTM Alert Notification" document or adds it around the control returned
        /// by GetInstance.
        /// </summary>
        private void mtmAlertNotiftnMenuItem_Click(object sender, CommandEventArgs e)
        {
            _mtmAlerts = CtlMtmAlertsNotifications.GetInstance(this);
            _mtmAlerts.Dock = DockStyle.Fill;
            bool _found = false;
            NUIDocument tempDoc = null;
            foreach (NUIDocument temp in MDocMan.Documents.Where(doc => doc.Text == "MTM Alert Notification"))
            {
                tempDoc = temp;
                _found = true;
                break;
            }
            if (_found)
            {
                MDocMan.ActiveDocument = tempDoc;
            }
            else
            {
                NUIDocument document = new NUIDocument("MTM Alert Notification", -1, _mtmAlerts);
                MDocMan.AddDocument(document);
            }
        }

        /// <summary>
        /// Opens the CTCL settings form modally, using the instance kept in _frmCTCLSettings.
        /// </summary>
        private void frmCTCLSettingsMenuItem_Click(object sender, CommandEventArgs e)
        {
            _frmCTCLSettings = frmCTCLSettings.GetInstance(this);
            if (_frmCTCLSettings != null)
            {
                _frmCTCLSettings.ShowDialog();
            }
        }
        /// <summary>
        /// A new password policy form is created and shown modally on each click.
        /// </summary>
        private void passwordPolicyMenuItem_Click(object sender, CommandEventArgs e)
        {
            frmPasswordPolicy passwordPolicy = new frmPasswordPolicy();
            if (passwordPolicy != null)
            {
                passwordPolicy.ShowDialog();
            }
        }

        /// <summary>
        /// Hosts a URL in a docked web document titled Title, and shows a warning box if any step
        /// throws.
        /// </summary>
        public void OpenURL(String URL, string Title)
        {
            try
            {
                // The search looks for an open web client whose Name passes both checks. When one
                // matches, it is sent back to its own stored URL, not to the URL argument, and
                // activated.
                foreach (NUIDocument doc in MDocMan.Documents)
                {
                    if (doc.Client != null && doc.Client.Name == "ctlWeb")
                    {
                        ctlWeb client = (ctlWeb)doc.Client;
                        if (client.Name == Title)
                        {
                            client.PaymentBrowser.Navigate(client.URL);
                            MDocMan.ActiveDocument = doc;
                            return;
                        }
                    }
                }

                // The emulation level is the major version of the installed WebBrowser control
                // times 1000; a version of 11.x gives 11000. It is written before ctlWeb is
                // created, so the browser control made afterwards picks it up.
                int browserVersion = Convert.ToInt32(new System.Windows.Forms.WebBrowser().Version.ToString().Split('.').First()) * 1000;

                FixBrowserVersion(Global.AppName, browserVersion);

                ctlWeb createponfirmation = new ctlWeb(URL, this) { Dock = DockStyle.Fill };
                NUIDocument document = new NUIDocument(Title, -1, createponfirmation);
                MDocMan.AddDocument(document);
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the emulation level for the application's exe name under HKEY_LOCAL_MACHINE and
        /// for its vshost exe name under HKEY_CURRENT_USER.
        /// </summary>
        private static void FixBrowserVersion(string appName, int lvl)
        {
            FixBrowserVersion2(@"HKEY_LOCAL_MACHINE", appName + ".exe", lvl);
            FixBrowserVersion2(@"HKEY_LOCAL_MACHINE", appName + ".exe", lvl);
            FixBrowserVersion2(@"HKEY_CURRENT_USER", appName + ".vshost.exe", lvl);
            FixBrowserVersion2(@"HKEY_CURRENT_USER", appName + ".vshost.exe", lvl);
        }

        /// <summary>
        /// Registry.SetValue creates the FEATURE_BROWSER_EMULATION key if it is missing and stores
        /// the int level as a DWORD under the given exe name.
        /// </summary>
        private static void FixBrowserVersion2(string root, string appName, int lvl)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(
                root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"
                , appName, lvl);
            }
            catch (Exception)
            {
                // some config will hit access rights exceptions
                // this is why try/catch is required.
            }
        }

        /// <summary>
        /// Opens the _sebiLink address through the shell's default handler. Any failure to start it
        /// shows a generic warning.
        /// </summary>
        private void submnuSEBI_Click(object sender, CommandEventArgs e)
        {
            Process httpProcess = new Process();
            try
            {
                httpProcess.StartInfo.UseShellExecute = true;
                httpProcess.StartInfo.FileName = _sebiLink;
                httpProcess.Start();
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the _bseLink address in the same way as the SEBI menu item.
        /// </summary>
        private void submnuBSE_Click(object sender, CommandEventArgs e)
        {
            Process httpProcess = new Process();
            try
            {
                httpProcess.StartInfo.UseShellExecute = true;
                httpProcess.StartInfo.FileName = _bseLink;
                httpProcess.Start();
            }
            catch (Exception ex)
            {
                string s = ex.Message;
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
