namespace VelraTec.Activities.Support.DTO.Eft.CardConnect.Request
{
    #region Using Directives

    using Newtonsoft.Json;

    #endregion

    /// <summary>
    /// Line Item class
    /// </summary>
    public class LineItemRecord
    {
        /// <summary>
        /// Gets or sets the order line number.
        /// </summary>
        /// <value>The order line number.</value>
        [JsonProperty("lineno")]
        public string OrderLineNumber { get; set; }

        /// <summary>
        /// Gets or sets the material number.
        /// </summary>
        /// <value>The material number.</value>
        [JsonProperty("material")]
        public string MaterialNumber { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the upc.
        /// </summary>
        /// <value>The upc.</value>
        [JsonProperty("upc")]
        public string Upc { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        /// <value>The unit of measure.</value>
        [JsonProperty("uom")]
        public string UnitOfMeasure { get; set; }

        /// <summary>
        /// Gets or sets the unit cost.
        /// </summary>
        /// <value>The unit cost.</value>
        [JsonProperty("unitcost")]
        public string UnitCost { get; set; }

        /// <summary>
        /// Gets or sets the net amount.
        /// </summary>
        /// <value>The net amount.</value>
        [JsonProperty("netamnt")]
        public string NetAmount { get; set; }

        /// <summary>
        /// Gets or sets the tax amount.
        /// </summary>
        /// <value>The tax amount.</value>
        [JsonProperty("taxamnt")]
        public string TaxAmount { get; set; }

        /// <summary>
        /// Gets or sets the discount amount.
        /// </summary>
        /// <value>The discount amount.</value>
        [JsonProperty("discamnt")]
        public string DiscountAmount { get; set; }
    }
}
