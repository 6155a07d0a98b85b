/*
 * Shared fields of payment lines and extra reference lines, which use the same layout for sender
 * bank giro, reference, sum, codes and serial number.
 */
namespace GarveVik.Operations.BgMax.Format
{
    //
    // CReferenceBase
    //
    internal abstract class CReferenceBase
    {
        //
        // Private
        //
        private long _Nr = -1;
        /// <summary>
        /// Starts at -1; the loader sets it from the 12-character field at offset 57, with 0 passed
        /// to the converter as the default.
        /// </summary>
        private string _SenderBankGiroNr = "";
        /// <summary>
        /// Holds kronor with two decimals after the loader's division by 100. The loader never
        /// negates it; withdrawal and negative flags live in the subclasses.
        /// </summary>
        private decimal _Sum = 0.0m;
        /// <summary>
        /// Stored with all spaces removed by the loader.
        /// </summary>
        private string _Reference = "";
        private int _ReferenceCode = 0;
        private int _PaymentChannel = 0;
        private int _AviImageMark = 0;

        //
        // Constructor
        //
        protected CReferenceBase()
        {
        }

        //
        // Public properties
        //
        public long Nr
        {
            get { return _Nr; }
            set { _Nr = value; }
        }

        public string SenderBankGiroNr
        {
            get { return _SenderBankGiroNr; }
            set { _SenderBankGiroNr = value; }
        }
        
        public decimal Sum
        {
            get { return _Sum; }
            set { _Sum = value; }
        }

        public int ReferenceCode
        {
            get { return _ReferenceCode; }
            set { _ReferenceCode = value; }
        }

        public int PaymentChannel
        {
            get { return _PaymentChannel; }
            set { _PaymentChannel = value; }
        }

        public int AviImageMark
        {
            get { return _AviImageMark; }
            set { _AviImageMark = value; }
        }

        public string Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }

    }
}
