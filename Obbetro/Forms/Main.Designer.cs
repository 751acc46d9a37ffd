using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    partial class Main
    {
        private void submnuNSE_Click(object sender,
			Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			System.Diagnostics.Process itemProcess = new System.Diagnostics.Process();

			try
			{
				itemProcess.StartInfo.UseShellExecute = true;

				itemProcess.StartInfo.FileName = _nseLink;

				
				itemProcess.Start();

			}
			catch (Exception ex)
			{
				string x = ex.Message;
				MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			}
		}

		private void submnuMCX_Click(object sender,
			Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			System.Diagnostics.Process itemProcess = new System.Diagnostics.Process();

			try
			{
				itemProcess.StartInfo.UseShellExecute = true;

				itemProcess.StartInfo.FileName = _mcxLink;

				itemProcess.Start();

			}
			catch (Exception ex)
			{
				string x = ex.Message;
				MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			}

		}

		private void submnuFMC_Click(object sender,
			Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			System.Diagnostics.Process itemProcess = new System.Diagnostics.Process();

			try
			{
				itemProcess.StartInfo.UseShellExecute = true;
				itemProcess.Start();

			}
			catch (Exception ex)
			{
				string x = ex.Message;
				MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			}
		}

        private void submnuCorporateActions_Click(object sender,
        Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            System.Diagnostics.Process itemProcess = new System.Diagnostics.Process();

            try
            {
                itemProcess.StartInfo.UseShellExecute = true;

                itemProcess.StartInfo.FileName = _corporateActionLink;

                itemProcess.Start();

            }
            catch (Exception ex)
            {
                string x = ex.Message;
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
        }

        private void mnuContents_Click(object sender, 
			Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			DisplayHelp();
		}

		private void GenerateMCXFiles()
		{
			try
			{
				string mcxSemiAgri = string.Empty;
				string mcxAgri = string.Empty;
				string mcxNonAgri = string.Empty;

				foreach (KeyValuePair<int, NewContract> kv in ContractDictionary[Exchange.MCX])
				{
					switch (kv.Value.Symbol)
					{
						case "COTTON":
						case "CPO":
						case "KAPAS":
						case "RBDPMOLEIN":

							mcxSemiAgri = mcxSemiAgri + "SemiAgri,"
											   + kv.Value.Exchange.ToString()
											   + "," + kv.Value.Token1.ToString();
							mcxSemiAgri += "\r\n";
							break;

						case "CARDAMOM":
						case "CASTORSEED":
						case "MENTHAOIL":
						case "PEPPER":

							mcxAgri = mcxAgri + "Agri,"
											   + kv.Value.Exchange.ToString()
											   + "," + kv.Value.Token1.ToString();
							mcxAgri += "\r\n";
							break;

						default:

							mcxNonAgri = mcxNonAgri + "NonAgri,"
											   + kv.Value.Exchange.ToString()
											   + "," + kv.Value.Token1.ToString();
							mcxNonAgri += "\r\n";
							break;
					}
				}

				SaveFileDialog objDialog = new SaveFileDialog();
				objDialog.Filter = "CSV files (*.csv)|*.csv|XML files (*.xml)|*.xml";
				if (objDialog.ShowDialog() == DialogResult.OK)
				{
					string fileName = objDialog.FileName;
					System.IO.File.WriteAllText(fileName, mcxSemiAgri + mcxAgri + mcxNonAgri);
					MessageBox.Show("Exported successfully", "Exported to Excel", MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
									(MessageBoxOptions)0x40000);
				}
			}

			catch (Exception)
			{
				MessageBox.Show("File was not saved properly.", "Exception", MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
			}
		}

		private void DisplayHelp()
		{
			System.Diagnostics.Process itemProcess = new System.Diagnostics.Process();

			try
			{
				itemProcess.StartInfo.UseShellExecute = true;
				itemProcess.Start();

			}
			catch (Exception ex)
			{
				string x = ex.Message;
				MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

			}
		}

		public string MakeTopicForAllExchanges(int stream)
		{
			string wildcard = null;

			switch (stream)
			{
				case (int)Stream.Acknowledgement:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.NormalOrder:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.AdvOrder:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.SpreadOrder:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.StopLossOrder:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.Trade:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.OrderFill:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.NetPosition:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.Snap:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.Margin:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.LedgerStatement:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.MasterChange:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
				case (int)Stream.Contract:
					wildcard = "public/" + stream.ToString() + "/#";
					break;
			}

			return wildcard;
		}

		public string MakeTopicForAllToken(int stream, int exchange)
		{
			string wildcard = null;

			switch (stream)
			{
				case (int)Stream.Acknowledgement:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.NormalOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.AdvOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.SpreadOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.StopLossOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.Trade:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.OrderFill:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.NetPosition:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.Snap:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.Margin:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.LedgerStatement:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.MasterChange:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
				case (int)Stream.Contract:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/#";
					break;
			}

			return wildcard;
		}

		public string MakeTopicForAToken(int stream, int exchange, int token)
		{
			string wildcard = null;

			switch (stream)
			{
				case (int)Stream.Acknowledgement:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.NormalOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.AdvOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.SpreadOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.StopLossOrder:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.Trade:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.OrderFill:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.NetPosition:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.Snap:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.Margin:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString();
					break;
				case (int)Stream.LedgerStatement:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.MasterChange:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
				case (int)Stream.Contract:
					wildcard = "public/" + stream.ToString() + "/" + exchange.ToString() +
							   "/" + token.ToString();
					break;
			}

			return wildcard;
		}

		public void saveWorkspace()
        {
            List<string> mActiveDocumentsList = new List<string>();
            List<string> workSpaceList = new List<string>();
            string filepath = null;
            int numFiles = 1;

            foreach (KeyValuePair<string, Obbetro.UserControls.MarketWatch> kvp in _MarketWatchDictionary)
            {
                if (kvp.Key.Contains("Default"))
                {
                    filepath = Application.StartupPath + "//default.workspace";
                    workSpaceList.Add("default.workspace");

                    string workspaceString = string.Empty;

                    if (filepath == null)
                        return;

                    System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath);

                    UserControls.MarketWatch mktWatch = kvp.Value;

                    if (mktWatch == null)
                        return;

                    workspaceString = "Symbols\r\n";
                    List<string> symbolsList = new List<string>();

                    for (int i = 0; i < mktWatch.marketWatchDataGridView.RowCount; i++)
                    {
                        if (mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value != null && mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString().Contains("space"))
                        {
                            symbolsList.Add("space_" + i.ToString());
                        }
                        else if (mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value != null && !string.IsNullOrEmpty(mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString()))
                        {
                            symbolsList.Add(mktWatch.marketWatchDataGridView.Rows[i].Cells["Exchange"].Value.ToString() + "_" + mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString());
                        }
                    }

                    for (int i = 0; i < symbolsList.Count; i++)
                    {
                        workspaceString = workspaceString + symbolsList[i] + "\r\n";
                    }

                    workspaceString += "DefaultMWColumnList\r\n";

                    foreach (var columnname in Global.MWcolumnList)
                    {
                        if (mktWatch == null)
                            continue;

                        DataGridViewColumn columnList = mktWatch.marketWatchDataGridView.Columns[columnname];

                        if (columnList != null)
                        {
                            workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";

                            workspaceString = workspaceString + columnList.Width.ToString() + ";";
                        }
                    }
                    workspaceString += "\r\n";
                   
                    workspaceString += "MarketIndices\r\n";
                    if (_marketIndexChecked)
                        workspaceString += true.ToString();
                    else
                        workspaceString += false.ToString();
                    workspaceString += "\r\n";
                    workspaceString += "AdminPositionColumnList\r\n";
                    if (_mActiveDocumentList.Contains("CtlAdminPosition"))
                    {
                        int columnCount = _adminPosition == null ? 0 : _adminPosition.dgvAdminPosition.Columns.Count;
                        int j = ((columnCount / 2) - 1);
                        for (; j < columnCount; j++)
                        {
                            if (_adminPosition == null)
                                continue;

                            DataGridViewColumn columnList = _adminPosition.dgvAdminPosition.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";

                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    workspaceString += "TradeBookColumnList\r\n";
                    if (_mActiveDocumentList.Contains("TradeBook"))
                    {
                        int columnCount = _tradeBook == null ? 0 : _tradeBook.dgvTradeBook.Columns.Count;
                        int j = (columnCount / 2);
                        for (; j < columnCount; j++)
                        {
                            if (_tradeBook == null)
                                continue;

                            DataGridViewColumn columnList = _tradeBook.dgvTradeBook.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";
                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    workspaceString += "PendingOrderBookColumnList\r\n";
                    if (_mActiveDocumentList.Contains("OrderBook"))
                    {
                        int columnCount = _orderBook == null ? 0 : _orderBook.PendingDataGridView.Columns.Count;
                        int j = (columnCount / 2);
                        for (; j < columnCount; j++)
                        {
                            if (_orderBook == null)
                                continue;

                            DataGridViewColumn columnList = _orderBook.PendingDataGridView.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";
                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    workspaceString += "CompleteOrderBookColumnList\r\n";
                    if (_mActiveDocumentList.Contains("OrderBook"))
                    {
                        int columnCount = _orderBook == null ? 0 : _orderBook.CompletedDataGridView.Columns.Count;
                        int j = (columnCount / 2);
                        for (; j < columnCount; j++)
                        {
                            if (_orderBook == null)
                                continue;

                            DataGridViewColumn columnList = _orderBook.CompletedDataGridView.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";
                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    workspaceString += "RmsRejectedColumnList\r\n";
                    if (_mActiveDocumentList.Contains("ctlRmsRejected"))
                    {
                        int columnCount = _rejectedRmsOrders == null ? 0 : _rejectedRmsOrders.dgvRejectedOrders.Columns.Count;
                        int j = (columnCount / 2);
                        for (; j < columnCount; j++)
                        {
                            if (_rejectedRmsOrders == null)
                                continue;

                            DataGridViewColumn columnList = _rejectedRmsOrders.dgvRejectedOrders.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";
                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    workspaceString += "CashPositionColumnList\r\n";
                    if (_mActiveDocumentList.Contains("ctlAccounts"))
                    {
                        int columnCount = _cashPosition == null ? 0 : _cashPosition.cashPosDGV.Columns.Count;
                        int j = 0;
                        for (; j < columnCount; j++)
                        {
                            if (_cashPosition == null)
                                continue;

                            DataGridViewColumn columnList = _cashPosition.cashPosDGV.Columns[j];

                            if (columnList != null)
                            {
                                workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";
                                workspaceString = workspaceString + columnList.Width.ToString() + ";";
                            }
                        }
                    }
                    workspaceString += "\r\n";

                    sw.Write(workspaceString);
                    sw.Close();
                }
                else if (kvp.Key.EndsWith("MW"))
                {
                    filepath = Application.StartupPath + "//customMW.workspace" + numFiles.ToString();
                    workSpaceList.Add("customMW.workspace" + numFiles.ToString());

                    if (filepath == null)
                        return;

                    System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath);

                    UserControls.MarketWatch mktWatch = kvp.Value;

                    string workspaceString = string.Empty;

                    if (mktWatch == null)
                        return;

                    workspaceString = "Symbols\r\n";
                    List<string> symbolsList = new List<string>();

                    for (int i = 0; i < mktWatch.marketWatchDataGridView.RowCount; i++)
                    {
                        if (mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value != null && mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString().Contains("space"))
                        {
                            symbolsList.Add("space_" + i.ToString());
                        }
                        else if (mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value != null && !string.IsNullOrEmpty(mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString()))
                        {
                            symbolsList.Add(mktWatch.marketWatchDataGridView.Rows[i].Cells["Exchange"].Value.ToString() + "_" + mktWatch.marketWatchDataGridView.Rows[i].Cells["Token"].Value.ToString());
                        }
                    }

                    for (int i = 0; i < symbolsList.Count; i++)
                    {
                        workspaceString = workspaceString + symbolsList[i] + "\r\n";
                    }

                    workspaceString += "DefaultMWColumnList\r\n";

                    foreach (var columnname in Global.MWcolumnList)
                    {
                        if (mktWatch == null)
                            continue;

                        DataGridViewColumn columnList = mktWatch.marketWatchDataGridView.Columns[columnname];

                        if (columnList != null)
                        {
                            workspaceString = workspaceString + (columnList.Visible == true ? "1" : "0") + "," + columnList.DisplayIndex.ToString() + ",";

                            workspaceString = workspaceString + columnList.Width.ToString() + ";";
                        }
                    }
                    workspaceString += "\r\n";
                    
                    sw.Write(workspaceString);
                    numFiles++;
                    sw.Close();
                }
            }
        }

		public void LoadWorkspace()
		{
            try
            {
                foreach (KeyValuePair<string, UserControls.MarketWatch> kvp in _MarketWatchDictionary)
                {
                    if (kvp.Key.Contains("Default"))
                    {
                        _marketWatch = kvp.Value;
                        break;
                    }
                }
                if (_marketWatch == null)
                    return;


                string filepath = Application.StartupPath + "//default.workspace";

                if (!System.IO.File.Exists(filepath))
                    return;

                List<string> list = new List<string>();
                string[] mwColumnVisible = null;
                string[] adminpositionColumnVisible = null;
                string[] tradebookColumnVisible = null;
                string[] pendingOrderBookColumnVisible = null;
                string[] completeOrderBookColumnVisible = null;
                string[] rmsRejectedColumnVisible = null;
                string[] cashPositionColumnVisible = null;
                var sr = new System.IO.StreamReader(filepath);

                int mode = -1;
                while (!sr.EndOfStream)
                {
                    var str = sr.ReadLine();
                    if (string.IsNullOrEmpty(str) && _mActiveDocumentList.Count == 0) return;
                    switch (str)
                    {
                        case "Symbols":
                            mode = 1;
                            break;

                        case "DefaultMWColumnList":
                            mode = 2;
                            break;

                        case "MarketIndices":
                            mode = 3;
                            break;

                        case "AdminPositionColumnList":
                            _mActiveDocumentList.Add("CtlAdminPosition");
                            mode = 4;
                            break;

                        case "TradeBookColumnList":
                            _mActiveDocumentList.Add("TradeBook");
                            mode = 5;
                            break;

                        case "PendingOrderBookColumnList":
                            _mActiveDocumentList.Add("OrderBook");
                            mode = 6;
                            break;

                        case "CompleteOrderBookColumnList":
                            _mActiveDocumentList.Add("OrderBook");
                            mode = 7;
                            break;

                        case "RmsRejectedColumnList":
                            _mActiveDocumentList.Add("ctlRmsRejected");
                            mode = 8;
                            break;

                        case "CashPositionColumnList":
                            _mActiveDocumentList.Add("ctlAccounts");
                            mode = 9;
                            break;



                        default:
                            switch (mode)
                            {
                                case 1:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        if (str.Length > 0 && list.IndexOf(str) == -1)
                                        {
                                            list.Add(str);
                                        }
                                    }
                                    break;
                                case 2:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        mwColumnVisible = str.Split(';');
                                    }
                                    break;
                                case 3:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        _marketIndexSaveWs = Convert.ToBoolean(str.ToLower());
                                        if (_marketIndexSaveWs)
                                        {
                                            this.LoadIndices();
                                            frmMarketIndices mktIndicesObj = frmMarketIndices.Instance(this);
                                            this.MarketIndicesEnable(mktIndicesObj);
                                        }


                                    }
                                    break;
                                case 4:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        adminpositionColumnVisible = str.Split(';');
                                    }
                                    break;
                                case 5:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        tradebookColumnVisible = str.Split(';');
                                    }
                                    break;
                                case 6:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        pendingOrderBookColumnVisible = str.Split(';');
                                    }
                                    break;

                                case 7:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        completeOrderBookColumnVisible = str.Split(';');
                                    }
                                    break;

                                case 8:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        rmsRejectedColumnVisible = str.Split(';');
                                    }
                                    break;

                                case 9:
                                    if (str != null)
                                    {
                                        str = str.Trim();
                                        cashPositionColumnVisible = str.Split(';');
                                    }
                                    break;
                            }
                            break;
                    }

                }
                sr.Close();

                Nevron.UI.WinForm.Controls.NUIDocument document = MDocMan.GetDocumentByText("Default MW");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                //Loading the default marketwatch's coulmn list
                if (mwColumnVisible != null && (Global.MWcolumnList.Count == mwColumnVisible.Length - 1))
                {
                    LoadMarketWatch(_marketWatch, mwColumnVisible);
                }

                //Loading the admin position's coulmn list
                document = MDocMan.GetDocumentByText("Admin Position");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                int k = 0;
                int columnadCount = _adminPosition == null ? 0 : _adminPosition.dgvAdminPosition.Columns.Count;
                int ad = 2;
                if (UserDetails.UserType == UserType.ADMIN.ToString() || UserDetails.UserType == UserType.SUPERADMIN.ToString())
                {
                    ad = 3;
                }
                if (adminpositionColumnVisible != null && ((columnadCount / 2) == (adminpositionColumnVisible.Length - ad)))
                {
                    for (int j = ((columnadCount / 2) - 1); j < columnadCount; j++)
                    {
                        if (_adminPosition == null)
                            continue;

                        DataGridViewColumn columnList = _adminPosition.dgvAdminPosition.Columns[j];
                        string[] adminPositionColumn = adminpositionColumnVisible[k].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = adminPositionColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(adminPositionColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (adminPositionColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(adminPositionColumn[2]);
                        }

                        k++;
                    }
                }

                //Loading the tarde Book's coulmn list
                document = MDocMan.GetDocumentByText("Trade Book");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                int l = 0;
                int columntbCount = _tradeBook == null ? 0 : _tradeBook.dgvTradeBook.Columns.Count;
                if (tradebookColumnVisible != null && ((columntbCount / 2) == (tradebookColumnVisible.Length - 1)))
                {
                    for (int j = (columntbCount / 2); j < columntbCount; j++)
                    {
                        if (_tradeBook == null)
                            continue;

                        DataGridViewColumn columnList = _tradeBook.dgvTradeBook.Columns[j];
                        string[] tradeBookColumn = tradebookColumnVisible[l].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = tradeBookColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(tradeBookColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (tradeBookColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(tradeBookColumn[2]);
                        }

                        l++;
                    }
                }

                //Loading the pending orderbook's coulmn list
                document = MDocMan.GetDocumentByText("Order Book");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                int m = 0;
                int pendingOrderBookCount = _orderBook == null ? 0 : _orderBook.PendingDataGridView.Columns.Count;
                if (pendingOrderBookColumnVisible != null && ((pendingOrderBookCount / 2) == (pendingOrderBookColumnVisible.Length - 1)))
                {
                    for (int j = (pendingOrderBookCount / 2); j < pendingOrderBookCount; j++)
                    {
                        if (_orderBook == null)
                            continue;

                        DataGridViewColumn columnList = _orderBook.PendingDataGridView.Columns[j];
                        string[] pendingOrderBookColumn = pendingOrderBookColumnVisible[m].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = pendingOrderBookColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(pendingOrderBookColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (pendingOrderBookColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(pendingOrderBookColumn[2]);
                        }

                        m++;
                    }
                }

                //Loading the complete orderbook's coulmn list
                int n = 0;
                int completeOrderBookCount = _orderBook == null ? 0 : _orderBook.CompletedDataGridView.Columns.Count;
                if (completeOrderBookColumnVisible != null && ((completeOrderBookCount / 2) == (completeOrderBookColumnVisible.Length - 1)))
                {
                    for (int j = (completeOrderBookCount / 2); j < completeOrderBookCount; j++)
                    {
                        if (_orderBook == null)
                            continue;

                        DataGridViewColumn columnList = _orderBook.CompletedDataGridView.Columns[j];
                        string[] completeOrderBookColumn = completeOrderBookColumnVisible[n].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = completeOrderBookColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(completeOrderBookColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (completeOrderBookColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(completeOrderBookColumn[2]);
                        }

                        n++;
                    }
                }

                //Loading the RMS Rejected's coulmn list
                document = MDocMan.GetDocumentByText("RMS Rejected");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                int o = 0;
                int rmsRejectedCount = _rejectedRmsOrders == null ? 0 : _rejectedRmsOrders.dgvRejectedOrders.Columns.Count;
                if (rmsRejectedColumnVisible != null && ((rmsRejectedCount / 2) == (rmsRejectedColumnVisible.Length - 1)))
                {
                    for (int j = (rmsRejectedCount / 2); j < rmsRejectedCount; j++)
                    {
                        if (_rejectedRmsOrders == null)
                            continue;

                        DataGridViewColumn columnList = _rejectedRmsOrders.dgvRejectedOrders.Columns[j];
                        string[] rmsRejectedColumn = rmsRejectedColumnVisible[o].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = rmsRejectedColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(rmsRejectedColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (rmsRejectedColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(rmsRejectedColumn[2]);
                        }

                        o++;
                    }
                }

                //Loading the Cash position's coulmn list
                document = MDocMan.GetDocumentByText("Cash Position");
                if (document != null)
                {
                    MDocMan.ActiveDocument = document;
                }

                int p = 0;
                int columncashPosCount = _cashPosition == null ? 0 : _cashPosition.cashPosDGV.Columns.Count;
                if (cashPositionColumnVisible != null && (columncashPosCount == (cashPositionColumnVisible.Length - 1)))
                {
                    for (int j = 0; j < columncashPosCount; j++)
                    {
                        if (_cashPosition == null)
                            continue;

                        DataGridViewColumn columnList = _cashPosition.cashPosDGV.Columns[j];
                        string[] cashPositionColumn = cashPositionColumnVisible[p].Split(',');

                        if (columnList != null)
                        {
                            columnList.Visible = cashPositionColumn[0].Trim() != "0";
                            Int16 tmpvar;
                            bool converted = Int16.TryParse(cashPositionColumn[1].Trim(), out tmpvar);
                            if (converted)
                                columnList.DisplayIndex = tmpvar;
                            if (cashPositionColumn.Count() > 2)
                                columnList.Width = Convert.ToInt16(cashPositionColumn[2]);
                        }

                        p++;
                    }
                }

                //Loading the symbols in default mw
                _marketWatch.LoadSymbols(list, null);
            }

            catch (Exception) { }
        }

        private void LoadMarketWatch(Obbetro.UserControls.MarketWatch _marketWatch, string[] mwColumnVisible)
        {
            int i = 0;
            foreach (var columnname in Global.MWcolumnList)
            {
                if (_marketWatch == null)
                    continue;

                DataGridViewColumn columnList = _marketWatch.marketWatchDataGridView.Columns[columnname];
                string[] mwColumn = mwColumnVisible[i].Split(',');

                if (columnList != null)
                {
                    columnList.Visible = mwColumn[0].Trim() != "0";
                    Int16 tmpvar;
                    bool converted = Int16.TryParse(mwColumn[1].Trim(), out tmpvar);
                    if (converted)
                        columnList.DisplayIndex = tmpvar;
                    if (mwColumn.Count() > 2)
                        columnList.Width = Convert.ToInt16(mwColumn[2]);
                }

                i++;
            }
        }
    
        /// <summary>
        /// Builds the window: menu bar (role menus are filled by LoadingMenusBasedOnUserType), document
        /// area, status bar and timers, and wires the form and command events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new Nevron.UI.WinForm.Controls.NMenuBar();
            this.statusStrip1 = new Nevron.UI.WinForm.Controls.NStatusBar();
            this.nConnectionStatusBar = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.nInformationStatusBar = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.nProgressStatusBar = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.mainWindowPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.frmMainUpdateTimetimer = new System.Windows.Forms.Timer(this.components);
            this.frmHeaderUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.FileToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.postionsToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.adminpositionMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.stockholdingMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.cashpostionMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.instrumentSettingsMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.adminSettingsStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.helpToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.viewsToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.aboutUsToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.updaterToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.passwordPolicyMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuWebLinks = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuSEBI = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuBSE = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuNSE = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuMCX = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuFMC = new Nevron.UI.WinForm.Controls.NCommand();
            this.submnuCorporateActions = new Nevron.UI.WinForm.Controls.NCommand();
            this.Orders = new Nevron.UI.WinForm.Controls.NCommand();
            this.BuyOrderMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.SellorderMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.BulkorderMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.GroupOrderMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.OrderBookMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.TradeBookMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.rmsLimitsMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.CategoryMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.AddCategoryMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ModifyCategoryMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ViewCategoryMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.UpdateLimitsMenuItems = new Nevron.UI.WinForm.Controls.NCommand();
            this.BranchAdhocMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.RmsAlertsMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.entityManager = new Nevron.UI.WinForm.Controls.NCommand();
            this.MarketWatchMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.CreateMarketWatchMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.PredefinedWorkSpaceMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.LogoutMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.BackOfficeMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.UploadTradeFileMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.UploadPositionFileMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ChangePassMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.TransPassMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.BlockUnBlockAUser = new Nevron.UI.WinForm.Controls.NCommand();
            this.LockAppMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.rmsView = new Nevron.UI.WinForm.Controls.NCommand();
            this.RmsViewMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.riskTemplateDealer = new Nevron.UI.WinForm.Controls.NCommand();
            this.riskTemplateClient = new Nevron.UI.WinForm.Controls.NCommand();
            this.riskTemplateCustom = new Nevron.UI.WinForm.Controls.NCommand();
            this.branchLimit = new Nevron.UI.WinForm.Controls.NCommand();
            this.resetPasswordClient = new Nevron.UI.WinForm.Controls.NCommand();
            this.roleManager = new Nevron.UI.WinForm.Controls.NCommand();
            this.UploadHoldingsFileMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.UploadCashPositionFileMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.UploadScripMarginMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.RejectedRmsOrdersMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuContents = new Nevron.UI.WinForm.Controls.NCommand();
            this.SurveillanceMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ThemeMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.SearchSymbolMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ThemeWhiteMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ThemeDarkMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.MarketIndexMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.DeleteHoldingsFileMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.assignUser = new Nevron.UI.WinForm.Controls.NCommand();
            this.unAssignUser = new Nevron.UI.WinForm.Controls.NCommand();
            this.UserSettingsMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.ChainMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.manageUserMainMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.userSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.assignSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.userHierarchySubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.unAssignSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.surveillanceMainMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.depositSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.marginLimitSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.watchSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.rmsRejectedSubMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.payInMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.payOutMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.mtmAlertNotiftnMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.frmCTCLSettingsMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuPredefinedWorkSpace = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuBankNifty = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNifty50 = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyNext50 = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyMidCap50 = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyEnergy = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyAuto = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyIT = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyfmcg = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyInfra = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyPharma = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyRealty = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyMetal = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyCommodities = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyConsumption = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyMedia = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyMNC = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyPSE = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyPSUBank = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNiftyServSector = new Nevron.UI.WinForm.Controls.NCommand();
            this.OptionChainMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.FutureChainMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.mnuNSE = new Nevron.UI.WinForm.Controls.NCommand();
            this.SurveillanceWatchMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.MTMAlertSettings = new Nevron.UI.WinForm.Controls.NCommand();
            this.MTMUserSettings = new Nevron.UI.WinForm.Controls.NCommand();
            this.Surveillance1 = new Nevron.UI.WinForm.Controls.NCommand();
            this.Surveillance2 = new Nevron.UI.WinForm.Controls.NCommand();
            this.Surveillance3 = new Nevron.UI.WinForm.Controls.NCommand();
            this.WalletMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.SuspendLayout();
            // commands
            this.FileToolStripMenuItem.Properties.Name = "FileToolStripMenuItem"; this.FileToolStripMenuItem.Properties.Text = "File";
            this.postionsToolStripMenuItem.Properties.Name = "postionsToolStripMenuItem"; this.postionsToolStripMenuItem.Properties.Text = "Positions";
            this.adminpositionMenuItem.Properties.Name = "adminpositionMenuItem"; this.adminpositionMenuItem.Properties.Text = "Admin Position";
            this.stockholdingMenuItem.Properties.Name = "stockholdingMenuItem"; this.stockholdingMenuItem.Properties.Text = "Stock Holding";
            this.cashpostionMenuItem.Properties.Name = "cashpostionMenuItem"; this.cashpostionMenuItem.Properties.Text = "Cash Position";
            this.instrumentSettingsMenuItem.Properties.Name = "instrumentSettingsMenuItem"; this.instrumentSettingsMenuItem.Properties.Text = "Instrument Settings";
            this.adminSettingsStripMenuItem.Properties.Name = "adminSettingsStripMenuItem"; this.adminSettingsStripMenuItem.Properties.Text = "Admin";
            this.helpToolStripMenuItem.Properties.Name = "helpToolStripMenuItem"; this.helpToolStripMenuItem.Properties.Text = "Help";
            this.viewsToolStripMenuItem.Properties.Name = "viewsToolStripMenuItem"; this.viewsToolStripMenuItem.Properties.Text = "Views";
            this.aboutUsToolStripMenuItem.Properties.Name = "aboutUsToolStripMenuItem"; this.aboutUsToolStripMenuItem.Properties.Text = "About Us";
            this.updaterToolStripMenuItem.Properties.Name = "updaterToolStripMenuItem"; this.updaterToolStripMenuItem.Properties.Text = "Check for Updates";
            this.passwordPolicyMenuItem.Properties.Name = "passwordPolicyMenuItem"; this.passwordPolicyMenuItem.Properties.Text = "Password Policy";
            this.mnuWebLinks.Properties.Name = "mnuWebLinks"; this.mnuWebLinks.Properties.Text = "Web Links";
            this.submnuSEBI.Properties.Name = "submnuSEBI"; this.submnuSEBI.Properties.Text = "SEBI";
            this.submnuBSE.Properties.Name = "submnuBSE"; this.submnuBSE.Properties.Text = "BSE";
            this.submnuNSE.Properties.Name = "submnuNSE"; this.submnuNSE.Properties.Text = "NSE";
            this.submnuMCX.Properties.Name = "submnuMCX"; this.submnuMCX.Properties.Text = "MCX";
            this.submnuFMC.Properties.Name = "submnuFMC"; this.submnuFMC.Properties.Text = "FMC";
            this.submnuCorporateActions.Properties.Name = "submnuCorporateActions"; this.submnuCorporateActions.Properties.Text = "Corporate Actions";
            this.Orders.Properties.Name = "Orders"; this.Orders.Properties.Text = "Orders";
            this.BuyOrderMenuItem.Properties.Name = "BuyOrderMenuItem"; this.BuyOrderMenuItem.Properties.Text = "Buy Order";
            this.SellorderMenuItem.Properties.Name = "SellorderMenuItem"; this.SellorderMenuItem.Properties.Text = "Sell Order";
            this.BulkorderMenuItem.Properties.Name = "BulkorderMenuItem"; this.BulkorderMenuItem.Properties.Text = "Bulk Order";
            this.GroupOrderMenuItem.Properties.Name = "GroupOrderMenuItem"; this.GroupOrderMenuItem.Properties.Text = "Group Order";
            this.OrderBookMenuItem.Properties.Name = "OrderBookMenuItem"; this.OrderBookMenuItem.Properties.Text = "Order Book";
            this.TradeBookMenuItem.Properties.Name = "TradeBookMenuItem"; this.TradeBookMenuItem.Properties.Text = "Trade Book";
            this.rmsLimitsMenuItem.Properties.Name = "rmsLimitsMenuItem"; this.rmsLimitsMenuItem.Properties.Text = "RMS Limits";
            this.CategoryMenuItem.Properties.Name = "CategoryMenuItem"; this.CategoryMenuItem.Properties.Text = "Category";
            this.AddCategoryMenuItem.Properties.Name = "AddCategoryMenuItem"; this.AddCategoryMenuItem.Properties.Text = "Add Category";
            this.ModifyCategoryMenuItem.Properties.Name = "ModifyCategoryMenuItem"; this.ModifyCategoryMenuItem.Properties.Text = "Modify Category";
            this.ViewCategoryMenuItem.Properties.Name = "ViewCategoryMenuItem"; this.ViewCategoryMenuItem.Properties.Text = "View Category";
            this.UpdateLimitsMenuItems.Properties.Name = "UpdateLimitsMenuItems"; this.UpdateLimitsMenuItems.Properties.Text = "Update Limits";
            this.BranchAdhocMenuItem.Properties.Name = "BranchAdhocMenuItem"; this.BranchAdhocMenuItem.Properties.Text = "Branch Adhoc";
            this.RmsAlertsMenuItem.Properties.Name = "RmsAlertsMenuItem"; this.RmsAlertsMenuItem.Properties.Text = "RMS Alerts";
            this.entityManager.Properties.Name = "entityManager"; this.entityManager.Properties.Text = "Entity Manager";
            this.MarketWatchMenuItem.Properties.Name = "MarketWatchMenuItem"; this.MarketWatchMenuItem.Properties.Text = "Market Watch";
            this.CreateMarketWatchMenuItem.Properties.Name = "CreateMarketWatchMenuItem"; this.CreateMarketWatchMenuItem.Properties.Text = "Create Market Watch";
            this.PredefinedWorkSpaceMenuItem.Properties.Name = "PredefinedWorkSpaceMenuItem"; this.PredefinedWorkSpaceMenuItem.Properties.Text = "Predefined Workspace";
            this.LogoutMenuItem.Properties.Name = "LogoutMenuItem"; this.LogoutMenuItem.Properties.Text = "Logout";
            this.BackOfficeMenuItem.Properties.Name = "BackOfficeMenuItem"; this.BackOfficeMenuItem.Properties.Text = "BackOffice";
            this.BackOfficeMenuItem.Enabled = false;
            this.UploadTradeFileMenuItem.Properties.Name = "UploadTradeFileMenuItem"; this.UploadTradeFileMenuItem.Properties.Text = "Upload Trade File";
            this.UploadPositionFileMenuItem.Properties.Name = "UploadPositionFileMenuItem"; this.UploadPositionFileMenuItem.Properties.Text = "Upload Position File";
            this.ChangePassMenuItem.Properties.Name = "ChangePassMenuItem"; this.ChangePassMenuItem.Properties.Text = "Change Password";
            this.TransPassMenuItem.Properties.Name = "TransPassMenuItem"; this.TransPassMenuItem.Properties.Text = "Transaction Password";
            this.BlockUnBlockAUser.Properties.Name = "BlockUnBlockAUser"; this.BlockUnBlockAUser.Properties.Text = "Block/Unblock User";
            this.LockAppMenuItem.Properties.Name = "LockAppMenuItem"; this.LockAppMenuItem.Properties.Text = "Lock";
            this.rmsView.Properties.Name = "rmsView"; this.rmsView.Properties.Text = "RMS View";
            this.RmsViewMenuItem.Properties.Name = "RmsViewMenuItem"; this.RmsViewMenuItem.Properties.Text = "RMS Limits View";
            this.riskTemplateDealer.Properties.Name = "riskTemplateDealer"; this.riskTemplateDealer.Properties.Text = "Risk Template Dealer";
            this.riskTemplateClient.Properties.Name = "riskTemplateClient"; this.riskTemplateClient.Properties.Text = "Risk Template Client";
            this.riskTemplateCustom.Properties.Name = "riskTemplateCustom"; this.riskTemplateCustom.Properties.Text = "Risk Template Custom";
            this.branchLimit.Properties.Name = "branchLimit"; this.branchLimit.Properties.Text = "Branch Limit";
            this.resetPasswordClient.Properties.Name = "resetPasswordClient"; this.resetPasswordClient.Properties.Text = "Reset Client Password";
            this.roleManager.Properties.Name = "roleManager"; this.roleManager.Properties.Text = "Role Manager";
            this.UploadHoldingsFileMenuItem.Properties.Name = "UploadHoldingsFileMenuItem"; this.UploadHoldingsFileMenuItem.Properties.Text = "Upload Holdings File";
            this.UploadCashPositionFileMenuItem.Properties.Name = "UploadCashPositionFileMenuItem"; this.UploadCashPositionFileMenuItem.Properties.Text = "Upload Cash Position File";
            this.UploadScripMarginMenuItem.Properties.Name = "UploadScripMarginMenuItem"; this.UploadScripMarginMenuItem.Properties.Text = "Upload Scrip Margin";
            this.RejectedRmsOrdersMenuItem.Properties.Name = "RejectedRmsOrdersMenuItem"; this.RejectedRmsOrdersMenuItem.Properties.Text = "Rejected RMS Orders";
            this.mnuContents.Properties.Name = "mnuContents"; this.mnuContents.Properties.Text = "Contents";
            this.SurveillanceMenuItem.Properties.Name = "SurveillanceMenuItem"; this.SurveillanceMenuItem.Properties.Text = "Surveillance View";
            this.ThemeMenuItem.Properties.Name = "ThemeMenuItem"; this.ThemeMenuItem.Properties.Text = "Theme";
            this.SearchSymbolMenuItem.Properties.Name = "SearchSymbolMenuItem"; this.SearchSymbolMenuItem.Properties.Text = "Search Symbol";
            this.ThemeWhiteMenuItem.Properties.Name = "ThemeWhiteMenuItem"; this.ThemeWhiteMenuItem.Properties.Text = "Light";
            this.ThemeDarkMenuItem.Properties.Name = "ThemeDarkMenuItem"; this.ThemeDarkMenuItem.Properties.Text = "Dark";
            this.MarketIndexMenuItem.Properties.Name = "MarketIndexMenuItem"; this.MarketIndexMenuItem.Properties.Text = "Market Indices";
            this.DeleteHoldingsFileMenuItem.Properties.Name = "DeleteHoldingsFileMenuItem"; this.DeleteHoldingsFileMenuItem.Properties.Text = "Delete Holdings File";
            this.assignUser.Properties.Name = "assignUser"; this.assignUser.Properties.Text = "Assign";
            this.unAssignUser.Properties.Name = "unAssignUser"; this.unAssignUser.Properties.Text = "Unassign";
            this.UserSettingsMenuItem.Properties.Name = "UserSettingsMenuItem"; this.UserSettingsMenuItem.Properties.Text = "User Settings";
            this.ChainMenuItem.Properties.Name = "ChainMenuItem"; this.ChainMenuItem.Properties.Text = "Chain";
            this.manageUserMainMenuItem.Properties.Name = "manageUserMainMenuItem"; this.manageUserMainMenuItem.Properties.Text = "Manage User";
            this.userSubMenuItem.Properties.Name = "userSubMenuItem"; this.userSubMenuItem.Properties.Text = "User";
            this.assignSubMenuItem.Properties.Name = "assignSubMenuItem"; this.assignSubMenuItem.Properties.Text = "Assign User";
            this.userHierarchySubMenuItem.Properties.Name = "userHierarchySubMenuItem"; this.userHierarchySubMenuItem.Properties.Text = "User Hierarchy";
            this.unAssignSubMenuItem.Properties.Name = "unAssignSubMenuItem"; this.unAssignSubMenuItem.Properties.Text = "Unassign User";
            this.surveillanceMainMenuItem.Properties.Name = "surveillanceMainMenuItem"; this.surveillanceMainMenuItem.Properties.Text = "Surveillance";
            this.depositSubMenuItem.Properties.Name = "depositSubMenuItem"; this.depositSubMenuItem.Properties.Text = "Deposit";
            this.marginLimitSubMenuItem.Properties.Name = "marginLimitSubMenuItem"; this.marginLimitSubMenuItem.Properties.Text = "Margin Limit";
            this.watchSubMenuItem.Properties.Name = "watchSubMenuItem"; this.watchSubMenuItem.Properties.Text = "Watch";
            this.rmsRejectedSubMenuItem.Properties.Name = "rmsRejectedSubMenuItem"; this.rmsRejectedSubMenuItem.Properties.Text = "RMS Rejected";
            this.payInMenuItem.Properties.Name = "payInMenuItem"; this.payInMenuItem.Properties.Text = "Pay In";
            this.payOutMenuItem.Properties.Name = "payOutMenuItem"; this.payOutMenuItem.Properties.Text = "Pay Out";
            this.mtmAlertNotiftnMenuItem.Properties.Name = "mtmAlertNotiftnMenuItem"; this.mtmAlertNotiftnMenuItem.Properties.Text = "MTM Alert Notification";
            this.frmCTCLSettingsMenuItem.Properties.Name = "frmCTCLSettingsMenuItem"; this.frmCTCLSettingsMenuItem.Properties.Text = "CTCL Settings";
            this.mnuPredefinedWorkSpace.Properties.Name = "mnuPredefinedWorkSpace"; this.mnuPredefinedWorkSpace.Properties.Text = "Predefined Workspace";
            this.mnuBankNifty.Properties.Name = "mnuBankNifty"; this.mnuBankNifty.Properties.Text = "Bank Nifty";
            this.mnuNifty50.Properties.Name = "mnuNifty50"; this.mnuNifty50.Properties.Text = "Nifty 50";
            this.mnuNiftyNext50.Properties.Name = "mnuNiftyNext50"; this.mnuNiftyNext50.Properties.Text = "Nifty Next 50";
            this.mnuNiftyMidCap50.Properties.Name = "mnuNiftyMidCap50"; this.mnuNiftyMidCap50.Properties.Text = "Nifty MidCap 50";
            this.mnuNiftyEnergy.Properties.Name = "mnuNiftyEnergy"; this.mnuNiftyEnergy.Properties.Text = "Nifty Energy";
            this.mnuNiftyAuto.Properties.Name = "mnuNiftyAuto"; this.mnuNiftyAuto.Properties.Text = "Nifty Auto";
            this.mnuNiftyIT.Properties.Name = "mnuNiftyIT"; this.mnuNiftyIT.Properties.Text = "Nifty IT";
            this.mnuNiftyfmcg.Properties.Name = "mnuNiftyfmcg"; this.mnuNiftyfmcg.Properties.Text = "Nifty FMCG";
            this.mnuNiftyInfra.Properties.Name = "mnuNiftyInfra"; this.mnuNiftyInfra.Properties.Text = "Nifty Infra";
            this.mnuNiftyPharma.Properties.Name = "mnuNiftyPharma"; this.mnuNiftyPharma.Properties.Text = "Nifty Pharma";
            this.mnuNiftyRealty.Properties.Name = "mnuNiftyRealty"; this.mnuNiftyRealty.Properties.Text = "Nifty Realty";
            this.mnuNiftyMetal.Properties.Name = "mnuNiftyMetal"; this.mnuNiftyMetal.Properties.Text = "Nifty Metal";
            this.mnuNiftyCommodities.Properties.Name = "mnuNiftyCommodities"; this.mnuNiftyCommodities.Properties.Text = "Nifty Commodities";
            this.mnuNiftyConsumption.Properties.Name = "mnuNiftyConsumption"; this.mnuNiftyConsumption.Properties.Text = "Nifty Consumption";
            this.mnuNiftyMedia.Properties.Name = "mnuNiftyMedia"; this.mnuNiftyMedia.Properties.Text = "Nifty Media";
            this.mnuNiftyMNC.Properties.Name = "mnuNiftyMNC"; this.mnuNiftyMNC.Properties.Text = "Nifty MNC";
            this.mnuNiftyPSE.Properties.Name = "mnuNiftyPSE"; this.mnuNiftyPSE.Properties.Text = "Nifty PSE";
            this.mnuNiftyPSUBank.Properties.Name = "mnuNiftyPSUBank"; this.mnuNiftyPSUBank.Properties.Text = "Nifty PSU Bank";
            this.mnuNiftyServSector.Properties.Name = "mnuNiftyServSector"; this.mnuNiftyServSector.Properties.Text = "Nifty Services Sector";
            this.OptionChainMenuItem.Properties.Name = "OptionChainMenuItem"; this.OptionChainMenuItem.Properties.Text = "Option Chain";
            this.FutureChainMenuItem.Properties.Name = "FutureChainMenuItem"; this.FutureChainMenuItem.Properties.Text = "Future Chain";
            this.mnuNSE.Properties.Name = "mnuNSE"; this.mnuNSE.Properties.Text = "NSE";
            this.SurveillanceWatchMenuItem.Properties.Name = "SurveillanceWatchMenuItem"; this.SurveillanceWatchMenuItem.Properties.Text = "Surveillance Watch";
            this.MTMAlertSettings.Properties.Name = "MTMAlertSettings"; this.MTMAlertSettings.Properties.Text = "MTM Alert Settings";
            this.MTMUserSettings.Properties.Name = "MTMUserSettings"; this.MTMUserSettings.Properties.Text = "MTM User Settings";
            this.Surveillance1.Properties.Name = "Surveillance1"; this.Surveillance1.Properties.Text = "Surveillance1";
            this.Surveillance2.Properties.Name = "Surveillance2"; this.Surveillance2.Properties.Text = "Surveillance2";
            this.Surveillance3.Properties.Name = "Surveillance3"; this.Surveillance3.Properties.Text = "Surveillance3";
            this.WalletMenuItem.Properties.Name = "WalletMenuItem"; this.WalletMenuItem.Properties.Text = "Wallet";
            this.mnuWebLinks.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.submnuSEBI, this.submnuBSE, this.submnuNSE, this.submnuMCX, this.submnuFMC, this.submnuCorporateActions });
            this.ChainMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.OptionChainMenuItem, this.FutureChainMenuItem });
            this.ThemeMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.ThemeWhiteMenuItem, this.ThemeDarkMenuItem });
            this.PredefinedWorkSpaceMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.mnuPredefinedWorkSpace });
            this.mnuPredefinedWorkSpace.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.mnuNSE });
            this.mnuNSE.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.mnuNifty50, this.mnuBankNifty, this.mnuNiftyNext50, this.mnuNiftyMidCap50, this.mnuNiftyEnergy, this.mnuNiftyAuto, this.mnuNiftyIT, this.mnuNiftyfmcg, this.mnuNiftyInfra, this.mnuNiftyPharma, this.mnuNiftyRealty, this.mnuNiftyMetal, this.mnuNiftyCommodities, this.mnuNiftyConsumption, this.mnuNiftyMedia, this.mnuNiftyMNC, this.mnuNiftyPSE, this.mnuNiftyPSUBank, this.mnuNiftyServSector });
            this.SurveillanceMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.Surveillance1, this.Surveillance2, this.Surveillance3 });
            this.CategoryMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.AddCategoryMenuItem, this.ModifyCategoryMenuItem, this.ViewCategoryMenuItem });
            this.rmsLimitsMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.CategoryMenuItem, this.UpdateLimitsMenuItems, this.BranchAdhocMenuItem, this.RmsAlertsMenuItem, this.rmsView, this.RmsViewMenuItem, this.branchLimit, this.RejectedRmsOrdersMenuItem });
            this.BackOfficeMenuItem.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.UploadTradeFileMenuItem, this.UploadPositionFileMenuItem, this.UploadHoldingsFileMenuItem, this.UploadCashPositionFileMenuItem, this.UploadScripMarginMenuItem, this.DeleteHoldingsFileMenuItem });
            this.LogoutMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.LogoutMenuItem_Click);
            this.CreateMarketWatchMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.CreateMarketWatchMenuItem_Click);
            this.ChangePassMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ChangePassItem_Click);
            this.TransPassMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.nTransPassItem_Click);
            this.BlockUnBlockAUser.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BlockUnBlockAUser_Click);
            this.LockAppMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.LockAppMenuItem_Click);
            this.BuyOrderMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BuyOrderMenuItem_Click);
            this.SellorderMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.SellorderMenuItem_Click);
            this.GroupOrderMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.GroupOrderMenuItem_Click);
            this.OrderBookMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OrderBookMenuItem_Click);
            this.TradeBookMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.TradeBookMenuItem_Click);
            this.WalletMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.WalletMenuItem_Click);
            this.payInMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.payInMenuItem_Click);
            this.payOutMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.payOutMenuItem_Click);
            this.mtmAlertNotiftnMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mtmAlertNotiftnMenuItem_Click);
            this.frmCTCLSettingsMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.frmCTCLSettingsMenuItem_Click);
            this.riskTemplateClient.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.riskTemplateClient_Click);
            this.riskTemplateDealer.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.riskTemplateDealer_Click);
            this.riskTemplateCustom.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.riskTemplateCustom_Click);
            this.resetPasswordClient.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.resetPasswordClient_Click);
            this.userHierarchySubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.userHierarchySubMenuItem_Click);
            this.userSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.userSubMenuItem_Click);
            this.entityManager.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.userSubMenuItem_Click);
            this.assignSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.assignSubMenuItem_Click);
            this.unAssignSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.unAssignSubMenuItem_Click);
            this.assignUser.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.assignUser_Click);
            this.unAssignUser.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.unAssignUser_Click);
            this.roleManager.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.roleManager_Click);
            this.depositSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.depositSubMenuItem_Click);
            this.marginLimitSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.marginLimitSubMenuItem_Click);
            this.SurveillanceWatchMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.watchSubMenuItem_Click);
            this.watchSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.watchSubMenuItem_Click);
            this.rmsRejectedSubMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.rmsRejectedSubMenuItem_Click);
            this.RejectedRmsOrdersMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.rmsRejectedSubMenuItem_Click);
            this.Surveillance1.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.Surveillance1_Click);
            this.Surveillance2.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.Surveillance2_Click);
            this.Surveillance3.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.Surveillance3_Click);
            this.OptionChainMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OptionChainMenuItem_Click);
            this.FutureChainMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.FutureChainMenuItem_Click);
            this.MarketIndexMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.MarketIndexMenuItem_Click);
            this.UserSettingsMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.UserSettingsMenuItem_Click);
            this.ThemeWhiteMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ThemeWhiteMenuItem_Click);
            this.ThemeDarkMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ThemeDarkMenuItem_Click);
            this.SearchSymbolMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.SearchSymMenuItem_Click);
            this.submnuSEBI.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuSEBI_Click);
            this.submnuBSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuBSE_Click);
            this.submnuNSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuNSE_Click);
            this.submnuMCX.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuMCX_Click);
            this.submnuFMC.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuFMC_Click);
            this.submnuCorporateActions.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuCorporateActions_Click);
            this.mnuContents.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuContents_Click);
            this.passwordPolicyMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.passwordPolicyMenuItem_Click);
            this.updaterToolStripMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.updaterToolStripMenuItem_Click);
            this.AddCategoryMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.AddCategoryMenuItem_Click);
            this.branchLimit.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.branchLimit_Click);
            this.RmsViewMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.RmsViewMenuItem_Click);
            this.UploadTradeFileMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BackOfficeMenuItem_Click);
            this.UploadPositionFileMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BackOfficeMenuItem_Click);
            this.UploadHoldingsFileMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BackOfficeMenuItem_Click);
            this.UploadCashPositionFileMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BackOfficeMenuItem_Click);
            this.UploadScripMarginMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.BackOfficeMenuItem_Click);
            this.DeleteHoldingsFileMenuItem.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.DeleteHoldingsFileMenuItem_Click);
            this.mnuNifty50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNifty50_Click);
            this.mnuBankNifty.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBankNifty_Click);
            this.mnuNiftyNext50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyNext50_Click);
            this.mnuNiftyMidCap50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMidCap50_Click);
            this.mnuNiftyEnergy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyEnergy_Click);
            this.mnuNiftyAuto.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyAuto_Click);
            this.mnuNiftyIT.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyIT_Click);
            this.mnuNiftyfmcg.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyfmcg_Click);
            this.mnuNiftyInfra.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyInfra_Click);
            this.mnuNiftyPharma.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPharma_Click);
            this.mnuNiftyRealty.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyRealty_Click);
            this.mnuNiftyMetal.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMetal_Click);
            this.mnuNiftyCommodities.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyCommodities_Click);
            this.mnuNiftyConsumption.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyConsumption_Click);
            this.mnuNiftyMedia.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMedia_Click);
            this.mnuNiftyMNC.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMNC_Click);
            this.mnuNiftyPSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPSE_Click);
            this.mnuNiftyPSUBank.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPSUBank_Click);
            this.mnuNiftyServSector.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyServSector_Click);
            // menuStrip1
            this.menuStrip1.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.FileToolStripMenuItem, this.Orders, this.postionsToolStripMenuItem, this.adminSettingsStripMenuItem, this.manageUserMainMenuItem, this.surveillanceMainMenuItem, this.BackOfficeMenuItem, this.viewsToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip1.Name = "menuStrip1";
            // statusStrip1
            this.nConnectionStatusBar.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.nConnectionStatusBar.Icon = global::Obbetro.Properties.Resources.Red;
            this.nConnectionStatusBar.Name = "nConnectionStatusBar";
            this.nConnectionStatusBar.Text = "Offline";
            this.nInformationStatusBar.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.nInformationStatusBar.Name = "nInformationStatusBar";
            this.nProgressStatusBar.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.nProgressStatusBar.Icon = global::Obbetro.Properties.Resources.Red;
            this.nProgressStatusBar.Name = "nProgressStatusBar";
            this.nProgressStatusBar.Text = "Bridge";
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Panels.AddRange(new Nevron.UI.WinForm.Controls.NStatusBarPanel[] { this.nConnectionStatusBar, this.nInformationStatusBar, this.nProgressStatusBar });
            this.statusStrip1.ShowPanels = true;
            // mainWindowPanel: the documents (tabs) of the dock manager fill it
            this.mainWindowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainWindowPanel.Name = "mainWindowPanel";
            this.m_DockManager = new Nevron.UI.WinForm.Docking.NDockManager(this.mainWindowPanel);
            // timers: idle check every second, title clock every second
            this.frmMainUpdateTimetimer.Interval = 1000;
            this.frmHeaderUpdateTimer.Interval = 1000;
            this.frmHeaderUpdateTimer.Tick += new System.EventHandler(this.frmHeaderUpdateTimer_Tick);
            // Main
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.mainWindowPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = true;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.main_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
}
}
