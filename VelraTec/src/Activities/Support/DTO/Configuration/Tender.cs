using System.Xml.Serialization;

namespace VelraTec.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// Data Transfer Object Class containing the properties of a single <code>Tender</code> extracted from and 
    /// persisted to the Configuration File using XML Serialization.  Typically obtained from the list of 
    /// <code>TenderList</code>.  Can also be obtained from the <code>TenderEntity</code> properties contained within the 
    /// database created by the Host Processor.
    /// </summary>
    [XmlRoot("Tender")]
    public class Tender
    {
        /// <summary>
        /// Tracking Property for the Tender.
        /// </summary>
        [XmlElement("Code")]
        public string Code { get; set; }
        
        /// <summary>
        /// Primary Key for the Tender.
        /// </summary>
        [XmlElement("TenderId")]
        public int TenderId { get; set; }

        /// <summary>
        /// Enumerated value of TenderType.
        /// </summary>
        [XmlElement("Type")]
        public VelraTec.Data.Enums.TenderType Type { get; set; }

        /// <summary>
        /// Tracking Property used by the Host Processor for display of Tender Types in the UI.
        /// </summary>
        [XmlElement("DisplayOrder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Tender Description used for print purposes.
        /// </summary>
        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Card Type of the card used to tender the transaction.
        /// </summary>
        [XmlElement("CardType")]
        public VelraTec.Data.Enums.CayanCardType CardType { get; set; }

        /// <summary>
        /// Minimum Amount allowed for the tender transaction.  This property will only apply where the tender is 
        /// processed using CARD.  This property is exclusively used for Debit Cards.
        /// </summary>
        [XmlElement("MinimumPrice")]
        public decimal MinimumPrice { get; set; }
        
        /// <summary>
        /// Creates an instance of the <code>Tender</code> DTO.  This constructor which takes no arguments is 
        /// required as part of the implementation of XML Serialization of this class.
        /// </summary>
        public Tender()
        {
        }

        /// <summary>
        /// Creates an instance of the <code>Tender</code> DTO by synchronizing the property values contained within 
        /// the Host Processor <code>TenderEntity</code> database table to the DTO properties.
        /// </summary>
        /// <param name="tenderEntity">Host Processor Database Entity containing the appropriate tender properties.</param>
        public Tender(Data.RMS.Models.TenderEntity tenderEntity)
        {
            // Only the identifier, code and display order come from the entity. Type, Description,
            // CardType and MinimumPrice keep their defaults (null or zero) until set. A null
            // entity throws here.
            this.TenderId = tenderEntity.TenderId;
            this.Code = tenderEntity.Code;
            this.DisplayOrder = tenderEntity.DisplayOrder;
        }

        /// <summary>
        /// Synchronizes <code>Tender</code> properties to a Host Procssor <code>TenderEntity</code>.
        /// </summary>
        /// <param name="tenderEntity">Host Processor Database Entity containing the appropriate tender properties.</param>
        public Data.RMS.Models.TenderEntity SynchronizeEntity(Data.RMS.Models.TenderEntity tenderEntity)
        {
            // This writes the same three fields the constructor reads, so a round trip keeps only
            // those. Other entity columns are left as they were.
            tenderEntity.TenderId = this.TenderId;
            tenderEntity.Code = this.Code;
            tenderEntity.DisplayOrder = this.DisplayOrder;
            // Returns the same instance it was given, after changing it in place, so callers can
            // chain the call.
            return tenderEntity;
        }
    }
}
