/*
 * Maps the tblInfo table of string key/value pairs as an Entity Framework entity, and reads the
 * database version from it. GetDBVersion opens an Entities context on the factory's connection and
 * takes the Valore of the row whose ID is "DB_VERSION". The property setters report each change to
 * the change tracker before and after storing the value.
 */
using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using GeneralDataLibrary;

namespace GarreLor.Database {
    /// <summary>
    /// No Metadoc
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblInfo")]
    [DataContractAttribute(IsReference=true)]
    public partial class tblInfo : EntityObject {

        public static bool GetDBVersion(ref string db_version, DaoFactory dao_factory)
        {
            // db_version is cleared first, so a false return always leaves it empty.
            db_version = "";
            if (dao_factory == null)
                return false;
            try
            {
                if (dao_factory.Connection == null)
                    return false;
                using (var db_context = new Entities(dao_factory.Connection))
                    db_version = db_context.tblInfo.Where(cu => cu.ID == "DB_VERSION").Select(cu => cu.Valore).FirstOrDefault();
                return true;
            }
            catch (Exception)
            {
                // Any failure while opening the context or running the query is reported as false.
                return false;
            }
        }
	
	#region Factory Method
	
	    /// <summary>
	    /// Create a new tblInfo object.
	    /// </summary>
	    /// <param name="id">Initial value of the ID property.</param>
	    public static tblInfo CreatetblInfo(global::System.String id)
	    {
	        tblInfo tblInfo = new tblInfo();
	        tblInfo.ID = id;
	        return tblInfo;
	    }

	#endregion

	#region Primitive Properties
	
	    /// <summary>
	    /// No Metadoc
	    /// </summary>
	    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [DataMemberAttribute()]
	    public global::System.String ID
	    {
	        get
	        {
	            return _ID;
	        }
	        set
	        {
	            // Setting the key to its current value returns before any change notification.
	            if (_ID == value) return;
	            OnIDChanging(value);
	            ReportPropertyChanging("ID");
	            // SetValidValue with false rejects null, since ID is the non-nullable entity key.
	            _ID = StructuralObject.SetValidValue(value, false);
	            ReportPropertyChanged("ID");
	            OnIDChanged();
	        }
	    }
	    private global::System.String _ID;
	    partial void OnIDChanging(global::System.String value);
	    partial void OnIDChanged();
	
	    /// <summary>
	    /// No Metadoc
	    /// </summary>
	    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [DataMemberAttribute()]
	    public global::System.String Valore
	    {
	        get
	        {
	            return _Valore;
	        }
	        set
	        {
	            // Unlike ID, Valore notifies even when the new value equals the old one, and it
	            // accepts null.
	            OnValoreChanging(value);
	            ReportPropertyChanging("Valore");
	            _Valore = StructuralObject.SetValidValue(value, true);
	            ReportPropertyChanged("Valore");
	            OnValoreChanged();
	        }
	    }
	    private global::System.String _Valore;
	    partial void OnValoreChanging(global::System.String value);
	    partial void OnValoreChanged();

	#endregion

    }
}
