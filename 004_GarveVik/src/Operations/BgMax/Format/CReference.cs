/*
 * An extra reference line attached to a payment; IsNegative marks those read from negative
 * reference records.
 */
namespace GarveVik.Operations.BgMax.Format
{
	//
	// CReference
	//
    internal class CReference : CReferenceBase
	{
		//
		// Private
		//
		private bool _IsNegative = false;
		
		//
		// Constructor
		//
		public CReference()
		{
		}
		
		//
		// Public properties
		//
		public bool IsNegative
		{
			get { return _IsNegative; }
			set { _IsNegative = value; }
		}
	}
}
