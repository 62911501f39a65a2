/*
 * Maps one row of dbo.cordinator to an object that LINQ to SQL can track. Each column has a
 * private backing field and a property whose setter raises PropertyChanging before, and
 * PropertyChanged after, a real change of value. A DataContext listening to these events learns
 * which entities to include in SubmitChanges, and assigning an equal value raises nothing. The
 * cordi_id key is filled in by the database on insert.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cordinator")]
public class cordinator : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared argument with an empty name, reused for every changing notification, since the
	/// changing event here never names the property.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// The Column Storage attributes point at these fields, so the mapper reads and writes them
	/// directly without running the setters or raising events.
	/// </summary>
	private int _cordi_id;
	
	private System.Nullable<int> _complaint_id;
	
	private string _product_type;
	
	private System.Nullable<int> _invest_id;
	
	private string _investi_name;
	
	private string _appro_soltime;
	
	private string _ac_manager_name;
	
	private string _authority_name;

    public cordinator()
	{
	}
	
	/// <summary>
	/// IDENTITY column: the database assigns the value, and AutoSync.OnInsert copies it back into
	/// _cordi_id after the insert, so a new object reads 0 until SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cordi_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
	public int cordi_id
	{
		get
		{
			return this._cordi_id;
		}
		set
		{
			// Skips notifications when the value is unchanged, so assigning the same id again
			// marks nothing as modified.
			if ((this._cordi_id != value))
			{
				this.SendPropertyChanging();
				this._cordi_id = value;
				this.SendPropertyChanged("cordi_id");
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
			// Lifted comparison on Nullable<int>: null against null is equal, but null against 5
			// differs, so clearing a set value still notifies.
			if ((this._complaint_id != value))
			{
				this.SendPropertyChanging();
				this._complaint_id = value;
				this.SendPropertyChanged("complaint_id");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_type", DbType="VarChar(50)")]
	public string product_type
	{
		get
		{
			return this._product_type;
		}
		set
		{
			// String != compares contents, so assigning an equal but separate string raises no
			// events.
			if ((this._product_type != value))
			{
				this.SendPropertyChanging();
				this._product_type = value;
				this.SendPropertyChanged("product_type");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invest_id", DbType="Int")]
	public System.Nullable<int> invest_id
	{
		get
		{
			return this._invest_id;
		}
		set
		{
			if ((this._invest_id != value))
			{
				this.SendPropertyChanging();
				this._invest_id = value;
				this.SendPropertyChanged("invest_id");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_investi_name", DbType="VarChar(50)")]
	public string investi_name
	{
		get
		{
			return this._investi_name;
		}
		set
		{
			if ((this._investi_name != value))
			{
				this.SendPropertyChanging();
				this._investi_name = value;
				this.SendPropertyChanged("investi_name");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_appro_soltime", DbType="VarChar(50)")]
	public string appro_soltime
	{
		get
		{
			return this._appro_soltime;
		}
		set
		{
			if ((this._appro_soltime != value))
			{
				this.SendPropertyChanging();
				this._appro_soltime = value;
				this.SendPropertyChanged("appro_soltime");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ac_manager_name", DbType="VarChar(50)")]
	public string ac_manager_name
	{
		get
		{
			return this._ac_manager_name;
		}
		set
		{
			if ((this._ac_manager_name != value))
			{
				this.SendPropertyChanging();
				this._ac_manager_name = value;
				this.SendPropertyChanged("ac_manager_name");
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_authority_name", DbType="VarChar(50)")]
	public string authority_name
	{
		get
		{
			return this._authority_name;
		}
		set
		{
			if ((this._authority_name != value))
			{
				this.SendPropertyChanging();
				this._authority_name = value;
				this.SendPropertyChanged("authority_name");
			}
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;
	
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Called before the field is written, so a listener can still read the old values.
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
