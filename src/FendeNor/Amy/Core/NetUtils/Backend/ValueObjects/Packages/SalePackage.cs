namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    /// <summary>
    /// A pack on sale: Amount of ItemType for Price diamonds.
    /// </summary>
    public class SalePackage
    {
        public SaleItemType ItemType;
        public int Amount;
        public int Price;
    }
}
