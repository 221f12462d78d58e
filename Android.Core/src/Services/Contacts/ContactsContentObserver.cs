/*
 * Clears the contacts cache whenever the observed contacts content changes. The one-argument
 * OnChange forwards to the two-argument form with a null uri, so both callback forms end in a
 * reset; the uri is never read.
 */
using System;

using Android.Database;
using Android.Net;
using Android.OS;

using Platform.ICore.Services.Contacts.Caching;

using Uri = Android.Net.Uri;

namespace Android.Core.Services.Contacts
{
    public class ContactsContentObserver : ContentObserver
    {
        readonly IContactsCacheService _contactsCacheService;

        /// <summary>
        /// Runtime binding constructor for an existing Java peer; it sets no cache service.
        /// </summary>
        public ContactsContentObserver(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ContactsContentObserver(Handler handler, IContactsCacheService contactsCacheService)
            : base(handler)
        {
            _contactsCacheService = contactsCacheService;
        }

        public override void OnChange(bool selfChange, Uri uri)
        {
            _contactsCacheService.Reset();
        }

        public override void OnChange(bool selfChange)
        {
            OnChange(selfChange, null);
        }
    }
}
