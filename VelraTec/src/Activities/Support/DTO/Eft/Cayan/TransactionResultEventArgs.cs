/*
 * Event data for a terminal transaction result, derived from EventArgs so that it fits
 * EventHandler<T>.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Cayan
{
    public class TransactionResultEventArgs : EventArgs
    {
        private string terminalTransactionResult;

        public string TerminalTransactionResult
        {
            get => default(string);
            set { }
        }
    }
}
