// Stand-in for the WpfPageTransitions library (PageTransition control), which no package registry
// serves: only the member the application uses. The page given to ShowPage becomes the control's
// content, so it is a logical child of the PageTransition that the pages find by walking up to the
// first UserControl, and it fades in.
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WpfPageTransitions
{
    public class PageTransition : UserControl
    {
        public void ShowPage(UserControl newPage)
        {
            Content = newPage;
            newPage.BeginAnimation(OpacityProperty, new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(300)));
        }
    }
}
