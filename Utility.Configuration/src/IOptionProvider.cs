/*
 * Contract for looking up a named option, optionally under a second alias name, with a fallback
 * default.
 */
namespace Utility.Configuration
{
    public interface IOptionProvider
    {
        bool IsOptionSet(string name, string alias = null);

        string GetStringOption(string name, string alias = null, string defaultValue = null);

        int GetIntOption(string name, string alias = null, int defaultValue = 0);
    }
}
