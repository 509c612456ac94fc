/*
 * Reads options from a raw argument array: a name or alias matches a whole token ignoring case,
 * and the option's value is the token right after it. Integer lookups reuse the string lookups and
 * fall back to the default when the value is missing or not a valid int. Positional lookups index
 * the array directly.
 */
namespace Utility.Configuration
{
    public class CommandLineOptionProvider : IOptionProvider
    {
        public CommandLineOptionProvider(string[] args)
        {
            Arguments = args;
        }

        public bool IsOptionSet(string name, string alias = null)
        {
            for (var i = 0; i < Arguments.Length; ++i)
            {
                // Tokens are compared whole, so the name must include any prefix such as a dash; a
                // null alias matches no non-null token.
                if (string.Compare(Arguments[i], name, true) == 0 || string.Compare(Arguments[i], alias, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public string GetStringOption(string name, string alias = null, string defaultValue = null)
        {
            for (var i = 0; i < Arguments.Length; ++i)
            {
                if (string.Compare(Arguments[i], name, true) == 0 || string.Compare(Arguments[i], alias, true) == 0)
                {
                    // A match in the last position has no value, so the scan continues; for args
                    // {"-p"} this returns the default even though IsOptionSet is true.
                    if (Arguments.Length > i + 1)
                    {
                        return Arguments[i + 1];
                    }
                }
            }

            return defaultValue;
        }

        public int GetIntOption(string name, string alias = null, int defaultValue = 0)
        {
            string val = GetStringOption(name, alias);
            if (val == null)
            {
                return defaultValue;
            }

            int n = defaultValue;
            if (!int.TryParse(val, out n))
            {
                return defaultValue;
            }

            return n;
        }

        public string GetStringOption(int index, string defaultValue = null)
        {
            if (Arguments.Length > index)
            {
                return Arguments[index];
            }

            return defaultValue;
        }

        public int GetIntOption(int index, int defaultValue = 0)
        {
            string val = GetStringOption(index);
            if (val == null)
            {
                return defaultValue;
            }

            int n = defaultValue;
            if (!int.TryParse(val, out n))
            {
                return defaultValue;
            }

            return n;
        }

        public string[] Arguments
        {
            get;
            private set;
        }
    }
}
