namespace VelraTec.Activities.Configuration
{
    using System.ComponentModel;
    using VelraTec.Activities.Support;
    using VelraTec.Activities.Support.DTO.Configuration;
    using VelraTec.Data.RMS;
    using VelraTec.Data.RMS.Repositories;

    /// <summary>
    ///     An activity to create a new tip item.
    /// </summary>
    public class CreateTipItemActivity : IVoidActivity
    {
        #region Flow Control

        /// <summary>
        ///     Executes the activity, creating a new tip item.
        /// </summary>
        public void Execute()
        {

            // create a new tip item and save it
            var tipItem = ItemRepository.GenerateNew();
            // Every run adds another item with this same description and receipt text. Nothing
            // here looks for an existing one.
            tipItem.Description = "VelraTecTipItem";
            tipItem.ReceiptText = "VelraTecTipItem";
            tipItem.IsPrinted = true;
            // The tip is neither a tax item nor taxable, so it adds no tax to the sale.
            tipItem.IsTax = false;
            tipItem.IsTaxable = false;
            tipItem.TaxGroupPeg = 4;
            tipItem.TaxGroupPeg2 = 4;
            tipItem.TaxGroupPeg3 = 4;
            tipItem.TaxGroupPeg4 = 0;
            tipItem.TaxGroupPeg5 = 0;
            // RestaurantItem is used directly, so GenerateNew must return the item with it already
            // present.
            tipItem.RestaurantItem.ButtonColor = 1;
            tipItem.RestaurantItem.UseWeight = false;

            ItemRepository.Add(tipItem);

            // we're not in a transaction so save right-away
            LordeNixContextProvider.Instance.CommitChanges();
        }
        #endregion

        #region Properties and Indexers
        /// <summary>
        /// Sets item repository
        /// </summary>
        [Bind(bindToType: typeof(IItemRepository), bindForDesignerType: typeof(IItemRepository))]
        public IItemRepository ItemRepository { get; set; }
        #endregion
    }
}
