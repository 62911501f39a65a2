/*
 * Opens a LINQ to SQL context on the CRM database and exposes the data_entry table as a queryable,
 * change-tracked collection, with every constructor sharing one attribute-based mapping source.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CRM")]
public class DataClasses_DATA_ENTRYDataContext : System.Data.Linq.DataContext
{
	
	/// <summary>
	/// Static, so every context instance reuses the same source, which builds its mapping from the
	/// Table and Column attributes on the entity classes.
	/// </summary>
	private static MappingSource mappingSource = new AttributeMappingSource();
	
    /// <summary>
    /// ConfigurationManager returns null for a missing name, so this throws if the config has no
    /// CRMConnectionString entry.
    /// </summary>
    public DataClasses_DATA_ENTRYDataContext() : 
            base(global::System.Configuration.ConfigurationManager.ConnectionStrings["CRMConnectionString"].ConnectionString, mappingSource)
    {
    }
	
	public DataClasses_DATA_ENTRYDataContext(string connection) : 
			base(connection, mappingSource)
	{
	}
	
	public DataClasses_DATA_ENTRYDataContext(System.Data.IDbConnection connection) : 
			base(connection, mappingSource)
	{
	}
	
	public DataClasses_DATA_ENTRYDataContext(string connection, MappingSource mappingSource) : 
			base(connection, mappingSource)
	{
	}
	
	public DataClasses_DATA_ENTRYDataContext(System.Data.IDbConnection connection, MappingSource mappingSource) : 
			base(connection, mappingSource)
	{
	}
	
	public System.Data.Linq.Table<data_entry> data_entries
	{
		get
		{
			// Queries on the returned table are translated to SQL and run only when enumerated.
			return this.GetTable<data_entry>();
		}
	}
}
