using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using Microsoft.Win32;


using System.Web.Services.Protocols;
using System.Data.Odbc;
using System.Security.Cryptography;

using System.Diagnostics;
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace PhoenixSQL
{
	/// <summary>
	/// Interaction logic for AccessoriesModule.xaml
	/// </summary>
	public partial class AccessoriesModule : UserControl, System.Windows.Markup.IStyleConnector
	{
		#region "Initialize Component"

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1162:
					System.Windows.EventSetter e = new System.Windows.EventSetter();
					e.Event = System.Windows.UIElement.PreviewMouseLeftButtonDownEvent;
					e.Handler = new System.Windows.Input.MouseButtonEventHandler(DoCheckRow);
					((System.Windows.Style)(target)).Setters.Add(e);
					break;

				case 1166:
					e = new System.Windows.EventSetter();
					e.Event = System.Windows.UIElement.PreviewMouseLeftButtonDownEvent;
					e.Handler = new System.Windows.Input.MouseButtonEventHandler(DoCheckRowPriceZone);
					((System.Windows.Style)(target)).Setters.Add(e);
					break;
			}
		}
		#endregion
	}
}
