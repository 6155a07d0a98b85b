namespace GarveVik.Data
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[System.Data.Linq.Mapping.TableAttribute(Name="regKontoNr")]
	class Account : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfKontoNr;
		
		private int _tfFtgID;
		
		private short _tfStatus;
		
		private string _tfKod;
		
		private string _tfBenamning;
		
		public Account()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfFtgID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfFtgID
		{
			get
			{
				return this._tfFtgID;
			}
			set
			{
				if ((this._tfFtgID != value))
				{
					this.SendPropertyChanging();
					this._tfFtgID = value;
					this.SendPropertyChanged("tfFtgID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfStatus", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short tfStatus
		{
			get
			{
				return this._tfStatus;
			}
			set
			{
				if ((this._tfStatus != value))
				{
					this.SendPropertyChanging();
					this._tfStatus = value;
					this.SendPropertyChanged("tfStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfKod", DbType="NVarChar(2)")]
		public string tfKod
		{
			get
			{
				return this._tfKod;
			}
			set
			{
				if ((this._tfKod != value))
				{
					this.SendPropertyChanging();
					this._tfKod = value;
					this.SendPropertyChanged("tfKod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBenamning", DbType="NVarChar(50)")]
		public string tfBenamning
		{
			get
			{
				return this._tfBenamning;
			}
			set
			{
				if ((this._tfBenamning != value))
				{
					this.SendPropertyChanging();
					this._tfBenamning = value;
					this.SendPropertyChanged("tfBenamning");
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
