/*
 * Turns per-exchange contract maps into the lookup lists that instrument pickers, option chains
 * and future chains read. It also loads saved contract files into those maps, saves the docking
 * layout, and fits controls into the documents restored from it. ReadSavedContractAndUpdateUi
 * fills ContractDictionary for one exchange. PopulateDictionariesForExchange then walks that
 * exchange's contracts, fills keyed lists such as InstName, Symbols, TrdSymbols, Expiry and
 * Strike, and sorts them, while ReturnContractWithTradingSymbol goes back from a trading symbol to
 * a contract through the token map built there. PerformLoadAndUpdateLayout restores the layout
 * first, prunes documents the user type may not see, and only then attaches controls to the empty
 * documents that remain.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Nevron.Serialization;
using Obbetro.UserControls;
using Obbetro.Properties;
using System.Globalization;
using System.Runtime.Serialization;

namespace Obbetro.Forms

{
    public partial class Main : NForm, IMessageFilter
    {
        /// <summary>
        /// Builds the lookup collections for one exchange from ContractDictionary[exchange], adding
        /// to whatever earlier calls left in them; nothing happens if the exchange has no entry.
        /// Keys are underscore-joined paths. For an NFO contract with InstName OPTIDX and Symbol
        /// ABC, InstName["NFO_NORMAL"] holds OPTIDX, Symbols["NFO_NORMAL_OPTIDX"] holds ABC,
        /// Expiry["NFO_NORMAL_OPTIDX_ABC"] holds its expiry and Strike["NFO_NORMAL_OPTIDX_ABC_" +
        /// expiry] holds its strike.
        /// </summary>
        private void PopulateDictionariesForExchange(Exchange exchange)
        {
            if (ContractDictionary.ContainsKey(exchange))
            {
                if (ContractDictionary[exchange].Count > 0)
                {
                    // Each pair is token to contract; the int key is the token that
                    // TradingSymbolTokenMapDictionary stores against the trading symbol.
                    foreach (KeyValuePair<int, NewContract> newContract in ContractDictionary[exchange])
                    {
                        string InstrumentPrefix;

                        // The ISIN map is built only for NSE and BSE, compared by the enum name.
                        // Contracts whose ISIN is DUMMY are skipped before the token map step, so
                        // they cannot be found by trading symbol either.
                        if ((exchange.ToString() == "NSE") || (exchange.ToString() == "BSE"))
                        {
                       
                            string Exch = exchange.ToString();
                            string InstID = newContract.Value.Isin;

                            if(InstID== "DUMMY")
                            {
                                continue;
                            }

                            // The first contract seen for an ISIN is kept; later contracts sharing
                            // that ISIN on the same exchange do not replace it.
                            if (!ExchangeIsinContract.ContainsKey(Exch))
                            {
                                ExchangeIsinContract.Add(Exch, new Dictionary<string, NewContract>());
                                ExchangeIsinContract[Exch].Add(InstID, newContract.Value);
                            }
                            else
                            {
                                if (!ExchangeIsinContract[Exch].ContainsKey(InstID))
                                {
                                    ExchangeIsinContract[Exch].Add(InstID, newContract.Value);
                                }
                            }
                        }
                       
                        // Whether or not the symbol is already present, the assignment leaves it
                        // mapped to this contract's token, so a later contract with the same
                        // trading symbol overwrites the earlier token. This map is filled before
                        // the filters below, so contracts skipped for a missing series or an
                        // excluded instrument name stay reachable through
                        // ReturnContractWithTradingSymbol.
                        if (TradingSymbolTokenMapDictionary.ContainsKey(exchange))
                        {
                            if (TradingSymbolTokenMapDictionary[exchange].ContainsKey(newContract.Value.TrdSymbol))
                                TradingSymbolTokenMapDictionary[exchange][newContract.Value.TrdSymbol] = newContract.Key;
                            else
                            {
                                TradingSymbolTokenMapDictionary[exchange][newContract.Value.TrdSymbol] = newContract.Key;
                            }//if tradingsymbol notfound in dic

                        }//if exchange found in dic
                        else
                        {
                            // The first contract of an exchange creates that exchange's inner map.
                            TradingSymbolTokenMapDictionary[exchange] = new Dictionary<string, int>();

                            TradingSymbolTokenMapDictionary[exchange][newContract.Value.TrdSymbol] = newContract.Key;
                        }


                        
                        // Every path below leaves the prefix at NORMAL, so every key built in this
                        // loop carries the NORMAL segment.
                        InstrumentPrefix = "NORMAL";


                        // Contracts with no series are left out of every picker list, though they
                        // remain in the token map.
                        if (string.IsNullOrEmpty(newContract.Value.Series))
                        { continue; }

                        string InstrType = null;

                       
                        // Instrument names AUCSO, COM and INDEX, and any name containing UND, are
                        // kept out of the picker lists in the same way.
                        if (newContract.Value.InstName == "AUCSO" || newContract.Value.InstName == "COM" || newContract.Value.InstName == "INDEX" || newContract.Value.InstName.Contains("UND"))
                        {
                            continue;
                        }

                        // The instrument type comes from Series on NSE and BSE (for example EQ)
                        // and from InstName elsewhere (for example OPTIDX on NFO). An NSE or BSE
                        // contract with series XX matches neither branch, keeps a null type, and
                        // is skipped just below.
                        if (newContract.Value.Series.Trim() != " " && newContract.Value.Series.Trim() != "XX" && (exchange == Exchange.NSE || exchange == Exchange.BSE)) InstrType = newContract.Value.Series;
                        else
                            if (!string.IsNullOrEmpty(newContract.Value.InstName) && (exchange != Exchange.NSE && exchange != Exchange.BSE))
                        { InstrType = newContract.Value.InstName; }

                        if (InstrType == null)
                        {
                            continue;
                        }
                        // NormOrSpread holds the category names per exchange. The first contract
                        // of an exchange creates the list with NORMAL, and later contracts on
                        // exchanges other than BFO add NORMAL only if it is missing.
                        if (!NormOrSpread.ContainsKey(exchange))
                        {
                            if (exchange == Exchange.BFO)
                            {
                                NormOrSpread[exchange] = new List<string>() { "NORMAL" };
                                InstrumentPrefix = "NORMAL";
                            }
                            else
                            {
                                NormOrSpread[exchange] = new List<string>() { "NORMAL" };
                                InstrumentPrefix = "NORMAL";
                            }
                        }
                        else
                        {
                            if (exchange == Exchange.BFO)
                            {
                            }
                            else
                            {
                                InstrumentPrefix = "NORMAL";
                                if (!NormOrSpread[exchange].Contains("NORMAL"))
                                {
                                    NormOrSpread[exchange].Add("NORMAL");
                                }
                            }
                        }


                        // Key into InstName, for example NSE_NORMAL, whose list holds the distinct
                        // instrument types of that exchange.
                        string IandE = exchange.ToString() + "_" + InstrumentPrefix;


                        #region Add Instrument to Instruments Dictionary
                        if (!InstName.ContainsKey(IandE) && InstrType.Trim() != " ")
                        {
                            InstName.Add(IandE, new List<string>());
                            InstName[IandE].Add(InstrType);
                        }
                        else
                        {
                            if (!InstName[IandE].Contains(InstrType) && InstrType.Trim() != " ") InstName[IandE].Add(InstrType);
                        }
                        #endregion

                        #region Add Symbol to Symbols Dictionary
                        // Key into Symbols, for example NSE_NORMAL_EQ, whose list holds the
                        // distinct underlying symbols of that type; a symbol is added once however
                        // many contracts share it.
                        string IandESandSy = exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType;

                        if (!Symbols.ContainsKey(IandESandSy))
                        {
                            Symbols.Add(IandESandSy, new List<string>());

                            Symbols[IandESandSy].Add(newContract.Value.Symbol);
                        }
                        else
                        {
                            if (!Symbols[IandESandSy].Contains(newContract.Value.Symbol)) Symbols[IandESandSy].Add(newContract.Value.Symbol);
                        }


                        // Maps exchange plus ISIN to the symbol of the first contract seen with
                        // that ISIN; unlike ExchangeIsinContract, this runs for every exchange.
                        string Exch_ISIN = exchange.ToString() + "_" + newContract.Value.Isin;

                        if(!ExchangeIsinSymbolDic.ContainsKey(Exch_ISIN))
                        {
                            ExchangeIsinSymbolDic.Add(Exch_ISIN, newContract.Value.Symbol);
                        }

                        #endregion

                        #region Add trading Symbol to TrdSymbols Dictionary
                        // Option trading symbols are keyed by the full selection path, so that
                        // choosing exchange, type, symbol, expiry, strike and option type leads to
                        // one list. All other types are keyed only down to the symbol.
                        if (InstrType.StartsWith("OPT"))
                        {
                            string strExpiry = exchange == Exchange.MCX ? Global.UnixBaseTime.AddSeconds(newContract.Value.raw_expiry).ToString("ddMMMyyyy").ToUpper() : Global.NseBaseTime.AddSeconds(newContract.Value.raw_expiry).ToString("ddMMMyyyy").ToUpper();
                            // A multiplier of 1 or less counts as 1 and a precision of 1 or less
                            // counts as 2, so the divisor used below is never less than 100.
                            int Multipler = (newContract.Value.Multiplier > 1 ? newContract.Value.Multiplier : 1);
                            int Precision = (newContract.Value.Precision > 1 ? newContract.Value.Precision : 2);
                            string strStrikeOption;
                            // MCX strikes are used as stored. Elsewhere the raw integer is scaled:
                            // Strike 1850000 with multiplier 1 and precision 2 gives 1850000 / (1
                            // × 10^2) = 18500, and InvariantCulture keeps a dot as the separator,
                            // so 1850050 becomes 18500.5.
                            if (exchange == Exchange.MCX)
                            {
                                strStrikeOption = newContract.Value.Strike.ToString();
                            }
                            else
                                strStrikeOption = (Convert.ToDouble(newContract.Value.Strike) / (Multipler * Math.Pow(10, Precision))).ToString(CultureInfo.InvariantCulture);

                            // Example key: NFO_NORMAL_OPTIDX_ABC_<expiry>_18500_<option type>,
                            // where the expiry part is the contract's expiry_string as stored.
                            string IandESandSyandEandStrikeandOp = exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol + "_" + newContract.Value.expiry_string + "_" + strStrikeOption + "_" + newContract.Value.OptionTp;
                            if (!TrdSymbols.ContainsKey(IandESandSyandEandStrikeandOp))
                            {
                                TrdSymbols[IandESandSyandEandStrikeandOp] = new List<string>();
                                TrdSymbols[IandESandSyandEandStrikeandOp].Add(newContract.Value.TrdSymbol);

                            }
                            else
                            {
                                if (!TrdSymbols[IandESandSyandEandStrikeandOp].Contains(newContract.Value.TrdSymbol)) TrdSymbols[IandESandSyandEandStrikeandOp].Add(newContract.Value.TrdSymbol);
                            }
                        }
                        else
                        {
                            // Non-option key, for example NSE_NORMAL_EQ_ABC, collecting every
                            // distinct trading symbol of that symbol and type.
                            if (!TrdSymbols.ContainsKey(exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol))
                                TrdSymbols[exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol] = new List<string>() { newContract.Value.TrdSymbol };
                            else
                            {
                                if (!TrdSymbols[exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol].Contains(newContract.Value.TrdSymbol))
                                    TrdSymbols[exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol].Add(newContract.Value.TrdSymbol);
                            }
                        }
                        #endregion

                        #region Prepare Expirylist for Futures and Options
                        // Only futures and options get an expiry list; the type only has to
                        // contain FUT or OPT, so any type name with those letters qualifies.
                        if ((InstrType.Contains("FUT") || InstrType.Contains("OPT")) && InstrumentPrefix != "SPREAD")
                        {
                            // Same key shape as the non-option TrdSymbols key; the list holds
                            // distinct expiry strings, which are sorted by date at the end.
                            string IandESandSySandE = exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol;
                            if (!Expiry.ContainsKey(IandESandSySandE))
                            {
                                Expiry[IandESandSySandE] = new List<string>();
                                Expiry[IandESandSySandE].Add(newContract.Value.expiry_string);
                            }
                            else
                            {
                                if (!Expiry[IandESandSySandE].Contains(newContract.Value.expiry_string)) Expiry[IandESandSySandE].Add(newContract.Value.expiry_string);
                            }
                            // The OR binds as (NFO and OPTIDX) or OPTSTK, so OPTSTK from any
                            // exchange feeds the option chain expiries. This list is keyed by
                            // symbol alone, so the same symbol under different types or exchanges
                            // shares one list.
                            if ((exchange.ToString() == "NFO" && InstrType == "OPTIDX") || InstrType == "OPTSTK")
                            {
                                if (!SortOptChainExpiryDic.ContainsKey(newContract.Value.Symbol))
                                {
                                    SortOptChainExpiryDic.Add(newContract.Value.Symbol, new List<string>());
                                    SortOptChainExpiryDic[newContract.Value.Symbol].Add(newContract.Value.expiry_string);
                                }
                                else
                                {
                                    if (!SortOptChainExpiryDic[newContract.Value.Symbol].Contains(newContract.Value.expiry_string)) SortOptChainExpiryDic[newContract.Value.Symbol].Add(newContract.Value.expiry_string);
                                }
                            }

                            // Same grouping for futures: FUTIDX only on NFO, FUTSTK on any
                            // exchange.
                            if ((exchange.ToString() == "NFO" && InstrType == "FUTIDX") || InstrType == "FUTSTK")
                            {
                                // The future chain key omits the NORMAL segment, for example
                                // NFO_FUTIDX_ABC; each expiry maps to one contract, and the first
                                // contract seen for an expiry is kept.
                                string TradingSymbol = exchange.ToString() + "_" + InstrType + "_" + newContract.Value.Symbol;
                                if (!FutureChainDataDictionary.ContainsKey(TradingSymbol))
                                {


                                    FutureChainDataDictionary.Add(TradingSymbol, new Dictionary<string, NewContract>());
                                    // The placeholder added here is replaced at once, so the entry
                                    // ends up holding this contract.
                                    FutureChainDataDictionary[TradingSymbol].Add(newContract.Value.expiry_string, new NewContract());
                                    FutureChainDataDictionary[TradingSymbol][newContract.Value.expiry_string] = newContract.Value;
                                }
                                else
                                {
                                    if (!FutureChainDataDictionary[TradingSymbol].ContainsKey(newContract.Value.expiry_string))
                                    {
                                        FutureChainDataDictionary[TradingSymbol].Add(newContract.Value.expiry_string, new NewContract());
                                        FutureChainDataDictionary[TradingSymbol][newContract.Value.expiry_string] = newContract.Value;
                                    }
                                }
                            }

                        }
                        #endregion

                        #region Prepare Strikelist for Options
                        if (InstrType.Contains("OPT"))
                        {

                            int Multipler = (newContract.Value.Multiplier > 1 ? newContract.Value.Multiplier : 1);
                            int Precision = (newContract.Value.Precision > 1 ? newContract.Value.Precision : 2);

                            string strStrike;
                            // MCX strikes stay raw only when InstName starts with OPT, and every
                            // other strike is scaled as shown for TrdSymbols. For types starting
                            // with OPT, this key and the TrdSymbols key therefore carry the same
                            // strike text.
                            if (exchange == Exchange.MCX && newContract.Value.InstName.StartsWith("OPT"))
                            {
                                strStrike = newContract.Value.Strike.ToString();
                            }
                            else
                                strStrike = (Convert.ToDouble(newContract.Value.Strike) / (Multipler * Math.Pow(10, Precision))).ToString(CultureInfo.InvariantCulture);
                            string IandESandSySandEandExp = exchange.ToString() + "_" + InstrumentPrefix + "_" + InstrType + "_" + newContract.Value.Symbol + "_" + newContract.Value.expiry_string;
                            if ((exchange.ToString() == "NFO" && InstrType == "OPTIDX") || InstrType == "OPTSTK")
                            {

                                // Option chain key, for example NFO_OPTIDX_ABC_<expiry>, mapping
                                // strike text to contracts. Each contract at that strike and
                                // expiry, such as a call and a put, adds its own element, since no
                                // containment check is made.
                                string TradingSymbol = exchange.ToString() + "_" + InstrType + "_" + newContract.Value.Symbol + "_" + newContract.Value.expiry_string;
                                if (!OptionChainDataDictionary.ContainsKey(TradingSymbol))
                                {
                                    OptionChainDataDictionary.Add(TradingSymbol, new Dictionary<string, List<NewContract>>());
                                    OptionChainDataDictionary[TradingSymbol].Add(strStrike, new List<NewContract>());
                                    OptionChainDataDictionary[TradingSymbol][strStrike].Add(newContract.Value);
                                }
                                else
                                {
                                    if (!OptionChainDataDictionary[TradingSymbol].ContainsKey(strStrike))
                                    {
                                        OptionChainDataDictionary[TradingSymbol].Add(strStrike, new List<NewContract>());
                                        OptionChainDataDictionary[TradingSymbol][strStrike].Add(newContract.Value);
                                    }
                                    else if (OptionChainDataDictionary[TradingSymbol].ContainsKey(strStrike))
                                    {
                                        OptionChainDataDictionary[TradingSymbol][strStrike].Add(newContract.Value);

                                    }
                                }

                                // Distinct strike texts per chain key, sorted numerically once the
                                // loop ends.
                                if (!SortOptChainStrikeDic.ContainsKey(TradingSymbol))
                                {

                                    SortOptChainStrikeDic.Add(TradingSymbol, new List<string>());
                                    SortOptChainStrikeDic[TradingSymbol].Add(strStrike);

                                }
                                else
                                {


                                    if (!SortOptChainStrikeDic[TradingSymbol].Contains(strStrike))
                                        SortOptChainStrikeDic[TradingSymbol].Add(strStrike);
                                }
                            }

                            {
                                // Strike list for every option type, keyed with the NORMAL segment
                                // and the expiry; it is filled independently of the chain lists
                                // above.
                                if (!Strike.ContainsKey(IandESandSySandEandExp))
                                {
                                    {
                                        Strike.Add(IandESandSySandEandExp, new List<string>());
                                        Strike[IandESandSySandEandExp].Add(strStrike);
                                    }
                                }
                                else
                                {
                                    if (!Strike[IandESandSySandEandExp].Contains(strStrike)) Strike[IandESandSySandEandExp].Add(strStrike);

                                }
                            }
                        }
                        #endregion
                    }
                    #region Sorting Commands and Values 
                    // Sorting covers every key, including those from exchanges populated by
                    // earlier calls. Names, symbols and trading symbols use default string order,
                    // while expiries and strikes need parsing, because string order would put
                    // 10000 before 9500.
                    foreach (KeyValuePair<Exchange, List<string>> NormOrSpreadvall in NormOrSpread)
                    {
                        NormOrSpreadvall.Value.Sort();
                    }
                    foreach (KeyValuePair<string, List<string>> instName in InstName)
                    {
                        instName.Value.Sort();
                    }
                    foreach (KeyValuePair<string, List<string>> svalid in Symbols)
                    {
                        svalid.Value.Sort();
                    }
                    foreach (KeyValuePair<string, List<string>> tsvalid in TrdSymbols)
                    {
                        tsvalid.Value.Sort();
                    }
                    // Both sort helpers sort the lists in place and hand back the same dictionary,
                    // so these assignments leave the references unchanged.
                    Expiry = SortExpiryByDate(Expiry);
                    Strike = SortStrikeValues(Strike);
                    SortOptChainExpiryDic = SortExpiryByDate(SortOptChainExpiryDic);
                    SortOptChainStrikeDic = SortStrikeValues(SortOptChainStrikeDic);
                    #endregion

                }
                else
                {
                    // An exchange whose contract map is empty is dropped, so later ContainsKey
                    // checks treat it as absent.
                    ContractDictionary.Remove(exchange);

                }
            }
        }

       
        /// <summary>
        /// Merges a saved contract file into ContractDictionary for the given exchange, replacing
        /// contracts with the same token and keeping the rest; it builds none of the lookup lists.
        /// The name is resolved against the current directory, and a missing or empty file is
        /// ignored.
        /// </summary>
        public  void ReadSavedContractAndUpdateUi(String fileName, Exchange exchange)
        {

            // Getting the full path of contract saved to file
            string fullpath = Path.Combine(Directory.GetCurrentDirectory(), fileName);
            // Checking whether given file exists or not
            if (!File.Exists(fullpath)) return;

            // Loading contract from file
            using (System.IO.Stream ContractData = File.Open(fullpath, FileMode.Open))
            {
                // Reading file data size
                if (ContractData.Length > 0L)
                {
                    // Binary formatter will be used to deserialize the contract
                    var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder checks each type named in the stream before it is created; a type
                    // outside its allowed set throws, which lands in the catch below and deletes
                    // the file.
                    binaryFormatter.Binder = new ContractSerializationBinder();

                    try
                    {   //Dealer - Deserializes  

                        // A root object of any other type fails the cast and is handled the same
                        // way as an unreadable file.
                        Dictionary<int, NewContract> contractDictionary = (Dictionary<int, NewContract>)(binaryFormatter.Deserialize(ContractData));
                        foreach (KeyValuePair<int, NewContract> newContract in contractDictionary)
                        {
                            // Populating Global instrument Contract collection with saved data
                            // since read contract has only one exchange data. Hard-coding exchange value 
                            if (ContractDictionary.ContainsKey(exchange))
                            {
                                // A token already loaded for this exchange is overwritten by the
                                // saved contract.
                                if (ContractDictionary[exchange].ContainsKey(newContract.Key))
                                    ContractDictionary[exchange][newContract.Key] = newContract.Value;
                                else
                                {
                                    ContractDictionary[exchange].Add(newContract.Key, newContract.Value);
                                }
                            }
                            else
                            {
                                ContractDictionary.Add(exchange, new Dictionary<int, NewContract>());
                                ContractDictionary[exchange].Add(newContract.Key, newContract.Value);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // If some issue occured while loading contract, deletes
                        //contract file and current file contract from memory
                        ContractData.Close();
                        // The stream is closed first so its handle no longer holds the file when
                        // it is deleted; the using block then disposes a stream that is already
                        // closed, which does nothing further.
                        File.Delete(fullpath);
                        // This clears every exchange, not only the one being loaded, so contracts
                        // merged from other files earlier are dropped as well.
                        ContractDictionary.Clear();
                    }
                }

            }

        }

        // Restricts the saved contract file to the contract types and their plain collections
        private sealed class ContractSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the type from its name and assembly. A name that does not resolve, or that
            /// fails IsAllowedType, throws SerializationException, which aborts the whole
            /// deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowedType(type))
                    throw new SerializationException("Unexpected type in contract file: " + typeName);
                return type;
            }

            /// <summary>
            /// Decides recursively: arrays by their element type, and generic collections by every
            /// type argument. Dictionary&lt;int, NewContract&gt; passes because it is a generic
            /// type from System.Collections.Generic in the core library, int is primitive, and
            /// NewContract lives in the program's own assembly; the same dictionary with an object
            /// value fails at object.
            /// </summary>
            private static bool IsAllowedType(Type type)
            {
                if (type.IsArray) return IsAllowedType(type.GetElementType());
                if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)) return true;
                // Any type from the assembly that defines NewContract is accepted, whatever its
                // namespace.
                if (type.Assembly == typeof(NewContract).Assembly) return true;
                // The namespace and assembly test keeps other generic types out even when their
                // arguments would pass.
                if (type.IsGenericType && type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic")
                    return type.GetGenericArguments().All(IsAllowedType);
                return false;
            }
        }

        /// <summary>
        /// Sorts each expiry list by date, parsing the strings with Convert.ToDateTime, which reads
        /// them in the current culture; keys containing _SPREAD_ are left alone. If any string in a
        /// list cannot be parsed, Sort throws and the catch moves on; that list's order is then
        /// undefined, while the other lists are still sorted.
        /// </summary>
        private static Dictionary<string, List<string>> SortExpiryByDate(Dictionary<string, List<string>> expiry)
        {
            foreach (KeyValuePair<string, List<string>> s in expiry.Where(x=>!x.Key.Contains("_SPREAD_")))
            {
                try
                {
                    s.Value.Sort((a, b) => Convert.ToDateTime(a).CompareTo(Convert.ToDateTime(b)));
                }
                catch (Exception ex)
                {


                }
            }
            return expiry;
        }

        /// <summary>
        /// Sorts each strike list by numeric value, so 9500 comes before 10000, and 18500.5 falls
        /// between 18500 and 18550. There is no catch here, so one strike that fails to parse
        /// throws out to PopulateDictionariesForExchange after its lists were filled.
        /// </summary>
        private Dictionary<string, List<string>> SortStrikeValues(Dictionary<string, List<string>> strike)
        {
            foreach (KeyValuePair<string, List<string>> s in strike)
            {
                s.Value.Sort((a, b) => Convert.ToDouble(a).CompareTo(Convert.ToDouble(b)));
            }
            return strike;
        }


        /// <summary>
        /// Order matters: the layout file recreates the documents, pruning must run before controls
        /// are attached so removed documents never receive one, and attaching needs the restored
        /// documents in place.
        /// </summary>
        private void PerformLoadAndUpdateLayout()
        {   // Loading layout
            // _marketWatch must exist before this runs, since it is dereferenced here and later
            // handed to other controls.
            _marketWatch.Enabled = true;
            LoadLayout();

            LogicToRemoveOrAddModulesBasedOnUserType(MDocMan);

            LogicForLoadOfLastSavedSessionModules(MDocMan);
            //Workspace
            UpdateStyle();
            LoadWorkspace();

        }
        /// <summary>
        /// Removes restored documents the current user type may not see, matching only documents
        /// that still have no control, by exact title. Instrument Settings, the three risk
        /// templates, Manage User, Surveillance and RMS Rejected go for CLIENT and DEALER users,
        /// PayIn goes for every user type except CLIENT, and Surveillance1 to Surveillance3 are
        /// always removed. An exception ends the pass without being reported, leaving later
        /// documents untouched.
        /// </summary>
        private void LogicToRemoveOrAddModulesBasedOnUserType(NDocumentManager MDocMan)
        {
            try
            {
                NUIDocument[] nu = MDocMan.Documents;
                foreach (NUIDocument d in nu)
                {
                    if (d != null)
                    {
                        //if Client view option enabled the document might not contains any Client control initially

                        if (d.Client == null)
                        {

                            if (d.Text == "Instrument Settings")
                            {
                                // User types are compared as enum names in text, so
                                // UserDetails.UserType must hold exactly CLIENT or DEALER for
                                // these rules to apply.
                                if (UserDetails.UserType == UserType.CLIENT.ToString() || UserDetails.UserType == UserType.DEALER.ToString()) MDocMan.RemoveDocument(d);
                            }
                            if (d.Text == "Risk Template Client")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);

                            }
                            else if (d.Text == "Risk Template Dealer")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);

                            }
                            else if (d.Text == "Risk Template Custom")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);

                            }
                            else if (d.Text == "Manage User")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);
                            }
                          
                            else if (d.Text == "Surveillance")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);
                            }
                            else if (d.Text == "RMS Rejected")
                            {
                                if (UserDetails.UserType == UserType.DEALER.ToString() || UserDetails.UserType == UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);
                            }
                            else if (d.Text == "PayIn")
                            {
                                if (UserDetails.UserType != UserType.CLIENT.ToString()) MDocMan.RemoveDocument(d);
                            }
                            else if (d.Text == "Surveillance1")
                            {
                                MDocMan.RemoveDocument(d);
                            }
                            else if (d.Text == "Surveillance2")
                            {
                                MDocMan.RemoveDocument(d);
                            }
                            else if (d.Text == "Surveillance3")
                            {
                                MDocMan.RemoveDocument(d);
                            }
                            
                        }
                    }
                }
            }

            catch (Exception ex)
            {
            }



        }

        /// <summary>
        /// Fits a control, chosen by title, into every restored document that has none yet; most
        /// controls come from GetInstance, while each custom market watch is created fresh. count
        /// numbers custom watches 1, 2, 3 in document order and is passed to LoadCustomMarketWatch,
        /// and mwCount rises for the default watch and for every custom one.
        /// </summary>
        private void LogicForLoadOfLastSavedSessionModules(NDocumentManager MDocMan)
        {
            int count = 1;
            try
            {
                foreach (NUIDocument d in MDocMan.Documents)
                {
                    if (d != null)
                    {
                        //if Client view option enabled the document might not contains any Client control initially
                        if (d.Client == null)
                        {

                            // This is checked before the EndsWith MW branch, so any title
                            // containing Default MW gets the shared instance instead of a new
                            // watch.
                            if (d.Text.Contains("Default MW"))
                            {
                                // _marketWatch is replaced here. Trade Book, Order Book and RMS
                                // Rejected take _marketWatch as it is when their document is
                                // reached, so document order decides which instance they receive.
                                _marketWatch = MarketWatch.GetInstance(this);
                                _marketWatch.Dock = DockStyle.Fill;
                                d.Client = _marketWatch;
                                mwCount++;
                            }
                            else if (d.Text == "Trade Book")
                            {
                                _tradeBook = TradeBook.GetInstance(this, _marketWatch, _phoenixInstance);
                                _tradeBook.Dock = DockStyle.Fill;
                                d.Client = _tradeBook;
                                
                            }
                            else if (d.Text == "Order Book")
                            {
                                _orderBook = OrderBook.GetInstance(this, _marketWatch, _phoenixInstance);
                                _orderBook.Dock = DockStyle.Fill;
                                d.Client = _orderBook;
                            }
                            else if (d.Text == "Admin Position")
                            {
                                _adminPosition = CtlAdminPosition.GetInstance(this, _phoenixInstance);
                                _adminPosition.Dock = DockStyle.Fill;
                                d.Client = _adminPosition;
                            }
                            else if (d.Text == "Stock Holding")
                            {
                                _stockHoldings = ctlDematHoldings.GetInstance(this, _phoenixInstance);
                                _stockHoldings.Dock = DockStyle.Fill;
                                d.Client = _stockHoldings;
                            }
                            else if (d.Text == "Cash Position")
                            {
                                _cashPosition =ctlAccounts.GetInstance(this);
                                _cashPosition.Dock = DockStyle.Fill;
                                d.Client = _cashPosition;
                            }
                            else if (d.Text == "Surveillance Watch")
                            {
                                _surveillanceWatch = ctlSurveillanceWatch.GetInstance(this);
                                _surveillanceWatch.Dock = DockStyle.Fill;
                                d.Client = _surveillanceWatch;
                            }
                            else if (d.Text == "Session logs")
                            {
                                _logsDisplay = LogsDisplay.GetInstance();
                                _logsDisplay.Dock = DockStyle.Fill;
                                d.Client = _logsDisplay;
                            }
                            else if (d.Text == "Risk Template Dealer")
                            {
                                // Admin-only documents stay empty for DEALER and CLIENT users.
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    if (_parent.clientMappedList.Count == 0)
                                    {
                                        // continue skips the rest of the loop body for this
                                        // document, including the font step, and leaves it without
                                        // a control whenever _parent.clientMappedList has no
                                        // entries.
                                        continue;
                                    }
                                    _rmsTemplateDealer = CtlRiskTemplateDealer.GetInstance(this);
                                    _rmsTemplateDealer.Dock = DockStyle.Fill;
                                    d.Client = _rmsTemplateDealer;
                                }
                            }
                            else if (d.Text == "Risk Template Client")
                            {
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    if (_parent.clientMappedList.Count == 0)
                                    {
                                        continue;
                                    }
                                    _rmsTemplateClient = CtlRiskTemplateClient.GetInstance(this);
                                    _rmsTemplateClient.Dock = DockStyle.Fill;
                                    d.Client = _rmsTemplateClient;
                                }
                            }
                            else if (d.Text == "Risk Template Custom")
                            {
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    if (_parent.clientMappedList.Count == 0)
                                    {
                                        continue;
                                    }

                                    _rmsTemplateCustom = CtlRiskTemplateCustom.GetInstance(this);
                                    _rmsTemplateCustom.Dock = DockStyle.Fill;
                                    d.Client = _rmsTemplateCustom;
                                }
                            }
                            else if (d.Text == "User Hierarchy")
                            {
                                // User Hierarchy and RMS Rejected, unlike the risk templates and
                                // Manage User, are filled even when clientMappedList is empty.
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    _entityHierarchy = userHierarchy.GetInstance(this,_httpCalls);
                                    _entityHierarchy.Dock = DockStyle.Fill;
                                    d.Client = _entityHierarchy;
                                }
                            }
                            else if (d.Text == "Manage User")
                            {
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    if (_parent.clientMappedList.Count == 0)
                                    {
                                        continue;
                                    }
                                    _manageUser = ctlEntityManager.GetInstance(this);
                                    _manageUser.Dock = DockStyle.Fill;
                                    d.Client = _manageUser;
                                }
                            
                            }
                            else if (d.Text == "RMS Rejected")
                            {
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    _rejectedRmsOrders = ctlRmsRejected.GetInstance(this, _marketWatch, _phoenixInstance);
                                    _rejectedRmsOrders.Dock = DockStyle.Fill;
                                    d.Client = _rejectedRmsOrders;
                                }
                            }
                            else if (d.Text == "Instrument Settings")
                            {
                                if (UserDetails.UserType != UserType.DEALER.ToString() && UserDetails.UserType != UserType.CLIENT.ToString())
                                {
                                    _instrumentSettings = CtlInstrumentSettings.GetInstance(this);
                                    _instrumentSettings.Dock = DockStyle.Fill;
                                    d.Client = _instrumentSettings;
                                }
                            }
                            else if (d.Text == "MTM Alert Notification")
                            {
                                // MTM alerts, Wallet and both chain documents are filled for every
                                // user type.
                                _mtmAlerts = CtlMtmAlertsNotifications.GetInstance(this);
                                _mtmAlerts.Dock = DockStyle.Fill;
                                d.Client = _mtmAlerts;
                            }
                      
                            else if (d.Text == "Wallet" )
                            {

                                _ctlWallet = CtlWallet.GetInstance(this);
                                _ctlWallet.Dock = DockStyle.Fill;
                                d.Client = _ctlWallet;
                            }
                            else if (d.Text == "Option Chain")
                            {
                                _CtlOptionChain = CtlOptionChain.GetInstance(this, _phoenixInstance);
                                _CtlOptionChain.Dock = DockStyle.Fill;
                                d.Client = _CtlOptionChain;
                            }
                            else if (d.Text == "Future Chain")
                            {
                                _CtlFutureChain = CtlFutureChain.GetInstance(this);
                                _CtlFutureChain.Dock = DockStyle.Fill;
                                d.Client = _CtlFutureChain;
                            }
                         
                            else if (d.Text.EndsWith("MW"))
                            {
                                // Custom watches are named after the document title and registered
                                // under it in _MarketWatchDictionary. Two documents with the same
                                // title make Add throw, and the catch at the end stops the whole
                                // pass, leaving later documents empty.
                                MarketWatch Customtempmw = new MarketWatch(this);
                                Customtempmw.Dock = DockStyle.Fill;
                                d.Client = Customtempmw;
                                d.Client.Name = d.Text;
                                Customtempmw.contractSearch1.Init(this);
                                _MarketWatchDictionary.Add(d.Text, Customtempmw);
                                LoadCustomMarketWatch(Customtempmw, d.Text, count);
                                mwCount++;
                                count++;
                                // Copies the default watch's font and size style onto the new
                                // watch, so _marketWatch must already be set.
                                _marketWatch.ChangeFontSizeStyleSetting(Customtempmw);
                            }


                            // Every control attached in this pass gets the same 9-point regular
                            // font.
                            if (d.Client != null) d.Client.Font = new Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
                        }
                        // This runs whether or not the document already had a control, restyling
                        // the default watch on each pass; the exact title is required here, unlike
                        // the Contains test above.
                        if (d.Text == "Default MW")
                        {
                            _marketWatch.ChangeFontSizeStyleSetting(_marketWatch);
                        }
                    }
                }

            }

            catch (Exception ex) { }


        }

        /// <summary>
        /// Writes the docking state in binary form to Layout in the current directory, truncating
        /// any existing file first. Documents whose control carries one of the listed index names,
        /// StockHolding MW or ctlWeb are removed beforehand, so they are absent both from the saved
        /// state and from the live document manager.
        /// </summary>
        public void SaveLayout()
        {
            if (File.Exists("Layout"))
                Clearlayout();
            foreach (NUIDocument d in m_DockManager.DocumentManager.Documents)
            {
                //if Client view option enabled the document might not contains any Client control initially
                if (d.Client != null)
                {
                    if (d.Client.Name == "Nifty50" ||
                       d.Client.Name == "BankNifty" ||
                       d.Client.Name == "Niftyfmcg" || d.Client.Name == "NiftyAuto" ||
                       d.Client.Name == "NiftyEnergy" ||
                       d.Client.Name == "NiftyIT" ||
                       d.Client.Name == "NiftyInfra" ||
                       d.Client.Name == "NiftyMetal" ||
                       d.Client.Name == "NiftyPharma" ||
                       d.Client.Name == "NiftyRealty" ||
                       d.Client.Name == "NiftyCommodities" ||
                       d.Client.Name == "NiftyConsumption" ||
                       d.Client.Name == "NiftyMedia" ||
                       d.Client.Name == "NiftyMNC" ||
                       d.Client.Name == "NiftyPSE" ||
                       d.Client.Name == "NiftyPSUBank" ||
                       d.Client.Name == "NiftyServSector"
                       ) m_DockManager.DocumentManager.RemoveDocument(d);
                    // A web tab carries a session token in its link, so it is not restored either.
                    if(d.Client.Name== "StockHolding MW" || d.Client.Name == "ctlWeb")
                    {
                        m_DockManager.DocumentManager.RemoveDocument(d);
                    }
                }

            }


            NDockingFrameworkState state = new NDockingFrameworkState(m_DockManager);
            state.Format = PersistencyFormat.Binary;
            state.Save("Layout");
        }

        /// <summary>
        /// Truncates Layout to zero length; File.Open with FileMode.Open throws if the file is
        /// missing, so callers check for it first, as SaveLayout does.
        /// </summary>
        internal void Clearlayout()
        {
            FileStream fs = File.Open("Layout", FileMode.Open);
            fs.SetLength(0);
            fs.Close();

        }
        public void LoadLayout()
        {
            // Without a saved file, no state is loaded and the dock manager keeps the documents it
            // already has.
            NDockingFrameworkState state = new NDockingFrameworkState(m_DockManager);
            state.Format = PersistencyFormat.Binary;
            if (File.Exists("Layout"))
                state.Load("Layout");

        }

        /// <summary>
        /// Finds a contract from an exchange name and a trading symbol through the token map built
        /// by PopulateDictionariesForExchange, so it returns null until that has run for the
        /// exchange. A null or empty exchange, an empty symbol, or any missing step returns null.
        /// For example, NSE and ABC-EQ give the token stored for ABC-EQ, then that token's
        /// contract.
        /// </summary>
        public NewContract ReturnContractWithTradingSymbol(string exng, string trdSymbol)
        {
            if (string.IsNullOrEmpty(exng)) return null;
            if (trdSymbol == "") return null;

            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not an
            // Exchange member, rather than returning null.
            Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), exng);

            // Check whether given exchange exist in TradingSymbolTokenMapDictionary
            if (!TradingSymbolTokenMapDictionary.ContainsKey(exchange)) return null;

            // Check given exchange ContractDictionary exist 

            if (!ContractDictionary.ContainsKey(exchange)) return null;

            // Check given tradingsymbol exist in TradingSymbolTokenMapDictionary

            if (!TradingSymbolTokenMapDictionary[exchange].ContainsKey(trdSymbol)) return null;

            // The token map and ContractDictionary are separate collections, and the failure path
            // in ReadSavedContractAndUpdateUi clears only ContractDictionary, so a token can have
            // no contract.
            int scripID = TradingSymbolTokenMapDictionary[exchange][trdSymbol];

            // check if scripID exist
            if (!ContractDictionary[exchange].ContainsKey(scripID)) return null;

            // Based on prev checks returning contract value

            return ContractDictionary[exchange][scripID];

        }
        private void AddCategoryMenuItem_Click(object sender, CommandEventArgs e)
        {
            // AddRmsCategory.Instance supplies the form, which is shown modeless, so the main
            // window stays usable.
            AddRmsCategory addRmsCategory = AddRmsCategory.Instance(this);
            addRmsCategory.Show();
        }

        /// <summary>
        /// To bring login window to front if it opens behind the main window. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Activated(object sender, EventArgs e)
        {
            // reLogin is the lock dialog assigned in LockAppMenuItem_Click; while it is set,
            // activating the main window hands focus back to it.
            if (reLogin != null)
            {
                reLogin.BringToFront();
                reLogin.Focus();
            }
        }
        /// <summary>
        /// To change the password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangePassItem_Click(object sender, CommandEventArgs e)
        {
            // The dialog is modal and is disposed by the using block once it closes.
            using (ChangePassword ChangePassword = Forms.ChangePassword.GetInstance(this, _httpCalls))
            {
                ChangePassword.ShowDialog();
            }
        }

        /// <summary>
        /// To change the T Password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nTransPassItem_Click(object sender, CommandEventArgs e)
        {
            MessageBox.Show("Module under development");
        }

        /// <summary>
        /// To block or unblock a user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlockUnBlockAUser_Click(object sender, CommandEventArgs e)
        {
            // A new dialog is created on each click and shown modally.
            BlockUnBlockUser blockUnBlockUser = new BlockUnBlockUser(this);
            if (blockUnBlockUser != null)
                blockUnBlockUser.ShowDialog();
        }
        /// <summary>
        /// Measures idle time first and passes it to the lock dialog, saves the window state to
        /// settings, stops the update timer and disables the main form, then runs the modal dialog.
        /// The timer restarts only after the dialog has closed and been disposed.
        /// </summary>
        private void LockAppMenuItem_Click(object sender, CommandEventArgs e)
        {
            uint idleTime = GetIdleTime();
            using (reLogin = new UserInactiveReLogin(this, idleTime))
            {
                Settings.Default.WindowState = WindowState;
                frmMainUpdateTimetimer.Stop();
                this.Enabled = false;
                // A saved position of exactly 0,0 counts as empty, so in that case the dialog
                // keeps its default start position.
                if (!Properties.Settings.Default.LastPositionLockApp.IsEmpty)
                {
                    reLogin.StartPosition = FormStartPosition.Manual;
                    reLogin.Location = Properties.Settings.Default.LastPositionLockApp;
                }
                reLogin.ShowDialog();
            }
            frmMainUpdateTimetimer.Start();
        }
        private void LogoutMenuItem_Click(object sender, CommandEventArgs e)
        {
            // Logging out closes the main form through its normal closing path.
            Close();
        }
        // Check how long the PC has been left
        public uint GetIdleTime()
        {
            // Returns the milliseconds since the last input. CbSize must hold the structure's size
            // before the native call reads it. DllNotFoundException derives from
            // TypeLoadException, so a missing native library also lands in the catch and falls
            // back to the tick recorded by PreFilterMessage.
            Lastinputinfo LastInputInfo = new Lastinputinfo();
            LastInputInfo.CbSize = (uint)Marshal.SizeOf(LastInputInfo);
            // Without User32 (Mono on Linux) the last input is the one seen by PreFilterMessage.
            try { GetLastInputInfo(ref LastInputInfo); }
            catch (TypeLoadException) { LastInputInfo.DwTime = _lastInputTick; }
            // Both ticks are unsigned, so the subtraction wraps correctly across the counter's
            // overflow: a last input at 4294967000 and a current tick of 200 give 200 - 4294967000
            // = 496 modulo 2^32. Elapsed times stay correct up to about 49.7 days.
            return ((uint)Environment.TickCount - LastInputInfo.DwTime);
        }

        // Tick of the last keyboard or mouse message of the program (added in main_Load).
        private uint _lastInputTick = (uint)Environment.TickCount;

        /// <summary>
        /// Returns false so every message still reaches its control; the filter only records the
        /// time.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Both ranges are inclusive; any message inside either one updates _lastInputTick, and
            // all others leave it unchanged.
            if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x200 && m.Msg <= 0x20E))
                _lastInputTick = (uint)Environment.TickCount;
            return false;
        }

    }

}
