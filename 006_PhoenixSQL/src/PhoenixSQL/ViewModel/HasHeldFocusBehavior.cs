/*
 * Attached WPF behavior that records whether an element has ever had focus. Turning ObserveFocus
 * on seeds HasHeldFocus from current focus and subscribes to GotFocus, which sets it true. Turning
 * it off only unsubscribes and leaves the flag as it was.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL.ViewModel
{
   public static class HasHeldFocusBehavior
   {
      public static readonly DependencyProperty ObserveFocusProperty =
          DependencyProperty.RegisterAttached("ObserveFocus", typeof(bool), typeof(HasHeldFocusBehavior), new UIPropertyMetadata(false, OnObserveFocusChanged));
      /// <summary>
      /// The field is private, so other code reaches it only through the public get and set
      /// methods, and it defaults to false.
      /// </summary>
      static readonly DependencyProperty HasHeldFocusProperty =
      DependencyProperty.RegisterAttached("HasHeldFocus", typeof(bool), typeof(HasHeldFocusBehavior), new UIPropertyMetadata(false));

      public static bool GetObserveFocus(DependencyObject obj)
      {
         return (bool)obj.GetValue(ObserveFocusProperty);
      }

      public static void SetObserveFocus(DependencyObject obj, bool value)
      {
         obj.SetValue(ObserveFocusProperty, value);
      }

      static void OnObserveFocusChanged(DependencyObject dpo, DependencyPropertyChangedEventArgs e)
      {
      UIElement element = dpo as UIElement;
         // Seeding before subscribing means an element that is already focused when observation
         // starts counts as having held focus.
         if ((bool)e.NewValue)
         {
            SetHasHeldFocus(element, element.IsFocused);
            element.GotFocus += element_GotFocus;
         }
         else
         {
            element.GotFocus -= element_GotFocus;
         }
      }

      /// <summary>
      /// GotFocus bubbles, so the flag is also set when a focused descendant's event reaches this
      /// element.
      /// </summary>
      static void element_GotFocus(object sender, RoutedEventArgs e)
      {
         UIElement element = sender as UIElement;
         SetHasHeldFocus(element, true);
      }
      public static void SetHasHeldFocus(DependencyObject element, bool value)
      {
         element.SetValue(HasHeldFocusProperty, value);
      }

      public static bool GetHasHeldFocus(DependencyObject element)
      {
         return (bool)element.GetValue(HasHeldFocusProperty);
      }

   }
}
