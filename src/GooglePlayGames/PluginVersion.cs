using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version constants. VersionInt and VersionString describe the same release and should
    /// change together.
    /// </summary>
    public  class PluginVersion
    {
        /** Integer version code. */
        public const int VersionInt = 2306;

        /** String version represenation (for logging / crash reporting). */
        public const string VersionString = "0.9.02";

        /**
         * Oldest mobile build version this plugin is compatible with.
         * (0L for no limit).
         *
         *  @hide
         */
        public const long MinGmsCoreVersionCode = 4452000L;

    }
}
