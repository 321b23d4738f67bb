using System;
using System.Reflection;
using System.Windows;

namespace PhoenixSQL
{
    public partial class TanksInfoPage
    {
        private void NamedElement_Initialized(object sender, EventArgs e)
        {
            PageFields.Join(this, sender);
        }
    }

    public partial class siteUtilitesPageInfo
    {
        private void NamedElement_Initialized(object sender, EventArgs e)
        {
            PageFields.Join(this, sender);
        }
    }

    /// <summary>
    /// TanksInfoPage and siteUtilitesPageInfo declare the fields of their named elements in their
    /// code-behind themselves (a copy of what the XAML compiler would generate). Their XAML
    /// therefore names each element in its Tag instead of x:Name, and this joins the element to
    /// the field of that name when the element is initialised during InitializeComponent.
    /// </summary>
    internal static class PageFields
    {
        internal static void Join(object page, object element)
        {
            string sName = (string)((FrameworkElement)element).Tag;
            FieldInfo field = page.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            field.SetValue(page, element);
        }
    }
}
