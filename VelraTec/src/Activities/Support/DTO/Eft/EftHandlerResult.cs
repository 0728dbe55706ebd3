/*
 * Bundles the outcome of an EFT handler run into one object: a status, a connection flag, and
 * three linked lists holding results, receipt entries and signature images as raw byte arrays. The
 * lists are separate collections with no index shared between them.
 */
using System.Collections.Generic;
using VelraTec.Activities.Support.Enums.Eft;
using VelraTec.Activities.Support.Models.Eft.Vantiv;

namespace VelraTec.Activities.Support.DTO.Eft
{
    public class EftHandlerResult
    {
        private EftResultStatus status;
        private bool connectionOnlineForDuration;
        /// <summary>
        /// LinkedList gives constant-time insertion at either end and ordered enumeration, but it
        /// has no index access, so callers must walk the list to reach a given item.
        /// </summary>
        private LinkedList<EftResult> eftResults;
        private LinkedList<VantivReceiptEntries> receiptsEntries;
        private LinkedList<byte[]> signatures;

        public EftResultStatus Status
        {
            get => default(EftResultStatus);
            set { }
        }

        public bool ConnectionOnlineForDuration
        {
            get => true;
            set { }
        }

        public LinkedList<EftResult> EftResults
        {
            get => default(LinkedList<EftResult>);
            set { }
        }

        public LinkedList<VantivReceiptEntries> ReceiptsEntries
        {
            get => default(LinkedList<VantivReceiptEntries>);
            set { }
        }

        public LinkedList<byte[]> Signatures
        {
            get => default(LinkedList<byte[]>);
            set { }
        }
    }
}
