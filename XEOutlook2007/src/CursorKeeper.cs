using System;
using System.Windows.Forms;

namespace XEClasses
{
    /// <summary>Shows a cursor for the life of a using block, then restores the one before.</summary>
    public class CursorKeeper : IDisposable
    {
        private readonly Cursor previous;

        public CursorKeeper(Cursor cursor)
        {
            previous = Cursor.Current;
            Cursor.Current = cursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
