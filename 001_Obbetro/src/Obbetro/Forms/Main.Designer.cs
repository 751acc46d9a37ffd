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
					System.IO.File.WriteAllText(fileName, mcxSemiAgri);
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
                        workspaceString += true.ToString();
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
    }
}
