namespace solneVik.Permissions
{
    /// <summary>
    /// Versioning logic for distinguishing the previous system from the current one.
    /// </summary>
    public static class Versioning
    {
        /// <summary>
        /// The version that indicates the original system.
        /// </summary>
        const string LegacyVersion = "2.0.0";

        /// <summary>
        /// Checks whether the given version identifies the current system, i.e. it is not exactly the legacy version string.
        /// </summary>
        /// <param name="version">
        /// The version of the client.
        /// </param>
        public static bool IsMyKey4Version(string version)
        {
            // The comparison is exact and ordinal, so null, empty, "2.0" or "2.0.0 " with padding
            // all count as the current system; only the exact legacy string returns false.
            return version != LegacyVersion;
        }
    }
}
