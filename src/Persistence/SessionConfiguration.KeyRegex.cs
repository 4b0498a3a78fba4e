/*
 * KeyReplaceRegex finds characters other than letters, digits, underscore or hyphen; KeyRegex
 * accepts strings, even empty ones, made only of those.
 */
using System.Text.RegularExpressions;

namespace dalrimex.Programme.Core.Persistence;

public abstract partial class SessionConfiguration
{

    [GeneratedRegex("[^a-zA-Z0-9_\\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();


    [GeneratedRegex("^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();


}
