using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL
{
/// <summary>
/// Interaction logic for Loading.xaml
/// </summary>
public partial class Loading : Window
{

/// <summary>
/// InitializeComponent loads Loading.xaml, a small "Please wait..." window.
/// </summary>
public Loading()
{
this.InitializeComponent();
}
}
}
