// FSC stand-in (stubs/FscSimulator): what the simulated fuel site controller holds - its site name
// and card field letters, software version, transaction header, the transactions it has not
// cleared, its card/account file, its system backup records and its prices. It is loaded from the
// data file and, after every change, written to the state file in the same format, with the lines
// "pending <position> <price>" (prices received but not yet downloaded with "dwn pct"),
// "cleared ..." and "rejected ..." added for what the sessions did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace FscSimulator
{
    public class FscState
    {
        public readonly object Lock = new object();
        public string SiteName = string.Empty;
        public string CardCode = string.Empty;
        public string Version = string.Empty;
        public string Header = string.Empty;
        public bool Menu;
        /// <summary>Records are kept as the text before their checksum.</summary>
        public List<string> Trans = new List<string>();
        public List<string> Cards = new List<string>();
        public List<string> Sys = new List<string>();
        public SortedDictionary<int, string> Prices = new SortedDictionary<int, string>();
        public SortedDictionary<int, string> Pending = new SortedDictionary<int, string>();
        public List<string> Events = new List<string>();
        private string sStatePath = string.Empty;

        public static FscState Load(string sDataPath, string sStatePath)
        {
            FscState state = new FscState();
            state.sStatePath = sStatePath;
            foreach (string sRaw in File.ReadAllLines(sDataPath))
            {
                string sLine = sRaw.TrimEnd('\r', '\n');
                if (sLine.Trim().Length == 0 || sLine.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                int iSpace = sLine.IndexOf(' ');
                string sKey = (iSpace < 0 ? sLine : sLine.Substring(0, iSpace)).ToLowerInvariant();
                string sValue = iSpace < 0 ? string.Empty : sLine.Substring(iSpace + 1);
                switch (sKey)
                {
                    case "site": state.SiteName = sValue.Trim(); break;
                    case "cardcode": state.CardCode = sValue.Trim(); break;
                    case "version": state.Version = sValue.Trim(); break;
                    case "header": state.Header = sValue.Trim(); break;
                    case "menu": state.Menu = sValue.Trim().Equals("on", StringComparison.OrdinalIgnoreCase); break;
                    case "trans": state.Trans.Add(sValue); break;
                    case "card": state.Cards.Add(sValue); break;
                    case "sys": state.Sys.Add(sValue); break;
                    case "price":
                    case "pending":
                        string[] sParts = sValue.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        (sKey == "price" ? state.Prices : state.Pending)[int.Parse(sParts[0], CultureInfo.InvariantCulture)] = sParts[1];
                        break;
                }
            }
            return state;
        }

        /// <summary>Rewrites the state file (when one is set). Callers hold Lock.</summary>
        public void Save()
        {
            if (sStatePath.Length == 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("# FSC stand-in state, rewritten after each change\n");
            sb.Append("site " + SiteName + "\n");
            sb.Append("cardcode " + CardCode + "\n");
            sb.Append("version " + Version + "\n");
            sb.Append("header " + Header + "\n");
            sb.Append("menu " + (Menu ? "on" : "off") + "\n");
            foreach (string s in Trans) sb.Append("trans " + s + "\n");
            foreach (string s in Cards) sb.Append("card " + s + "\n");
            foreach (string s in Sys) sb.Append("sys " + s + "\n");
            foreach (KeyValuePair<int, string> kv in Prices) sb.Append("price " + kv.Key + " " + kv.Value + "\n");
            foreach (KeyValuePair<int, string> kv in Pending) sb.Append("pending " + kv.Key + " " + kv.Value + "\n");
            foreach (string s in Events) sb.Append(s + "\n");
            string sTemp = sStatePath + ".tmp";
            File.WriteAllText(sTemp, sb.ToString());
            if (File.Exists(sStatePath))
            {
                File.Delete(sStatePath);
            }
            File.Move(sTemp, sStatePath);
        }

        /// <summary>The date field of a transaction: 2 when the header starts with 'b', else 5.</summary>
        public int DateIndex
        {
            get { return Header.StartsWith("b") ? 2 : 5; }
        }

        /// <summary>The key of a card/account record: its first value.</summary>
        public static string CardKey(string sRecord)
        {
            return sRecord.Split(new string[] { "//" }, StringSplitOptions.None)[0];
        }

        /// <summary>
        /// The engine's record checksum: the character codes summed, mod 100, as two digits.
        /// </summary>
        public static string CheckSum(string sText)
        {
            int iSum = 0;
            foreach (char ch in sText)
            {
                iSum += ch;
            }
            return (iSum % 100).ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>True when the record ends in two digits equal to the checksum of the rest.</summary>
        public static bool CheckSumCorrect(string sRecord)
        {
            if (sRecord.Length < 3 || !char.IsDigit(sRecord[sRecord.Length - 1]) || !char.IsDigit(sRecord[sRecord.Length - 2]))
            {
                return false;
            }
            foreach (char ch in sRecord)
            {
                if (ch < 32 || ch > 126)
                {
                    return false;
                }
            }
            return CheckSum(sRecord.Substring(0, sRecord.Length - 2)) == sRecord.Substring(sRecord.Length - 2);
        }
    }
}
