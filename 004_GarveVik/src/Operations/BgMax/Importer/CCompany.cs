/*
 * Holds the id of a company matched by bankgiro number.
 */
namespace GarveVik.Operations.BgMax.Importer
{
	internal class CCompany
	{
		private int _Id = -1;

		public CCompany(int Id)
		{
			this._Id = Id;
		}

		public int Id
		{
			get
			{
				return this._Id;
			}
		}
	}
}
