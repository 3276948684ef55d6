using ElveRel.Enums;
using ElveRel.Properties;

namespace ElveRel.Mappers
{
    /// <summary>
    /// Названия алгоритмов хеширования на языке интерфейса
    /// </summary>
    public static class HashAlgorithmNameMapper
    {
        /// <summary>
        /// Each algorithm's name is the resource named after its member, in the current UI culture.
        /// </summary>
        public static string GetLocalizedAlgorithmName(VeldetoHashAlgorithm algorithm)
        {
            return Resources.ResourceManager.GetString(algorithm.ToString(), Resources.Culture);
        }
    }
}
