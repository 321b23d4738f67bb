using System.Data;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Administration: system setup, zones, scheduler events, audit trail and the licence screen's
    /// lists. Each method runs one stored procedure.
    /// </summary>
    public partial class Admin
    {
        /// <summary>
        /// The security questions offered on the licence activation screen: table 0 holds ID and
        /// Question, in ID order.
        /// </summary>
        public DataSet GetSecurityQuestions()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSecurityQuestions");
        }
    }
}
