/*
 * Edits one AppSettings object shared with Main, through a single open instance returned by
 * GetInstance. The constructor makes sure Main has settings, builds the controls, and then
 * ShowSettings copies the font, order, position and surveillance values into them. The
 * surveillance flags go through a DataTable with one row per SurveillanceTags key and one bool
 * column per variant, and they are read and written by reflection on SurveillanceItems fields that
 * carry the same names as those keys. On Save, the controls are copied back into the same settings
 * objects, the XML file is rewritten, Main applies the settings and the market watch refreshes its
 * font.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// User settings: font, price colours, order defaults and confirmations, position MTM flags and
    /// the three surveillance variants. Save writes Res\userSettings.xml in the flat form that
    /// Main.UserSetting() reads, puts the values in Main's AppSettings and applies them.
    /// </summary>
    public class frmUserSettings : Form
    {
        /// <summary>
        /// Holds the one form shared by every GetInstance call.
        /// </summary>
        static frmUserSettings _instance;
        readonly Main _main;
        readonly MarketWatch _marketWatch;
        readonly AppSettings _settings;
        ComboBox cboFont, cboFontStyle, cboOrderType, cboProductType, cboProCli, cboPreferredClient;
        NumericUpDown nudFontSize;
        Button btnUpColor, btnDownColor, btnSave, btnClose;
        CheckBox chkPreConfirm, chkPostConfirm, chkVoicePlace, chkVoiceModify, chkVoiceComplete, chkMtmUpdate, chkPrevClose;
        DataGridView dgvSurveillance;
        DataTable _surveillanceFlags = new DataTable();

        /// <summary>Surveillance flag field -> element name in userSettings.xml (followed by "flag1".."flag3").</summary>
        static readonly Dictionary<string, string> SurveillanceTags = new Dictionary<string, string>
        {
            { "CashDeposit", "cashDeposit" }, { "AdhocDeposit", "adhocDeposit" }, { "PayIn", "payIn" }, { "DPCollateralBenefit", "dpCollateralBenefit" },
            { "DPCreditForSale", "dpCreditforsale" }, { "DPPledgeCollateral", "dpPledgeCollateral" }, { "PoolCreditForSale", "poolCreditForSale" },
            { "PoolCollateralBenefit", "poolCollateralBenefit" }, { "PoolPledgeCollateral", "poolPledgeCollateral" }, { "NotionDeposit", "notionDeposit" },
            { "ManualCollateral", "manualCollateral" }, { "Overdraft", "overDraft" }, { "OptionCreditForSell", "optionCreditForSell" },
            { "SarCollateralBenefit", "sarCollateralBenifit" }, { "SarCreditforSale", "sarCreditForSalet" }
        };

        /// <summary>
        /// The constructor is private, so forms are only made through GetInstance.
        /// </summary>
        frmUserSettings(Main main, MarketWatch marketWatch)
        {
            _main = main;
            _marketWatch = marketWatch;
            // Without settings on Main there would be nothing to edit, so an empty AppSettings is
            // created and stored back on Main, where this form then edits it.
            if (main.AppSettings == null) main.AppSettings = new AppSettings();
            _settings = main.AppSettings;
            InitializeComponent();
            ShowSettings();
        }

        /// <summary>
        /// Builds a new form only when none exists or the last one was disposed, for example after
        /// it was closed. Otherwise the open form is reused, and it keeps the Main and MarketWatch
        /// it was first built with.
        /// </summary>
        public static frmUserSettings GetInstance(Main main, MarketWatch marketWatch)
        {
            if (_instance == null || _instance.IsDisposed) _instance = new frmUserSettings(main, marketWatch);
            return _instance;
        }

        /// <summary>
        /// Lays out a two-column table of label and control pairs. The checkboxes span both
        /// columns. Beside the table sits the surveillance grid, which is bound to
        /// _surveillanceFlags, with Save and Close along the bottom. The font-style list holds only
        /// the single FontStyle names, so a combined style such as "Bold, Italic" has no matching
        /// item.
        /// </summary>
        void InitializeComponent()
        {
            Text = "User Settings";
            Size = new Size(760, 460);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            cboFont = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            cboFont.Items.AddRange(new InstalledFontCollection().Families.Select(f => (object)f.Name).ToArray());
            cboFontStyle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            cboFontStyle.Items.AddRange(Enum.GetNames(typeof(FontStyle)));
            nudFontSize = new NumericUpDown { Minimum = 6, Maximum = 30, DecimalPlaces = 1, Width = 60 };
            btnUpColor = new Button { Text = "Up", Width = 60 };
            btnDownColor = new Button { Text = "Down", Width = 60 };
            cboOrderType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cboOrderType.Items.AddRange(new object[] { "LIM", "MKT", "SL", "SLM" });
            cboProductType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cboProductType.Items.AddRange(Global.ProductEnabled.Cast<object>().ToArray());
            cboProCli = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cboProCli.Items.AddRange(new object[] { "CLI", "PRO" });
            cboPreferredClient = new ComboBox { Width = 100 };
            cboPreferredClient.Items.AddRange(_main.clientMapped.Cast<object>().ToArray());
            chkPreConfirm = new CheckBox { Text = "Confirm before placing an order", AutoSize = true };
            chkPostConfirm = new CheckBox { Text = "Confirm after placing an order", AutoSize = true };
            chkVoicePlace = new CheckBox { Text = "Voice on order placed", AutoSize = true };
            chkVoiceModify = new CheckBox { Text = "Voice on order modified", AutoSize = true };
            chkVoiceComplete = new CheckBox { Text = "Voice on order completed", AutoSize = true };
            chkMtmUpdate = new CheckBox { Text = "Update MTM in positions", AutoSize = true };
            chkPrevClose = new CheckBox { Text = "MTM from previous close", AutoSize = true };
            var fields = new TableLayoutPanel { Dock = DockStyle.Left, Width = 330, ColumnCount = 2, AutoScroll = true };
            foreach (var pair in new[] { Tuple.Create("Font", (Control)cboFont), Tuple.Create("Font style", (Control)cboFontStyle), Tuple.Create("Font size", (Control)nudFontSize),
                Tuple.Create("Price up colour", (Control)btnUpColor), Tuple.Create("Price down colour", (Control)btnDownColor), Tuple.Create("Order type", (Control)cboOrderType),
                Tuple.Create("Product", (Control)cboProductType), Tuple.Create("Pro / Cli", (Control)cboProCli), Tuple.Create("Preferred client", (Control)cboPreferredClient) })
            {
                fields.Controls.Add(new Label { Text = pair.Item1, AutoSize = true, Margin = new Padding(3, 6, 3, 0) });
                fields.Controls.Add(pair.Item2);
            }
            foreach (var check in new[] { chkPreConfirm, chkPostConfirm, chkVoicePlace, chkVoiceModify, chkVoiceComplete, chkMtmUpdate, chkPrevClose })
            {
                fields.Controls.Add(check);
                fields.SetColumnSpan(check, 2);
            }
            _surveillanceFlags.Columns.Add("Funds").ReadOnly = true;
            foreach (var name in new[] { "Surveillance1", "Surveillance2", "Surveillance3" }) _surveillanceFlags.Columns.Add(name, typeof(bool));
            dgvSurveillance = FieldGrid.NewGrid("dgvSurveillance");
            dgvSurveillance.DataSource = _surveillanceFlags;
            btnSave = new Button { Text = "Save", AutoSize = true };
            btnClose = new Button { Text = "Close", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnClose, btnSave });
            Controls.Add(dgvSurveillance);
            Controls.Add(fields);
            Controls.Add(buttons);
            btnUpColor.Click += (s, e) => PickColor(btnUpColor);
            btnDownColor.Click += (s, e) => PickColor(btnDownColor);
            btnSave.Click += btnSave_Click;
            btnClose.Click += (s, e) => Close();
        }

        /// <summary>
        /// The dialog opens on the button's current colour. The chosen colour lives only in the
        /// button's BackColor until Save reads it.
        /// </summary>
        static void PickColor(Button button)
        {
            using (var dialog = new ColorDialog { Color = button.BackColor })
                if (dialog.ShowDialog() == DialogResult.OK) button.BackColor = dialog.Color;
        }

        /// <summary>
        /// The index order 0..2 matches the grid columns Surveillance1..3 and the "flag1".."flag3"
        /// suffixes written to the file.
        /// </summary>
        SurveillanceItems[] Variants()
        {
            return new SurveillanceItems[] { _settings.SurveillanceSettings.Surveillance1, _settings.SurveillanceSettings.Surveillance2, _settings.SurveillanceSettings.Surveillance3 };
        }

        void ShowSettings()
        {
            var font = _settings.FontSettings;
            // With no saved font, the form's own font family is selected.
            cboFont.SelectedItem = font.Font ?? Font.FontFamily.Name;
            cboFontStyle.SelectedItem = font.FontStyle.ToString();
            decimal size;
            // Text that does not parse or falls outside 6..30 shows as 9. For example, "10.5"
            // shows 10.5, while "40" and "abc" both show 9.
            nudFontSize.Value = decimal.TryParse(font.Size, out size) && size >= nudFontSize.Minimum && size <= nudFontSize.Maximum ? size : 9;
            // A non-empty Global.MwupPrice takes precedence over the colour stored in the font
            // settings. The next line applies the same rule to the down colour.
            btnUpColor.BackColor = Global.MwupPrice.IsEmpty ? font.UpPriceColor : Global.MwupPrice;
            btnDownColor.BackColor = Global.MwdownPrice.IsEmpty ? font.DownPriceColor : Global.MwdownPrice;
            var order = _settings.OrderSettings;
            // Setting SelectedItem to a value that is not in the list leaves nothing selected, and
            // Save then reads null, which is written as an empty element.
            cboOrderType.SelectedItem = order.OrderType;
            cboProductType.SelectedItem = order.ProductType;
            cboProCli.SelectedItem = order.ProCli;
            // The preferred-client box accepts typed text, so Text is used instead of
            // SelectedItem.
            cboPreferredClient.Text = order.PreferredClient;
            chkPreConfirm.Checked = order.PreConfirmOrderFlag;
            chkPostConfirm.Checked = order.PostConfirmOrderFlag;
            chkVoicePlace.Checked = order.VoiceOrderPlace;
            chkVoiceModify.Checked = order.VoiceOrderModify;
            chkVoiceComplete.Checked = order.VoiceOrderComplete;
            chkMtmUpdate.Checked = _settings.PositionSettings.MTM;
            chkPrevClose.Checked = _settings.PositionSettings.PrevCloseFlag;
            // Each key must be a public field of SurveillanceItems, because GetField finds fields
            // only. For each key, one row holds the key and the three variants' values.
            // ShowSettings runs only from the constructor, so the rows are added once.
            foreach (string flag in SurveillanceTags.Keys)
                _surveillanceFlags.Rows.Add(new object[] { flag }.Concat(Variants().Select(v => typeof(SurveillanceItems).GetField(flag).GetValue(v))).ToArray());
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the checkbox cell still being edited, so the last click in the grid reaches
            // the rows read below.
            dgvSurveillance.EndEdit();
            var font = _settings.FontSettings;
            font.Font = (string)cboFont.SelectedItem;
            // With no style selected, Regular is stored.
            font.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), (string)cboFontStyle.SelectedItem ?? "Regular");
            // The size is stored as text, which is the form that ShowSettings parses back.
            font.Size = nudFontSize.Value.ToString();
            font.UpPriceColor = btnUpColor.BackColor;
            font.DownPriceColor = btnDownColor.BackColor;
            var order = _settings.OrderSettings;
            order.OrderType = (string)cboOrderType.SelectedItem;
            order.ProductType = (string)cboProductType.SelectedItem;
            order.ProCli = (string)cboProCli.SelectedItem;
            order.PreferredClient = cboPreferredClient.Text;
            order.PreConfirmOrderFlag = chkPreConfirm.Checked;
            order.PostConfirmOrderFlag = chkPostConfirm.Checked;
            order.VoiceOrderPlace = chkVoicePlace.Checked;
            order.VoiceOrderModify = chkVoiceModify.Checked;
            order.VoiceOrderComplete = chkVoiceComplete.Checked;
            _settings.PositionSettings.MTM = chkMtmUpdate.Checked;
            _settings.PositionSettings.PrevCloseFlag = chkPrevClose.Checked;
            var variants = Variants();
            foreach (DataRow row in _surveillanceFlags.Rows)
                for (int i = 0; i < 3; i++) typeof(SurveillanceItems).GetField((string)row[0]).SetValue(variants[i], row[i + 1] is bool && (bool)row[i + 1]);
            // The file is written before Main applies the settings, and the form closes only after
            // the market watch has refreshed.
            WriteSettingsFile();
            _main.ApplyUserApplSettings(_settings, false);
            if (_marketWatch != null) _marketWatch.ChangeFontSizeStyleSetting(_marketWatch);
            Close();
        }

        void WriteSettingsFile()
        {
            // The file sits under the executable's folder. CreateDirectory does nothing when Res
            // already exists, and XmlWriter.Create replaces any existing file.
            string path = Application.StartupPath + @"\Res\userSettings.xml";
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var font = _settings.FontSettings;
            var order = _settings.OrderSettings;
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("AppSettings");
                writer.WriteElementString("font", font.Font ?? "");
                writer.WriteElementString("fontSize", font.Size);
                writer.WriteElementString("fontStyle", font.FontStyle.ToString());
                // ToHtml writes a name for named colours and "#RRGGBB" for others, so the alpha
                // channel is not kept.
                writer.WriteElementString("UpPrice", ColorTranslator.ToHtml(font.UpPriceColor));
                writer.WriteElementString("DownPrice", ColorTranslator.ToHtml(font.DownPriceColor));
                writer.WriteElementString("preOrderConfirmation", Flag(order.PreConfirmOrderFlag));
                writer.WriteElementString("postOrderConfirmation", Flag(order.PostConfirmOrderFlag));
                writer.WriteElementString("VoiceOrderPlace", Flag(order.VoiceOrderPlace));
                writer.WriteElementString("VoiceOrderModify", Flag(order.VoiceOrderModify));
                writer.WriteElementString("VoiceOrderComplete", Flag(order.VoiceOrderComplete));
                writer.WriteElementString("preferredClient", order.PreferredClient ?? "");
                writer.WriteElementString("orderType", order.OrderType ?? "");
                writer.WriteElementString("productType", order.ProductType ?? "");
                writer.WriteElementString("proCliType", order.ProCli ?? "");
                writer.WriteElementString("MTMUpdate", Flag(_settings.PositionSettings.MTM));
                writer.WriteElementString("mtmCalulationflag", Flag(_settings.PositionSettings.PrevCloseFlag));
                var variants = Variants();
                // Writes all 15 tags for variant 1, then variant 2, then variant 3, which makes 45
                // elements such as "cashDepositflag1" through "…flag3".
                for (int i = 0; i < 3; i++)
                    foreach (var tag in SurveillanceTags)
                        writer.WriteElementString(tag.Value + "flag" + (i + 1), Flag((bool)typeof(SurveillanceItems).GetField(tag.Key).GetValue(variants[i])));
                // This form has no 2FA controls, so these values are written back as they are held
                // in the settings, which keeps them in the file.
                writer.WriteElementString("PIN", Flag(_settings._2FAOptions.PIN));
                writer.WriteElementString("Questions", Flag(_settings._2FAOptions.Questions));
                writer.WriteElementString("EMAILOTP", Flag(_settings._2FAOptions.OTP));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes lowercase "true" and "false", not bool.ToString's "True" and "False".
        /// </summary>
        static string Flag(bool value) { return value ? "true" : "false"; }
    }
}
