using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace PhoenixSQL
{
    /// <summary>
    /// Shows the given cursor over the whole application until disposed (a using block). Overrides
    /// nest: disposing one brings back the cursor of the override around it, and the last one
    /// removes the override.
    /// </summary>
    public class StackedCursorOverride : IDisposable
    {
        private static readonly Stack<Cursor> cursors = new Stack<Cursor>();

        public StackedCursorOverride(Cursor cursor)
        {
            cursors.Push(cursor);
            Mouse.OverrideCursor = cursor;
        }

        public void Dispose()
        {
            cursors.Pop();
            Mouse.OverrideCursor = cursors.Count > 0 ? cursors.Peek() : null;
        }
    }
}
