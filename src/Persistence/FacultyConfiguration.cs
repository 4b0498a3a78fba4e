/*
 * Generated regexes sharing one character set: one finds characters to replace, the other checks a
 * whole key.
 */
using System.Text.RegularExpressions;

namespace dalrimex.Programme.Core.Persistence;

public abstract partial class FacultyConfiguration
{
    /// <summary>
    /// Matches each single character outside ASCII letters, digits, underscore and hyphen.
    /// </summary>
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();

    /// <summary>
    /// Anchored with a star, so the empty string also matches.
    /// </summary>
    [GeneratedRegex(@"^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();
}
