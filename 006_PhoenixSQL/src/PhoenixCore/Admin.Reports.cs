using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Admin
    {
        /// <summary>
        /// Works out the MPG of the transactions chosen by the two flags: (true, false) those not
        /// calculated yet, (true, true) all of them, (false, false) those dated from dtStartDate to
        /// dtEndDate. Returns 101 when it is done.
        /// </summary>
        public int CalculateMPG(bool bCalculateOption, bool bAll, DateTime dtStartDate, DateTime dtEndDate)
        {
            SqlParameter pReturn = new SqlParameter("@iReturn", SqlDbType.Int) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_MPGCalculation",
                new SqlParameter("@bCalculateOption", bCalculateOption ? 1L : 0L),
                new SqlParameter("@bAll", bAll ? 1L : 0L),
                new SqlParameter("@dStartDate", dtStartDate),
                new SqlParameter("@dEndDate", dtEndDate),
                pReturn);
            return Convert.ToInt32(pReturn.Value);
        }

        /// <summary>
        /// The runs of the MPG calculation: table 0 with Date and Status, latest first.
        /// </summary>
        public DataSet GetMPGCalcStatus()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetMPGCalcStatus");
        }

        /// <summary>
        /// Clears the runs of the MPG calculation; returns how many it cleared.
        /// </summary>
        public int DeleteMPGStatus()
        {
            SqlParameter pReturn = new SqlParameter("@ReturnValue", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteMPGStatus", pReturn);
            return Convert.ToInt32(pReturn.Value);
        }
    }
}
