/*
 * Gives LINQ to SQL access to the CRM database through attribute mappings. The parameterless
 * constructor reads the CRMConnectionString connection string, which is a different configuration
 * entry from the cnn setting read by StoredProcedureGateway. The other constructors take a
 * connection or a mapping source directly.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CRM")]
public class DataClassesDataContext : System.Data.Linq.DataContext {
	
	/// <summary>
	/// A single static attribute mapping source is shared by every instance, so mapping metadata is
	/// built once and then reused.
	/// </summary>
	private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
	
	public DataClassesDataContext() : 
			base(global::System.Configuration.ConfigurationManager.ConnectionStrings["CRMConnectionString"].ConnectionString, mappingSource) {
	}
	
	public DataClassesDataContext(string connection) : 
			base(connection, mappingSource) {
	}
	
	public DataClassesDataContext(System.Data.IDbConnection connection) : 
			base(connection, mappingSource) {
	}
	
	public DataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource) {
	}
	
	public DataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource) {
	}
	
	public System.Data.Linq.Table<cordinator> cordinators
    {
        get
        {
            return this.GetTable<cordinator>();
        }
    }
}
