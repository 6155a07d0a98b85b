namespace BELRATIA.Language
{
    using BELRATIA.Observers;

    /// <summary>
    /// Told by CLanguageManager when the current language changes; either side may be null.
    /// </summary>
    public interface ILanguageObserver : IObserver
    {
        void OnLanguageChange(CLanguage OldLanguage, CLanguage NewLanguage);
    }
}
