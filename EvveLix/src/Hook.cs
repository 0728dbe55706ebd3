/*
 * Represents one hook entry that HookList reads from and writes to a numbered registry subkey,
 * with HookTypeEnum giving the integer stored in the HookType value. Program fills instances from
 * command-line switches, and the enumerator lets a single hook stand wherever a sequence is
 * expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace EvveLix
{
    /// <summary>
    /// Holds one add-in hook entry as stored under a numbered registry subkey. Enumerating a Hook
    /// yields the hook itself, once.
    /// </summary>
    class Hook : IEnumerable
    {
        internal static Int32 HookCount = 0;

        internal Hook() { }
        
        internal String Caption { get; set; }
        internal String Description { get; set; }
        internal HookTypeEnum HookType { get; set; }
        internal String ObjectName { get; set; }
        internal String Parameter { get; set; }
        internal String HookNumber { get; set; }
        
        internal enum HookTypeEnum
        {
            PostTransaction = 0,
            PrintReceipt = 1,
            TenderBegin = 2,
            ExportAccounting = 3,
            AddItem = 4,
            RefreshDisplay = 5,
            InitializeTransaction = 6,
            StartPOS = 7,
            QuitPOS = 8,
            SavePurchaseOrder = 9,
            SaveSupplier = 10,
            SaveCustomer = 11,
            StartManager = 12,
            QuitManager = 13,
            SaveItem = 14,
            TenderEnd = 15
        }

        public override string ToString()
        {
            // The number comes first and the enum name in brackets after it, so HookType SaveItem
            // with ObjectName "A.B" prints as "(14 - SaveItem) A.B".
            return string.Format("({0} - {2}) {1}", Convert.ToInt32(this.HookType), this.ObjectName, this.HookType.ToString());
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return new Hook[] { this }.GetEnumerator();
        }

        #endregion
    }
}
