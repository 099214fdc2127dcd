using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace TormeTo.Code52.i18n
{
    public static class CultureHelper
    {
        /// <summary>
        /// Built once when the type loads. It holds the names of specific installed cultures, such
        /// as "en-GB".
        /// </summary>
        private static readonly IList<string> _cultures = CultureInfo
            .GetCultures(CultureTypes.SpecificCultures | CultureTypes.InstalledWin32Cultures)
            .Select(s => s.Name)
            .ToList();

        /// <summary>
        /// Shared across request threads and keyed by the name as requested.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _getImplementedCultureCache = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Retrieves the implemented culture for the specified name。
        /// </summary>

        /// <param name="name">The culture name</param>

        /// <returns>The full-name of the corresponding implemented culture.</returns>
        public static string GetImplementedCulture(string name)
        {
            // A null or empty name falls back to the default culture.
            if (string.IsNullOrEmpty(name))
                return GetDefaultCulture();

            // Cache for better performance.
            if (_getImplementedCultureCache.ContainsKey(name))
                return _getImplementedCultureCache[name];

            // Exact match
            if (_cultures.Any(c => c.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
                return CacheCulture(name, name);

            // For example, "de-XX" gives "de".
            var neutralCulture = GetNeutralCulture(name);

            // Load from .NET first。For example, Queries for matching specific cultures
            foreach (var c in _cultures)
            {
                // Takes the first installed culture in list order whose name begins with the
                // two-letter prefix.
                if (c.StartsWith(neutralCulture))
                    return CacheCulture(name, c);
            }

            // No installed culture shares the prefix.
            return CacheCulture(name, GetDefaultCulture());
        }

        /// <summary>
        /// Only names found in the installed list are cached. Other names are resolved again on
        /// every call.
        /// </summary>
        private static string CacheCulture(string originalName, string implementedName)
        {
            if (_cultures.Contains(originalName))
                _getImplementedCultureCache.AddOrUpdate(originalName, implementedName, (_, __) => implementedName);
            return implementedName;
        }

        /// <summary>
        /// Retrieves the default culture。
        /// </summary>

        /// <returns> default culture full name。</returns>
        public static string GetDefaultCulture()
        {
            return "en-GB";
        }

        /// <summary>
        /// Gets the current culture.
        /// </summary>
        /// <returns>The full name of the current culture.</returns>
        public static string GetCurrentCulture()
        {
            return Thread.CurrentThread.CurrentCulture.Name;
        }

        /// <summary>
        /// Gets current neutral culture. 
        /// </summary>
        /// <returns>The short name of the current neutral culture. For example. returns "en" as the current culture is "en-US".</returns>
        public static string GetCurrentNeutralCulture()
        {
            return GetNeutralCulture(Thread.CurrentThread.CurrentCulture.Name);
        }

        /// <summary>
        /// Gets the specified culture name.
        /// </summary>
        /// <param name="name">the culture name</param>
        /// <returns>The short name of the culture.</returns>
        public static string GetNeutralCulture(string name)
        {
            // name must not be null. "en" stays "en", and "en-US" becomes "en".
            if (name.Length <= 2)
                return name;

            return name.Substring(0, 2);
        }
    }
}
