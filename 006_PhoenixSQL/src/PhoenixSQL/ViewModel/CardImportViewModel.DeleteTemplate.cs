/*
 * Resets the card import model's template file state by clearing its file name and turning off its
 * template, delete and file path flags.
 */
using System.Windows;
using PhoenixSQL.Model;
using System.IO;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Controls;
using DataBaseLayer;
using System.Runtime.Remoting.Messaging;
using System.ServiceProcess;
using PhoenixSQLCodes;
using System.Timers;
using PhoenixDAL;
using WpfPageTransitions;
using System.Windows.Media.Animation;
namespace PhoenixSQL.ViewModel
{
    partial class CardImportViewModel : INotifyPropertyChanged
    {
        #region public Property
        /// <summary>
        /// Must be assigned before DeleteTemplateFile runs, because that method reads this property
        /// without a null check.
        /// </summary>
        public CardImportModel CardImportModel { get; set; }

        #endregion

        #region Delete Template File
        private void DeleteTemplateFile()
        {
            // The name is set to an empty string rather than null.
            CardImportModel.TempFileName = string.Empty;
            CardImportModel.ISTempFileName = false;
            CardImportModel.ISDeleteTempFileName = false;
            CardImportModel.ISFilePathName = false;
        }
        #endregion

    }
}
