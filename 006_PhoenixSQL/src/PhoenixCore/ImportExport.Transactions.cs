using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Export layouts: the default ones the export writers know and the custom ones the Custom
    /// Export window defines (a name, a format and the transaction columns in order).
    /// </summary>
    public partial class ImportExport
    {
        /// <summary>
        /// Every export layout: ID, FileName and FileType ("Default" or "Custom"), by ID.
        /// </summary>
        public DataTable getCustomExportInfo()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetCustomExportInfo").Tables[0];
        }

        /// <summary>
        /// The columns of a layout in their order: Format (the layout's format: CSV, EXCEL, TEXT
        /// or XML) and Name (the export column).
        /// </summary>
        public DataTable getColumnNameBind(string sExportTypeId)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetExportColumnNames",
                new SqlParameter("@iExportTypeId", Convert.ToInt32(sExportTypeId))).Tables[0];
        }

        /// <summary>
        /// The transaction columns a custom layout can hold: Name and DataType.
        /// </summary>
        public DataTable getExportColumns()
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetExportColumns").Tables[0];
        }

        /// <summary>
        /// Adds a custom layout: its name, format, delimiter, decimal places, whether the column
        /// names are printed as the first line, and its columns ("|"-separated, in order; each
        /// column as Name~PrintName~Width~Precision). Returns the layout's ID, or "-1" when a
        /// layout of that name exists.
        /// </summary>
        public string SaveCustomExport(string sFileName, string sFormat, string sDelimiter, string sDecimalCount, bool bPrintName, string sColumns, string sUserName)
        {
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 20) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveCustomExport",
                new SqlParameter("@vFileName", sFileName),
                new SqlParameter("@vFormat", sFormat),
                new SqlParameter("@vDelimiter", (object)sDelimiter ?? DBNull.Value),
                new SqlParameter("@vDecimalCount", (object)sDecimalCount ?? DBNull.Value),
                new SqlParameter("@bPrintName", bPrintName),
                new SqlParameter("@vColumns", sColumns),
                new SqlParameter("@vUserName", sUserName),
                pResult);
            return pResult.Value.ToString();
        }
    }
}
