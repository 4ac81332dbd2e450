using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Windows.Forms;
namespace MusicAssistant.DAL
{
    [DataContract(IsReference = true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="MusicAssistantModel", Name="ProfileMovie")]
    public class ProfileMovie : EntityObject
    {
        public static ProfileMovie CreateProfileMovie(global::System.Int32 profileId, global::System.Int32 movieId, global::System.Boolean watched, global::System.Int32 star, global::System.Int32 playCount)
        {
            ProfileMovie profileMovie = new ProfileMovie();
            profileMovie.ProfileId = profileId;
            profileMovie.MovieId = movieId;
            profileMovie.Watched = watched;
            profileMovie.Star = star;
            profileMovie.PlayCount = playCount;
            return profileMovie;
        }

        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    ReportPropertyChanging("ProfileId");
                    _ProfileId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProfileId");
                }
            }
        }
        private global::System.Int32 _ProfileId;
        private global::System.Int32 _MovieId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 MovieId
        {
            get
            {
                return _MovieId;
            }
            set
            {
                if (_MovieId != value)
                {
                    ReportPropertyChanging("MovieId");
                    _MovieId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MovieId");
                }
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean Watched
        {
            get
            {
                return _Watched;
            }
            set
            {
                ReportPropertyChanging("Watched");
                _Watched = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Watched");
            }
        }
        private global::System.Boolean _Watched;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Star
        {
            get
            {
                return _Star;
            }
            set
            {
                ReportPropertyChanging("Star");
                _Star = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Star");
            }
        }
        private global::System.Int32 _Star;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 PlayCount
        {
            get
            {
                return _PlayCount;
            }
            set
            {
                ReportPropertyChanging("PlayCount");
                _PlayCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlayCount");
            }
        }
        private global::System.Int32 _PlayCount;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Unread
        {
            get
            {
                return _Unread;
            }
            set
            {
                ReportPropertyChanging("Unread");
                _Unread = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Unread");
            }
        }
        private Nullable<global::System.Boolean> _Unread;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Int32> Recommendation
        {
            get
            {
                return _Recommendation;
            }
            set
            {
                ReportPropertyChanging("Recommendation");
                _Recommendation = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Recommendation");
            }
        }
        private Nullable<global::System.Int32> _Recommendation;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> IsInWishList
        {
            get
            {
                return _IsInWishList;
            }
            set
            {
                ReportPropertyChanging("IsInWishList");
                _IsInWishList = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsInWishList");
            }
        }
        private Nullable<global::System.Boolean> _IsInWishList;
        #endregion
        #region Navigation Properties
        [XmlIgnore()]
        [SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Movie_ProfileMovie", "Movie")]
        public Movie Movie
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_ProfileMovie", "Movie").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_ProfileMovie", "Movie").Value = value;
            }
        }
        [DataMemberAttribute()]
        [Browsable(false)]
        public EntityReference<Movie> MovieReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Movie>("MusicAssistantModel.FK_Movie_ProfileMovie", "Movie");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Movie>("MusicAssistantModel.FK_Movie_ProfileMovie", "Movie", value);
                }
            }
        }
        [XmlIgnore()]
        [SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MusicAssistantModel", "FK_Profile_ProfileMovie", "Profile")]
        public Profile Profile
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMovie", "Profile").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMovie", "Profile").Value = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [Browsable(false)]
        public EntityReference<Profile> ProfileReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMovie", "Profile");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Profile>("MusicAssistantModel.FK_Profile_ProfileMovie", "Profile", value);
                }
            }
        }
        #endregion

        public Boolean IsNewMovie()
        {
            if (Unread != null)
                return Unread.Value;
            return true;
        }
    }
}
