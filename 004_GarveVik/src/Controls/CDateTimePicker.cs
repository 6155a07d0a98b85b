using System;
using System.Windows.Forms;

namespace GarveVik.Controls
{
    /// <summary>
    /// A date picker that reports the Enter key through OnEnterPressed, so a form can move on to
    /// its next field. Value takes any date: one outside the picker's range (such as the
    /// designer's new DateTime(0)) is shown as the nearest date the picker holds.
    /// </summary>
    internal class CDateTimePicker : UserControl
    {
        private DateTimePicker Picker;

        public event EventHandler OnEnterPressed;

        public CDateTimePicker()
        {
            this.InitializeComponent();
        }

        private void Picker_KeyDown(object Sender, KeyEventArgs EventArgument)
        {
            try
            {
                OnPickerKeyDown(EventArgument);
            }
            catch (Exception ExceptionObject)
            {
                BELRATIA.Common.CMessage.Instance.DisplayException(ExceptionObject);
            }
        }

        void OnPickerKeyDown(KeyEventArgs EventArgument)
        {
            switch (EventArgument.KeyCode)
            {
                case Keys.Return:
                    EventArgument.SuppressKeyPress = true;
                    EventArgument.Handled = true;

                    if (OnEnterPressed != null)
                        OnEnterPressed(this, EventArgs.Empty);

                    break;
            }
        }

        protected override void OnGotFocus(EventArgs EventArgument)
        {
            base.OnGotFocus(EventArgument);

            // The control itself takes no input, its picker does.
            Picker.Focus();
        }

        private void InitializeComponent()
        {
            this.Picker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // Picker
            // 
            this.Picker.CustomFormat = "yyyy-MM-dd";
            this.Picker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Picker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Picker.Location = new System.Drawing.Point(0, 0);
            this.Picker.Name = "Picker";
            this.Picker.Size = new System.Drawing.Size(150, 20);
            this.Picker.TabIndex = 0;
            this.Picker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Picker_KeyDown);
            // 
            // CDateTimePicker
            // 
            this.Controls.Add(this.Picker);
            this.Name = "CDateTimePicker";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
        }

        public DateTime Value
        {
            get { return Picker.Value; }
            set { Picker.Value = (value < Picker.MinDate ? Picker.MinDate : (value > Picker.MaxDate ? Picker.MaxDate : value)); }
        }
    }
}
