namespace GarveVik.Data
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[System.Data.Linq.Mapping.TableAttribute(Name="InbetKontoRad")]
	class PaymentOrderRowAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfInbetradId;
		
		private int _tfKontoNr;
		
		private System.Nullable<decimal> _tfBelopp;
		
		public PaymentOrderRowAccount()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetradId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfInbetradId
		{
			get
			{
				return this._tfInbetradId;
			}
			set
			{
				if ((this._tfInbetradId != value))
				{
					this.SendPropertyChanging();
					this._tfInbetradId = value;
					this.SendPropertyChanged("tfInbetradId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKontoNr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfKontoNr
		{
			get
			{
				return this._tfKontoNr;
			}
			set
			{
				if ((this._tfKontoNr != value))
				{
					this.SendPropertyChanging();
					this._tfKontoNr = value;
					this.SendPropertyChanged("tfKontoNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBelopp", DbType="Money")]
		public System.Nullable<decimal> tfBelopp
		{
			get
			{
				return this._tfBelopp;
			}
			set
			{
				if ((this._tfBelopp != value))
				{
					this.SendPropertyChanging();
					this._tfBelopp = value;
					this.SendPropertyChanged("tfBelopp");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler h = this.PropertyChanging;
			if ((h != null))
			{
				h(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler h = this.PropertyChanged;
			if ((h != null))
			{
				h(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
