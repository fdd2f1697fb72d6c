/*
 * Joins a list of strings into one command-line string that splits back into the same arguments
 * under the Windows/MSVC argv parsing rules. Each argument is added as-is when it needs no
 * quoting. Otherwise it is wrapped in quotes, with backslashes and quotes escaped.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace L2Updater.Updater.UtillsClasses
{
    public static class BuildArgsUtil
    {
        public static string BuildArguments(Collection<string> argumentList)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // A null or empty list yields an empty string.
            if (argumentList == null || argumentList.Count <= 0)
            {
                return string.Empty;
            }
            foreach (string argument in argumentList)
                PasteArguments.AppendArgument(ref stringBuilder, argument);

            return stringBuilder.ToString();
        }
    }

    internal static class PasteArguments
    {
        // See http://msdn.microsoft.com/library/en-us/vccelng/htm/progs_12.asp

        private const char Quote = '\"';
        private const char Backslash = '\\';

        internal static void AppendArgument(ref StringBuilder stringBuilder, string argument)
        {
            // Arguments after the first are separated by a single space.
            if (stringBuilder.Length != 0)
            {
                stringBuilder.Append(' ');
            }

            // A non-empty argument with no whitespace and no quote is added unchanged. An empty
            // argument becomes a quoted pair, so it still counts as one argument.
            if (argument.Length != 0 && ContainsNoWhitespaceOrQuotes(argument))
            {
                stringBuilder.Append(argument);
            }
            else
            {
                stringBuilder.Append(Quote);
                int idx = 0;
                while (idx < argument.Length)
                {
                    char c = argument[idx++];
                    switch (c)
                    {
                        // Counts a run of backslashes, because their meaning depends on what
                        // follows the run.
                        case Backslash:
                            int numBackSlash = 1;
                            while (idx < argument.Length && argument[idx] == Backslash)
                            {
                                idx++;
                                numBackSlash++;
                            }

                            // A run at the end is doubled so it does not escape the closing quote.
                            // For example, the argument `my dir\` becomes `"my dir\\"`.
                            if (idx == argument.Length)
                            {
                                stringBuilder.Append(Backslash, numBackSlash * 2);
                            }
                            else if (argument[idx] == Quote)
                            {
                                stringBuilder.Append(Backslash, numBackSlash * 2 + 1);
                                stringBuilder.Append(Quote);
                                idx++;
                            }
                            else
                            {
                                stringBuilder.Append(Backslash, numBackSlash);
                            }
                            break;

                        // A bare quote is escaped as a backslash followed by a quote.
                        case Quote:
                            stringBuilder.Append(Backslash);
                            stringBuilder.Append(Quote);
                            break;

                        default:
                            stringBuilder.Append(c);
                            break;
                    }
                }

                stringBuilder.Append(Quote);
            }
        }

        private static bool ContainsNoWhitespaceOrQuotes(string s)
        {
            return s.All(c => !char.IsWhiteSpace(c) && c != Quote);
        }
    }
}
