/*
 * Holds a language's display name and its code as two settable strings.
 */
namespace TextTranslator
{
    public class GoogleLanguage
    {
        #region Properties

        public string Name { get; set; }
        public string Code { get; set; }

        #endregion
    }
}
