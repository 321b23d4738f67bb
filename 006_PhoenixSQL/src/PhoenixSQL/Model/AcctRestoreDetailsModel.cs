/*
 * Empty model class with only a parameterless constructor; it holds no state or behavior.
 */
namespace PhoenixSQL.Model
{
    class AcctRestoreDetailsModel 
    {
        #region Constructor

        public AcctRestoreDetailsModel()
        {
        }

        #endregion
    }
}
