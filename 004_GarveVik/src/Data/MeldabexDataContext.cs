/*
 * Exposes a LINQ to SQL context for a database named meldabex_stocka, whose entity tables are
 * reached through typed properties. Each constructor hands the connection and a mapping source to
 * DataContext and then calls the OnCreated hook, so setup in another partial declaration runs
 * after the base is ready. Queries built on the table properties run against that connection when
 * they are enumerated.
 */
namespace GarveVik.Data {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="meldabex_stocka")]
	public partial class MeldabexDataContext : System.Data.Linq.DataContext {
		
		/// <summary>
		/// Static, so every instance built by the two constructors without a mapping argument
		/// shares one attribute-based mapping read from the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    /// <summary>
    /// Partial hook with no body here; if no other partial declaration implements it, the calls
    /// below do nothing.
    /// </summary>
    partial void OnCreated();
		
    public MeldabexDataContext(string connection) : 
                base(connection, mappingSource) {
        OnCreated();
    }
    
    public MeldabexDataContext(System.Data.IDbConnection connection) : 
                base(connection, mappingSource) {
        OnCreated();
    }
    
    /// <summary>
    /// The mappingSource parameter hides the static field, so this overload and the next use the
    /// caller's mapping instead of the shared attribute one.
    /// </summary>
    public MeldabexDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource) {
        OnCreated();
    }
    
    public MeldabexDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource) {
        OnCreated();
    }
		
    /// <summary>
    /// Each property calls GetTable for its entity type, which must carry table mapping or the call
    /// throws. They are internal, so only this assembly queries through them.
    /// </summary>
    internal System.Data.Linq.Table<Invoice> Invoices {
      get {
        return this.GetTable<Invoice>();
      }
    }
    
    internal System.Data.Linq.Table<InvoiceRow> InvoiceRows {
      get {
        return this.GetTable<InvoiceRow>();
      }
    }
    
    internal System.Data.Linq.Table<PaymentOrderRow> PaymentOrderRows {
      get {
        return this.GetTable<PaymentOrderRow>();
      }
    }
    
    internal System.Data.Linq.Table<PaymentJournal> PaymentJournals {
      get {
        return this.GetTable<PaymentJournal>();
      }
    }
    
    internal System.Data.Linq.Table<AccountPlan> AccountPlans {
      get {
        return this.GetTable<AccountPlan>();
      }
    }
    
    internal System.Data.Linq.Table<InvoiceStatus> InvoiceStatus {
      get {
        return this.GetTable<InvoiceStatus>();
      }
    }
    
    internal System.Data.Linq.Table<Company> Companies {
      get {
        return this.GetTable<Company>();
      }
    }
    
    internal System.Data.Linq.Table<Customer> Customers {
      get {
        return this.GetTable<Customer>();
      }
    }
    
    internal System.Data.Linq.Table<Article> Articles {
      get {
        return this.GetTable<Article>();
      }
    }
    
    internal System.Data.Linq.Table<Account> Accounts {
      get {
        return this.GetTable<Account>();
      }
    }
    
    internal System.Data.Linq.Table<PaymentOrderRowAccount> PaymentOrderRowAccounts {
      get {
        return this.GetTable<PaymentOrderRowAccount>();
      }
    }
    
    internal System.Data.Linq.Table<PaymentOrder> PaymentOrders {
      get {
        return this.GetTable<PaymentOrder>();
      }
    }
    
    internal System.Data.Linq.Table<Unit> Units {
      get {
        return this.GetTable<Unit>();
      }
    }
    
    internal System.Data.Linq.Table<ExtraField> ExtraFields {
      get {
        return this.GetTable<ExtraField>();
      }
    }
    
    internal System.Data.Linq.Table<ExtraFieldsData> ExtraFieldsDatas {
      get {
        return this.GetTable<ExtraFieldsData>();
      }
    }
    
    /// <summary>
    /// Same pattern as above; adding a table means adding a mapped entity type and a matching
    /// property.
    /// </summary>
    internal System.Data.Linq.Table<User> Users {
      get {
        return this.GetTable<User>();
      }
    }
	}
}
