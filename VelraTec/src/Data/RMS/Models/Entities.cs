using VelraTec.Data.Enums;

namespace VelraTec.Data.RMS.Models
{
    // An entity maps the table its repository names; each public property is a column of the same
    // name, but RestaurantItem, which is its own row keyed by the item's ID. TenderEntity is read by
    // the Tender DTO only.

    public class CustomButtonEntity
    {
        public int ID { get; set; }
        public string Caption { get; set; }
        public string Command { get; set; }
        public string Description { get; set; }
    }

    public class ItemEntity
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string ReceiptText { get; set; }
        public bool IsPrinted { get; set; }
        public bool IsTax { get; set; }
        public bool IsTaxable { get; set; }
        public int TaxGroupPeg { get; set; }
        public int TaxGroupPeg2 { get; set; }
        public int TaxGroupPeg3 { get; set; }
        public int TaxGroupPeg4 { get; set; }
        public int TaxGroupPeg5 { get; set; }
        public RestaurantItemEntity RestaurantItem { get; set; }
    }

    public class RestaurantItemEntity
    {
        public int ItemID { get; set; }
        public int ButtonColor { get; set; }
        public bool UseWeight { get; set; }
    }

    public class ConfigurationEntity
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class TenderEntryEntity
    {
        public int ID { get; set; }
        public int PosNumber { get; set; }
        public int TransactionNumber { get; set; }
        public CayanCardType CardType { get; set; }
    }

    public class TransactionEntity
    {
        public int ID { get; set; }
        public int TransactionNumber { get; set; }
    }

    public class TenderEntity
    {
        public int TenderId { get; set; }
        public string Code { get; set; }
        public int DisplayOrder { get; set; }
    }

    /// <summary>
    /// The add-in's record of a card payment, found by its register and transaction number.
    /// </summary>
    public class VelraTecPaymentEntity
    {
        public int ID { get; set; }
        public int RegisterNumber { get; set; }
        public int TransactionNumber { get; set; }
        public CayanCardType CardType { get; set; }
        public decimal Authorization { get; set; }
        public string BoltRefNumber { get; set; }
        public PaymentStatus PaymentStatus { get; set; }
        public decimal TipPayment { get; set; }
    }

    public enum PaymentStatus
    {
        PENDING,
        APPROVED
    }
}
