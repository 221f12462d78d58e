/*
 * Runs content-resolver queries through the application context and reads cursor columns by name.
 * Each getter looks up the column index on every call and reads the current row, so the cursor
 * must already sit on a row.
 */
using System;
using System.Text;

using Android.Database;
using Android.Net;

using Application = Android.App.Application;
using Uri = Android.Net.Uri;

namespace Android.Core.Extensions
{
    public static class CursorExtensions
    {
        #region Functions

        public static ICursor CreateCursor(Uri uri, string[] projection, string selection = null, string sortOrder = null)
        {
            return Application.Context.ContentResolver.Query(uri, projection, selection, null, sortOrder);
        }

        public static string GetString(this ICursor cursor, string column)
        {
            return cursor.GetString(cursor.GetColumnIndex(column));
        }

        public static int GetInt(this ICursor cursor, string column)
        {
            return cursor.GetInt(cursor.GetColumnIndex(column));
        }

        public static long GetLong(this ICursor cursor, string column)
        {
            return cursor.GetLong(cursor.GetColumnIndex(column));
        }

        public static bool GetBoolean(this ICursor cursor, string column)
        {
            // Booleans are stored as integers; any nonzero value reads as true and zero reads as
            // false.
            return cursor.GetInt(cursor.GetColumnIndex(column)) != 0;
        }

        #endregion
    }
}
