/*
 * Asks a list of option providers in constructor order and answers from the first one that has the
 * option, so earlier providers override later ones.
 */
namespace Utility.Configuration
{
    public class CombinedOptionProvider : IOptionProvider
    {
        private IOptionProvider[] _providers;

        public CombinedOptionProvider(params IOptionProvider[] providers)
        {
            _providers = providers;
        }

        public bool IsOptionSet(string name, string alias = null)
        {
            foreach (IOptionProvider provider in _providers)
            {
                if (provider.IsOptionSet(name, alias))
                    return true;
            }

            return false;
        }

        public string GetStringOption(string name, string alias = null, string defaultValue = null)
        {
            foreach (IOptionProvider provider in _providers)
            {
                // No default is passed here, so null means this provider lacks a value and the
                // search moves on to the next one.
                string value = provider.GetStringOption(name, alias);
                if (value != null)
                    return value;
            }

            return defaultValue;
        }

        public int GetIntOption(string name, string alias = null, int defaultValue = 0)
        {
            foreach (IOptionProvider provider in _providers)
            {
                // The first provider reporting the name decides, even if its value fails to parse,
                // and later providers are then skipped.
                if (provider.IsOptionSet(name, alias))
                    return provider.GetIntOption(name, alias, defaultValue);
            }

            return defaultValue;
        }
    }
}
