/*
 * Binds each entity type to its table and key column through the shared Repository base; the
 * interfaces are what activities bind to. Configuration and RestaurantItem keys come from the
 * caller, and all others are read back after insert. ItemRepository also writes the restaurant row
 * of each new item.
 */
using VelraTec.Data.RMS.Models;

namespace VelraTec.Data.RMS.Repositories
{
    public interface ICustomButtonsRepository : IRepository<CustomButtonEntity> { }

    public interface IItemRepository : IRepository<ItemEntity> { }

    public interface IConfigurationRepository : IRepository<ConfigurationEntity> { }

    public interface ITenderEntryRepository : IRepository<TenderEntryEntity> { }

    public interface ITransactionRepository : IRepository<TransactionEntity> { }

    public interface ICayanPayPaymentRepository : IRepository<VelraTecPaymentEntity> { }

    // Declared by the payment adjustment, whose adjusting steps would use them.
    public interface IBatchRepository { }

    public interface IDailySalesRepository { }

    public interface ITenderTotalsRepository { }

    public interface ITransactionEntryRepository { }

    public interface ICayanPayPaymentAdjustmentRepository { }

    public class CustomButtonsRepository : Repository<CustomButtonEntity>, ICustomButtonsRepository
    {
        public CustomButtonsRepository() : base("CustomButtons", "ID") { }
    }

    public class ConfigurationRepository : Repository<ConfigurationEntity>, IConfigurationRepository
    {
        /// <summary>
        /// The caller sets Key; with keyGenerated false, the insert writes it instead of reading a
        /// key back.
        /// </summary>
        public ConfigurationRepository() : base("Configuration", "Key", keyGenerated: false) { }
    }

    public class TenderEntryRepository : Repository<TenderEntryEntity>, ITenderEntryRepository
    {
        public TenderEntryRepository() : base("TenderEntry", "ID") { }
    }

    public class TransactionRepository : Repository<TransactionEntity>, ITransactionRepository
    {
        public TransactionRepository() : base("Transaction", "ID") { }
    }

    public class CayanPayPaymentRepository : Repository<VelraTecPaymentEntity>, ICayanPayPaymentRepository
    {
        public CayanPayPaymentRepository() : base("VelraTecPayment", "ID") { }
    }

    /// <summary>
    /// Items come new with their RestaurantItem, which is saved as its own row with the item's ID.
    /// </summary>
    public class ItemRepository : Repository<ItemEntity>, IItemRepository
    {
        /// <summary>
        /// Its Insert is called directly from Insert below, so restaurant rows are never tracked by
        /// the context on their own.
        /// </summary>
        private readonly ITableMap restaurantItems = new RestaurantItemRepository();

        public ItemRepository() : base("Item", "ID") { }

        /// <summary>
        /// Create items here rather than with new: Insert dereferences RestaurantItem, which a bare
        /// ItemEntity leaves null.
        /// </summary>
        public override ItemEntity GenerateNew()
        {
            return new ItemEntity { RestaurantItem = new RestaurantItemEntity() };
        }

        protected override void Insert(ItemEntity entity)
        {
            base.Insert(entity);
            // Runs after the base insert, which has just read back the item's generated ID; the
            // restaurant row is keyed by that ID.
            entity.RestaurantItem.ItemID = entity.ID;
            restaurantItems.Insert(entity.RestaurantItem);
        }

        private class RestaurantItemRepository : Repository<RestaurantItemEntity>
        {
            public RestaurantItemRepository() : base("RestaurantItem", "ItemID", keyGenerated: false) { }
        }
    }
}
