namespace GarveVik.Data
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[System.Data.Linq.Mapping.TableAttribute(Name="Inbetalningsorder")]
	class PaymentOrder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfInbetalningsId;
		
		private System.Nullable<System.DateTime> _tfInbetalningsdatum;
		
		private System.Nullable<int> _tfInbetalningsjournalnr;
		
		private string _tfAnteckning;
		
		private System.Nullable<int> _tfBetalsättkonto;
		
		private int _tfFtgID;
		
		public PaymentOrder()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfInbetalningsId
		{
			get
			{
				return this._tfInbetalningsId;
			}
			set
			{
				if ((this._tfInbetalningsId != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsId = value;
					this.SendPropertyChanged("tfInbetalningsId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsdatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tfInbetalningsdatum
		{
			get
			{
				return this._tfInbetalningsdatum;
			}
			set
			{
				if ((this._tfInbetalningsdatum != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsdatum = value;
					this.SendPropertyChanged("tfInbetalningsdatum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInbetalningsjournalnr", DbType="Int")]
		public System.Nullable<int> tfInbetalningsjournalnr
		{
			get
			{
				return this._tfInbetalningsjournalnr;
			}
			set
			{
				if ((this._tfInbetalningsjournalnr != value))
				{
					this.SendPropertyChanging();
					this._tfInbetalningsjournalnr = value;
					this.SendPropertyChanged("tfInbetalningsjournalnr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfAnteckning", DbType="NVarChar(50)")]
		public string tfAnteckning
		{
			get
			{
				return this._tfAnteckning;
			}
			set
			{
				if ((this._tfAnteckning != value))
				{
					this.SendPropertyChanging();
					this._tfAnteckning = value;
					this.SendPropertyChanged("tfAnteckning");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfBetalsättkonto", DbType="Int")]
		public System.Nullable<int> tfBetalsättkonto
		{
			get
			{
				return this._tfBetalsättkonto;
			}
			set
			{
				if ((this._tfBetalsättkonto != value))
				{
					this.SendPropertyChanging();
					this._tfBetalsättkonto = value;
					this.SendPropertyChanged("tfBetalsättkonto");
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
