/*
 * Declares part of a WPF user control that holds two fields: a Guid shared across every instance,
 * and an XML node kept by each instance.
 */
using System;
using System.Diagnostics.Contracts;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Resources;
using System.Xaml;
using System.Xml;
using MsgBox = System.Windows.MessageBox;

namespace PhoenixSQL
{
    public partial class AccessoriesModule : System.Windows.Controls.UserControl
    {
        #region variables

        /// <summary>
        /// Static, so all instances of the control read and write this one value.
        /// </summary>
        static Guid cuid;

        #region XmlNodes

        /// <summary>
        /// This is an instance field, so it is null until it is assigned.
        /// </summary>
        XmlNode xmlConnectionStringNode;

        #endregion
        #endregion
    }
}
