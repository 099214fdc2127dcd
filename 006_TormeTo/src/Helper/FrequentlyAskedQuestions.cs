/*
 * Supplies the two texts of the frequently asked questions page, a title and a search prompt. Each
 * is read from the Language class in Language.Resources on every access.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class FrequentlyAskedQuestions
    {

        public static string FrequentlyAskedQuestions_FrequentlyAskedQuestions
        {
            get { return Language.Resources.Language.Title_FrequentlyAskedQuestions; }
        }

        public static string FrequentlyAskedQuestions_TypeKeywordToSearch
        {
            get { return Language.Resources.Language.Message_TypeKeywordToSearch; }
        }


    }
}
