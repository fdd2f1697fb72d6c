/*
 * Abstract base for the per-language tables. A subclass fills the protected _texts dictionary and
 * L looks keys up in it. The static helpers convert between the two-letter keys ru, en, es and kr
 * and the Languages enum, and fall back to English for anything they do not recognise.
 */
using System.Collections.Generic;
using Updater.Models;

namespace Updater.ViewModels
{
    public abstract class BaseLang
    {
        #region Константы - для синхронизации локализационных файлов
        public const string ru = "ru";
        public const string en = "en";
        public const string es = "es";
        public const string kr = "kr";

        protected Dictionary<string, string> _texts { get; set; }
        private const string _error = "No translate";



        #endregion
        /// <summary>
        /// Exact, case-sensitive lookup. A missing key yields "No translate:" plus the key, e.g.
        /// L("Foo") returns "No translate:Foo", so a gap shows up on screen instead of throwing.
        /// </summary>
        public string L(string key)
        {
            if (_texts.ContainsKey(key))
            {
                return _texts[key];
            }
            return "No translate:" + key;
        }

        /// <summary>
        /// Any other string, including "EN" or null, maps to Languages.En.
        /// </summary>
        public static Languages ToLanguages(string key)
        {
            if (key == en)
            {
                return Languages.En;
            }
            else if (key == ru)
            {
                return Languages.Ru;
            }
            else if (key == es)
            {
                return Languages.Es;
            }
            else if (key == kr)
            {
                return Languages.Kr;
            }
            else return Languages.En;
        }
        public static string ToKey(Languages lang)
        {
            switch (lang)
            {
                case Languages.En:
                    return en;
                case Languages.Ru:
                    return ru;
                case Languages.Es:
                    return es;
                case Languages.Kr:
                    return kr;
                default:
                    return en;
            }
        }
    }
}
