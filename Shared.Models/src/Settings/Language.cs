/*
 * Holds a language's TwoLetter code and its Name, with no JSON mapping.
 */
namespace Shared.Models.Settings
{
    public class Language
    {
        public string TwoLetter { get; set; }

        public string Name { get; set; }
    }
}
