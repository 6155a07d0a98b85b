/*
 * Retranslates Windows Forms controls. ProbeControl walks a control tree and records each control
 * whose text is a dollar-prefixed key. As a registered observer of the language manager, the probe
 * rewrites those controls' texts from the new language on each change. Probing must happen while
 * the texts still hold their $ keys, before a language is applied to them.
 */
namespace BELRATIA.Language
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BELRATIA.Observers;

    public class CProbe : ILanguageObserver
    {
        struct SComponent
        {
            public String Key;
            public Control Control;

            public SComponent(String Key, Control Control)
            {
                this.Key = Key;
                this.Control = Control;
            }
        }

        private CProbe()
        {
            this.Components = new List<SComponent>();
        }

        public CProbe(CLanguageManager LanguageManager)
            : this()
        {
            LanguageManager.RegisterObserver(this);
        }

        public void ProbeControl(Control Control)
        {
            // Example: the text "$ Save " gives the key Save. A lone "$" is skipped, and probing
            // the same control twice records it twice.
            if (Control.Text.Length > 1 && Control.Text.StartsWith("$"))
            {
                String Key = Control.Text.Substring(1).Trim();

                if (Key != "")
                {
                    this.Components.Add(new SComponent(Key, Control));
                }
            }

            foreach (Control ChildControl in Control.Controls)
            {
                this.ProbeControl(ChildControl);
            }
        }

        public void OnLanguageChange(CLanguage OldLanguage, CLanguage NewLanguage)
        {
            // A change to the language already applied does nothing, so controls probed after that
            // language was set keep their key texts until a different language arrives.
            if (this._CurrentLanguage != NewLanguage)
            {
                foreach (SComponent Component in this.Components)
                {
                    // With no language, the $key text is restored, which leaves the controls ready
                    // to be probed again.
                    String Text = NewLanguage != null ? NewLanguage[Component.Key] : '$' + Component.Key;

                    if (Component.Control != null)
                    {
                        Component.Control.Text = Text;
                    }
                }

                this._CurrentLanguage = NewLanguage;
            }
        }

        public bool Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
            }
        }

        public CLanguage CurrentLanguage
        {
            get
            {
                return this._CurrentLanguage;
            }
        }

        private List<SComponent> Components;
        private bool _Enabled = true;
        private CLanguage _CurrentLanguage;
    }
}
