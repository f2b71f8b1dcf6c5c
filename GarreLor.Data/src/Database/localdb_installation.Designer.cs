namespace GarreLor.Database
{
	#region Entities
	#region tblStoricoStatiPratica
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblStoricoStatiPratica")]
	public partial class tblStoricoStatiPratica : global::System.Data.Objects.DataClasses.EntityObject
	{
		/// <summary>
		/// Create a new tblStoricoStatiPratica object.
		/// </summary>
		/// <param name="dataIns">Initial value of the DataIns property.</param>
		/// <param name="id">Initial value of the ID property.</param>
		public static tblStoricoStatiPratica CreatetblStoricoStatiPratica(global::System.DateTime dataIns, global::System.Int32 id)
		{
			tblStoricoStatiPratica tblStoricoStatiPratica = new tblStoricoStatiPratica();
            tblStoricoStatiPratica.DataIns = dataIns;
			tblStoricoStatiPratica.ID = id;
			return tblStoricoStatiPratica;
		}
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataIns
		{
			get
			{
				return _DataIns;
			}
			set
			{
				this.ReportPropertyChanging("DataIns");
				this._DataIns = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("DataIns");
			}
		}
		private global::System.DateTime _DataIns;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Note
		{
			get
			{
				return _Note;
			}
			set
			{
				this.ReportPropertyChanging("Note");
				this._Note = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Note");
			}
		}
		private global::System.String _Note;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (this._ID == value) return;
				this.ReportPropertyChanging("ID");
				this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("ID");
			}
		}
		private global::System.Int32 _ID;

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "storicostatipratica_pratiche", "tblPratiche")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::GarreLor.Database.tblPratiche tblPratiche
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblPratiche>("localdb_installationModel.storicostatipratica_pratiche", "tblPratiche").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblPratiche>("localdb_installationModel.storicostatipratica_pratiche", "tblPratiche").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<global::GarreLor.Database.tblPratiche> tblPraticheReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblPratiche>("localdb_installationModel.storicostatipratica_pratiche", "tblPratiche");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::GarreLor.Database.tblPratiche>("localdb_installationModel.storicostatipratica_pratiche", "tblPratiche", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "storicostatipratiche_statipratica", "tblStatiPratica")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::GarreLor.Database.tblStatiPratica tblStatiPratica
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStatiPratica").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStatiPratica").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<global::GarreLor.Database.tblStatiPratica> tblStatiPraticaReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::GarreLor.Database.tblStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStatiPratica");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::GarreLor.Database.tblStatiPratica>("localdb_installationModel.storicostatipratiche_statipratica", "tblStatiPratica", value);
				}
			}
		}

		#endregion

	}

	#endregion
	
	#region tblTraduzioni
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="localdb_installationModel", Name="tblTraduzioni")]
	public partial class tblTraduzioni : global::System.Data.Objects.DataClasses.EntityObject
	{
		/// <summary>
		/// Create a new tblTraduzioni object.
		/// </summary>
		/// <param name="dataIns">Initial value of the DataIns property.</param>
		/// <param name="dataMod">Initial value of the DataMod property.</param>
		/// <param name="id">Initial value of the ID property.</param>
		public static tblTraduzioni CreatetblTraduzioni(global::System.DateTime dataIns, global::System.DateTime dataMod, global::System.String id)
		{
			tblTraduzioni tblTraduzioni = new tblTraduzioni();
            tblTraduzioni.DataIns = dataIns;
			tblTraduzioni.DataMod = dataMod;
			tblTraduzioni.ID = id;
			return tblTraduzioni;
		}
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Descrizione
		{
			get
			{
				return _Descrizione;
			}
			set
			{
				this.ReportPropertyChanging("Descrizione");
				this._Descrizione = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				this.ReportPropertyChanged("Descrizione");
			}
		}
		private global::System.String _Descrizione;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataIns
		{
			get
			{
				return _DataIns;
			}
			set
			{
				this.ReportPropertyChanging("DataIns");
				this._DataIns = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("DataIns");
			}
		}
		private global::System.DateTime _DataIns;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataMod
		{
			get
			{
				return _DataMod;
			}
			set
			{
				this.ReportPropertyChanging("DataMod");
				this._DataMod = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("DataMod");
			}
		}
		private global::System.DateTime _DataMod;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String ID
		{
			get
			{
				return _ID;
			}
			set
			{
				if (this._ID == value) return;
				this.ReportPropertyChanging("ID");
				this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				this.ReportPropertyChanged("ID");
			}
		}
		private global::System.String _ID;

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("localdb_installationModel", "traduzioni_lcid_traduzioni", "tblTraduzioni_LCID")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<global::GarreLor.Database.tblTraduzioni_LCID> tblTraduzioni_LCID
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::GarreLor.Database.tblTraduzioni_LCID>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni_LCID");
			}
			set
			{
                if ((value != null))
                {
				    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::GarreLor.Database.tblTraduzioni_LCID>("localdb_installationModel.traduzioni_lcid_traduzioni", "tblTraduzioni_LCID", value);
                }
			}
		}

		#endregion

	}

	#endregion
	#endregion
}
