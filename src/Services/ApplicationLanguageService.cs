/*
 * Picks the default interface culture once, when the type is initialized: ru-RU when the current
 * UI culture name starts with "ru-" (ru-KZ, for example) and en-US for every other culture.
 */
using System;
using System.Globalization;
using System.Windows;

namespace ElveRel.Services
{
    /// <summary>
    /// Сервис получения языка приложения по умолчанию
    /// </summary>
    public class ApplicationLanguageService : BaseSetVariableRegistry
    {
        private static readonly CultureInfo ruCulture = new CultureInfo("ru-RU");
        private static readonly CultureInfo enCulture = new CultureInfo("en-US");
        public static CultureInfo DefaultCulture { get; } = CultureInfo.CurrentUICulture.Name.StartsWith("ru-") ? ruCulture : enCulture;
    }
}
