namespace GarveVik.Data
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="regExtraFields")]
	class ExtraField : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tfID;
		
		private int _tfFtgID;
		
		private int _tfTableID;
		
		private string _tfCaption;
		
		private bool _tfVisible;
		
		private short _tfMinLength;
		
		private short _tfMaxLength;
		
		private short _tfType;
		
		private string _tfDefaultValue;
		
		private short _tfNr;
		
		private string _tfInfo;
		
		private bool _tfRequired;
		
		private bool _tfSearchable;
		
		private EntitySet<ExtraFieldsData> _ExtraFieldsDatas;
		
		public ExtraField()
		{
			this._ExtraFieldsDatas = new EntitySet<ExtraFieldsData>(new Action<ExtraFieldsData>(this.attach_ExtraFieldsDatas), new Action<ExtraFieldsData>(this.detach_ExtraFieldsDatas));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tfID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfTableID", DbType="Int NOT NULL")]
		public int tfTableID
		{
			get
			{
				return this._tfTableID;
			}
			set
			{
				if ((this._tfTableID != value))
				{
					this.SendPropertyChanging();
					this._tfTableID = value;
					this.SendPropertyChanged("tfTableID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfCaption", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tfCaption
		{
			get
			{
				return this._tfCaption;
			}
			set
			{
				if ((this._tfCaption != value))
				{
					this.SendPropertyChanging();
					this._tfCaption = value;
					this.SendPropertyChanged("tfCaption");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfVisible", DbType="Bit NOT NULL")]
		public bool tfVisible
		{
			get
			{
				return this._tfVisible;
			}
			set
			{
				if ((this._tfVisible != value))
				{
					this.SendPropertyChanging();
					this._tfVisible = value;
					this.SendPropertyChanged("tfVisible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMinLength", DbType="SmallInt NOT NULL")]
		public short tfMinLength
		{
			get
			{
				return this._tfMinLength;
			}
			set
			{
				if ((this._tfMinLength != value))
				{
					this.SendPropertyChanging();
					this._tfMinLength = value;
					this.SendPropertyChanged("tfMinLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfMaxLength", DbType="SmallInt NOT NULL")]
		public short tfMaxLength
		{
			get
			{
				return this._tfMaxLength;
			}
			set
			{
				if ((this._tfMaxLength != value))
				{
					this.SendPropertyChanging();
					this._tfMaxLength = value;
					this.SendPropertyChanged("tfMaxLength");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfType", DbType="SmallInt NOT NULL")]
		public short tfType
		{
			get
			{
				return this._tfType;
			}
			set
			{
				if ((this._tfType != value))
				{
					this.SendPropertyChanging();
					this._tfType = value;
					this.SendPropertyChanged("tfType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfDefaultValue", DbType="NVarChar(255)")]
		public string tfDefaultValue
		{
			get
			{
				return this._tfDefaultValue;
			}
			set
			{
				if ((this._tfDefaultValue != value))
				{
					this.SendPropertyChanging();
					this._tfDefaultValue = value;
					this.SendPropertyChanged("tfDefaultValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfNr", DbType="SmallInt NOT NULL")]
		public short tfNr
		{
			get
			{
				return this._tfNr;
			}
			set
			{
				if ((this._tfNr != value))
				{
					this.SendPropertyChanging();
					this._tfNr = value;
					this.SendPropertyChanged("tfNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfInfo", DbType="NVarChar(100)")]
		public string tfInfo
		{
			get
			{
				return this._tfInfo;
			}
			set
			{
				if ((this._tfInfo != value))
				{
					this.SendPropertyChanging();
					this._tfInfo = value;
					this.SendPropertyChanged("tfInfo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfRequired", DbType="Bit NOT NULL")]
		public bool tfRequired
		{
			get
			{
				return this._tfRequired;
			}
			set
			{
				if ((this._tfRequired != value))
				{
					this.SendPropertyChanging();
					this._tfRequired = value;
					this.SendPropertyChanged("tfRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tfSearchable", DbType="Bit NOT NULL")]
		public bool tfSearchable
		{
			get
			{
				return this._tfSearchable;
			}
			set
			{
				if ((this._tfSearchable != value))
				{
					this.SendPropertyChanging();
					this._tfSearchable = value;
					this.SendPropertyChanged("tfSearchable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ExtraField_ExtraFieldsData", Storage="_ExtraFieldsDatas", ThisKey="tfID,tfFtgID", OtherKey="tfFieldID,tfFtgID")]
		public EntitySet<ExtraFieldsData> ExtraFieldsDatas
		{
			get
			{
				return this._ExtraFieldsDatas;
			}
			set
			{
				this._ExtraFieldsDatas.Assign(value);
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
		
		private void attach_ExtraFieldsDatas(ExtraFieldsData entity)
		{
			this.SendPropertyChanging();
			entity.ExtraField = this;
		}
		
		private void detach_ExtraFieldsDatas(ExtraFieldsData entity)
		{
			this.SendPropertyChanging();
			entity.ExtraField = null;
		}
	}
}
#pragma warning restore 1591
