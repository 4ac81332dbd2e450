/*
 * Defines an Entity Framework entity that pairs an integer key and a MovieId with a required
 * Location string, plus a navigable link to one Movie. Every scalar setter brackets its write with
 * ReportPropertyChanging and ReportPropertyChanged, so the object context's change tracker and any
 * property-change listeners see each edit. The Movie and MovieReference properties hold no state
 * of their own. Both reach the same relationship end through the entity's RelationshipManager,
 * under the same relationship name and role.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Xml.Serialization;
namespace MusicAssistant.DAL
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="AlternativeLocation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class AlternativeLocation : EntityObject, IId
    {
        /// <summary>
        /// Create a new AlternativeLocation object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="movieId">Initial value of the MovieId property.</param>
        /// <param name="location">Initial value of the Location property.</param>
        public static AlternativeLocation CreateAlternativeLocation(global::System.Int32 id, global::System.Int32 movieId, global::System.String location)
        {
            AlternativeLocation alternativeLocation = new AlternativeLocation();
            alternativeLocation.Id = id;
            alternativeLocation.MovieId = movieId;
            // Location is assigned through its property setter, so a null location makes the
            // factory throw instead of returning a partly built object.
            alternativeLocation.Location = location;
            return alternativeLocation;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key skips an unchanged value; MovieId and Location below raise both
                // notifications even when assigned their current value.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    // For an Int32, SetValidValue returns the value as is; the surrounding pair is
                    // what lets change tracking record the old and new values.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MovieId
        {
            get
            {
                return _MovieId;
            }
            set
            {
                ReportPropertyChanging("MovieId");
                _MovieId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MovieId");
            }
        }
        private global::System.Int32 _MovieId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Location
        {
            get
            {
                return _Location;
            }
            set
            {
                ReportPropertyChanging("Location");
                // Passing false marks the string as non-nullable, so assigning null throws a
                // ConstraintException after PropertyChanging was reported but before the field or
                // PropertyChanged is touched.
                _Location = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Location");
            }
        }
        private global::System.String _Location;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Movie_AlternativeLocation", "Movie")]
        public Movie Movie
        {
            get
            {
                // Reads through the relationship manager rather than a field, so the result is
                // null when no Movie is loaded or attached. Setting it assigns Value on the same
                // EntityReference that MovieReference returns.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_AlternativeLocation", "Movie").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_AlternativeLocation", "Movie").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Movie> MovieReference
        {
            get
            {
                // Returns the EntityReference itself, which callers can use to load or inspect the
                // related Movie without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_AlternativeLocation", "Movie");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the reference. A
                // non-null EntityReference is installed through InitializeRelatedReference under
                // the same relationship name and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Movie>("MusicAssistantModel.FK_Movie_AlternativeLocation", "Movie", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}
