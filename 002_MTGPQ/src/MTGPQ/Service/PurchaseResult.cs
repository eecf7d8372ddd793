/*
 * Holds the outcome of a purchase: a result status, items, a payload and four lists of currency
 * amounts, one entry per accepted Add call.
 */
using System.Collections.Generic;

namespace MTGPQ.Service {
    public class PurchaseResult {
        public List<int> SoftCurrency = new List<int>();
        public List<int> HardCurrency = new List<int>();
        public List<int> EliteCurrency = new List<int>();
        public List<int> BasicCurrency = new List<int>();

        public Lorrorio.GST.ResultStatus Result;

        public InfoItems Items;

        public MagicContext Payload;

        /// <summary>
        /// Zero and negative values are dropped, so amounts added through this method and the three
        /// others below are always above zero.
        /// </summary>
        public void AddSoftCurrency(int iValue) {
            if (iValue > 0) {
                SoftCurrency.Add(iValue);
            }
        }

        public void AddHardCurrency(int iValue) {
            if (iValue > 0) {
                HardCurrency.Add(iValue);
            }
        }

        public void AddEliteCurrency(int iValue) {
            if (iValue > 0) {
                EliteCurrency.Add(iValue);
            }
        }

        public void AddBasicCurrency(int iValue) {
            if (iValue > 0) {
                BasicCurrency.Add(iValue);
            }
        }
    }
}
