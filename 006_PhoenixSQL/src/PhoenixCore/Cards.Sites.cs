using System.Data;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: whether the system uses 150 products (the Pricing tab and the reprice screen).
    /// </summary>
    public partial class Cards
    {
        /// <summary>
        /// Table 0, first cell: the system setting Prod150 (True when 150 products are used).
        /// </summary>
        public DataSet ProductEnabled()
        {
            return SitesDb.Dataset("stp_ProductEnabled");
        }
    }
}
