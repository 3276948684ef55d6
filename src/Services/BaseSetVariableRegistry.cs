/*
 * Writes one string value under a fixed key in the current user's registry hive and creates the
 * key when it is absent; subclasses share both the key path and this write method.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using ElveRel.Exceptions;

namespace ElveRel.Services
{
    public class BaseSetVariableRegistry
    {
        protected static readonly string keyPath = @"SOFTWARE\LanteVan\WelraLia HashCalc\";

        public static void SetVariableToRegistry(string valueName, CultureInfo culture, Version version)
        {
            string value = $"{culture} {version}";

            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
                {
                    if (key != null)
                    {
                        key.SetValue(valueName, value);
                    }
                    else
                    {
                        throw new CreateRegistryKeyException(keyPath);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
