/*
 * Generated regexes for keys made only of ASCII letters, digits, underscore and hyphen.
 */
using System.Text.RegularExpressions;

namespace dalrimex.Programme.Core.Persistence;

public abstract partial class PresentationConfiguration
{
    /// <summary>
    /// Matches each single character outside that allowed set.
    /// </summary>
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();

    /// <summary>
    /// Anchored whole-string check; the empty string also matches because of the star.
    /// </summary>
    [GeneratedRegex("^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();
}
