/*
 * Lets an operator pick position, fund, holding, bank, user, margin, contract and T+5 files and
 * send each one to the server in three steps. Each Browse handler opens a dialog and either parses
 * the file into a row list held in a field or only keeps the dialog. The matching Upload handler
 * reads that field, so Browse has to run first. The handler may add contract tokens from _main,
 * writes a CSV, gets a presigned URL from _main._httpCalls, PUTs the bytes and then posts a
 * processing request. An exact reply string marks the button with a green check. GetInstance keeps
 * one live form, and TimerUploads dismisses the "Please wait" box by sending Escape.
 */
using MQTTnet;
using Obbetro;
using Obbetro.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    public partial class frmAllUploads : Form
    {
        /// <summary>
        /// Owner window. Supplies the expiry and contract dictionaries used for enrichment and the
        /// _httpCalls client used for every upload step.
        /// </summary>
        private Main _main;
        /// <summary>
        /// Rows filled by the NFO browse handler, one inner list per line split on ',' and '|'. The
        /// upload handler refuses to run while this is empty.
        /// </summary>
        List<List<string>> nfoPositionsRecord = new List<List<string>>();
        /// <summary>
        /// Rows filled by the CDS browse handler, in the same layout as the NFO rows, since both go
        /// through AppendNewRecordForNfoPositions.
        /// </summary>
        List<List<string>> cdsPositionsRecord = new List<List<string>>();
        /// <summary>
        /// Rows filled by the MCX browse handler. Their column layout is the one
        /// AppendNewRecordForMCXPositions reads: instrument at 5, symbol at 6, expiry at 7, strike
        /// at 8, option type at 9.
        /// </summary>
        List<List<string>> mcxPositionsRecord = new List<List<string>>();
        /// <summary>
        /// Fund rows without the file's first line, which the browse handler reads and drops as a
        /// header. They are uploaded as read.
        /// </summary>
        List<List<string>> fundRecords = new List<List<string>>();
        /// <summary>
        /// Holding rows, including the first line. AppendNewRecordForHoldings turns them into
        /// StockHolding objects before upload.
        /// </summary>
        List<List<string>> holdingRecord = new List<List<string>>();
        List<List<string>> scripMarginRecord = new List<List<string>>();
        /// <summary>
        /// Position-limit rows, including the first line, because
        /// AppendNewRecordForNFOPositionsLimit treats row 0 as the header.
        /// </summary>
        List<List<string>> nfoPositioinLimit = new List<List<string>>();
        /// <summary>
        /// Dialogs kept as fields so that an Upload handler can read the FileName picked by its
        /// Browse handler. Each stays null until its Browse runs, which is why the upload handlers
        /// test for null before FileName.
        /// </summary>
        OpenFileDialog FDBankDtls = null, FDNFO = null, CreateUserDtls = null, Funds = null, HairCut = null, Trade = null, FD = null, FDContractExchange = null, FDDefaulters = null;
        /// <summary>
        /// The single live form handed out by GetInstance.
        /// </summary>
        private static frmAllUploads _instance;
        Timer Timer = new Timer();
        Dictionary<string, List<int>> local = new Dictionary<string, List<int>>();
        /// <summary>
        /// Private, so forms are only made through GetInstance. The icon is loaded only when the
        /// file at Global.IconPath exists.
        /// </summary>
        private frmAllUploads(Main main)
        {
            _main = main;
            FileInfo fi = new FileInfo(Global.IconPath);
            if (fi.Exists)
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            InitializeComponent();
            // Lets frmAllUploads_KeyDown see Escape before the focused child control does.
            KeyPreview = true;
        }

        /// <summary>
        /// Every call returns a brand-new form. Any earlier one is disposed first, so a caller
        /// never gets the previous row lists or chosen dialogs back.
        /// </summary>
        public static frmAllUploads GetInstance(Main main)
        {
            if (_instance == null)
                _instance = new frmAllUploads(main);
            else
            {
                _instance.Dispose(true);
                _instance = new frmAllUploads(main);
            }
            return _instance;
        }
        /// <summary>
        /// Replaces the NFO rows with the lines of a chosen CSV or TXT file. The list is cleared
        /// before the dialog opens, so cancelling leaves it empty and the upload then asks for a
        /// file.
        /// </summary>
        private void btnNfoPositionsBrowse_Click(object sender, EventArgs e)
        {
            nfoPositionsRecord.Clear();
            OpenFileDialog FD = new OpenFileDialog();
            FD.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FD.FileName);
            }
            // A cancelled dialog leaves FileName empty, so reading stops here and the text box
            // keeps its old caption.
            if (string.IsNullOrEmpty(FD.FileName)) return;

            using (StreamReader read = new StreamReader(FD.FileName))
            {

                string line;

                while ((line = read.ReadLine()) != null)
                {
                    // Both separators split the line, so "A,B|C" becomes ["A","B","C"]. Empty
                    // fields stay as empty strings, which keeps column positions fixed.
                    List<string> positions = line.Split(new char[] { ',', '|' }).ToList();
                    nfoPositionsRecord.Add(positions);
                }
            }
            // SafeFileName is the name without its folder, for display only. The rows are already
            // in memory.
            txtFilePathNfo.Text = FD.SafeFileName;
            txtFilePathNfo.ForeColor = Color.BlueViolet;

        }
        /// <summary>
        /// NFO upload: resolves each row to a contract, writes Nfopositions.csv under the startup
        /// folder, sends it to storage and asks the server to process it as NSE positions.
        /// </summary>
        private void btnNfoPositionsUploadFile_Click(object sender, EventArgs e)
        {

            // An empty list means no file was read, or the chosen file had no lines.
            if (nfoPositionsRecord.Count == 0) { MessageBox.Show("Choose a file to upload"); return; }
            else
            {
                // While the modal box below is open, the one-second timer sends Escape, which
                // closes it without a click. The timer is switched off as soon as the box returns.
                TimerUploads.Enabled = true;
                MessageBox.Show("Please Wait for a while, upload is in process....");
                TimerUploads.Enabled = false;
                // Rows that fail the exchange, expiry or date checks are dropped here, so the
                // written file can hold fewer rows than were read.
                var newNfoPosition = AppendNewRecordForNfoPositions(nfoPositionsRecord);

                // An empty string means no row survived enrichment, and null means writing failed
                // and a message was shown. Both stop the upload here.
                string positions = WriteDataIntoExcelForAllUpload(newNfoPosition, "Nfopositions.csv");

                if (string.IsNullOrEmpty(positions)) return;

                // Same path WriteDataIntoExcelForAllUpload wrote to, because it prefixes
                // Application.StartupPath.
                string filename = Application.StartupPath + @"\Nfopositions.csv";

                // Returns the server-side file name, its path and a presigned URL, used in that
                // order by the PUT and by the processing call.
                var values = _main._httpCalls.PostS3Filename("Nfopositions.csv");
                string _uploadfilename = values.Item1;
                string _uploadfilepath = values.Item2;
                string presignedUrl = values.Item3;
                byte[] inputfile = GetBinaryFile(filename);
                // The PUT result is compared with the literal "OK". Any other value ends the
                // handler without a message.
                string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
                if (s3Location == "OK")
                {
                    // The name and path from PostS3Filename tell the server which stored file to
                    // process. "NSE" selects the exchange group.
                    string result = _main._httpCalls.PostCreateTradePositionsUrl(_uploadfilename, _uploadfilepath, "NSE");
                    // Only this exact reply turns the button into the success state. Any other
                    // reply leaves the button as it was.
                    if (result == "position file accepted, processing started")
                    {
                        btnNfoUploadFile.Image = Obbetro.Properties.Resources.greencheck;
                        btnNfoUploadFile.Text = "File Uploaded Successfully, Click OK to continue";
                        btnNfoUploadFile.ForeColor = System.Drawing.Color.BlueViolet;
                    }
                }
            }
        }
        /// <summary>
        /// Writes each row as comma-joined fields to fileName, resolved against the current
        /// directory, after deleting any earlier file. Exceptions are caught and dropped, so a
        /// failed write leaves no trace for the caller.
        /// </summary>
        private void WriteDataIntoExcelNfoPosition(List<List<string>> listPositions, string fileName)
        {
            try
            {
                if (File.Exists(fileName)) File.Delete(fileName);

                string values = "";
                foreach (var item in listPositions)
                {
                    values = values + string.Join(",", item) + Environment.NewLine;
                }

                File.WriteAllText(fileName, values);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Rebuilds rows from the first field of each input row only. That field is split on commas
        /// and each part trimmed, so ["A, B ,C", "x"] becomes ["A","B","C"].
        /// </summary>
        private List<List<string>> PopulateNfoPositionsfrmExcel(List<List<string>> recordsNfo)
        {
            List<List<string>> nfoPositionsRecord = new List<List<string>>();
            foreach (var item in recordsNfo)
            {
                var array = item[0].Split(',');
                List<string> elementList = new List<string>();
                foreach (var element in array)
                {
                    elementList.Add(element.Trim());
                }
                nfoPositionsRecord.Add(elementList);
            }
            return nfoPositionsRecord;
        }

        /// <summary>
        /// Same reshaping as PopulateNfoPositionsfrmExcel: only field 0 of each row is split on
        /// commas and trimmed. The other fields are ignored.
        /// </summary>
        private List<List<string>> PopulateMcxPositionsfrmExcel(List<List<string>> recordsNfo)
        {
            List<List<string>> nfoPositionsRecord = new List<List<string>>();
            foreach (var item in recordsNfo)
            {
                var array = item[0].Split(',');
                List<string> elementList = new List<string>();
                foreach (var element in array)
                {
                    elementList.Add(element.Trim());
                }
                nfoPositionsRecord.Add(elementList);
            }
            return nfoPositionsRecord;
        }

        /// <summary>
        /// Keeps only rows that map to a known contract and returns copies with Token1 and
        /// underlying_token added as two last columns. Column 1 gives the exchange, 8 the
        /// instrument, 9 the symbol, 10 the expiry, 11 the strike and 12 the option type.
        /// </summary>
        private List<List<string>> AppendNewRecordForNfoPositions(List<List<string>> listPosition)
        {
            List<List<string>> listAppendNewRecord = new List<List<string>>();

            // One ContractSearch control, initialised once with _main, is reused as a lookup tool
            // for every row.
            ContractSearch cnt = new ContractSearch
            {

            };
            cnt.Init(_main);

            foreach (var item in listPosition)
            {
                string exchName = "";
                // Only "F" (NFO) and "X" (CDS) are accepted. Any other code, including a header's
                // text, leaves exchName empty and the row is skipped.
                if (item[1] == "F") exchName = "NFO";
                else if (item[1] == "X") exchName = "CDS";
                if (string.IsNullOrEmpty(exchName))
                {
                    continue;
                }
                // Key format is EXCH_NORMAL_INSTRUMENT_SYMBOL, for example
                // "NFO_NORMAL_OPTIDX_NIFTY". With no entry in _main.Expiry the row is skipped.
                string dicExpiryExgKey = (exchName + "_" + "NORMAL" + "_" + item[8].TrimStart().TrimEnd() + "_" + item[9].TrimStart().TrimEnd());
                if (!_main.Expiry.ContainsKey(dicExpiryExgKey))
                {
                    continue; //not fulfilling criteria go to next record
                }
                List<string> get_expiry = _main.Expiry[dicExpiryExgKey]; //list of expiries

                // Hyphens are removed and letters upper-cased, so "27-Jun-2024" becomes
                // "27JUN2024".
                string dtstrfrmExcel = item[10].Replace("-", "").ToUpper();
                string datestr = null;
                DateTime response = new DateTime();
                try
                {
                    string first = null, firstwo0 = null, second = null;

                    // Nine characters means a two-digit day and four-digit year. "27JUN2024" keeps
                    // "27JUN" plus "24", giving "27JUN24" for the dMMMyy parse.
                    if (dtstrfrmExcel.Length == 9)
                    {
                        first = dtstrfrmExcel.Substring(0, 5);
                        second = dtstrfrmExcel.Substring(dtstrfrmExcel.Length - 2);

                        firstwo0 = first + second;
                        response = DateTime.ParseExact(firstwo0, "dMMMyy", System.Globalization.CultureInfo.CurrentCulture);

                    }
                    else if (dtstrfrmExcel.Length == 8)
                    {
                        first = dtstrfrmExcel.Substring(0, 4);
                        second = dtstrfrmExcel.Substring(dtstrfrmExcel.Length - 2);

                        firstwo0 = first + second;
                        response = DateTime.ParseExact(firstwo0, "dMMMyy", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    // Normalises to a two-digit day, so "5JUN24" becomes "05JUN24". Any other
                    // input length leaves response at its default and yields "01JAN01".
                    datestr = response.ToString("ddMMMyy").ToUpper();
                }
                catch (Exception ex)
                {
                }
                // Null only when ParseExact threw. The catch above keeps the row from stopping the
                // loop.
                if (datestr == null)
                {
                    continue;
                }
                // The normalised date must be one of the listed expiries for this key, as in
                // "05JUN24".
                if (!get_expiry.Contains(datestr)) //date string from excel is not present in expiry list
                {
                    continue;
                }
                // A copy, so the stored browse rows keep their original columns if the upload is
                // run again.
                List<string> plusPosId = new List<string>(item);

                // Selections are set from exchange down to option type, and Contract is read only
                // after the last one is set.
                cnt.cboExng.SelectedIndex = 0;
                cnt.cboExng.SelectedItem = exchName;
                cnt.cboNormOrSpd.SelectedItem = "NORMAL";
                cnt.cboInstName.SelectedItem = item[8].TrimStart().TrimEnd();
                cnt.cboSymbol.SelectedItem = item[9].TrimStart().TrimEnd();
                cnt.cboExpiry.SelectedItem = datestr;
                // Matches the strike's list text: "150.50" becomes "150.5" and "24000.00" becomes
                // "24000". Non-numeric text throws FormatException, which is not caught here.
                string v = Convert.ToDecimal(item[11].TrimStart().TrimEnd()).ToString("0.####");
                cnt.cboStrike.SelectedItem = v;
                cnt.cboOpType.SelectedItem = item[12].TrimStart().TrimEnd();

                // Two columns added after all original fields: the contract's Token1, then its
                // underlying_token.
                plusPosId.Add(cnt.Contract.Token1.ToString());
                plusPosId.Add(cnt.Contract.underlying_token.ToString());
                listAppendNewRecord.Add(plusPosId);

            }
            return listAppendNewRecord;
        }


        /// <summary>
        /// Replaces the CDS rows with the chosen file's lines, split on ',' and '|'. Cleared first,
        /// so a cancelled dialog leaves the list empty.
        /// </summary>
        private void btnCdsBrowse_Click(object sender, EventArgs e)
        {
            cdsPositionsRecord.Clear();
            OpenFileDialog FD = new OpenFileDialog();
            FD.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FD.FileName);
            }
            if (string.IsNullOrEmpty(FD.FileName)) return;

            using (StreamReader read = new StreamReader(FD.FileName))
            {
                string line;

                while ((line = read.ReadLine()) != null)
                {
                    List<string> positions = line.Split(new char[] { ',', '|' }).ToList();
                    cdsPositionsRecord.Add(positions);
                }
            }
            txtFilePathCds.Text = FD.SafeFileName;
            txtFilePathCds.ForeColor = Color.BlueViolet;
        }

        /// <summary>
        /// CDS upload: same flow and reply check as the NFO upload, but writes Cdspositions.csv.
        /// Rows are resolved by AppendNewRecordForNfoPositions and sent as "NSE".
        /// </summary>
        private void btnCdsUpldFile_Click(object sender, EventArgs e)
        {
            if (cdsPositionsRecord.Count == 0) { MessageBox.Show("Choose a file to upload"); return; }
            else
            {
                TimerUploads.Enabled = true;
                MessageBox.Show("Please Wait for a while, upload is in process....");
                TimerUploads.Enabled = false;
                // That method takes "X" rows as CDS, so the same column layout as NFO applies
                // here.
                var newCdsPosition = AppendNewRecordForNfoPositions(cdsPositionsRecord);
                string positions = WriteDataIntoExcelForAllUpload(newCdsPosition, "Cdspositions.csv");

                if (string.IsNullOrEmpty(positions)) return;

                string filename = Application.StartupPath + @"\Cdspositions.csv";

                var values = _main._httpCalls.PostS3Filename("Cdspositions.csv");
                string _uploadfilename = values.Item1;
                string _uploadfilepath = values.Item2;
                string presignedUrl = values.Item3;
                byte[] inputfile = GetBinaryFile(filename);
                string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
                if (s3Location == "OK")
                {
                    string result = _main._httpCalls.PostCreateTradePositionsUrl(_uploadfilename, _uploadfilepath, "NSE");
                    if (result == "position file accepted, processing started")
                    {
                        btnCdsUpldFile.Image = Obbetro.Properties.Resources.greencheck;
                        btnCdsUpldFile.Text = "File Uploaded Successfully, Click OK to continue";
                        btnCdsUpldFile.ForeColor = System.Drawing.Color.BlueViolet;
                    }
                }
            }
        }
        /// <summary>
        /// Splits only field 0 of each row on commas and trims each part. The remaining fields are
        /// ignored.
        /// </summary>
        private List<List<string>> PopulateCdsPositionsfrmExcel(List<List<string>> recordsCds)
        {
            List<List<string>> CdsPositionsRecord = new List<List<string>>();
            foreach (var item in recordsCds)
            {
                var array = item[0].Split(',');
                List<string> elementList = new List<string>();
                foreach (var element in array)
                {
                    elementList.Add(element.Trim());
                }
                CdsPositionsRecord.Add(elementList);
            }
            return CdsPositionsRecord;
        }

        /// <summary>
        /// Like AppendNewRecordForNfoPositions, with two differences. Any exchange code other than
        /// "F" or "X" is taken as MCX, and the expiry is matched as text rather than parsed.
        /// </summary>
        private List<List<string>> AppendNewRecordForNCdsPositions(List<List<string>> listPosition)
        {
            List<List<string>> listAppendNewRecord = new List<List<string>>();

            ContractSearch cnt = new ContractSearch
            {

            };
            cnt.Init(_main);

            foreach (var item in listPosition)
            {
                string exchName = "";
                if (item[1] == "F") exchName = "NFO";
                else if (item[1] == "X") exchName = "CDS";
                else exchName = "MCX";
                if (string.IsNullOrEmpty(exchName))
                {
                    continue;
                }
                string dicExpiryExgKey = (exchName + "_" + "NORMAL" + "_" + item[8].TrimStart().TrimEnd() + "_" + item[9].TrimStart().TrimEnd());
                if (!_main.Expiry.ContainsKey(dicExpiryExgKey))
                {
                    continue; //not fulfilling criteria go to next record
                }
                List<string> get_expiry = _main.Expiry[dicExpiryExgKey]; //list of expiries
                // No date parsing here: "27-Jun-24" becomes "27JUN24" and must appear in the
                // expiry list exactly as written.
                string dtstrfrmExcel = item[10].TrimStart().TrimEnd().Replace("-", "").ToUpper();
                if (!get_expiry.Contains(dtstrfrmExcel)) //date string from excel is not present in expiry list
                {
                    continue;
                }
                List<string> plusPosId = new List<string>(item);

                cnt.cboExng.SelectedIndex = 0;
                cnt.cboExng.SelectedItem = exchName;
                cnt.cboNormOrSpd.SelectedItem = "NORMAL";
                cnt.cboInstName.SelectedItem = item[8].TrimStart().TrimEnd();
                cnt.cboSymbol.SelectedItem = item[9].TrimStart().TrimEnd();
                cnt.cboExpiry.SelectedItem = item[10].TrimStart().TrimEnd().Replace("-", "").ToUpper();
                string strikePrice = Convert.ToDecimal(item[11].TrimStart().TrimEnd()).ToString("0.####");
                cnt.cboStrike.SelectedItem = strikePrice;
                cnt.cboOpType.SelectedItem = item[12].TrimStart().TrimEnd();
                string keyIsin = (item[7].TrimStart().TrimEnd() + "_" + item[8].TrimStart().TrimEnd() + "_" + cnt.Contract.Token1);
                string keyIsinToken = item[7].TrimStart().TrimEnd() + "_" + cnt.Contract.Token1;
                // Two columns added after all original fields: the contract's Token1, then its
                // underlying_token.
                plusPosId.Add(cnt.Contract.Token1.ToString());
                plusPosId.Add(cnt.Contract.underlying_token.ToString());
                listAppendNewRecord.Add(plusPosId);

            }
            return listAppendNewRecord;
        }
        /// <summary>
        /// Writes the rows to Cdspositions.csv in the current directory after deleting any earlier
        /// copy. Errors are caught and dropped.
        /// </summary>
        private void WriteDataIntoExcelCdsPosition(List<List<string>> listPositions)
        {
            try
            {
                if (File.Exists("Cdspositions.csv")) File.Delete("Cdspositions.csv");

                string values = "";
                foreach (var item in listPositions)
                {
                    values = values + string.Join(",", item) + Environment.NewLine;
                }

                File.WriteAllText("Cdspositions.csv", values);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reads the fund file into fundRecords, skipping the first line as a header. The list is
        /// cleared before the dialog opens, so a cancel leaves it empty.
        /// </summary>
        private void btnFundDepositBrowse_Click(object sender, EventArgs e)
        {
            fundRecords.Clear();
            OpenFileDialog FD = new OpenFileDialog();
            FD.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FD.FileName);
            }
            if (string.IsNullOrEmpty(FD.FileName)) return;

            using (StreamReader read = new StreamReader(FD.FileName))
            {
                // Consumed so the header is not uploaded. A file with only a header gives no rows,
                // and the upload then asks for a file.
                string headline = read.ReadLine();
                string line;

                while ((line = read.ReadLine()) != null)
                {
                    List<string> funds = line.Split(new char[] { ',', '|' }).ToList();
                    fundRecords.Add(funds);
                }
            }
            txtFilePathCash.Text = FD.SafeFileName;
            txtFilePathCash.ForeColor = Color.BlueViolet;
            txtFilePathCash.ReadOnly = true;
        }

        /// <summary>
        /// Funds upload: writes the rows unchanged to funds.csv under the startup folder, uploads
        /// it and asks the server to process it as a fund file.
        /// </summary>
        private void btnFundsDepositsUpldFile_Click(object sender, EventArgs e)
        {
            if (fundRecords.Count == 0) { MessageBox.Show("Choose a file to upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;

            // No enrichment here. An empty result means the rows had no text at all, and null
            // means the write failed.
            string positions = WriteDataIntoExcelForAllUpload(fundRecords, "funds.csv");

            string filename = Application.StartupPath + @"\funds.csv";
            if (string.IsNullOrEmpty(positions)) return;
            var values = _main._httpCalls.PostS3Filename("funds.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(filename);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                // Success is recognised only by the exact reply "fund file accepted, processing
                // started".
                string result = _main._httpCalls.PostCreateFundsUrl(_uploadfilename, _uploadfilepath);
                if (result == "fund file accepted, processing started")
                {
                    btnFundsDepositsUpldFile.Image = Obbetro.Properties.Resources.greencheck;
                    btnFundsDepositsUpldFile.Text = "File Uploaded Successfully, Click OK to continue";
                    btnFundsDepositsUpldFile.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Writes rows to funds.csv in the current directory. Trailing commas are trimmed per row,
        /// so ["A","B","",""] is written as "A,B". Errors are caught, and only the message is held
        /// in a local.
        /// </summary>
        private void WriteDataIntoExcelFunds(List<List<string>> listClientMargin)
        {
            try
            {
                if (File.Exists("funds.csv")) File.Delete("funds.csv");

                string values = "";
                foreach (var item in listClientMargin)
                {
                    foreach (var element in item)
                    {
                        values = values + element.ToString() + ",";
                    }

                    // TrimEnd removes every trailing comma, so trailing empty fields vanish while
                    // empty fields in the middle stay.
                    values = values.TrimEnd(',') + Environment.NewLine;
                }

                File.WriteAllText("funds.csv", values);
            }
            catch (Exception ex)
            {
                string emsg = ex.Message;
            }
        }

        /// <summary>
        /// Reads the holding file into holdingRecord, first line included. The dialog goes into the
        /// FD field so the upload handler can check its FileName.
        /// </summary>
        private void btnHoldingsBrowse_Click(object sender, EventArgs e)
        {
            holdingRecord.Clear();
              FD = new OpenFileDialog();
            FD.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FD.FileName);
            }
            if (string.IsNullOrEmpty(FD.FileName)) return;

            using (StreamReader read = new StreamReader(FD.FileName))
            {
                string line;
                while ((line = read.ReadLine()) != null)
                {
                    List<string> positions = line.Split(new char[] { ',', '|' }).ToList();
                    holdingRecord.Add(positions);
                }
            }
            txtFilePathHolding.Text = FD.SafeFileName;
            txtFilePathHolding.ForeColor = Color.BlueViolet;
        }

        private void btnHoldgUpldFile_Click(object sender, EventArgs e)
        {
            // The count test comes first, so FD is only read after a browse has filled rows and so
            // has already set it.
            if (holdingRecord.Count == 0 || string.IsNullOrEmpty(FD.FileName)) { MessageBox.Show("Choose a file to upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;
            // Rows whose ISIN resolves to no contract are left out, so newHolding can be shorter
            // than holdingRecord.
            var newHolding = AppendNewRecordForHoldings(holdingRecord);
            // The CSV is written to "holdings.csv" under Application.StartupPath, where the
            // upload below reads it.
            WriteDataIntoExcelHoldings(newHolding);

             List<string> finalList = new List<string>();
            foreach (var item in newHolding)
            {
                // Interpolating an object gives its ToString text, never an empty string. So
                // positions below is empty only when no holding was resolved or the write failed.
                string result = $"{item}";
                finalList.Add(result);
            }
            string positions = String.Join(",", finalList);

            if (string.IsNullOrEmpty(positions)) return;

            // Matches the path WriteDataIntoExcelHoldings writes to.
            string filename = Application.StartupPath + @"\holdings.csv";

            var values = _main._httpCalls.PostS3Filename("holdings.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(filename);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                // Success is recognised only by the exact reply "holding file accepted, processing
                // started".
                string result = _main._httpCalls.PostCreateHoldingsUrl(_uploadfilename, _uploadfilepath);
                if (result == "holding file accepted, processing started")
                {
                    btnHoldgUpldFile.Image = Obbetro.Properties.Resources.greencheck;
                    btnHoldgUpldFile.Text = "File Uploaded Successfully, Click OK to continue";
                    btnHoldgUpldFile.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Splits field 0 of each row on commas. Unlike the position versions, the parts are not
        /// trimmed.
        /// </summary>
        private List<List<string>> PopulateHoldingfrmExcel(List<List<string>> recordsHoldg)
        {
            List<List<string>> holdingRecord = new List<List<string>>();
            foreach (var item in recordsHoldg)
            {
                var array = item[0].Split(',');
                List<string> elementList = new List<string>();
                foreach (var element in array)
                {
                    elementList.Add(element);
                }
                holdingRecord.Add(elementList);
            }
            return holdingRecord;
        }

        /// <summary>
        /// Builds one StockHolding per row from client id (column 0), ISIN (1), quantity (2) and
        /// price (3). Rows whose ISIN finds no contract are dropped. Convert.ToInt32 and
        /// Convert.ToDecimal throw FormatException on non-numeric text, and nothing here catches
        /// it.
        /// </summary>
        private List<StockHolding> AppendNewRecordForHoldings(List<List<string>> listHoldings)
        {
            List<StockHolding> listAppendNewRecord = new List<StockHolding>();

            foreach (var item in listHoldings)
            {
                StockHolding stk = new StockHolding();
                string IsinCode = item[1].TrimStart().TrimEnd();
                stk.ClientId = item[0].TrimStart().TrimEnd();
                stk.IsinCode = IsinCode;
                // T0 and T1 figures start at zero, and T2 keeps the type's defaults.
                stk.T0_Quantity = 0;
                stk.T0_Value = 0;
                stk.T1_Quantity = 0;
                stk.T1_Value = 0;
                stk.Quantity = Convert.ToInt32(item[2].TrimStart().TrimEnd());
                stk.Price = Convert.ToDecimal(item[3].TrimStart().TrimEnd());
                stk.BranchCode = "";
                NewContract newContract = null, newContract2 = null;
                // The ISIN is looked up on NSE first, then BSE, then CDS. The first exchange that
                // lists it supplies the contract.
                if (!(_main.newContractIsinDic.ContainsKey("NSE") && _main.newContractIsinDic["NSE"].ContainsKey(stk.IsinCode)))
                {
                    if (!(_main.newContractIsinDic.ContainsKey("BSE") && _main.newContractIsinDic["BSE"].ContainsKey(stk.IsinCode)))
                    {
                        if (!(_main.newContractIsinDic.ContainsKey("CDS") && _main.newContractIsinDic["CDS"].ContainsKey(stk.IsinCode)))
                        {
                            // Overwrites the file each time, so after a run it holds only the last
                            // ISIN that no exchange listed.
                            File.WriteAllText("MissingISIN", stk.IsinCode);

                        }
                        else
                        {
                            // The ISIN entry gives only Exchange and Token1. The full contract is
                            // then taken from ContractDictionary under that exchange and token.
                            newContract = _main.newContractIsinDic["CDS"][stk.IsinCode];
                            Exchange exng = newContract.Exchange;
                            int token1 = newContract.Token1;
                            if (_main.ContractDictionary.ContainsKey(exng))
                            {
                                if (_main.ContractDictionary[exng].ContainsKey(token1))
                                    newContract2 = _main.ContractDictionary[exng][token1];
                            }
                        }
                    }
                    else
                    {
                        newContract = _main.newContractIsinDic["BSE"][stk.IsinCode];
                        Exchange exng = newContract.Exchange;
                        int token1 = newContract.Token1;
                        if (_main.ContractDictionary.ContainsKey(exng))
                        {
                            if (_main.ContractDictionary[exng].ContainsKey(token1))
                                newContract2 = _main.ContractDictionary[newContract.Exchange] [newContract.Token1];   


                        }
                    }
                }
                else
                {
                    newContract = _main.newContractIsinDic["NSE"][stk.IsinCode];
                    Exchange exng = newContract.Exchange;
                    int token1 = newContract.Token1;
                    if (_main.ContractDictionary.ContainsKey(exng))
                    {
                        if (_main.ContractDictionary[exng].ContainsKey(token1))
                            newContract2 = _main.ContractDictionary[exng][token1];
                    }
                }
                // Null when the ISIN was not found, or when its exchange and token are absent from
                // ContractDictionary. Either way the holding is skipped.
                if (newContract2 == null)
                {
                    continue;
                }
                // Exchange, symbol and token come from the ContractDictionary entry rather than
                // the ISIN entry.
                stk.Exchange = newContract2.Exchange.ToString();
                stk.Symbol = newContract2.Symbol;
                stk.Token = newContract2.Token1;
                stk.Segment = "Capital";
                listAppendNewRecord.Add(stk);
            }
            return listAppendNewRecord;
        }
        /// <summary>
        /// Writes holdings.csv under the startup folder, one line per holding with 15 columns. The
        /// order is client, ISIN, T0 qty/value, T1 qty/value, T2 qty/value, quantity, price,
        /// branch, exchange, symbol, token, segment.
        /// </summary>
        private void WriteDataIntoExcelHoldings(List<StockHolding> listOfHoldings)
        {
            try
            {
                System.Text.StringBuilder stbuilder = new System.Text.StringBuilder();
                string holdingsPath = Application.StartupPath + @"\holdings.csv";
                if (File.Exists(holdingsPath)) File.Delete(holdingsPath);
                List<string> plus = new List<string>();
                string values = "";
                foreach (var item in listOfHoldings)
                {
                    values = item.ClientId + "," + item.IsinCode + "," + item.T0_Quantity.ToString() + "," + item.T0_Value.ToString() + "," + item.T1_Quantity.ToString() + "," + item.T1_Value.ToString() + "," + item.T2_Quantity.ToString() + "," + item.T2_Value.ToString() + "," + item.Quantity.ToString() + "," + item.Price.ToString() + "," + item.BranchCode + "," + item.Exchange + "," + item.Symbol + "," + item.Token.ToString() + "," + item.Segment;
                    // TrimEnd only removes commas at the end, which happens when the last fields
                    // are empty. Since Segment is "Capital", no comma is removed here.
                    stbuilder.AppendLine(values.TrimEnd(','));
                    values = values.TrimEnd(',') + Environment.NewLine;
                    plus.Add(values);
                }
                File.AppendAllText(holdingsPath, stbuilder.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Clearing the caller's list empties its joined text, so btnHoldgUpldFile_Click
                // stops before uploading after a failed write.
                listOfHoldings.Clear();
            }
        }

        /// <summary>
        /// Copies each row field by field into new lists, so later changes to the result leave the
        /// input rows unchanged.
        /// </summary>
        private List<List<string>> PopulateClientMarginfrmExcel(List<List<string>> recordsScriptMarg)
        {
            List<List<string>> scripMarginRecord = new List<List<string>>();
            foreach (var item in recordsScriptMarg)
            {

                List<string> elementList = new List<string>();
                foreach (var element in item)
                {
                    elementList.Add(element.ToString());
                }
                scripMarginRecord.Add(elementList);
            }
            return scripMarginRecord;
        }

        /// <summary>
        /// Writes rows to clientMargin.csv in the current directory, replacing any earlier content
        /// and trimming trailing commas as in WriteDataIntoExcelFunds. Errors are caught, and only
        /// the message is held in a local.
        /// </summary>
        private void WriteDataIntoExcelClientMargin(List<List<string>> listClientMargin)
        {
            try
            {
                string values = "";
                foreach (var item in listClientMargin)
                {
                    foreach (var element in item)
                    {
                        values = values + element.ToString() + ",";
                    }

                    values = values.TrimEnd(',') + Environment.NewLine;
                }

                File.WriteAllText("clientMargin.csv", values);
            }
            catch (Exception ex)
            {
                string emsg = ex.Message;
            }
        }

        /// <summary>
        /// Sends Escape to the active window. While the "Please wait" message box is open, that
        /// closes it about one second after it appears.
        /// </summary>
        private void TimerUploads_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.SendKeys.Send("{ESC}");
        }

        /// <summary>
        /// Escape closes the form. KeyPreview lets this run whichever control has focus, and
        /// SuppressKeyPress keeps the key from reaching that control.
        /// </summary>
        private void frmAllUploads_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.Close();
            }
        }

        /// <summary>
        /// Replaces the MCX rows with the chosen file's lines, split on ',' and '|'. Cleared first,
        /// so a cancelled dialog leaves the list empty.
        /// </summary>
        private void btnMCXBrowse_Click(object sender, EventArgs e)
        {
            mcxPositionsRecord.Clear();
            OpenFileDialog FD = new OpenFileDialog();
            FD.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FD.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FD.FileName);
            }
            if (string.IsNullOrEmpty(FD.FileName)) return;

            using (StreamReader read = new StreamReader(FD.FileName))
            {

                string line;

                while ((line = read.ReadLine()) != null)
                {
                    List<string> positions = line.Split(new char[] { ',', '|' }).ToList();
                    mcxPositionsRecord.Add(positions);
                }
            }
            txtFilePathMCX.Text = FD.SafeFileName;
            txtFilePathMCX.ForeColor = Color.BlueViolet;
        }

        /// <summary>
        /// MCX upload: resolves rows with AppendNewRecordForMCXPositions, writes Mcxpositions.csv
        /// and asks the server to process it as "MCX" positions. It uses the same reply check as
        /// NFO.
        /// </summary>
        private void btnMCXFileUpload_Click(object sender, EventArgs e)
        {
            if (mcxPositionsRecord.Count == 0) { MessageBox.Show("Choose a file to upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;

            var newnfoPosition = AppendNewRecordForMCXPositions(mcxPositionsRecord);
            string positions = WriteDataIntoExcelForAllUpload(newnfoPosition, "Mcxpositions.csv");

            if (string.IsNullOrEmpty(positions)) return;

            string filename = Application.StartupPath + @"\Mcxpositions.csv";
           var values = _main._httpCalls.PostS3Filename("Mcxpositions.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(filename);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                string result = _main._httpCalls.PostCreateTradePositionsUrl(_uploadfilename, _uploadfilepath, "MCX");
                if (result == "position file accepted, processing started")
                {
                    btnMCXFileUpload.Image = Obbetro.Properties.Resources.greencheck;
                    btnMCXFileUpload.Text = "File Uploaded Successfully, Click OK to continue";
                    btnMCXFileUpload.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }


        }



        /// <summary>
        /// Deletes any earlier file, then writes one line per row with trailing empty fields
        /// trimmed: ["A","B","",""] is written as "A,B". The file is written under
        /// Application.StartupPath, where callers read it back. The returned
        /// string is the rows joined with no separator, and callers use it only to see whether it
        /// is empty. It returns null after showing the error when writing fails.
        /// </summary>
        private string WriteDataIntoExcelForAllUpload(List<List<string>> listPositions,string fileName)
        {
            string saveResponse = "";
            string stringResult = "";
            System.Text.StringBuilder stbuilder = new System.Text.StringBuilder();
            try
            {
                // Every caller later reads the file back from this same startup-folder path.
                fileName = Application.StartupPath + @"\" + fileName;
                if (File.Exists(fileName)) File.Delete(fileName);

                string values = "";

                foreach (var item in listPositions)
                {
                    values = values + string.Join(",", item) + Environment.NewLine;
                    stringResult += string.Join(",", item);
                    string appendResult = string.Join(",", item);
                    stbuilder.AppendLine(appendResult.TrimEnd(','));
                }
                // Deleting first makes AppendAllText create a fresh file, not add to the rows of
                // an earlier upload.
                File.AppendAllText(fileName, stbuilder.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            return stringResult;
        }

        /// <summary>
        /// Same filter and token append as AppendNewRecordForNfoPositions, but on the MCX column
        /// layout: 5 instrument, 6 symbol, 7 expiry, 8 strike, 9 option type. Any code in column 1
        /// other than "F" or "X" is taken as MCX, so no row is dropped at the exchange step.
        /// </summary>
        private List<List<string>> AppendNewRecordForMCXPositions(List<List<string>> listPosition)
        {
            List<List<string>> listAppendNewRecord = new List<List<string>>();

            ContractSearch cnt = new ContractSearch
            {
            };
            cnt.Init(_main);
            foreach (var item in listPosition)
            {
                string exchName = "";
                if (item[1] == "F") exchName = "NFO";
                else if (item[1] == "X") exchName = "CDS";
                else exchName = "MCX";
                if (string.IsNullOrEmpty(exchName))
                {
                    continue;
                }
                string dicExpiryExgKey = (exchName + "_" + "NORMAL" + "_" + item[5].TrimStart().TrimEnd() + "_" + item[6].TrimStart().TrimEnd());
                if (!_main.Expiry.ContainsKey(dicExpiryExgKey))
                {
                    continue; //not fulfilling criteria go to next record
                }
                List<string> get_expiry = _main.Expiry[dicExpiryExgKey]; //list of expiries
                // Trimmed, de-hyphenated and upper-cased, then parsed by length. "5-Jun-2024"
                // becomes "5JUN2024" and then "05JUN24".
                string dtstrfrmExcel = item[7].TrimStart().TrimEnd().Replace("-", "").ToUpper();

                string datestr = null;
                DateTime response = new DateTime();
                try
                {
                    string first = null, firstwo0 = null, second = null;

                    if (dtstrfrmExcel.Length == 9)
                    {
                        first = dtstrfrmExcel.Substring(0, 5);
                        second = dtstrfrmExcel.Substring(dtstrfrmExcel.Length - 2);

                        firstwo0 = first + second;
                        response = DateTime.ParseExact(firstwo0, "dMMMyy", System.Globalization.CultureInfo.CurrentCulture);

                    }
                    else if (dtstrfrmExcel.Length == 8)
                    {
                        first = dtstrfrmExcel.Substring(0, 4);
                        second = dtstrfrmExcel.Substring(dtstrfrmExcel.Length - 2);

                        firstwo0 = first + second;
                        response = DateTime.ParseExact(firstwo0, "dMMMyy", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    datestr = response.ToString("ddMMMyy").ToUpper();
                }
                catch (Exception ex)
                {

                }
                if (datestr == null)
                {
                    continue;
                }
                if (!get_expiry.Contains(datestr)) //date string from excel is not present in expiry list
                {
                    continue;
                }
                List<string> plusPosId = new List<string>(item);

                cnt.cboExng.SelectedIndex = 0;
                cnt.cboExng.SelectedItem = exchName;
                cnt.cboNormOrSpd.SelectedItem = "NORMAL";
                cnt.cboInstName.SelectedItem = item[5].TrimStart().TrimEnd();
                cnt.cboSymbol.SelectedItem = item[6].TrimStart().TrimEnd();
                cnt.cboExpiry.SelectedItem = datestr;
                // "0.####" gives the strike list's text form: "72.50" becomes "72.5". Non-numeric
                // text throws FormatException, which is not caught.
                string strikePrice = Convert.ToDecimal(item[8].TrimStart().TrimEnd()).ToString("0.####");
                cnt.cboStrike.SelectedItem = strikePrice;
                cnt.cboOpType.SelectedItem = item[9].TrimStart().TrimEnd();
                string keyIsin = (item[4].TrimStart().TrimEnd() + "_" + item[5].TrimStart().TrimEnd() + "_" + cnt.Contract.Token1);
                // Two columns added after all original fields: the contract's Token1, then its
                // underlying_token.
                plusPosId.Add(cnt.Contract.Token1.ToString());
                plusPosId.Add(cnt.Contract.underlying_token.ToString());
                listAppendNewRecord.Add(plusPosId);

            }
            return listAppendNewRecord;
        }
        /// <summary>
        /// Reads the whole file into a byte array sized to its length, for the PUT. A missing file
        /// throws from the FileStream constructor, and nothing here catches it.
        /// </summary>
        private byte[] GetBinaryFile(string filename)
        {
            byte[] bytes = null;
            using (FileStream inputFile = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                bytes = new byte[inputFile.Length];
                inputFile.Read(bytes, 0, (int)inputFile.Length);
            }
            return bytes;
        }

        /// <summary>
        /// Bank upload: the chosen file is sent unchanged, under its own file name, and processed
        /// by PostCreateBankUrl.
        /// </summary>
        private void btnBankDtlsUpld_Click(object sender, EventArgs e)
        {
            if (FDBankDtls == null || string.IsNullOrEmpty(FDBankDtls.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;
            // The storage name is the file's SafeFileName, so the server sees the name the user
            // picked.
            var values = _main._httpCalls.PostS3Filename(FDBankDtls.SafeFileName);
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(FDBankDtls.FileName);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                string result = _main._httpCalls.PostCreateBankUrl(_uploadfilename, _uploadfilepath);
                // Success is recognised only by this exact reply text, spelling included.
                if (result == "Bank File Uploaded succesfully.")
                {
                    btnBankDtlsUpld.Image = Obbetro.Properties.Resources.greencheck;
                    btnBankDtlsUpld.Text = "File Uploaded Successfully, Click OK to continue";
                    btnBankDtlsUpld.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Only records the chosen file in FDBankDtls and shows its name. Nothing is read until
        /// upload.
        /// </summary>
        private void btnBankDetailsbrowse_Click(object sender, EventArgs e)
        {
            scripMarginRecord.Clear();
            FDBankDtls = new OpenFileDialog();
            FDBankDtls.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FDBankDtls.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FDBankDtls.FileName);
            }
            if (string.IsNullOrEmpty(FDBankDtls.FileName)) { return; }
            txtFilePathBnkDtls.Text = FDBankDtls.SafeFileName;
            txtFilePathBnkDtls.ForeColor = Color.BlueViolet;
            txtFilePathBnkDtls.ReadOnly = true;
        }

        /// <summary>
        /// Position-limit upload: enriches the rows read by btnPositionlimit_Click, writes
        /// Nfopositionlimit.csv and posts it to PostPositionLimitNFO.
        /// </summary>
        private void btnPositionupload_Click(object sender, EventArgs e)
        {
            if (FDNFO == null || string.IsNullOrEmpty(FDNFO.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;
            var newnfoPosition = AppendNewRecordForNFOPositionsLimit(nfoPositioinLimit);
            string positions = WriteDataIntoExcelForAllUpload(newnfoPosition, "Nfopositionlimit.csv");

            if (string.IsNullOrEmpty(positions)) return;

            string filename = Application.StartupPath + @"\Nfopositionlimit.csv";

            var values = _main._httpCalls.PostS3Filename("Nfopositionlimit.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(filename);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);

            if (s3Location == "OK")
            {
                string result = _main._httpCalls.PostPositionLimitNFO(_uploadfilename, _uploadfilepath);
                // For this call an empty reply counts as success, unlike the other uploads, which
                // each need a specific text.
                if (string.IsNullOrEmpty(result))
                {
                    btnPositionupload.Image = Obbetro.Properties.Resources.greencheck;
                    btnPositionupload.Text = "File Uploaded Successfully, Click OK to continue";
                    btnPositionupload.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Reads every line, header included, into nfoPositioinLimit.
        /// AppendNewRecordForNFOPositionsLimit depends on row 0 being the header.
        /// </summary>
        private void btnPositionlimit_Click(object sender, EventArgs e)
        {
            nfoPositioinLimit.Clear();
            FDNFO = new OpenFileDialog();
            FDNFO.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FDNFO.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FDNFO.FileName);
            }
            if (string.IsNullOrEmpty(FDNFO.FileName)) return;

            using (StreamReader read = new StreamReader(FDNFO.FileName))
            {

                string line;

                while ((line = read.ReadLine()) != null)
                {
                    List<string> positions = line.Split(new char[] { ',', '|' }).ToList();
                    nfoPositioinLimit.Add(positions);
                }
            }
            txtPositionlimit.Text = FDNFO.SafeFileName;
            txtPositionlimit.ForeColor = Color.BlueViolet;
            txtPositionlimit.ReadOnly = true;
        }

        /// <summary>
        /// Row 0 is treated as the header and gets the two new column names. Each later row is
        /// looked up on NSE by column 0 plus "-EQ" ("ABC" becomes "ABC-EQ"), and gets "NFO" and
        /// that contract's Token1. The rows are copied first, so the stored records stay as read.
        /// </summary>
        private List<List<string>> AppendNewRecordForNFOPositionsLimit(List<List<string>> nsePositioinLimit)
        {
            List<List<string>> listAppend = new List<List<string>>();
            NewContract newContract = new NewContract();
            int incr = 0;
            foreach (var row in nsePositioinLimit)
            {
                var item = new List<string>(row);
                if (incr == 0)
                {
                    item.Add("Exchange");  // appending new columns in the first header row
                    item.Add("Token");
                }
                else
                {
                    // Column 0 of the data row is taken as the bare symbol that the "-EQ" suffix
                    // is added to.
                    newContract = _main.ReturnContractWithTradingSymbol("NSE", item[0] + "-EQ");


                    string exch = "NFO", token = newContract.Token1.ToString();
                    item.Add(exch);
                    item.Add(token);
                }
                incr++;
                listAppend.Add(item);
            }
            return listAppend;
        }

        /// <summary>
        /// User upload: the chosen file is sent unchanged under its own name and processed by
        /// PostCreateUserUrl.
        /// </summary>
        private void btnUploadUser_Click(object sender, EventArgs e)
        {
            if (CreateUserDtls == null || string.IsNullOrEmpty(CreateUserDtls.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;
           var values = _main._httpCalls.PostS3Filename(CreateUserDtls.SafeFileName);
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(CreateUserDtls.FileName);
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {

                string result = _main._httpCalls.PostCreateUserUrl(_uploadfilename, _uploadfilepath);
                // Success is recognised only by this exact reply text, spelling included.
                if (result == "User Creation File Uploaded succesfully.")
                {
                    btnUploadUser.Image = Obbetro.Properties.Resources.greencheck;
                    btnUploadUser.Text = "File Uploaded Successfully, Click OK to continue";
                    btnUploadUser.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Only records the chosen file in CreateUserDtls and shows its name. Nothing is read until
        /// upload.
        /// </summary>
        private void btnCreateUser_Click(object sender, EventArgs e)
        {
              CreateUserDtls = new OpenFileDialog();
            CreateUserDtls.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (CreateUserDtls.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(CreateUserDtls.FileName);
            }
            if (string.IsNullOrEmpty(CreateUserDtls.FileName)) { return; }
            txtCreateUser.Text = CreateUserDtls.SafeFileName;
            txtCreateUser.ForeColor = Color.BlueViolet;
            txtCreateUser.ReadOnly = true;

        }

        /// <summary>
        /// Only records the chosen script-margin file in HairCut. Its lines are checked at upload
        /// by ValidateFile.
        /// </summary>
        private void btnHairCutBrowse_Click(object sender, EventArgs e)
        {
              HairCut = new OpenFileDialog();
            HairCut.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (HairCut.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(HairCut.FileName);
            }
            if (string.IsNullOrEmpty(HairCut.FileName)) { return; }
            txtHairCut.Text = HairCut.SafeFileName;
            txtHairCut.ForeColor = Color.BlueViolet;
            txtHairCut.ReadOnly = true;
        }

        /// <summary>
        /// Script-margin upload: asks for a storage slot named after the chosen file, but uploads
        /// the filtered Haircut.csv built by ValidateFile.
        /// </summary>
        private void btnHairCut_Click(object sender, EventArgs e)
        {
            if (HairCut == null || string.IsNullOrEmpty(HairCut.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;

            var values = _main._httpCalls.PostS3Filename(HairCut.SafeFileName);
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            // Writes Haircut.csv with the good lines and HaircutLogger.csv with the rejected ones,
            // both in the current directory.
            ValidateFile(HairCut.FileName);// to validate 
            // ValidateFile deletes any earlier Haircut.csv before it writes. A missing file here
            // therefore means it failed, and the upload stops.
            if (!File.Exists("Haircut.csv")) return;
            byte[] inputfile = GetBinaryFile("Haircut.csv");
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                // Success is recognised only by the exact reply "script margin file accepted,
                // processing started".
                string result = _main._httpCalls.PostCreateHairCutUrl(_uploadfilename, _uploadfilepath);
                if (result == "script margin file accepted, processing started")
                {
                    btnHairCut.Image = Obbetro.Properties.Resources.greencheck;
                    btnHairCut.Text = "File Uploaded Successfully, Click OK to continue";
                    btnHairCut.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }

        }
        /// <summary>
        /// Splits a script-margin file into accepted and rejected lines. The first line goes to
        /// both outputs as a header. Both output files are deleted first, so each run starts fresh.
        /// Read errors are shown in a message box.
        /// </summary>
        private void ValidateFile(string filename)
        {
            System.Text.StringBuilder stbuilder2 = new System.Text.StringBuilder();
            System.Text.StringBuilder stbuilder = new System.Text.StringBuilder();
            try
            {
                if (File.Exists("HaircutLogger.csv")) File.Delete("HaircutLogger.csv");
                if (File.Exists("Haircut.csv")) File.Delete("Haircut.csv");
                int count = 0;
                using (StreamReader read = new StreamReader(filename))
                {
                    string line;
                    while ((line = read.ReadLine()) != null)
                    {
                        bool loggerflag = false;
                        if (count != 0)
                        {
                            var array = line.Split(',');
                            // A data line must have exactly three comma fields. "ABC,NSE,10" has
                            // three, while "ABC,10" has two and is rejected.
                            if (array.Count() == 3)
                            {
                                // The third field must be digits with an optional decimal part.
                                // "12" and "12.5" pass. "-1", "1.", ".5", "" and " 12" fail.
                                if (!new System.Text.RegularExpressions.Regex(@"^[0-9]\d*(\.\d+)?$").IsMatch(array[2]))
                                {
                                    loggerflag = true;
                                }
                                else
                                {
                                    stbuilder.AppendLine(line);
                                }
                            }
                            else
                            {
                                loggerflag = true;
                            }
                            if (loggerflag)
                            {
                                stbuilder2.AppendLine(line);
                            }
                        }
                        else
                        {
                            stbuilder.AppendLine(line);
                            stbuilder2.AppendLine(line);
                        }
                        count++;
                    }

                }
                File.AppendAllText("HaircutLogger.csv", stbuilder2.ToString());
                File.AppendAllText("Haircut.csv", stbuilder.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Contract upload: sends the chosen file unchanged, always under the storage name
        /// "Agri.csv", and asks POSTContract to process it for "MCX".
        /// </summary>
        private void btnContractUpload_Click(object sender, EventArgs e)
        {
            if (FDContractExchange == null || string.IsNullOrEmpty(FDContractExchange.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;

            var values = _main._httpCalls.PostS3Filename("Agri.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile(FDContractExchange.FileName);
            if (inputfile == null) return;
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                string result = _main._httpCalls.POSTContract(_uploadfilename, _uploadfilepath, "MCX"); ;
                // Success is recognised only by the exact reply "contract categories file
                // accepted, processing started".
                if (result == "contract categories file accepted, processing started")
                {
                    btnContractUpload.Image = Obbetro.Properties.Resources.greencheck;
                    btnContractUpload.Text = "contract categories file uploaded successfully, Click OK to continue";
                    btnContractUpload.ForeColor = System.Drawing.Color.BlueViolet;
                }
            }
        }

        /// <summary>
        /// Only records the chosen contract file in FDContractExchange and shows its name.
        /// </summary>
        private void btnContractExchange_Click(object sender, EventArgs e)
        {
             FDContractExchange = new OpenFileDialog();
            FDContractExchange.Filter = "CSV files (*.csv)|*.csv|TXT files (*.txt)|*.txt";
            if (FDContractExchange.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FDContractExchange.FileName);
            }
            if (string.IsNullOrEmpty(FDContractExchange.FileName)) { return; }
            txtContractExchange.Text = FDContractExchange.SafeFileName;
            txtContractExchange.ForeColor = Color.BlueViolet;
            txtContractExchange.ReadOnly = true;
        }

        /// <summary>
        /// Converts the chosen T+5 file right away into Defaulters.txt in the current directory.
        /// Each line keeps its third and fourth '|' fields joined by a comma.
        /// </summary>
        private void btnDefaulters_Click(object sender, EventArgs e)
        {
            FDDefaulters = new OpenFileDialog();
            // TXT is listed first, so it is the dialog's default filter here.
            FDDefaulters.Filter = "TXT files (*.txt)|*.txt|CSV files (*.csv)|*.csv";
            if (FDDefaulters.ShowDialog() == DialogResult.OK)
            {
                string extension = Path.GetExtension(FDDefaulters.FileName);
            }
            if (string.IsNullOrEmpty(FDDefaulters.FileName)) { return; }
            // Removed before conversion, so the output never mixes in lines from an earlier file.
            if (File.Exists("Defaulters.txt")) File.Delete("Defaulters.txt");

            System.Text.StringBuilder stbuilder = new System.Text.StringBuilder();

            using (StreamReader read = new StreamReader(FDDefaulters.FileName))
            {
                string line;
                while ((line = read.ReadLine()) != null)
                {
                    var array = line.Split('|');
                    // "a|b|C1|500|x" becomes "C1,500". A line with fewer than four fields throws
                    // IndexOutOfRangeException, which is not caught here.
                    string newValue = array[2] + "," + array[3];

                    stbuilder.AppendLine(newValue);
                }
            }
            File.AppendAllText("Defaulters.txt", stbuilder.ToString());

            txtDefaulters.Text = FDDefaulters.SafeFileName;
            txtDefaulters.ForeColor = Color.BlueViolet;
            txtDefaulters.ReadOnly = true;
        }

        /// <summary>
        /// T+5 upload: sends the Defaulters.txt built at browse time, under the storage name
        /// "Agri.csv", to PostCreateDefaultersUrl.
        /// </summary>
        private void btnUpDefaulters_Click(object sender, EventArgs e)
        {
            if (FDDefaulters == null || string.IsNullOrEmpty(FDDefaulters.FileName)) { MessageBox.Show("Must choose a file to Upload"); return; }
            TimerUploads.Enabled = true;
            MessageBox.Show("Please Wait for a while, upload is in process....");
            TimerUploads.Enabled = false;

            var values = _main._httpCalls.PostS3Filename("Agri.csv");
            string _uploadfilename = values.Item1;
            string _uploadfilepath = values.Item2;
            string presignedUrl = values.Item3;
            byte[] inputfile = GetBinaryFile("Defaulters.txt");
            if (inputfile == null) return;
            string s3Location = _main._httpCalls.PUTS3FileContent(presignedUrl, inputfile);
            if (s3Location == "OK")
            {
                string result = _main._httpCalls.PostCreateDefaultersUrl(_uploadfilename, _uploadfilepath);
                // Any reply after a successful PUT sets the check image, and the button text shows
                // the server's reply as returned.
                btnUpDefaulters.Image = Obbetro.Properties.Resources.greencheck;
                btnUpDefaulters.Text = result;
                btnUpDefaulters.ForeColor = System.Drawing.Color.BlueViolet;
            }
        }

    }
}
