using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

[assembly: global::System.Data.Entity.Core.Objects.DataClasses.EdmSchemaAttribute()]
#region EDM Relationship Metadata

[assembly: EdmRelationshipAttribute("MusicAssistantModel", "FK_Music_ProfileMusic", "Music", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(MusicAssistant.DAL.Music), "ProfileMusic", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.ProfileMusic))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "FK_Profile_ProfileMusic", "Profile", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(MusicAssistant.DAL.Profile), "ProfileMusic", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.ProfileMusic))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "LibraryMusic", "LibraryItem", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.LibraryItem), "Music", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.Music))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "ParentChild", "LibraryItem", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.LibraryItem), "LibraryItem1", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.LibraryItem))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "LibraryMovie", "LibraryItem", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.LibraryItem), "Movie", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.Movie))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "FK_Movie_ProfileMovie", "Movie", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(MusicAssistant.DAL.Movie), "ProfileMovie", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.ProfileMovie))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "FK_Profile_ProfileMovie", "Profile", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(MusicAssistant.DAL.Profile), "ProfileMovie", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.ProfileMovie))]
[assembly: EdmRelationshipAttribute("MusicAssistantModel", "FK_Movie_AlternativeLocation", "Movie", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(MusicAssistant.DAL.Movie), "AlternativeLocation", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(MusicAssistant.DAL.AlternativeLocation))]

#endregion

namespace MusicAssistant.DAL
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="ProfileMusic")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ProfileMusic : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ProfileMusic object.
        /// </summary>
        /// <param name="profileId">Initial value of the ProfileId property.</param>
        /// <param name="musicId">Initial value of the MusicId property.</param>
        /// <param name="score">Initial value of the Score property.</param>
        public static ProfileMusic CreateProfileMusic(global::System.Int32 profileId, global::System.Int32 musicId, global::System.Decimal score)
        {
            ProfileMusic profileMusic = new ProfileMusic();
            profileMusic.ProfileId = profileId;
            profileMusic.MusicId = musicId;
            profileMusic.Score = score;
            return profileMusic;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ProfileId
        {
            get
            {
                return _ProfileId;
            }
            set
            {
                if (_ProfileId != value)
                {
                    OnProfileIdChanging(value);
                    ReportPropertyChanging("ProfileId");
                    _ProfileId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProfileId");
                    OnProfileIdChanged();
                }
            }
        }
        private global::System.Int32 _ProfileId;
        partial void OnProfileIdChanging(global::System.Int32 value);
        partial void OnProfileIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MusicId
        {
            get
            {
                return _MusicId;
            }
            set
            {
                if (_MusicId != value)
                {
                    OnMusicIdChanging(value);
                    ReportPropertyChanging("MusicId");
                    _MusicId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MusicId");
                    OnMusicIdChanged();
                }
            }
        }
        private global::System.Int32 _MusicId;
        partial void OnMusicIdChanging(global::System.Int32 value);
        partial void OnMusicIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Score
        {
            get
            {
                return _Score;
            }
            set
            {
                OnScoreChanging(value);
                ReportPropertyChanging("Score");
                _Score = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score");
                OnScoreChanged();
            }
        }
        private global::System.Decimal _Score;
        partial void OnScoreChanging(global::System.Decimal value);
        partial void OnScoreChanged();
    
    #endregion
    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Music_ProfileMusic", "Music")]
        public Music Music
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Music>("MusicAssistantModel.FK_Music_ProfileMusic", "Music").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Music>("MusicAssistantModel.FK_Music_ProfileMusic", "Music").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Music> MusicReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Music>("MusicAssistantModel.FK_Music_ProfileMusic", "Music");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Music>("MusicAssistantModel.FK_Music_ProfileMusic", "Music", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Profile_ProfileMusic", "Profile")]
        public Profile Profile
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMusic", "Profile").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMusic", "Profile").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Profile> ProfileReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMusic", "Profile");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMusic", "Profile", value);
                }
            }
        }

        #endregion
    }

    #endregion

}
