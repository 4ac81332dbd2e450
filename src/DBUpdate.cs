/*
 * An Entity Framework entity mapped to the DBUpdate type of MusicAssistantModel, holding an
 * integer key, an optional version string and an optional update date. Each property setter
 * reports the change before and after writing its backing field, so an attached context can track
 * original and current values. CreateDBUpdate builds an instance with only the key set.
 */
namespace MusicAssistant.DAL
{
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="DBUpdate")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class DBUpdate : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject, IId
    {
        /// <summary>
        /// Only the key is assigned here; Version and UpdateDate stay null until set.
        /// </summary>
        public static DBUpdate CreateDBUpdate(int id)
        {
            global::MusicAssistant.DAL.DBUpdate dBUpdate = new global::MusicAssistant.DAL.DBUpdate();
            dBUpdate.Id = id;
            return dBUpdate;
        }
        private int _Id;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Assigning the current key again raises no change notifications, whereas the
                // Version and UpdateDate setters report on every assignment, even of an equal
                // value.
                if (_Id != value)
                {
                    // The changing call must come before the write so the tracker can capture the
                    // old value.
                    this.ReportPropertyChanging("Id");
                    _Id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
    
        private string _Version;
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get
            {
                return _Version;
            }
            set
            {
                this.ReportPropertyChanging("Version");
                // The true argument permits null, matching IsNullable=true on this property.
                _Version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Version");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _UpdateDate;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> UpdateDate
        {
            get
            {
                return _UpdateDate;
            }
            set
            {
                this.ReportPropertyChanging("UpdateDate");
                // A null value is accepted because this column is declared nullable.
                _UpdateDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateDate");
            }
        }
    }
}
