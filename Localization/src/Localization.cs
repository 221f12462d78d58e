/*
 * Gives every Localization object access to one shared Strings instance.
 */
namespace Localization
{
    public class Localization
    {
        /// <summary>
        /// Static and readonly, so all instances return this same object.
        /// </summary>
        private static readonly Strings LocalizedStringsResources = new Strings();

        public Strings Strings => LocalizedStringsResources;
    }
}
