namespace GarveVik.Data
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="regEnheter")]
	class Unit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _tfID;
		
		private int _tfFtgID;
		
		private string _tfBeskrivning;
		
		public Unit()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfID", DbType="NVarChar(5) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string tfID
		{
			get
			{
				return this._tfID;
			}
			set
			{
				if ((this._tfID != value))
				{
					this.SendPropertyChanging();
					this._tfID = value;
					this.SendPropertyChanged("tfID");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBeskrivning", DbType="NVarChar(30)")]
		public string tfBeskrivning
		{
			get
			{
				return this._tfBeskrivning;
			}
			set
			{
				if ((this._tfBeskrivning != value))
				{
					this.SendPropertyChanging();
					this._tfBeskrivning = value;
					this.SendPropertyChanged("tfBeskrivning");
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
