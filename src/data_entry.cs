/*
 * Maps one row of dbo.data_entry, the table exposed as a property on the DataContext, using the
 * same pattern as cordinator: private fields named in Column Storage attributes, and setters that
 * fire PropertyChanging then PropertyChanged only when the new value differs. sr_no is an identity
 * key filled in by the database on insert.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.data_entry")]
public class data_entry : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	private int _sr_no;
	
	private System.Nullable<int> _complaint_id;
	
	private string _product_type;
	
	private System.Nullable<int> _coordi_id;
	
	private string _cordi_name;

    public data_entry()
	{
	}
	
	/// <summary>
	/// Database-generated key: leave it unset on new rows, because after SubmitChanges inserts the
	/// row, AutoSync.OnInsert writes the generated number back here.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sr_no", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int sr_no
	{
		get
		{
			return this._sr_no;
		}
		set
		{
			if ((this._sr_no != value))
			{
				this.SendPropertyChanging();
				this._sr_no = value;
				this.SendPropertyChanged("sr_no");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_complaint_id", DbType="Int")]
	public System.Nullable<int> complaint_id
	{
		get
		{
			return this._complaint_id;
		}
		set
		{
			if ((this._complaint_id != value))
			{
				this.SendPropertyChanging();
				this._complaint_id = value;
				this.SendPropertyChanged("complaint_id");
			}
		}
	}
	
	/// <summary>
	/// VarChar(MAX) here, unlike the VarChar(50) product_type on cordinator, so longer text fits
	/// this column.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_type", DbType="VarChar(MAX)")]
	public string product_type
	{
		get
		{
			return this._product_type;
		}
		set
		{
			if ((this._product_type != value))
			{
				this.SendPropertyChanging();
				this._product_type = value;
				this.SendPropertyChanged("product_type");
			}
		}
	}
	
	/// <summary>
	/// Nullable like the other ids: null means the column holds NULL, and a move between null and a
	/// number counts as a change.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_coordi_id", DbType="Int")]
	public System.Nullable<int> coordi_id
	{
		get
		{
			return this._coordi_id;
		}
		set
		{
			if ((this._coordi_id != value))
			{
				this.SendPropertyChanging();
				this._coordi_id = value;
				this.SendPropertyChanged("coordi_id");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cordi_name", DbType="VarChar(MAX)")]
	public string cordi_name
	{
		get
		{
			return this._cordi_name;
		}
		set
		{
			if ((this._cordi_name != value))
			{
				this.SendPropertyChanging();
				this._cordi_name = value;
				this.SendPropertyChanged("cordi_name");
			}
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Raised with the shared empty-name argument before the write, while PropertyChanged below
	/// names the property after it.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
