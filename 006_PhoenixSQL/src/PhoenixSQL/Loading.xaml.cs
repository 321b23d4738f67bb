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
/// InitializeComponent loads Loading.xaml, which holds only an empty Grid.
/// </summary>
public Loading()
{
this.InitializeComponent();
}
}
}
