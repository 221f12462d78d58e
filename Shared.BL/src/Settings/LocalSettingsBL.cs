/*
 * Stores user preferences as strings in a local settings store: the device notification token, the
 * current language, and several sort and view-state enums. Enums are saved by the Key of the
 * IdentifierAttribute on each member, not by name or number. The setter looks that key up. The
 * getter scans the enum's members for one whose key matches the stored string. Each enum getter
 * supplies its own default, returned when no member matches.
 */
using Shared.BL.Interfaces;
using Shared.Core.Attributes;
using Shared.Core.Extensions;
using Shared.Core.Interface;
using Shared.Models.Enums;
using Shared.Models.Enums.Sort;
using System;
using System.Reflection;

namespace Shared.BL.Settings
{
    public class LocalSettingsBL : ILocalSettingsBL
    {
        #region Variables

        private readonly ILocalSettingsService _localSettingsService;

        #endregion

        #region Constructors

        public LocalSettingsBL(ILocalSettingsService localSettingsService)
        {
            _localSettingsService = localSettingsService;
        }

        #endregion

        #region Notifications

        public void SetDeviceNotificationToken(string deviceToken)
        {
            _localSettingsService.SetString(LocalSettingsKeys.DeviceNotificationToken, deviceToken);
        }

        public string GetDeviceNotificationToken()
        {
            return _localSettingsService.GetString(LocalSettingsKeys.DeviceNotificationToken);
        }

        #endregion

        #region Language

        public string GetLanguage()
        {
            return _localSettingsService.GetString(LocalSettingsKeys.CurrentLanguage);
        }

        public void SetLanguage(string language)
        {
            _localSettingsService.SetString(LocalSettingsKeys.CurrentLanguage, language);
        }

        #endregion

        #region Sorts

        /// <summary>
        /// Each Set/Get pair below shares one settings key, so a value saved by a setter is read
        /// back by its matching getter, with the default named there.
        /// </summary>
        public void SetEventDatesSort(EventDatesSort sort)
        {
            SetEnumWithIdentifier(sort, LocalSettingsKeys.EventDatesSort);
        }

        public EventDatesSort GetEventDatesSort()
        {
            return GetEnumWithIdentifier(LocalSettingsKeys.EventDatesSort, EventDatesSort.Date);
        }

        public void SetEventLocationsSort(EventLocationsSort sort)
        {
            SetEnumWithIdentifier(sort, LocalSettingsKeys.EventLocationsSort);
        }

        public EventLocationsSort GetEventLocationsSort()
        {
            return GetEnumWithIdentifier(LocalSettingsKeys.EventLocationsSort, EventLocationsSort.Name);
        }

        public void SetEventParticipantsSort(EventParticipantsSort sort)
        {
            SetEnumWithIdentifier(sort, LocalSettingsKeys.EventParticipantsSort);
        }

        public EventParticipantsSort GetEventParticipantsSort()
        {
            return GetEnumWithIdentifier(LocalSettingsKeys.EventParticipantsSort, EventParticipantsSort.LastName);
        }

        public void SetEventsSort(EventsSort sort)
        {
            SetEnumWithIdentifier(sort, LocalSettingsKeys.EventsSort);
        }

        public EventsSort GetEventsSort()
        {
            return GetEnumWithIdentifier(LocalSettingsKeys.EventsSort, EventsSort.Name);
        }

        public void SetEventEditLocalCalendarViewState(LocalCalendarViewState state)
        {
            // This setter and the getter below both use the EventEditLocalCalenderViewState key.
            // Renaming it in only one place would make stored values unreadable.
            SetEnumWithIdentifier(state, LocalSettingsKeys.EventEditLocalCalenderViewState);
        }

        public LocalCalendarViewState GetEventEditLocalCalendarViewState()
        {
            return GetEnumWithIdentifier(LocalSettingsKeys.EventEditLocalCalenderViewState, LocalCalendarViewState.Compact);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Reads the IdentifierAttribute Key of the enum member through the GetAttribute extension.
        /// A member without the attribute, or with an empty key, is not saved, and any previously
        /// stored value stays in place.
        /// </summary>
        public void SetEnumWithIdentifier(Enum item, LocalSettingsKeys key)
        {
            var identifier = item.GetAttribute<IdentifierAttribute>()?.Key;
            if (!string.IsNullOrEmpty(identifier))
            {
                _localSettingsService.SetString(key, identifier);
            }
        }

        /// <summary>
        /// Returns defaultValue at once if T is not an enum. Otherwise it reads the stored string
        /// and returns the first member, in Enum.GetValues order, whose identifier key equals it.
        /// If two members share a key, the one listed first wins.
        /// </summary>
        public T GetEnumWithIdentifier<T>(LocalSettingsKeys key, T defaultValue) where T : struct, IConvertible, IComparable, IFormattable
        {
            if (!typeof(T).GetTypeInfo().IsEnum)
            {
                return defaultValue;
            }

            var items = Enum.GetValues(typeof(T));
            // If the store yields null for an unset key, a member without an IdentifierAttribute
            // also has a null key and matches. That member is then returned instead of
            // defaultValue.
            var storedKey = _localSettingsService.GetString(key);
            foreach (var item in items)
            {
                if (storedKey == (item as Enum).GetAttribute<IdentifierAttribute>()?.Key)
                {
                    // Each item is a boxed value of T from Enum.GetValues, so this cast unboxes it
                    // to the exact member.
                    return (T)item;
                }
            }

            return defaultValue;
        }
        #endregion
    }
}
