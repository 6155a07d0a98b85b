/*
 * Tracks the current language and tells every registered ILanguageObserver the old and new value
 * whenever it changes to a different instance. ChangeLanguage is simply another way to set
 * CurrentLanguage.
 */
namespace BELRATIA.Language
{
    using BELRATIA.Observers;

    public class CLanguageManager : CObservable<ILanguageObserver>
    {
        public CLanguageManager()
        {
        }

        public void ChangeLanguage(CLanguage Language)
        {
            this.CurrentLanguage = Language;
        }

        public void NotifyObserversOnLanguageChange(CLanguage OldLanguage, CLanguage NewLanguage)
        {
            foreach (ILanguageObserver Observer in this)
            {
                Observer.OnLanguageChange(OldLanguage, NewLanguage);
            }
        }

        public CLanguage CurrentLanguage
        {
            get
            {
                return this._CurrentLanguage;
            }
            set
            {
                CLanguage OldValue = this._CurrentLanguage;
                CLanguage NewValue = value;

                // CLanguage defines no == operator, so this compares references. Assigning the
                // same instance again, or null when already null, sends no notification.
                if (OldValue != NewValue)
                {
                    this._CurrentLanguage = NewValue;

                    this.NotifyObserversOnLanguageChange(OldValue, NewValue);
                }
            }
        }

        private CLanguage _CurrentLanguage;
    }
}
