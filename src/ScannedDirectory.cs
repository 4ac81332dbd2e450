/*
 * An Entity Framework entity for one directory record, keyed by FullPath and carrying four
 * required flags plus an optional LastScanned time. CreateScannedDirectory sets the key and the
 * four flags through their property setters. Each setter brackets the assignment with
 * ReportPropertyChanging and ReportPropertyChanged so change tracking sees it, and passes the
 * value through StructuralObject.SetValidValue. Only FullPath skips an assignment equal to its
 * current value.
 */
namespace MusicAssistant.DAL
{
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc Comments available for Scanned Directory.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="ScannedDirectory")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ScannedDirectory : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new ScannedDirectory object.
        /// </summary>
        /// <param name="fullPath">Initial value of the FullPath property.</param>
        /// <param name="keepEye">Initial value of the KeepEye property.</param>
        /// <param name="isScanned">Initial value of the IsScanned property.</param>
        /// <param name="isAddedByUser">Initial value of the IsAddedByUser property.</param>
        /// <param name="isSystemFolder">Initial value of the IsSystemFolder property.</param>
        public static ScannedDirectory CreateScannedDirectory(global::System.String fullPath, global::System.Boolean keepEye, global::System.Boolean isScanned, global::System.Boolean isAddedByUser, global::System.Boolean isSystemFolder)
        {
            // LastScanned is not a factory argument, so it stays null until assigned.
            ScannedDirectory scannedDirectory = new ScannedDirectory();
            // A null path matches the initial null field, so the setter skips it and no null check
            // runs; CreateScannedDirectory(null, ...) returns an entity with no key and does not
            // throw.
            scannedDirectory.FullPath = fullPath;
            scannedDirectory.KeepEye = keepEye;
            scannedDirectory.IsScanned = isScanned;
            scannedDirectory.IsAddedByUser = isAddedByUser;
            scannedDirectory.IsSystemFolder = isSystemFolder;
            return scannedDirectory;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadoc Comments available for FullPath.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FullPath
        {
            get
            {
                return _FullPath;
            }
            set
            {
                // The equality check makes re-assigning the same path a no-op with no change
                // reports. Any different value, including the first real path, goes through
                // validation.
                if (_FullPath != value)
                {
                    // Because FullPath is the entity key, Entity Framework refuses this change
                    // once the entity is tracked with a key, so the path has to be set before the
                    // entity is attached.
                    ReportPropertyChanging("FullPath");
                    // The false argument marks the value as not nullable, so a non-null path
                    // replaced by null throws here instead of being stored.
                    _FullPath = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("FullPath");
                }
            }
        }
        private global::System.String _FullPath;
        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadoc Comments available for KeepEye.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean KeepEye
        {
            get
            {
                return _KeepEye;
            }
            set
            {
                // Unlike FullPath, there is no equality check, so assigning the current value
                // still raises both change reports.
                ReportPropertyChanging("KeepEye");
                // For a Boolean, SetValidValue has nothing to reject and returns the value as
                // given.
                _KeepEye = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("KeepEye");
            }
        }
        private global::System.Boolean _KeepEye;
    
        /// <summary>
        /// No Metadoc Comments available for IsScanned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsScanned
        {
            get
            {
                return _IsScanned;
            }
            set
            {
                // IsScanned is set independently of LastScanned; nothing here keeps the two
                // consistent.
                ReportPropertyChanging("IsScanned");
                _IsScanned = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsScanned");
            }
        }
        private global::System.Boolean _IsScanned;
    
        /// <summary>
        /// No Metadoc Comments available for LastScanned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastScanned
        {
            get
            {
                return _LastScanned;
            }
            set
            {
                // IsNullable=true in the attribute allows null here, so assigning null clears the
                // timestamp rather than throwing.
                ReportPropertyChanging("LastScanned");
                _LastScanned = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastScanned");
            }
        }
        /// <summary>
        /// Starts as null on new instances because the factory never sets it.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _LastScanned;
    
        /// <summary>
        /// No Metadoc Comments available for IsAddedByUser.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsAddedByUser
        {
            get
            {
                return _IsAddedByUser;
            }
            set
            {
                // Raises change reports on every assignment, even when the value is unchanged.
                ReportPropertyChanging("IsAddedByUser");
                _IsAddedByUser = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsAddedByUser");
            }
        }
        private global::System.Boolean _IsAddedByUser;
    
        /// <summary>
        /// No Metadoc Comments available for IsSystemFolder.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsSystemFolder
        {
            get
            {
                return _IsSystemFolder;
            }
            set
            {
                // Raises change reports on every assignment, even when the value is unchanged.
                ReportPropertyChanging("IsSystemFolder");
                _IsSystemFolder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystemFolder");
            }
        }
        private global::System.Boolean _IsSystemFolder;

        #endregion
    }
}
