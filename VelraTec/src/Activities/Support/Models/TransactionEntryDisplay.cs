/*
 * Holds one transaction entry for display: its description, purchase extended price, key,
 * formatted text and line number.
 */
namespace VelraTec.Activities.Support.Models
{
    public class TransactionEntryDisplay
    {
        public string EntryDescription { get; set; }
        public decimal EntryExtendedPricePurchase { get; set; }
        public int EntryKey { get; set; }
        public string FormattedLine { get; set; }
        public int LineNumber { get; set; }
    }
}
